/*
 * Chooses UI text for the language saved under the "GAME_LANGUAGE" player preference and sets
 * TextMeshPro labels' direction to match. Awake copies that preference into the static
 * currentLang, and every static method then switches on it; only "EN" and "AR" are recognized.
 * Translate looks a key up in the matching table, passes Arabic text through
 * EasyArabicCore.CorrectString, then reverses each line's characters unless the language is "EN".
 */
using TMPro;
using UnityEngine;
using EasyAlphabetArabic;

public class LanguageManager : MonoBehaviour {

    /// <summary>
    /// Keeps its initial value until Awake runs, so lookups made earlier match neither language.
    /// </summary>
    public static string currentLang = string.Empty;  
    string s;

    void Awake()
    {
        currentLang = PlayerPrefs.GetString("GAME_LANGUAGE");

    }

    void Start () {
     
    }

    /// <summary>
    /// Maps the flag directly: true sets right-to-left, false sets left-to-right.
    /// </summary>
    public static void FixTextDirection(ref TextMeshProUGUI text,bool right)
    {
        if (right)
        {
            text.isRightToLeftText = true;
        }
        else
        {
            text.isRightToLeftText = false;
        }
    }

    /// <summary>
    /// "EN" gives left-to-right and "AR" gives right-to-left; any other currentLang leaves the
    /// label's setting unchanged.
    /// </summary>
    public static void FixTextDirection(ref TextMeshProUGUI text)
    {
        switch(currentLang)
        {
            case "EN":
                  text.isRightToLeftText = false;

                break;

            case "AR":
                  text.isRightToLeftText = true;

                break;
        }
    }

   
    /// <summary>
    /// isArabic is always true, so true sets right-to-left and false sets left-to-right, the same
    /// result as the flag overload.
    /// </summary>
    public static void FixTextDirection_general(ref TextMeshProUGUI text,bool arabic) {
        bool isArabic = true;
        if (arabic == false)
        {
            text.isRightToLeftText = false;
        }
        else
        {
            if(arabic == isArabic)
            {
                text.isRightToLeftText = true;

            }
        }
    }


    /// <summary>
    /// For "AR" the shaped text is reversed line by line; for "EN" it comes back unchanged. An
    /// unknown language gives an empty lookup, which the reversal turns into a single "\n".
    /// </summary>
    public static string Translate(string _phrase)
    {
        string extected_phrase = string.Empty;
        extected_phrase = _function_minitranslate(_phrase);
        extected_phrase = LanguageManager.ReverseText(extected_phrase);
        return extected_phrase;
    }

    /// <summary>
    /// Skips the tables and the per-line reversal; the phrase only goes through CorrectString.
    /// </summary>
    public static string Translate_chat(string _phrase,bool reverse)
    {
        string extected_phrase = string.Empty;
        extected_phrase = _function_minitranslate_chat(_phrase);
        return extected_phrase;
    }

    static string ReverseTextArabic(string source)
    {
        char[] delimiters = new char[] { '\n' };
        string[] parts = source.Split(delimiters);

        string destination = string.Empty;
        foreach (string word in parts)
        {
            {
                char[] chars = new char[word.Length];
                for (int i = 0; i < word.Length; i++)
                {
                    chars[chars.Length - 1 - i] = word[i];
                }
                destination += new string(chars);
                destination += "\n";
            }

        }
        return destination;
    }


    static string ReverseText(string source, bool reverse)
    {
        if (reverse == false)
        {
            return source;
        }

        char[] delimiters = new char[] { '\n' };
        string[] parts = source.Split(delimiters);

        string destination = string.Empty;
        foreach (string word in parts)
        {
            {
                char[] chars = new char[word.Length];
                for (int i = 0; i < word.Length; i++)
                {
                    chars[chars.Length - 1 - i] = word[i];
                }
                destination += new string(chars);
                destination += "\n";
            }

        }
        return destination;
    }


    /// <summary>
    /// Reverses each '\n'-separated part, keeps the parts in order and appends '\n' after every
    /// part, the last one too: "ab\ncd" becomes "ba\ndc\n". The other reversal methods run the same
    /// loop, one gated by its flag and one unconditionally.
    /// </summary>
    static string ReverseText(string source)
    {
        if (currentLang == "EN")
        {
            return source;
        }

        char[] delimiters = new char[] { '\n' };
        string[] parts = source.Split(delimiters);

        string destination = string.Empty;
        foreach (string word in parts)
        {
            {
                char[] chars = new char[word.Length];
                for (int i = 0; i < word.Length; i++)
                {
                    // Position i moves to Length-1-i: in "abc", 'a' lands at index 2 and 'c' at
                    // index 0.
                    chars[chars.Length - 1 - i] = word[i];
                }
                destination += new string(chars);
                destination += "\n";
            }

        }
        return destination;
            
    }

    public static string ReverseText_Public(string source)
    {
        char[] delimiters = new char[] { '\n' };
        string[] parts = source.Split(delimiters);

        string destination = string.Empty;
        foreach (string word in parts)
        {
            {
                char[] chars = new char[word.Length];
                for (int i = 0; i < word.Length; i++)
                {
                    chars[chars.Length - 1 - i] = word[i];
                }
                destination += new string(chars);
                destination += "\n";
            }

        }
        return destination;
    }

    /// <summary>
    /// Unlike Translate, this does no reversal; any language other than "EN" or "AR" returns an
    /// empty string.
    /// </summary>
    public static string _function_minitranslate(string _phrase)
    {
        switch (currentLang)
        {
            case "EN":
                return stringTable_EN.getTranslated(_phrase);
  

            case "AR":
                string _raw_translated_string = stringTable_AR.getTranslated(_phrase);
                return EasyArabicCore.CorrectString(_raw_translated_string);
    
            default:
                return string.Empty;
    
        }
    }

    public static string _function_minitranslate_chat(string _phrase)
    {

        return EasyArabicCore.CorrectString(_phrase);
    }



    /// <summary>
    /// Returns the raw table text, without CorrectString or reversal; other languages give an empty
    /// string.
    /// </summary>
    public static string GetNMormalizedText(string _phrase)
    {
        string extected_phrase = string.Empty;
        switch (currentLang)
        {
            case "EN":
                extected_phrase = stringTable_EN.getTranslated(_phrase);
                break;

            case "AR":
                extected_phrase = stringTable_AR.getTranslated(_phrase);
                break;
        }

        return extected_phrase;
    }
}
