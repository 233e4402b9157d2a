/*
 * Drives the Facebook SDK: setup, login, the player's own picture and first name, friend pictures,
 * invites, shares and the friends list. Start calls FB.Init, and InitCallback logs out of any
 * session and then opens a new login. HandleResult sends a logged-in result to two Graph requests:
 * the picture is downloaded into profilePic and then the user data is posted, and the name
 * response updates PlayerInfo and reconnects Photon. Friend IDs wait in up to four slots, name1 to
 * name4, and each finished friend download asks for the next filled slot, so those fetches run one
 * after another.
 */
using Facebook.MiniJSON;
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class _FaceBookMain : MonoBehaviour
{


    /// <summary>
    /// Only the first Awake sets this field, so later copies of the component never replace it.
    /// </summary>
    public static _FaceBookMain instance;

    public Texture2D profilePic;

    public Texture2D Friendtexture_1;
    public Texture2D Friendtexture_2;
    public Texture2D Friendtexture_3;
    public Texture2D Friendtexture_4;

    /// <summary>
    /// link_store is the content URL for both share methods and the app invite. link_pic is the
    /// share photo. Both are parsed into System.Uri when used.
    /// </summary>
    public string link_store = "https://play.google.com/store/apps/details?id=com.example.boardgame";
    public string link_pic = "https://images.example/profile.jpg";

    int currenttexturenumber_1 = -1;
    int currenttexturenumber_2 = -1;
    int currenttexturenumber_3 = -1;
    int currenttexturenumber_4 = -1;

    /// <summary>
    /// name1 to name4 are friend IDs placed into Graph paths, with an empty string marking a free
    /// slot. InitiateQueue_Add and StartQueue read Length, so a slot must never hold null.
    /// </summary>
    public string name1;
    public string name2;
    public string name3;
    public string name4;


    public bool fbwasCalled = false;

    /// <summary>
    /// _GeyFriendsPlayingTheGame fills this list with friend names, clearing it before each fill.
    /// </summary>
    public List<string> listfrienlist = new List<string>();

    public string _sFriendsPlkayingTheGame;

    void Awake()
    {
       
        if (instance == null)
        {

            instance = this;
        }
     

    }


    void Start()
    {
        InitiateFaceBook();
    }

    void Update()
    {
       
    }


    public void InitiateFaceBook()
    {
        // The SDK calls InitCallback when Init finishes, and only then may the other FB calls be
        // used.
        FB.Init(InitCallback);
    }






    /// <summary>
    /// If setup succeeds, any old session is dropped first, so every successful start shows a fresh
    /// login. FaceBookLogOut does nothing unless a session exists. If setup fails, Init is called
    /// again, and this repeats until it succeeds.
    /// </summary>
    void InitCallback()
    {
        if (FB.IsInitialized)
        {

            FB.ActivateApp();
            FaceBookLogOut();
            FaceBookLogin();

        }
        else
        {
            InitiateFaceBook();
        }
    }


    /// <summary>
    /// Returns false while there is no instance or the SDK is not set up, so FB.IsLoggedIn is never
    /// read before Init has finished.
    /// </summary>
    public bool isLoggedIn()
    {
        if (instance != null)
        {

            if (FB.IsInitialized)
            {
                return FB.IsLoggedIn;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

 

    }

    public void CallFBLogin()
    {
        // The read permissions public_profile, email and user_friends are asked for together, and
        // the login result goes to HandleResult.
        FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, HandleResult);

    }





    public void OnInitComplete()
    {
        if (AccessToken.CurrentAccessToken != null)
        {
        }

    }



    public void OnHideUnity(bool isGameShown)
    {
    }



    /// <summary>
    /// A null result is ignored. Any other result is judged only by FB.IsLoggedIn and not by its
    /// error or cancel state, so a session that already exists counts as a successful login.
    /// </summary>
    protected void HandleResult(IResult result)
    {
        if (result == null)
        {
            return;
        }






        if (FB.IsLoggedIn)
        {
            foreach (string perm in AccessToken.CurrentAccessToken.Permissions)
            {

            }


            _HandlerSuccessLogin();
        }
        else
        {


            _HandlerFailedLoginLogin();
        }
    }



    public void _HandlerSuccessLogin()
    {
        // With redirect=false the Graph API returns JSON that holds data.url instead of image
        // bytes, and the callbacks read that URL.
        FB.API("/me/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallback);


         // This request runs alongside the picture request, and their replies may arrive in either
         // order.
         FB.API("/me?fields=first_name", HttpMethod.GET, DisplayUsername);
    }



    /// <summary>
    /// Returns profilePic at once, while the refresh that UpdateThePic starts ends in a later
    /// frame. The caller therefore gets the previous texture, or null before the first download.
    /// </summary>
    public Texture2D ReturnThepic()
    {

        UpdateThePic();
        return profilePic;

    }

    public void UpdateThePic()
    {
        if (FB.IsInitialized)
        {
            FB.API("/me/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallback);
        }
    }






    /// <summary>
    /// texturnumber 1 to 4 picks the callback and with it the target texture; any other value, or
    /// an SDK that is not set up, does nothing. The slot callbacks keep the chain going, so a fetch
    /// for slot 1 also fetches slot 2 when name2 is filled, and so on.
    /// </summary>
    public void GetFriendPicture(string ID, int texturnumber)
    {
        if (FB.IsInitialized)
        {
            if (texturnumber == 1)
            {
                FB.API("/" + ID + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallbackFrien1);
            }
            if (texturnumber == 2)
            {
                FB.API("/" + ID + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallbackFrien2);
            }
            if (texturnumber == 3)
            {
                FB.API("/" + ID + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallbackFrien3);
            }
            if (texturnumber == 4)
            {
                FB.API("/" + ID + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallbackFrien4);
            }



        }
    }



    /// <summary>
    /// Places the ID in the first empty slot. When all four are filled the ID is dropped, and
    /// duplicates are not checked.
    /// </summary>
    public void InitiateQueue_Add(string name)
    {

        if (name1.Length == 0)
        {
            name1 = name;
        }
        else if (name2.Length == 0)
        {
            name2 = name;
        }
        else if (name3.Length == 0)
        {
            name3 = name;
        }
        else if (name4.Length == 0)
        {
            name4 = name;
        }
    }


    /// <summary>
    /// Unity calls this after each scene load, so every queued ID is cleared whenever the scene
    /// changes.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {

        name1 = string.Empty;
        name2 = string.Empty;
        name3 = string.Empty;
        name4 = string.Empty;


        
    }


    public void Reset_Names()
    {
        name1 = string.Empty;
        name2 = string.Empty;
        name3 = string.Empty;
        name4 = string.Empty;
    }


    /// <summary>
    /// Only slot 1 starts the chain. If name1 is empty, nothing is fetched even when later slots
    /// are filled.
    /// </summary>
    public void StartQueue()
    {
        if (name1.Length > 0)
        {
            FB.API("/" + name1 + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallbackFrien1);
        }

    }



    /// <summary>
    /// If there is an error or a cancel, no download starts, and the chain stops here because the
    /// next slot is requested only after a download finishes.
    /// </summary>
    public void ProfilePhotoCallbackFrien1(IGraphResult result)
    {
        if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
        {
            IDictionary data = result.ResultDictionary["data"] as IDictionary;
            string url = data["url"] as string;

            StartCoroutine(fetchProfilePic_friend1(url));
        }
    }
    public void ProfilePhotoCallbackFrien2(IGraphResult result)
    {
        if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
        {
            IDictionary data = result.ResultDictionary["data"] as IDictionary;
            string url = data["url"] as string;

            StartCoroutine(fetchProfilePic_friend2(url));
        }
    }
    public void ProfilePhotoCallbackFrien3(IGraphResult result)
    {
        if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
        {
            IDictionary data = result.ResultDictionary["data"] as IDictionary;
            string url = data["url"] as string;

            StartCoroutine(fetchProfilePic_friend3(url));
        }
    }
    public void ProfilePhotoCallbackFrien4(IGraphResult result)
    {
        if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
        {
            IDictionary data = result.ResultDictionary["data"] as IDictionary;
            string url = data["url"] as string;

            StartCoroutine(fetchProfilePic_friend4(url));
        }
    }








    /// <summary>
    /// Waits for the download, stores the texture, tells FacebookImagesHandler to refresh, and then
    /// requests slot 2. For example, with name1 and name2 filled and name3 empty, the fetches run 1
    /// then 2 and stop.
    /// </summary>
    public IEnumerator fetchProfilePic_friend1(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        Friendtexture_1 = www.texture;



        FacebookImagesHandler.instance.UpdatePic1();



        if (name2.Length > 0)
        {
            FB.API("/" + name2 + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallbackFrien2);
        }

    }



    public IEnumerator fetchProfilePic_friend2(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        Friendtexture_2 = www.texture;

        FacebookImagesHandler.instance.UpdatePic2();


        if (name3.Length > 0)
        {
            FB.API("/" + name3 + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallbackFrien3);
        }
    }

    public IEnumerator fetchProfilePic_friend3(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        Friendtexture_3 = www.texture;


        FacebookImagesHandler.instance.UpdatePic3();




        if (name4.Length > 0)
        {
            FB.API("/" + name4 + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallbackFrien4);
        }
    }

    /// <summary>
    /// Last link in the chain: it stores the texture and refreshes, and nothing further is
    /// requested.
    /// </summary>
    public IEnumerator fetchProfilePic_friend4(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        Friendtexture_4 = www.texture;


        FacebookImagesHandler.instance.UpdatePic4();
    }








    public void ProfilePhotoCallback2(IGraphResult result)
    {
        if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
        {
            IDictionary data = result.ResultDictionary["data"] as IDictionary;
            string url = data["url"] as string;
      

            StartCoroutine(fetchProfilePic2(url));
        }
    }
    public void ProfilePhotoCallback3(IGraphResult result)
    {
        if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
        {
            IDictionary data = result.ResultDictionary["data"] as IDictionary;
            string url = data["url"] as string;

            StartCoroutine(fetchProfilePic3(url));
        }
    }




    /// <summary>
    /// After the download, the texture goes into every friend slot whose counter equals 0 and whose
    /// texture is still null, so one picture can fill several slots.
    /// </summary>
    public IEnumerator fetchProfilePic2(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (currenttexturenumber_1 == 0 && instance.Friendtexture_1 == null)
        {
            Friendtexture_1 = www.texture;
        }
        if (currenttexturenumber_2 == 0 && instance.Friendtexture_2 == null)
        {
            Friendtexture_2 = www.texture;
        }
        if (currenttexturenumber_3 == 0 && instance.Friendtexture_3 == null)
        {
            Friendtexture_3 = www.texture;
        }
        if (currenttexturenumber_4 == 0 && instance.Friendtexture_4 == null)
        {
            Friendtexture_4 = www.texture;
        }

    }




    /// <summary>
    /// Whatever texturnumber is, the picture ends up in Friendtexture_1 through
    /// ProfilePhotoCallback3 and fetchProfilePic3, and FacebookImagesHandler is not told.
    /// </summary>
    public void GetFriendPicture_USer(string ID, int texturnumber)
    {
        if (FB.IsInitialized)
        {
            FB.API("/" + ID + "/picture?redirect=false", HttpMethod.GET, ProfilePhotoCallback3);
        }
    }




    public IEnumerator fetchProfilePic3(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        Friendtexture_1 = www.texture;
    }














    /// <summary>
    /// Handles the player's own picture. The coroutine is started by its string name so that the
    /// StopCoroutine call, which uses the same name, can find it.
    /// </summary>
    public void ProfilePhotoCallback(IGraphResult result)
    {
        if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
        {
            IDictionary data = result.ResultDictionary["data"] as IDictionary;
            string url = data["url"] as string;
           
            // A download that is still running is stopped by its method name before the new one starts.
            StopCoroutine("fetchProfilePic");
            StartCoroutine("fetchProfilePic", url);
        }
    }
    /// <summary>
    /// The user data post comes after the picture has been stored and passed to _FaceBookLogin, so
    /// it runs once for each finished picture download.
    /// </summary>
    public IEnumerator fetchProfilePic(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        profilePic = www.texture;

        if (instance != null)
        {
            _FaceBookLogin.instance.SetImages(profilePic);
        }

        _Php_DataHandler._instance._MaionFunction_Post_UserData();
    }



    /// <summary>
    /// If the reply has an error, it is only logged. Otherwise the id and first_name fields are
    /// read; the Graph API returns id along with the fields asked for.
    /// </summary>
    public void DisplayUsername(IResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
        }
        else
        {

            PlayerInfo._instance.facebookID = result.ResultDictionary["id"].ToString();

            PlayerInfo._instance.SetUserName(result.ResultDictionary["first_name"].ToString());
            PlayerInfo._instance._MainFunction_UserRegistered_OR_LoggedIn();




            // FaceBookLogOut saves the logo and token choices into the faceBook keys, and this
            // copies them back. A choice made during a Facebook session therefore comes back after
            // a guest session in between.
            if (PlayerPrefs.HasKey("faceBookLogo"))
            {
                PlayerPrefs.SetInt("Selected_Logo", PlayerPrefs.GetInt("faceBookLogo"));
            }

            if (PlayerPrefs.HasKey("faceBookToken"))
            {
                PlayerPrefs.SetInt("Selected_Token", PlayerPrefs.GetInt("faceBookToken"));
            }



            // The Photon connection is closed and opened again, so the network session restarts
            // after the player's name and ID change.
            PhotonNetwork.Disconnect();
            NetworkGameManager.networkManager.Connect();
        }
    }




    /// <summary>
    /// Opens the login only when no session exists. __Toggle__Login instead flips between logging
    /// out and logging in.
    /// </summary>
    public void ForceLogin()
    {
        if (!FB.IsLoggedIn)
        {
            FaceBookLogin();
        }
    }


    public void __Toggle__Login()
    {
        if (FB.IsLoggedIn)
        {
            FaceBookLogOut();
        }
        else
        {
            FaceBookLogin();
        }

    }






    public void FaceBookLogin()
    {
            CallFBLogin();
    }

    /// <summary>
    /// Returns true only when a session was really closed. In that case it also saves the current
    /// selections, switches the name to guest and reconnects Photon.
    /// </summary>
    public bool FaceBookLogOut()
    {

        if (FB.IsInitialized)
        {

            if (FB.IsLoggedIn)
            {
                FB.LogOut();

                PlayerPrefs.SetInt("faceBookLogo", PlayerPrefs.GetInt("Selected_Logo"));

                PlayerPrefs.SetInt("faceBookToken", PlayerPrefs.GetInt("Selected_Token"));

                PlayerInfo._instance.SetUserName_Guest();

                PhotonNetwork.Disconnect();

                NetworkGameManager.networkManager.Connect();

                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }








    public void _AppRequest_InviteFriends()
    {
        // Sends a request with only the message and the title filled in; every other optional
        // argument is null or empty.
        FB.AppRequest(
                "Come Join me In Magic Ludo Game!",
                null,
                null,
                null,
                null,
                string.Empty,
                "Playing A Board Game!",
                null
            );
    }
    public void _AppRequest_InviteFriends_Code()
    {
        // Sends nothing unless logged in. The invite text includes the key from KeysHolder.
        if (instance.isLoggedIn())
        {
            FB.AppRequest(
                    "Come Join me In Magic Ludo Game via Code : " + KeysHolder.instance.GetGeneralKey() + "!!!",
                    null,
                    null,
                    null,
                    null,
                    string.Empty,
                    "Playing A Board Game!",
                    null
                );

        }
    }
    public void _Share()
    {
        // The share opens with the store link and the picture link; the null callback means the
        // share's outcome is not read.
        FB.ShareLink(
            contentURL: new System.Uri(link_store),
            contentTitle: "Check it out",
            contentDescription: "comment",
            photoURL: new System.Uri(link_pic),
            callback: null
            );
    }

    public void _Share_Friend()
    {
        FB.ShareLink(
            contentURL: new System.Uri(link_store),
            contentTitle: "Check it out",
            contentDescription: "Join me in game via Code : "+KeysHolder.instance.GetGeneralKey(),
            photoURL: new System.Uri(link_pic),
            callback: null
            );
    }


    public void _FaceBookInvite_MobileAppStore()
    {
        FB.Mobile.AppInvite(new System.Uri(link_store));
    }








    /// <summary>
    /// Each name overwrites _sFriendsPlkayingTheGame, so it ends up holding the last friend's name,
    /// or empty when there are none. The list holds all of them. An error response leaves both as
    /// they were.
    /// </summary>
    public void _GeyFriendsPlayingTheGame()
    {
        if (!isLoggedIn())
        {
            return;
        }

        // The Graph API's /me/friends lists only friends who have also granted user_friends to
        // this app. The raw JSON is parsed with MiniJSON, and the casts throw if "data" is missing
        // or has a different shape.
        FB.API("/me/friends", HttpMethod.GET, result =>
        {
            if (!string.IsNullOrEmpty(result.Error))
            {
                return;
            }
            var dictionary = (Dictionary<string, object>)Json.Deserialize(result.RawResult);
            var friendsList = (List<object>)dictionary["data"];
            _sFriendsPlkayingTheGame = string.Empty;

            listfrienlist.Clear();
            foreach (var dict in friendsList)
            {
             _sFriendsPlkayingTheGame = (string)((Dictionary<string, object>)dict)["name"];
                listfrienlist.Add(_sFriendsPlkayingTheGame);
            }

            foreach(string friendName in listfrienlist)
            {
            }
        });
    }
    public void _HandlerFailedLoginLogin()
    {
        // A failed login is only printed; no state is changed.
        print("failed to log in");
    }
}
