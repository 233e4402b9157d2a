using TMPro;
using UnityEngine;

public class UIVip : MonoBehaviour
{
    public GameObject obj_Pop;
    public DialogCall DC;
    public DialogCall DC2;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Diamonds are taken only when PlayerInfo accepts the increase; otherwise a three second
    /// message shows and neither dialog changes.
    /// </summary>
    public void IncreaseVIPLevel()
    {
        if (!PlayerInfo._instance.IncreaseVIPLevel())
        {
            Popup._popup.ShowPop_message(LanguageManager.Translate("_vipstuff_purchaseinfo_CanIncrease"), 3.0f);
        }
        else
        {
            PlayerInfo._instance.Reduce_DiamondByAmount(VIPManager.instance.Price_Diamond_VIPLevel);
            DC.Close_Object();
            DC2.Open_Object();
        }
    }
}
