/*
 * Lets the player pick an owned avatar, logo or token, and greys out entries not yet owned. It
 * reads the same PlayerPrefs list strings that BuyItem writes, but with the opposite meaning: here
 * enabled means owned and selectable. Init runs on enable, on start and then once a second from
 * Update, so purchases made elsewhere show up within about a second. Click stores the choice under
 * a "Selected_" key and asks the named UseItem objects to refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ItemSelect : MonoBehaviour
{

    public ItemType _ItemType = ItemType.Logo;
    private Image _image;
    public ItemState _ItemState = ItemState.disabled;
    public string itemName;
    public int itemNumber;
    /// <summary>
    /// Seconds accumulated since the last periodic Init.
    /// </summary>
    float timer;
    void Awake()
    {
        // The Image is on this object itself, and fetching it in Awake makes it available before
        // the Init in OnEnable.
        _image = GetComponent<Image>();
    }
    void Start()
    {
        Init();
    }
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 1)
        {
            timer = 0;
            Init();
        }

    }
    private void OnEnable()
    {
        Init();
    }


    void Init()
    {
        //logo
        if (_ItemType == ItemType.Logo)
        {
            if (PlayerPrefs.HasKey(PlayerInfo._instance.Prefs_s_OwnedLogos))
            {
                // Same delimiter test as the shop: with a stored "L2L9", logo 9 matches "L9L" and
                // is enabled, while logo 19 stays disabled.
                if (!(PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwnedLogos) + "L").Contains("L" + itemNumber.ToString() + "L"))
                {
                    _ItemState = ItemState.disabled;
                }
                else
                {
                    _ItemState = ItemState.enabled;
                }
            }
            else
            {
                // A missing key means nothing is owned, so every logo is disabled.
                _ItemState = ItemState.disabled;
            }

        }

        //token
        else if (_ItemType == ItemType.Token)
        {
            if (PlayerPrefs.HasKey(PlayerInfo._instance.Prefs_s_OwneTokens))
            {
                if (!(PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwneTokens) + "T").Contains("T" + itemNumber.ToString() + "T"))
                {
                    _ItemState = ItemState.disabled;
                }
                else
                {
                    _ItemState = ItemState.enabled;
                }
            }
            else
            {
                _ItemState = ItemState.disabled;
            }
        }
        else if (_ItemType == ItemType.Avatar)
        {
            // Avatars are always selectable, regardless of ownership.
            _ItemState = ItemState.enabled;
        }
        else
        {
        }
        // For Others the state is left as it was, so the colour shows the inspector value or the
        // previous state.
        CheckState();

    }

    public void Click()
    {
        if (_ItemState == ItemState.enabled)
        {
            switch (_ItemType)
            {
                case ItemType.Avatar:
                    PlayerPrefs.SetInt("Selected_Avatar", itemNumber);
                    // GameObject.Find returns only active objects; if any of these names is
                    // missing or inactive, the call throws and the later refreshes are skipped.
                    GameObject.Find("ProfileImage").GetComponent<UseItem>().Init();
                    GameObject.Find("ProfileBarImage").GetComponent<UseItem>().Init();
                    GameObject.Find("ProfileImage_ProfilePanel").GetComponent<UseItem>().Init();
                    break;
                case ItemType.Logo:
                    PlayerPrefs.SetInt("Selected_Logo", itemNumber);
                    GameObject.Find("_Logo_Images").GetComponent<UseItem>().Init();
                    break;
                case ItemType.Token:
                    PlayerPrefs.SetInt("Selected_Token", itemNumber);
                    GameObject.Find("_Token_Images").GetComponent<UseItem>().Init();
                    break;
            }
            // Re-running Init recolours this entry straight after the choice is stored.
            Init();
        }
        else
        {
        }

    }


    void CheckState()
    {
        switch (_ItemState)
        {
            case ItemState.enabled:
                _image.color = new Color(1f, 1f, 1f, 1f);
                break;
            case ItemState.disabled:
                _image.color = new Color(0.5f, 0.5f, 0.5f, 1f);
                break;
            case ItemState.selected:
                _image.color = new Color(0.6f, 0.5f, 0.3f, 1f);
                break;
        }
    }
}
