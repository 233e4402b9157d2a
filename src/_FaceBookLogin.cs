/*
 * Drives the Facebook panel of the UI. Update refreshes the panel's texts every three seconds
 * while the second status text is visible, and each frame shows the login button only when
 * _FaceBookMain reports no login. SetImages turns a profile texture into sprites, and
 * update_text_p fills translated labels for the logged-in or logged-out state. The public button
 * handlers forward to _FaceBookMain, and logout also resets the two UseItem components.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine.UI;
using TMPro;

public class _FaceBookLogin : MonoBehaviour
{

    public static _FaceBookLogin instance;
    public Sprite Player_FaceBook_sfaceBook;

 
    public string _player_name = "none";
    public GameObject UserConfig;


    private Texture2D profilePic;
    public Image img1, img2 , img3;
    public Sprite img_facebook;

    public List<string> listfrienlist = new List<string>();
    public UseItem _useitem_prof;
    public UseItem _useitem_bar;

    public TextMeshProUGUI text_p_LoggedIn;
    public TextMeshProUGUI text_p_statue_1;
    public TextMeshProUGUI text_p_statue_2;
    public TextMeshProUGUI text_p_statue_cp;
    public GameObject obj_facebookButtons;

    public Image img_cp_avatar;
    public GameObject Button_Obj_Login;
    private float timer = 0;
    /// <summary>
    /// The first instance is kept as instance; later ones do not replace it.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            return;
        }
    }

    public bool fbwasCalled;

    public string _sFriendsPlkayingTheGame;


    void Update()
    {
        // Accumulates real time; when it reaches 3 seconds, timer drops to 0, discarding any
        // overshoot.
        timer += Time.deltaTime;
        if (timer >= 3.0f)
        {
            timer = 0;
            if (text_p_statue_2.gameObject.activeSelf)
            {
                update_text_p();
            }
        }

        // Checked every frame, so the login button follows the login state without needing an
        // event. UserConfig is only hidden while it is active.
        if (_FaceBookMain.instance.isLoggedIn())
        {
            if (UserConfig.gameObject.active)
            {
                UserConfig.gameObject.SetActive(false);
            }
            else
            {
                
            }
            Button_Obj_Login.gameObject.SetActive(false);
        }
        else
        {
            Button_Obj_Login.gameObject.SetActive(true);
        }
    }
    void OnEnable()
    {


        // Refreshes the labels whenever the panel is re-enabled, not only on the 3-second tick.
        update_text_p();
    }

    public void SetImages(Texture2D texture)
    {

        profilePic = texture;
        // GetInt returns 0 when the key is absent, so the sprites are replaced only when avatar 9
        // is selected; update_text_p still copies img2's sprite either way.
        if (PlayerPrefs.GetInt("Selected_Avatar") == 9)
        {
            // Each sprite covers the whole texture, e.g. a 128x128 picture gives
            // Rect(0,0,128,128), with the pivot at the bottom-left corner.
            img1.sprite = Sprite.Create(profilePic, new Rect(0, 0, profilePic.width, profilePic.height), new Vector2(0f, 0f));
            img2.sprite = Sprite.Create(profilePic, new Rect(0, 0, profilePic.width, profilePic.height), new Vector2(0f, 0f));
            img3.sprite = Sprite.Create(profilePic, new Rect(0, 0, profilePic.width, profilePic.height), new Vector2(0f, 0f));
        }

        update_text_p();
    }

    private void update_text_p()
    {
        // Copies img2's current sprite to the control-panel avatar, so SetImages must set img2
        // first for the photo to appear here.
        img_cp_avatar.sprite = img2.sprite;
        LanguageManager.FixTextDirection(ref text_p_LoggedIn);
        LanguageManager.FixTextDirection(ref text_p_statue_1);
        LanguageManager.FixTextDirection(ref text_p_statue_2);
        LanguageManager.FixTextDirection(ref text_p_statue_cp);
        // Reads the SDK's FB.IsLoggedIn directly, while Update goes through _FaceBookMain; this
        // value alone decides which label set is shown.
        if (FB.IsLoggedIn)
        {
            text_p_LoggedIn.text = LanguageManager.Translate("_facebook_cp_LogButton_Out");
            text_p_statue_1.text = LanguageManager.Translate("_facebook_cp_statue1");
            text_p_statue_2.text = LanguageManager.Translate("_facebook_cp_statue2_on");
            text_p_statue_cp.text = LanguageManager.Translate("_facebook_cp_cp");
            obj_facebookButtons.gameObject.SetActive(true);
        }
        else
        {
            text_p_LoggedIn.text = LanguageManager.Translate("_facebook_cp_LogButton_In");
            text_p_statue_1.text = LanguageManager.Translate("_facebook_cp_statue1");
            text_p_statue_2.text = LanguageManager.Translate("_facebook_cp_statue2_off");
            text_p_statue_cp.text = LanguageManager.Translate("_facebook_cp_cp");
            obj_facebookButtons.gameObject.SetActive(false);
        }
        
    }
    public void __Toggle__Login()
    {
        _FaceBookMain.instance.__Toggle__Login();
    }
    public void FaceBookLogin()
    {
        
        _FaceBookMain.instance.FaceBookLogin();
    }


    public void FaceBookLogOut()
    {

        // Resets the UseItem components and refreshes the labels only when _FaceBookMain reports
        // that the logout went through.
        if (_FaceBookMain.instance.FaceBookLogOut())
        {
            _useitem_prof.Init();
            _useitem_bar.Init();
            img_facebook = null;

            update_text_p();
        }
    }

    //AppRequest
    public void _AppRequest_InviteFriends()
    {

        _FaceBookMain.instance._AppRequest_InviteFriends();

    }
    public void _AppRequest_InviteFriends_Code()
    {

        _FaceBookMain.instance._AppRequest_InviteFriends_Code();

    }
    public void _Share()
    {

        _FaceBookMain.instance._Share();
    }
    public void _Share_Friend()
    {

        _FaceBookMain.instance._Share_Friend();
    }
    public void _FaceBookInvite_MobileAppStore()
    {

        _FaceBookMain.instance._FaceBookInvite_MobileAppStore();
    }
    public void _GeyFriendsPlayingTheGame()
    {
        _FaceBookMain.instance._GeyFriendsPlayingTheGame();
    }
}
