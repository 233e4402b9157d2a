/*
 * Converts a trimmed Arabic string, which may also hold digits and some punctuation, into a string
 * of substitute characters, one output character per input character. ArabicToSymbolConvertor
 * walks the text once. For each character it asks hasSpecialPrev and hasSpecialAfter about the
 * neighbours and uses the answers to pick one of four lookup tables: plain, first, middle or last.
 * The two no-connection strings are the only shared state and are only read. Unless the caller
 * flags the text as a number, the result is reversed before it is returned. ChangeImageLanguage
 * separately keeps a UI Image's sprite in step with LanguageManager.currentLang.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ArabicReader {

    public GameObject gm;
    public float ChangeTime = 5;

    /// <summary>
    /// A character in this set makes the letter after it start a new run, so that letter gets the
    /// first or plain form rather than the middle or last form; the set holds the space, the digits
    /// and punctuation as well as the listed letters.
    /// </summary>
    private string PrevNoConnectionLetters = "ادذرزوء 1234567890 \\.,:\"/-[]"; //Last, NOT, First
    /// <summary>
    /// A character in this set makes the letter before it end its run, so that letter gets the
    /// plain or last form. Of the letters only ء is here, so د ends the run for the letter after it
    /// but not for the letter before it.
    /// </summary>
    private string AfterNoConnectionLetters = "ء 1234567890\\.,:\"/-[]"; // First, NOT, Last
    

    /// <summary>
    /// The first character has no left neighbour and the last has no right one, so both are handled
    /// outside the main rule. Example "بد": at i=0 the next char د is not in
    /// AfterNoConnectionLetters, so FirstLetterSearch gives '7'. The final د follows ب, which is
    /// not in PrevNoConnectionLetters, so LastLetterSearch gives 'U'. "7U" is then reversed to
    /// "U7", or returned as "7U" with IsNumber true.
    /// </summary>
    public string ArabicToSymbolConvertor(string arSrc,bool IsNumber = false)
    {
        string sRet = string.Empty;
        int i=0;

        // After trimming, only interior spaces act as run breaks; a string of only whitespace
        // returns empty.
        arSrc = arSrc.Trim();

        if (arSrc.Length == 0)
            return sRet;

        // A lone character has no neighbours, and the final step below would read arSrc[-1], so it
        // takes the plain form directly.
        if(arSrc.Length==1)
        {
            sRet+=PlainLetterSearch(arSrc[0]);
        }
        else
        {
            // The loop stops one short of the end so that arSrc[i + 1] always exists; i is
            // declared outside so that it still holds the last index afterwards.
            for (i = 0; i < arSrc.Length-1; i++)
            {
                if (i == 0)
                {
                    //first letter
                    if (hasSpecialAfter(arSrc[i + 1])) //For Unwanted Connection Letter, K518
                        sRet += PlainLetterSearch(arSrc[i]);
                    else
                        sRet += FirstLetterSearch(arSrc[i]);
                }
                else if (hasSpecialPrev(arSrc[i - 1])) //Has previous letter in NoConnectionLetter
                {
                    //plain letter
                    if (hasSpecialAfter(arSrc[i + 1])) //For Unwanted Connection Letter, K518
                        sRet += PlainLetterSearch(arSrc[i]);
                    else
                        sRet += FirstLetterSearch(arSrc[i]);
                }
                else
                {
                    // The letter is joined from the right. If the next character breaks the run,
                    // the letter closes it with the last form; otherwise it is joined on both
                    // sides and takes the middle form.
                    if (hasSpecialAfter(arSrc[i + 1])) //For Unwanted Connection Letter, K518
                        sRet += LastLetterSearch(arSrc[i]);
                    else
                        sRet += MiddleLetterSearch(arSrc[i]);
                }
            }


            // The final character has no next neighbour, so only the previous one matters. Example
            // "دب": the loop gives 'T' for د, and since د is in PrevNoConnectionLetters, ب takes
            // PlainLetterSearch, 'Ä', giving "TÄ" before reversal.
            if (hasSpecialPrev(arSrc[i - 1]))
                sRet += PlainLetterSearch(arSrc[i]);
            else
                sRet += LastLetterSearch(arSrc[i]);
        }

        // The reversal swaps whole output characters, so the last input character comes out first.
        if (!IsNumber)
        {
            char[] sCharArr = sRet.ToCharArray();
            Array.Reverse(sCharArr);

            return new string(sCharArr);
        }

        return sRet;
    }

    /// <summary>
    /// All four lookups share one shape: a switch from one input character to one output character,
    /// returning ' ' for anything unlisted, so spaces stay spaces. Digits map alike in all four
    /// tables; punctuation other than ':' is listed only here and becomes a space in the other
    /// three.
    /// </summary>
    char PlainLetterSearch(char s)
    {
        char ret = ' ';
        switch (s)
        {
            case 'ا': ret = 'Â'; break;
            case 'ب': ret = 'Ä'; break;
            case 'ت': ret = '@'; break;
            case 'ث': ret = 'D'; break;
            case 'ج': ret = 'H'; break;
            case 'ح': ret = 'L'; break;
            case 'خ': ret = 'P'; break;
            case 'د': ret = 'T'; break;
            case 'ذ': ret = 'V'; break;
            case 'ر': ret = 'Y'; break;
            case 'ز': ret = 'a'; break;
            case 'س': ret = 'c'; break;
            case 'ش': ret = 'g'; break;
            case 'ص': ret = 'k'; break;
            case 'ض': ret = 'o'; break;
            case 'ط': ret = 's'; break;
            case 'ظ': ret = 'w'; break;
            case 'ع': ret = '~'; break;
            case 'غ': ret = '‚'; break;
            case 'ف': ret = '†'; break;
            case 'ق': ret = 'Š'; break;
            case 'ك': ret = 'Ž'; break;
            case 'ل': ret = '’'; break;
            case 'م': ret = '–'; break;
            case 'ن': ret = 'š'; break;
            case 'و': ret = '¢'; break;
            case 'ه': ret = 'ž'; break;
            case 'ي': ret = '¤'; break;
            case 'ى': ret = '¬'; break;
            case 'ء': ret = '¨'; break;
            case 'ة': ret = '°'; break;
            case 'ئ': ret = '²'; break;
            case '1': ret = 'É'; break;
            case '2': ret = 'Ê'; break;
            case '3': ret = 'Ë'; break;
            case '4': ret = 'Ì'; break;
            case '5': ret = 'Í'; break;
            case '6': ret = 'Î'; break;
            case '7': ret = 'Ï'; break;
            case '8': ret = 'Ð'; break;
            case '9': ret = 'Ñ'; break;
            case '0': ret = 'È'; break;
            case '\\' :ret='\\';break;
            case '/': ret = '/'; break;
            case ';': ret = ';'; break;
            case ',': ret = ','; break;
            case '"': ret = '"'; break;
            case '-': ret='-'; break;
            case '[': ret = '['; break;
            case ']': ret = ']'; break;
            case ':': ret = ':'; break;
        }
        return ret;
    }

    /// <summary>
    /// Used for a letter that starts a run, at index 0 or after a PrevNoConnectionLetters
    /// character, when the next character does not break the run.
    /// </summary>
    char FirstLetterSearch(char s)
    {
        char ret = ' ';
        switch (s)
        {
            case 'ا': ret = 'Â'; break;
            case 'ب': ret = '7'; break;
            case 'ت': ret = 'A'; break;
            case 'ث': ret = 'E'; break;
            case 'ج': ret = 'I'; break;
            case 'ح': ret = 'M'; break;
            case 'خ': ret = 'Q'; break;
            case 'د': ret = 'T'; break;
            case 'ذ': ret = 'V'; break;
            case 'ر': ret = 'Y'; break;
            case 'ز': ret = 'a'; break;
            case 'س': ret = 'd'; break;
            case 'ش': ret = 'h'; break;
            case 'ص': ret = 'l'; break;
            case 'ض': ret = 'p'; break;
            case 'ط': ret = 't'; break;
            case 'ظ': ret = 'x'; break;
            case 'ع': ret = 'ã'; break;
            case 'غ': ret = 'ƒ'; break;
            case 'ف': ret = '‡'; break;
            case 'ق': ret = '‹'; break;
            case 'ك': ret = 'ü'; break;
            case 'ل': ret = '“'; break;
            case 'م': ret = '—'; break;
            case 'ن': ret = '›'; break;
            case 'و': ret = '¢'; break;
            case 'ه': ret = 'Ÿ'; break;
            case 'ي': ret = '¥'; break;
            case 'ى': ret = '¬'; break;
            case 'ء': ret = '¨'; break;
            case 'ة': ret = '°'; break;
            case 'ئ': ret = '³'; break;
            case '1': ret = 'É'; break;
            case '2': ret = 'Ê'; break;
            case '3': ret = 'Ë'; break;
            case '4': ret = 'Ì'; break;
            case '5': ret = 'Í'; break;
            case '6': ret = 'Î'; break;
            case '7': ret = 'Ï'; break;
            case '8': ret = 'Ð'; break;
            case '9': ret = 'Ñ'; break;
            case '0': ret = 'È'; break;
            case ':': ret = ':'; break;
        }
        return ret;
    }

    /// <summary>
    /// Used only when neither neighbour breaks the run; ء gives the same output here as in every
    /// table.
    /// </summary>
    char MiddleLetterSearch(char s)
    {
        char ret = ' ';
        switch (s)
        {
            case 'ا': ret = 'Ã'; break;
            case 'ب': ret = '8'; break;
            case 'ت': ret = 'B'; break;
            case 'ث': ret = 'F'; break;
            case 'ج': ret = 'J'; break;
            case 'ح': ret = 'N'; break;
            case 'خ': ret = 'R'; break;
            case 'د': ret = 'U'; break;
            case 'ذ': ret = 'W'; break;
            case 'ر': ret = '`'; break;
            case 'ز': ret = 'b'; break;
            case 'س': ret = 'e'; break;
            case 'ش': ret = 'i'; break;
            case 'ص': ret = 'm'; break;
            case 'ض': ret = 'q'; break;
            case 'ط': ret = 'u'; break;
            case 'ظ': ret = 'y'; break;
            case 'ع': ret = '€'; break;
            case 'غ': ret = '„'; break;
            case 'ف': ret = 'ˆ'; break;
            case 'ق': ret = 'Œ'; break;
            case 'ك': ret = 'ý'; break;
            case 'ل': ret = '”'; break;
            case 'م': ret = '˜'; break;
            case 'ن': ret = 'œ'; break;
            case 'و': ret = '£'; break;
            case 'ه': ret = 'ÿ'; break;
            case 'ي': ret = '¦'; break;
            case 'ى': ret = '¯'; break;
            case 'ء': ret = '¨'; break;
            case 'ئ': ret = '´'; break;
            case 'ة': ret = 'B'; break;
            case '1': ret = 'É'; break;
            case '2': ret = 'Ê'; break;
            case '3': ret = 'Ë'; break;
            case '4': ret = 'Ì'; break;
            case '5': ret = 'Í'; break;
            case '6': ret = 'Î'; break;
            case '7': ret = 'Ï'; break;
            case '8': ret = 'Ð'; break;
            case '9': ret = 'Ñ'; break;
            case '0': ret = 'È'; break;
            case ':': ret = ':'; break;
        }
        return ret;
    }

    /// <summary>
    /// Used for the final character after a joining letter, and for a joined letter whose next
    /// character is in AfterNoConnectionLetters.
    /// </summary>
    char LastLetterSearch(char s)
    {
        char ret = ' ';
        switch (s)
        {
            case 'ا': ret = 'Ã'; break;
            case 'ب': ret = '9'; break;
            case 'ت': ret = 'C'; break;
            case 'ث': ret = 'G'; break;
            case 'ج': ret = 'K'; break;
            case 'ح': ret = 'O'; break;
            case 'خ': ret = 'S'; break;
            case 'د': ret = 'U'; break;
            case 'ذ': ret = 'W'; break;
            case 'ر': ret = '`'; break;
            case 'ز': ret = 'b'; break;
            case 'س': ret = 'f'; break;
            case 'ش': ret = 'j'; break;
            case 'ص': ret = 'n'; break;
            case 'ض': ret = 'r'; break;
            case 'ط': ret = 'v'; break;
            case 'ظ': ret = 'z'; break;
            case 'ع': ret = 'ú'; break;
            case 'غ': ret = '…'; break;
            case 'ف': ret = '‰'; break;
            case 'ق': ret = 'û'; break;
            case 'ك': ret = '‘'; break;
            case 'ل': ret = '•'; break;
            case 'م': ret = '™'; break;
            case 'ن': ret = 'þ'; break;
            case 'و': ret = '£'; break;
            case 'ه': ret = '¡'; break;
            case 'ي': ret = '§'; break;
            case 'ى': ret = '¯'; break;
            case 'ء': ret = '¨'; break;
            case 'ة': ret = '±'; break;
            case 'ئ': ret = 'µ'; break;
            case '1': ret = 'É'; break;
            case '2': ret = 'Ê'; break;
            case '3': ret = 'Ë'; break;
            case '4': ret = 'Ì'; break;
            case '5': ret = 'Í'; break;
            case '6': ret = 'Î'; break;
            case '7': ret = 'Ï'; break;
            case '8': ret = 'Ð'; break;
            case '9': ret = 'Ñ'; break;
            case '0': ret = 'È'; break;
            case ':': ret = ':'; break;
        }
        return ret;
    }

    /// <summary>
    /// A linear scan; true means the character after s starts a new run.
    /// </summary>
    bool hasSpecialPrev(char s)
    {
        foreach(char a in PrevNoConnectionLetters)
        {
            if (s == a) //Beware, spacebar in it
                return true;
        }
        return false;
    }

    /// <summary>
    /// A linear scan; true means the character before s must end its run.
    /// </summary>
    bool hasSpecialAfter(char s)
    {
        foreach (char a in AfterNoConnectionLetters)
        {
            if (s == a) //Beware, spacebar in it
                return true;
        }
        return false;
    }
}

/// <summary>
/// Sets the arabic sprite for "AR" and the english sprite for "EN" on the Image of this GameObject;
/// any other language value leaves the sprite as it is.
/// </summary>
public class ChangeImageLanguage: MonoBehaviour
{
    public Sprite arabic;
    public Sprite english;
    private void Start()
    {
        switch (LanguageManager.currentLang)
        {
            case "EN":
                GetComponent<Image>().sprite = english;
                break;
            case "AR":
                GetComponent<Image>().sprite = arabic;
                break;
           
        }
    }
    /// <summary>
    /// Checking every frame picks up a language change while the object stays enabled.
    /// </summary>
    private void Update()
    {
        switch (LanguageManager.currentLang)
        {
            case "EN":
                GetComponent<Image>().sprite = english;
                break;
            case "AR":
                GetComponent<Image>().sprite = arabic;
                break;
            
        }
    }
    /// <summary>
    /// OnEnable runs before Start on first activation and again on every re-enable, so the sprite
    /// is right before the first Update.
    /// </summary>
    private void OnEnable()
    {
        switch (LanguageManager.currentLang)
        {
            case "EN":
                GetComponent<Image>().sprite = english;
                break;
            case "AR":
                GetComponent<Image>().sprite = arabic;
                break;
           
        }

    }

}
