// Stand-in for the Arabic text libraries (ArabicSupport, EasyAlphabetArabic): own small replacement that joins
// Arabic letters into their presentation forms (Unicode Arabic Presentation Forms-B) and reverses for left-to-right drawing.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    /// <summary>
    /// Shared shaping core: contextual forms, lam-alef ligatures, tashkeel and digits, then each line reversed
    /// (runs of Latin letters and digits keep their own order). A line with no Arabic letter comes back as it is.
    /// </summary>
    internal static class ArabicShaper
    {
        const char Lam = '\u0644';

        // Letters that join only to the letter before them (no initial or medial form).
        const string RightJoining = "\u0622\u0623\u0624\u0625\u0627\u0629\u062F\u0630\u0631\u0632\u0648\u0649";

        static readonly Dictionary<char, char> FirstForm = BuildForms();

        static Dictionary<char, char> BuildForms()
        {
            // Forms-B lists the letters in order from U+FE80: hamza has one form, right-joining letters
            // two (isolated, final), the others four (isolated, final, initial, medial).
            Dictionary<char, char> forms = new Dictionary<char, char>();
            char next = '\uFE80';
            for (char c = '\u0621'; c <= '\u064A'; c++)
            {
                if (c >= '\u063B' && c <= '\u0640')
                {
                    continue;
                }
                forms[c] = next;
                next += (char)(c == '\u0621' ? 1 : RightJoining.IndexOf(c) >= 0 ? 2 : 4);
            }
            return forms;
        }

        static bool IsTashkeel(char c)
        {
            return (c >= '\u064B' && c <= '\u0652') || c == '\u0670';
        }

        static bool IsArabicLetter(char c)
        {
            return FirstForm.ContainsKey(c) || c == '\u0640';
        }

        // Joins to the letter after it (tatweel too).
        static bool JoinsForward(char c)
        {
            return c == '\u0640' || (FirstForm.ContainsKey(c) && c != '\u0621' && RightJoining.IndexOf(c) < 0);
        }

        // Joins to the letter before it.
        static bool JoinsBackward(char c)
        {
            return c == '\u0640' || (FirstForm.ContainsKey(c) && c != '\u0621');
        }

        static char LamAlef(char alef)
        {
            switch (alef)
            {
                case '\u0622': return '\uFEF5';
                case '\u0623': return '\uFEF7';
                case '\u0625': return '\uFEF9';
                case '\u0627': return '\uFEFB';
            }
            return '\0';
        }

        static bool IsLeftToRight(char c)
        {
            return (c < '\u0590' && char.IsLetterOrDigit(c)) || (c >= '\u0660' && c <= '\u0669');
        }

        public static string Fix(string text, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
            }
            return string.Join("\n", lines);
        }

        static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
        {
            bool hasArabic = false;
            foreach (char c in line)
            {
                hasArabic |= IsArabicLetter(c);
            }
            if (!hasArabic)
            {
                return line;
            }

            // Letters only, tashkeel kept aside on the letter it follows.
            List<char> letters = new List<char>();
            List<string> marks = new List<string>();
            foreach (char c in line)
            {
                if (IsTashkeel(c) && (letters.Count > 0 || !showTashkeel))
                {
                    if (showTashkeel)
                    {
                        marks[marks.Count - 1] += c;
                    }
                    continue;
                }
                char d = c;
                if (useHinduNumbers && c >= '0' && c <= '9')
                {
                    d = (char)('\u0660' + (c - '0'));
                }
                letters.Add(d);
                marks.Add(string.Empty);
            }

            // Shape into clusters (a glyph and its marks), in reading order.
            List<string> clusters = new List<string>();
            for (int i = 0; i < letters.Count; i++)
            {
                char c = letters[i];
                bool joinsBefore = i > 0 && JoinsForward(letters[i - 1]) && JoinsBackward(c);
                if (c == Lam && i + 1 < letters.Count && LamAlef(letters[i + 1]) != '\0')
                {
                    char ligature = (char)(LamAlef(letters[i + 1]) + (joinsBefore ? 1 : 0));
                    clusters.Add(ligature + marks[i] + marks[i + 1]);
                    i++;
                    continue;
                }
                if (!FirstForm.ContainsKey(c))
                {
                    clusters.Add(c + marks[i]);
                    continue;
                }
                bool joinsAfter = i + 1 < letters.Count && JoinsForward(c) && JoinsBackward(letters[i + 1]);
                int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
                if (c == '\u0621')
                {
                    form = 0;
                }
                clusters.Add((char)(FirstForm[c] + form) + marks[i]);
            }

            // Reverse for left-to-right drawing; a run from one Latin letter or digit to the last one before
            // the next Arabic letter keeps its order.
            StringBuilder result = new StringBuilder();
            int end = clusters.Count - 1;
            while (end >= 0)
            {
                if (!IsLeftToRight(clusters[end][0]))
                {
                    result.Append(Mirror(clusters[end]));
                    end--;
                    continue;
                }
                int start = end;
                int first = end;
                while (start - 1 >= 0 && !IsArabicGlyph(clusters[start - 1][0]))
                {
                    start--;
                    if (IsLeftToRight(clusters[start][0]))
                    {
                        first = start;
                    }
                }
                for (int k = first; k <= end; k++)
                {
                    result.Append(clusters[k]);
                }
                end = first - 1;
            }
            return result.ToString();
        }

        static bool IsArabicGlyph(char c)
        {
            return !IsLeftToRight(c) && ((c >= '\u0600' && c <= '\u06FF') || (c >= '\uFE70' && c <= '\uFEFF'));
        }

        static string Mirror(string cluster)
        {
            int index = "()[]{}<>".IndexOf(cluster[0]);
            return index < 0 ? cluster : ")(][}{><"[index] + cluster.Substring(1);
        }
    }

    /// <summary>Shapes Arabic text for display (tashkeel kept, Latin digits).</summary>
    public static class Arabic
    {
        public static string Parse(string text)
        {
            return ArabicShaper.Fix(text, true, false);
        }
    }

    /// <summary>Shapes Arabic text for display, tashkeel and Hindu digits as asked.</summary>
    public static class ArabicFixer
    {
        public static string Fix(string text, bool showTashkeel, bool useHinduNumbers)
        {
            return ArabicShaper.Fix(text, showTashkeel, useHinduNumbers);
        }
    }
}

namespace EasyAlphabetArabic
{
    /// <summary>Shapes Arabic text for display (tashkeel kept, Latin digits).</summary>
    public static class EasyArabicCore
    {
        public static string CorrectString(string text)
        {
            return ArabicSupport.ArabicShaper.Fix(text, true, false);
        }
    }
}
