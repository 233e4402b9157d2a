/*
 * Runs one shop slot. On start and whenever the slot is enabled, it reads PlayerPrefs to decide
 * whether the item can still be bought, then greys out its child "Image" if it cannot. Logos and
 * tokens count as owned when their number appears in a delimited list string stored under keys
 * from PlayerInfo. Other items count as owned when PlayerPrefs holds 1 under itemName followed by
 * itemNumber. Click checks gold first, then state, records the purchase, charges the price, shows
 * a popup and re-runs Init so the colour updates at once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BuyItem : MonoBehaviour
{

    public ItemType _ItemType;
    private Image _image;
    /// <summary>
    /// enabled means the item is still for sale and disabled means it is owned or not a buyable
    /// type; selected is only used for colouring in CheckState.
    /// </summary>
    public ItemState _ItemState = ItemState.disabled;
    public string itemName;
    public int itemNumber;
    /// <summary>
    /// Written into the child label by Start and compared against PlayerInfo gold in Click.
    /// </summary>
    public int price = 500;
    public TextMeshProUGUI _text;
    string temp;

    void Start()
    {
        // Unity calls OnEnable before Start, so Init runs twice on the first activation; the price
        // label is written only here.
        _text = GetComponentInChildren<TextMeshProUGUI>();
        _text.text = price.ToString();
        Init();
    }
    private void OnEnable()
    {
        Init();
    }
    void Init()
    {
        // Looked up on every Init, so the child must be named exactly "Image"; if Find returns
        // null, GetComponent throws.
        _image = transform.Find("Image").GetComponent<Image>();
        //logo
        if (_ItemType == ItemType.Logo)
        {
            if (PlayerPrefs.HasKey(PlayerInfo._instance.Prefs_s_OwnedLogos))
            {
                // Appending the delimiter makes every entry end in one, so "L" + n + "L" matches
                // only whole numbers: with a stored "L3L12", item 12 finds "L12L" in "L3L12L",
                // while item 1 finds nothing.
                if ((PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwnedLogos) + "L").Contains("L" + itemNumber.ToString() + "L"))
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
                // A missing key means nothing of this kind has been bought yet.
                _ItemState = ItemState.enabled;
            }

        }

        //token
        else if (_ItemType == ItemType.Token)
        {
            if (PlayerPrefs.HasKey(PlayerInfo._instance.Prefs_s_OwneTokens))
            {
                if ((PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwneTokens) + "T").Contains("T" + itemNumber.ToString() + "T"))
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
                _ItemState = ItemState.enabled;
            }
        }
        //others
        else
        {
            // Click marks a bought "others" item with itemName + itemNumber set to 1.
            if (_ItemType == ItemType.Others && PlayerPrefs.GetInt(itemName + itemNumber.ToString()) != 1)
            {
                _ItemState = ItemState.enabled;
            }
            else
            {
                // Reached for Others items already bought and for every ItemType other than Logo,
                // Token and Others, so those can never be bought from this slot.
                _ItemState = ItemState.disabled;
            }
        }
        CheckState();
    }
    public void Click()
    {

        // Gold is checked before state, so an owned item the player cannot afford reports
        // "noMoney" rather than "alredyBought".
        if (PlayerInfo._instance.Gold >= price)
        {

            if (_ItemState == ItemState.enabled)
            {
                switch (_ItemType)
                {
                    case ItemType.Logo:
                        if (PlayerPrefs.HasKey(PlayerInfo._instance.Prefs_s_OwnedLogos))
                        {
                            // The repeated ownership check keeps the same number from being
                            // appended twice.
                            if (!(PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwnedLogos) + "L").Contains("L" + itemNumber.ToString() + "L"))
                            {
                                temp = PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwnedLogos);
                                temp = temp + "L" + itemNumber.ToString();
                                PlayerPrefs.SetString(PlayerInfo._instance.Prefs_s_OwnedLogos, temp);
                            }
                        }
                        else
                        {
                            // With no key, GetString returns an empty string, so the first
                            // purchase stores just "L" + n, e.g. "L5".
                            temp = PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwnedLogos);
                            temp = temp + "L" + itemNumber.ToString();
                            PlayerPrefs.SetString(PlayerInfo._instance.Prefs_s_OwnedLogos, temp);
                        }
                        _Php_DataHandler._instance._MaionFunction_Post_UserData();

                        PlayerInfo._instance.ReduceMoneyByAmount(price);
                        Popup._popup.ShowPop("bought");
                        // Buying a logo also makes it the selected logo.
                        PlayerPrefs.SetInt("Selected_Logo", itemNumber);
                        break;
                    case ItemType.Token:
                        if (PlayerPrefs.HasKey(PlayerInfo._instance.Prefs_s_OwneTokens))
                        {
                            if (!(PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwneTokens) + "T").Contains("T" + itemNumber.ToString() + "T"))
                            {
                                temp = PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwneTokens);
                                temp = temp + "T" + itemNumber.ToString();
                                PlayerPrefs.SetString(PlayerInfo._instance.Prefs_s_OwneTokens, temp);
                            }
                        }
                        else
                        {
                            temp = PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwneTokens);
                            temp = temp + "T" + itemNumber.ToString();
                            PlayerPrefs.SetString(PlayerInfo._instance.Prefs_s_OwneTokens, temp);
                        }
                        _Php_DataHandler._instance._MaionFunction_Post_UserData();
                        // A token purchase also writes the itemName + itemNumber flag that Others
                        // items use for ownership.
                        PlayerPrefs.SetInt(itemName + itemNumber.ToString(), 1);
                        PlayerPrefs.SetInt("Selected_Token", itemNumber);
                        PlayerInfo._instance.ReduceMoneyByAmount(price);
                        Popup._popup.ShowPop("bought");
                        break;
                    case ItemType.Others:
                        PlayerPrefs.SetInt(itemName + itemNumber.ToString(), 1);
                        PlayerInfo._instance.ReduceMoneyByAmount(price);
                        Popup._popup.ShowPop("bought");
                        break;
                }
                // Re-reading prefs turns the just-bought item disabled, so CheckState greys it at
                // once.
                Init();
            }
            else
            {
                Popup._popup.ShowPop("alredyBought");
            }
        }
        else
        {
            Popup._popup.ShowPop("noMoney");
        }


    }
    /// <summary>
    /// Image colour multiplies the sprite: full white leaves it unchanged, 0.5 grey dims an owned
    /// item, and the brownish tint marks selected.
    /// </summary>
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
    void Update()
    {

    }
}
