/*
 * Keeps a TextMeshPro label showing the translation of langEntry in LanguageManager's current
 * language. It refreshes on enable, on start and every half second, so a language switch shows up
 * without any call to this component.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


public class changeLanguage : MonoBehaviour {

    TextMeshProUGUI text_tpro;

    public string langEntry; //its better to always specify this


    float timer = 0;
    private string currentLang;

    void Awake()
    {
        text_tpro = GetComponent<TextMeshProUGUI>();
    }
    void Start()
    {

        UpdateText();
    }


    
    void Update () {
        timer += Time.deltaTime;
        if(timer>0.5f)
        {
            UpdateText();
            timer = 0.0f;
        }
	}

    void OnEnable()
    {
        UpdateText();
    }

    /// <summary>
    /// Text direction is fixed before the text is set; language codes other than EN and AR leave
    /// the text unchanged.
    /// </summary>
    void UpdateText()
    {
        currentLang = LanguageManager.currentLang;
        LanguageManager.FixTextDirection(ref text_tpro);

        switch (currentLang)
        {
            case "EN":
                text_tpro.text = LanguageManager.Translate(langEntry); //EN

                break;
            case "AR":
                text_tpro.text = LanguageManager.Translate(langEntry); //AR

                break;
        }


    }
    
}
