/*
 * Shows the Arabic tutorial when the current language is exactly "AR" and the English one
 * otherwise, rechecking each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tutorial : MonoBehaviour
{
    public GameObject english;
    public GameObject arabic;
    private void OnEnable()
    {
        if (LanguageManager.currentLang == "AR")
        {
            english.SetActive(false);
            arabic.SetActive(true);
        }
        else
        {
            english.SetActive(true);
            arabic.SetActive(false);
        }
    }
}
