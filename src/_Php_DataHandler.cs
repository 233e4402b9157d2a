/*
 * Exchanges player data and a friend list with a server through form posts. Public entry points
 * check the Facebook login, then start coroutines that post GlobalID and gameKey. The "key:value|"
 * replies are parsed with _func_GetValue and copied into PlayerInfo, PlayerInfoTarget or
 * PlayerPrefs, and flags are set that callers poll through the check_ methods. Failed fetches for
 * the own player and the friend list retry every three seconds. Friend names are encrypted with
 * EncryptionKey2 when posted and decrypted when read, so GlobalID and both keys must already be
 * set in PlayerInfo.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

using System.Text;

public class _Php_DataHandler : MonoBehaviour
{


    public static _Php_DataHandler _instance;

    public string items;
    /// <summary>
    /// Set true only by _Assign_PlayerData and reset to false when ObtainValues starts, so it reads
    /// true just after a fully parsed fetch.
    /// </summary>
    public bool dataobtainfromdatabase_playerdata = false;

    private bool dataobtainfromdatabase_playerdata_target = false;
    /// <summary>
    /// Set by updatethelisto after a successful friend-list read and never reset in this class.
    /// </summary>
    private bool dataobtainfromdatabase_playerfriends = false;
    public string url_getvalues = string.Empty;
    public string url_Postvalues = string.Empty;
    public string url_friendlist = string.Empty;
    public string url_friendlistPost = string.Empty;
    /// <summary>
    /// Holds the last friend-list reply, so updatethelisto can parse it after ObtainFriendList
    /// stores it.
    /// </summary>
    private string text_friendlist;

    public string gameKey = "YOUR_GAME_KEY";
    /// <summary>
    /// Shared by ObtainValues and ObtainValues_TARGET. Each one parses it in the same step it is
    /// stored, with no yield in between, so the two cannot mix replies.
    /// </summary>
    string text_Data;



    /// <summary>
    /// Only the first instance becomes _instance and survives scene loads; later copies neither
    /// replace it nor get DontDestroyOnLoad.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
            return;
        }
    }

    public bool check_dataobtainfromdatabase_PlayerData()
    {


        // Any full user name containing "Guest" reports its data as loaded without waiting for a
        // fetch.
        if (PlayerInfo._instance.getFULLUserName().Contains("Guest"))
        {
            return true;
        }


        return dataobtainfromdatabase_playerdata;

    }

    public bool check_dataobtainfromdatabase_PlayerData_target()
    {
      
        return dataobtainfromdatabase_playerdata_target;

    }
    public bool check_dataobtainfromdatabase_friends()
    {
        return dataobtainfromdatabase_playerfriends;
    }

    private string _func_GetValue(string data, string index)
    {
        // Returns the text after the first match of index, up to the next '|'. For
        // "Level:5|Gold:20", "Gold:" is found at 8, the cut starts at 13 and the result is "20".
        // For "Level:", the cut gives "5|Gold:20", which is trimmed to "5". If index is absent,
        // IndexOf is -1 and the cut starts at index.Length - 1.
        string value = data.Substring((data.IndexOf(index) + index.Length));
        if (value.Contains("|"))
        {
            value = value.Remove(value.IndexOf('|'));
        }
        return value;
    }

    private string _func_GetValue_FriendList(string data, string index)
    {
        // Same cut as _func_GetValue but stops at '(': "friend1:ab(friend2:cd(" with "friend2:"
        // gives "cd".
        string value = data.Substring((data.IndexOf(index) + index.Length));
        if (value.Contains("("))
        {
            value = value.Remove(value.IndexOf('('));
        }
        return value;
    }
    public void _MaionFunction_Fetch_UserData()  
    {

        if (_FaceBookMain.instance.isLoggedIn())
        {
            StartCoroutine(ObtainValues());
        }
    }

    public void _MaionFunction_Fetch_UserData_TARGETOTHERPLAYER(string ID)
    {

        if (_FaceBookMain.instance.isLoggedIn())
        {
            StartCoroutine(ObtainValues_TARGET(ID));
        }
    }

    public void _MaionFunction_Post_UserData()
    {

        if (_FaceBookMain.instance.isLoggedIn())
        {


            // Posts only for a logged-in player with at least 1 gold. CancelInvoke followed by
            // Invoke means repeated calls within 3 seconds send a single post, 3 seconds after the
            // last call.
            if (PlayerInfo._instance.Gold >= 1)
            {
                CancelInvoke("updatezavalues");
                Invoke("updatezavalues", 3);
            }
           
        }
    }
    public void updatezavalues()
    {
        StartCoroutine(UpdateTheValues());
    }
    public void _function_GetFriendList()
    {
        if (_FaceBookMain.instance.isLoggedIn())
        {
            StartCoroutine(ObtainFriendList());
        }
    }

    public void _function_SetFriendList()
    {
        if (_FaceBookMain.instance.isLoggedIn())
        {
            StartCoroutine(UpdateTheFriendlist());
        }
    }
    public void _MainFuction_AddFriend_useInGame(string name)
    {
        if (_FaceBookMain.instance.isLoggedIn())
        {
            // InsertFriend may do nothing, on a duplicate or a full list, yet the whole list is
            // still posted.
            InsertFriend(name);
            StartCoroutine(UpdateTheFriendlist());
        }
    }
    IEnumerator ObtainFriendList()
    {

        WWWForm form = new WWWForm();
        DataProvider_PlusSufix__Post(ref form, "GlobalID", PlayerInfo._instance.GlobalID);
        DataProvider_PlusSufix__Post(ref form, "gameKey", gameKey);

        WWW itemData = new WWW(url_friendlist, form);
        yield return itemData;
        text_friendlist = itemData.text;

        // Success needs this exact marker in the reply; otherwise the fetch starts again after 3
        // seconds through Invoke, for as long as the failures continue.
        if (text_friendlist.Contains("DataWasObtainedSuccesfully^^"))
        {
            updatethelisto();
            print(text_friendlist);
        }
        else
        {
            StopCoroutine(ObtainFriendList());
            Invoke("_function_InvokeFriendList", 3);
        }
    }
    public void _function_InvokeFriendList()
    {

        StartCoroutine(ObtainFriendList());
    }
    IEnumerator UpdateTheFriendlist()
    {
        WWWForm form = new WWWForm();
        DataProvider_PlusSufix__Post(ref form, "GlobalID", PlayerInfo._instance.GlobalID);
        DataProvider_PlusSufix__Post(ref form, "gameKey", gameKey);

        
        // Slots 0 to 24 are sent as friend1 to friend25, so friendlist needs at least 25 entries
        // or the index throws. Empty slots are left out of the form.
        _function_encryption(ref form, "1",0);
        _function_encryption(ref form, "2", 1);
        _function_encryption(ref form, "3", 2);
        _function_encryption(ref form, "4", 3);
        _function_encryption(ref form, "5", 4);
        _function_encryption(ref form, "6", 5);
        _function_encryption(ref form, "7", 6);
        _function_encryption(ref form, "8", 7);
        _function_encryption(ref form, "9", 8);
        _function_encryption(ref form, "10", 9);
        _function_encryption(ref form, "11", 10);
        _function_encryption(ref form, "12", 11);
        _function_encryption(ref form, "13", 12);
        _function_encryption(ref form, "14", 13);
        _function_encryption(ref form, "15", 14);
        _function_encryption(ref form, "16", 15);
        _function_encryption(ref form, "17", 16);
        _function_encryption(ref form, "18", 17);
        _function_encryption(ref form, "19", 18);
        _function_encryption(ref form, "20", 19);
        _function_encryption(ref form, "21", 20);
        _function_encryption(ref form, "22", 21);
        _function_encryption(ref form, "23", 22);
        _function_encryption(ref form, "24", 23);
        _function_encryption(ref form, "25", 24);


        WWW www = new WWW(url_friendlistPost, form);

        yield return www;
        Debug.Log("---------------" + www.text);
    }

    public void _function_encryption(ref WWWForm form, string plus,int i)
    {
        // Only non-empty names are encrypted with EncryptionKey2 and added, e.g. slot 3 holding
        // "ann" becomes field friend4Post.
        if (PlayerInfo._instance.friendlist[i].Length > 0)
        {
            DataProvider_PlusSufix__Post(ref form, ("friend" + plus), EncryptionHelper.instance.EncryptString(PlayerInfo._instance.friendlist[i], PlayerInfo._instance.EncryptionKey2));
        }
    }
    void updatethelisto()
    {
        for (int i = 0; i < PlayerInfo._instance.friendlist.Length; i++)
        {

            // Slot i reads key friend(i+1):, matching the numbering used when posting.
            string storedFriend = _func_GetValue_FriendList(text_friendlist, ("friend" + (i+1) + ":"));

            // Missing values, "NULL" and the long fixed string all count as empty and leave the
            // slot unchanged.
            bool isEmpty = (storedFriend.Length == 0 || storedFriend == null || storedFriend == string.Empty || storedFriend == "NULL" || string.IsNullOrEmpty(storedFriend) || storedFriend == "tlhgcbypsuwrujwlqbqeqdhwyexvhmvijdiydykoilgdeswrbvy");

            if (!isEmpty && storedFriend != string.Empty && storedFriend.Length > 0)
            {
                // Decrypts with EncryptionKey2, the same key used when posting.
                PlayerInfo._instance.friendlist[i] = EncryptionHelper.instance.DecryptString(_func_GetValue_FriendList(text_friendlist, ("friend" + (i + 1) + ":")), PlayerInfo._instance.EncryptionKey2);
            }

           
     
        }

        // Set after the loop even if no slot was filled.
        dataobtainfromdatabase_playerfriends = true;
    }

    public void InsertFriend(string name)
    {
        // Returns early if name is already present, so no duplicates are stored.
        for (int i = 0; i < PlayerInfo._instance.friendlist.Length; i++)
        {

            string fri = PlayerInfo._instance.friendlist[i];
            if (fri == name)
            {
                return;
            }
        }

        for (int i = 0; i < PlayerInfo._instance.friendlist.Length; i++)
        {
            string fri = PlayerInfo._instance.friendlist[i];
            // Takes the first slot that is empty or holds the long fixed string. Null or empty
            // names are never stored, and a full list drops the name without notice.
            if (fri == string.Empty || fri == "tlhgcbypsuwrujwlqbqeqdhwyexvhmvijdiydykoilgdeswrbvy")
            {
                if (name != string.Empty && name != null)
                {
                    PlayerInfo._instance.friendlist[i] = name;
                    return;
                }
            }

        }
    }

    public void RemoveFriend(string name)
    {
        // Clears every slot equal to name and then posts the list; no login check happens here.
        for (int i = 0; i < PlayerInfo._instance.friendlist.Length; i++)
        {

            string fri = PlayerInfo._instance.friendlist[i];
            if (fri == name)
            {
                PlayerInfo._instance.friendlist[i] = string.Empty;
            }
        }

        StartCoroutine(UpdateTheFriendlist());
    }

    IEnumerator ObtainValues()
    {
        // Cleared first, so pollers see false until this fetch parses successfully.
        dataobtainfromdatabase_playerdata = false;
        WWWForm form = new WWWForm();
        DataProvider_PlusSufix__Post(ref form, "GlobalID", PlayerInfo._instance.GlobalID);
        DataProvider_PlusSufix__Post(ref form, "gameKey", gameKey);
        WWW itemData = new WWW(url_getvalues, form);
        yield return itemData;

        text_Data = itemData.text;

        if (text_Data.Contains("DataWasObtainedSuccesfully^^"))
        {
            _Assign_PlayerData();
        }
        else
        {
            StopCoroutine(ObtainValues());

             // On failure, retries after 3 seconds, but only while still logged in.
             if (_FaceBookMain.instance.isLoggedIn())
                 Invoke("_function_InvokeStartObtainingvalues", 3);
        }
    }
    public void _function_InvokeStartObtainingvalues()
    {

        StartCoroutine(ObtainValues());
    }

    IEnumerator ObtainValues_TARGET(string ID)
    {
        WWWForm form = new WWWForm();
        // Posts the other player's ID as GlobalIDPost. A failed reply is dropped without retry,
        // and the target flag stays unchanged.
        DataProvider_PlusSufix__Post(ref form, "GlobalID", ID);
        DataProvider_PlusSufix__Post(ref form, "gameKey", gameKey);
        WWW itemData = new WWW(url_getvalues, form);
        yield return itemData;
        text_Data = itemData.text;

        if (text_Data.Contains("DataWasObtainedSuccesfully^^"))
        {
            _Assign_PlayerData_Target();
        }
    }


    IEnumerator UpdateTheValues()
    {

        WWWForm form = new WWWForm();

        // Field names gain "Post", e.g. "Gold" becomes GoldPost; the reply is not read.
        DataProvider_PlusSufix__Post(ref form, "gameKey", gameKey);
        DataProvider_PlusSufix__Post(ref form, "GlobalID", PlayerInfo._instance.GlobalID);
      
        DataProvider_PlusSufix__Post(ref form, "Level", PlayerInfo._instance.Level);
        DataProvider_PlusSufix__Post(ref form, "Gold", PlayerInfo._instance.Gold);
        DataProvider_PlusSufix__Post(ref form, "Diamond", PlayerInfo._instance.Diamond);
        DataProvider_PlusSufix__Post(ref form, "PlayerRank", PlayerInfo._instance.PlayerRank);
       
        DataProvider_PlusSufix__Post(ref form, "GamesWon", PlayerInfo._instance.GamesWon);
        DataProvider_PlusSufix__Post(ref form, "GamesLost", PlayerInfo._instance.GamesLost);

     
        DataProvider_PlusSufix__Post(ref form, "Score", PlayerInfo._instance.Score);
        DataProvider_PlusSufix__Post(ref form, "ScoreLeague", PlayerInfo._instance.Score_League);
        DataProvider_PlusSufix__Post(ref form, "VIPLevel", PlayerInfo.VIP_Level);

        DataProvider_PlusSufix__Post(ref form, "CountryCode", PlayerInfo._instance.CountryCode);

        DataProvider_PlusSufix__Post(ref form, "CurrentExp", PlayerInfo._instance.CurrentExp);
        // Tokens and logos are sent as the raw PlayerPrefs strings stored under the key names
        // PlayerInfo provides.
        DataProvider_PlusSufix__Post(ref form, "Tokens", PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwneTokens));
       
        DataProvider_PlusSufix__Post(ref form, "Logos", PlayerPrefs.GetString(PlayerInfo._instance.Prefs_s_OwnedLogos));

        DataProvider_PlusSufix__Post(ref form, "Chests", PlayerInfo._instance.NumberOfChests);


        WWW www = new WWW(url_Postvalues, form);
        yield return www;
    }

    private void _Assign_PlayerData()
    {
        // Each int.Parse throws on a missing or non-numeric value, which stops the method before
        // the loaded flag is set.
        PlayerInfo._instance.Level = int.Parse(_func_GetValue(text_Data, "Level:"));
        PlayerInfo._instance.Gold = int.Parse(_func_GetValue(text_Data, "Gold:"));
        PlayerInfo._instance.Diamond = int.Parse(_func_GetValue(text_Data, "Diamond:"));
        PlayerInfo._instance.GamesWon = int.Parse(_func_GetValue(text_Data, "GamesWon:"));
        PlayerInfo._instance.GamesLost = int.Parse(_func_GetValue(text_Data, "GamesLost:"));
        PlayerInfo._instance.Score = int.Parse(_func_GetValue(text_Data, "Score:"));
        PlayerInfo._instance.Score_League = int.Parse(_func_GetValue(text_Data, "ScoreLeague:"));
        
         
        PlayerInfo._instance.PlayerRank = _func_GetValue(text_Data, "PlayerRank:");


        PlayerInfo.VIP_Level = int.Parse(_func_GetValue(text_Data, "VIPLevel:"));

        PlayerInfo._instance.CountryCode = int.Parse(_func_GetValue(text_Data, "CountryCode:"));
        
        PlayerInfo._instance.CurrentExp = int.Parse(_func_GetValue(text_Data, "CurrentExp:"));


        // Tokens and logos go straight into PlayerPrefs rather than into PlayerInfo.
        PlayerPrefs.SetString(PlayerInfo._instance.Prefs_s_OwneTokens, _func_GetValue(text_Data, "Tokens:"));
        PlayerPrefs.SetString(PlayerInfo._instance.Prefs_s_OwnedLogos, _func_GetValue(text_Data, "Logos:"));


        PlayerInfo._instance.NumberOfChests = int.Parse(_func_GetValue(text_Data, "Chests:"));
      

       
        // Set last, so it is true only if every field above parsed.
        dataobtainfromdatabase_playerdata = true;
    }
    private void _Assign_PlayerData_Target()
    {
        // Reads fewer fields than _Assign_PlayerData, taken from the same shared text_Data.
        PlayerInfoTarget.instance.Level = int.Parse(_func_GetValue(text_Data, "Level:"));
        PlayerInfoTarget.instance.Gold = int.Parse(_func_GetValue(text_Data, "Gold:"));
      
        PlayerInfoTarget.instance.GamesWon = int.Parse(_func_GetValue(text_Data, "GamesWon:"));
        PlayerInfoTarget.instance.GamesLost = int.Parse(_func_GetValue(text_Data, "GamesLost:"));
       
        PlayerInfoTarget.instance.Score = int.Parse(_func_GetValue(text_Data, "Score:"));
        PlayerInfoTarget.instance.Score_League = int.Parse(_func_GetValue(text_Data, "ScoreLeague:"));
        PlayerInfoTarget.instance.PlayerRank = _func_GetValue(text_Data, "PlayerRank:");
        PlayerInfoTarget.instance.CountryCode = int.Parse(_func_GetValue(text_Data, "CountryCode:"));
        dataobtainfromdatabase_playerdata_target = true;
    }
    private void DataProvider_PlusSufix__Post(ref WWWForm form, string textPost, string text)
    {
        // Appends "Post" to every field name, e.g. "GlobalID" becomes GlobalIDPost.
        form.AddField((textPost + "Post"), text);
    }

    private void DataProvider_PlusSufix__Post(ref WWWForm form, string textPost, int text)
    {
        form.AddField((textPost + "Post"), text);
    }
}
