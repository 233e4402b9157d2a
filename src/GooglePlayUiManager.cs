/*
 * Drives a sign-in and leaderboard menu. It toggles the GooglePlay singleton's login state,
 * matches the login button sprite to that state, opens the store page, and shows achievement and
 * leaderboard screens. The first Awake subscribes to GameCenterManager's score, leaderboard and
 * auth events and then initializes it. A successful auth shows the player's id and alias and
 * requests info for LEADERBOARD_ID; that result is shown in a popup and, when the id matches,
 * cached in LB2BestScores.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GooglePlayUiManager : MonoBehaviour {

    public TextMeshProUGUI text;
    public Image img_loginHolder;
    public Sprite sp_loggedin;
    public Sprite sp_loggedOut;
    public string preefskeytoautosignin = "AllowedToSignInGpAuto";



    public string linktomarket = "market://details?id=packageName/";

    private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

    /// <summary>
    /// Static, so it is shared by every instance: only the first Awake subscribes and calls Init,
    /// and later instances add no duplicate handlers, while the handlers stay bound to that first
    /// instance.
    /// </summary>
    static bool IsInitialized= false;

    /// <summary>
    /// Holds the all-time global score last loaded for LEADERBOARD_ID; it stays zero until such a
    /// load succeeds.
    /// </summary>
    static long LB2BestScores;

    #region UnityMethods

    public void Awake() {

        if (!IsInitialized) {

            GameCenterManager.OnScoreSubmitted += OnScoreSubmitted;
            GameCenterManager.OnLeadrboardInfoLoaded += OnLeadrboardInfoLoaded;
            GameCenterManager.OnAuthFinished += OnAuthFinished;
            GameCenterManager.Init();


            IsInitialized = true;
        }


    }





    private void OnScoreSubmitted(GK_LeaderboardResult result) {
        if (result.IsSucceeded) {
            // Reads the current player's all-time global entry from the returned leaderboard so
            // the popup can show its score and rank.
            GK_Score score = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL);
            IOSNativePopUpManager.showMessage("Leaderboard " + score.LongScore, "Score: " + score.LongScore + "\nRank:" + score.Rank);
        }
    }

    private void OnLeadrboardInfoLoaded(GK_LeaderboardResult result) {
        if (result.IsSucceeded) {
            GK_Score score = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL);
            IOSNativePopUpManager.showMessage("Leaderboard " + score.LeaderboardId, "Score: " + score.LongScore + "\nRank:" + score.Rank);
            ISN_Logger.Log("double score representation: " + score.DecimalFloat_2, LogType.Log);
            ISN_Logger.Log("long score representation: " + score.LongScore, LogType.Log);

            // Only a result for LEADERBOARD_ID updates the cached score; any other board is just
            // shown and logged.
            if (score.LeaderboardId.Equals(LEADERBOARD_ID)) {
                ISN_Logger.Log("Updating leaderboard 2 score", LogType.Log);
                LB2BestScores = score.LongScore;
            }



        }
    }

    private void OnAuthFinished(ISN_Result res) {
        if (res.IsSucceeded) {
            IOSNativePopUpManager.showMessage("Player Authed ", "ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias);
            // Leaderboard info is requested only after a successful auth, and its result arrives
            // in OnLeadrboardInfoLoaded.
            GameCenterManager.LoadLeaderboardInfo(LEADERBOARD_ID);
        } else {
            IOSNativePopUpManager.showMessage("Game Center ", "Player authentication failed");
        }
    }




    #endregion UnityMethods


    public void Start() {
        if (PlayerPrefs.HasKey(preefskeytoautosignin)) {
        }
    }


    public void OnEnable() {
        // Re-reads GooglePlay.instance.loggedIn each time the object is enabled so the sprite
        // matches the current login state.
        Checker();
    }

    public void Checker() {
        if (GooglePlay.instance.loggedIn) {
            img_loginHolder.sprite = sp_loggedin;
        } else {
            img_loginHolder.sprite = sp_loggedOut;
        }
    }


    public void RateUs() {
        Application.OpenURL(linktomarket);
    }


    public void ToggleSignIn() {

        // Branches on the current state, so a single button both signs in and signs out.
        if (GooglePlay.instance.loggedIn) {
            SignOut();
        } else { // if not login then login
            SignIn();
        }
    }

    public void SignIn() {
        GooglePlay.instance.SignIn();
        // Invoke looks Checker up by its string name, so renaming the method silently stops this
        // refresh; the sprite is re-read two seconds after the sign-in call instead of at once.
        Invoke("Checker", 2.0f);
    }
    public void SignOut() {
        GooglePlay.instance.SignOut();
        Invoke("Checker", 2.0f);
    }



    public void AchivmentsUI() {
        GooglePlay.instance.AchivmentsUI();
    }

    public void LeaderBoardUI() {
        GooglePlay.instance.LeaderBoardUI();

        // Also opens the Game Center leaderboards, so both leaderboard calls run on every press.
        _ShowLeadBoard_IOS();
    }



    public void _ShowLeadBoard_IOS() {
        GameCenterManager.ShowLeaderboards();
    }
}
