/*
 * On menu start, shows a banner and loads an interstitial ad unless the saved "ads" preference is
 * 1.
 */
using UnityEngine;

public class MainMenuHandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("ads"))
          {
            if (PlayerPrefs.GetInt("ads") == 1 )
                return;

        }

        // Both are called by name, so the method names must stay.
        Invoke("ShowBanner", 0);
        Invoke("LoadInter", 0);

    
    }
    public void ShowBanner()
    {
        ADSManager._ADSManager.ShowBanner();

    }
    public void LoadInter()
    {
        ADSManager._ADSManager.LoadInterstential();
    }
}
