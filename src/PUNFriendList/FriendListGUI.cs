/*
 * Keeps the player's friend list as names in PlayerPrefs, joined with '|' under a key built from a
 * stored client id. It asks Photon for each name's status with FindFriends and builds one
 * FriendDetails plate under ListBox for each returned FriendInfo. PUN reports answers through
 * OnUpdatedFriendList, which either rebuilds every plate or refills the existing ones in order.
 * Refreshes come from OnJoinedLobby, a repeating UpdateList, a timer in Update and opening the
 * panel. Adding or removing a name saves the list and sets DoEvent, so the answer is handled with
 * a rebuild. A missing save key yields the placeholder name "Null", which gets no plate.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using PUNFriendList;
using ArabicSupport;

namespace PUNFriendList
{

    /// <summary>
    /// Render GUI for editing and saving friend lists.
    /// </summary>
    public class FriendListGUI : MonoBehaviour
    {
        public const string GOOGLE_ANALYTICS_CLIENTID_PREF_KEY = "google_analytics_clientid_pref_key";

        /// <summary>
        /// These are the plates now under ListBox, in the order of Photon's friend entries with
        /// "Null" left out. UpdateFriends without rebuild pairs them with the entries by index.
        /// </summary>
        private List<FriendDetails> _storedFriends;
        private const char Splitter = '|';
        /// <summary>
        /// Seconds between refreshes, used both by the Update timer and by the InvokeRepeating of
        /// UpdateList.
        /// </summary>
        private const float UpdateInSecs = 10;

        /// <summary>
        /// 0 while the list panel is hidden and 1 while it is shown; HideShowList flips it.
        /// </summary>
        public int _listStaste;
        private int _onlineCount = 0;
        /// <summary>
        /// Starts at 1 to match the avatar menu that Awake hides; 0 means the menu is shown.
        /// </summary>
        private int _avatarMenuState = 1;

        public GameObject AvatarSlot;
        public GameObject FriendPlate;
        public Transform ListBox;
        public Text FriendCount;
        public Text ViewPanelFriendCount;
        public Text PlayerNameTop;
        public Canvas FriendCanvas;
        public Canvas ToggleCanvas;
        public Sprite[] Avatar;
        public GameObject AvatarMenu;
        public InputField FriendInputField;

        /// <summary>
        /// Saved friend names in saved order. This list is what gets sent to FindFriends and
        /// written by SaveList.
        /// </summary>
        public List<string> Friends;
        public string FriendSaveKey;

        public string FriendListName;
        /// <summary>
        /// Set in Awake and again on every lobby frame; FriendDetails reads FriendListName through
        /// it.
        /// </summary>
        public static FriendListGUI Instance;

        public bool DoEvent;

        public GameObject _GUI;
        float refreshTimer;

        /// <summary>
        /// Hides every panel and creates both lists so later callbacks find them ready.
        /// </summary>
        void Awake()
        {

            name = FriendListName;
            Instance = this;
            FriendCanvas.enabled = false;
            _GUI.gameObject.SetActive(false);
            ToggleCanvas.enabled = false;
            AvatarMenu.SetActive(false);

            _storedFriends = new List<FriendDetails>();
            Friends = new List<string>();
        }


        void Update()
        {

            if (PhotonNetwork.connected && PhotonNetwork.insideLobby)
            {
                PlayerNameTop.text = Arabic.Parse(PlayerPrefs.GetString("username"));

                // The key and the object name are rebuilt on every lobby frame from the stored
                // client id, so an id of "abc" gives "abcFriendList".
                FriendSaveKey = PlayerPrefs.GetString(GOOGLE_ANALYTICS_CLIENTID_PREF_KEY) + "FriendList";
                FriendListName = PlayerPrefs.GetString(GOOGLE_ANALYTICS_CLIENTID_PREF_KEY) + "FriendList";
                name = FriendListName;
                Instance = this;

                // Pressing Return while the focused field holds text adds that name.
                if (FriendInputField.GetComponent<InputField>().isFocused && FriendInputField.text != string.Empty)
                    if (Input.GetKey(KeyCode.Return))
                    {
                        AddNewFriend(FriendInputField);
                        FriendInputField.text = string.Empty;
                        print(FriendInputField.text);
                    }

            }
            if (PhotonNetwork.connected)
            {
                if (PhotonNetwork.insideLobby)
                {
                    refreshTimer += Time.deltaTime;
                    // A reload runs every UpdateInSecs seconds while in the lobby, on top of the
                    // UpdateList repeats.
                    if (refreshTimer >= UpdateInSecs)
                    {
                        GetSavedList();
                        refreshTimer = 0;
                    }
                }
            }
        }

        void OnJoinedLobby()
        {
            GetSavedList();
            // UpdateList first runs one second after joining the lobby, then every UpdateInSecs.
            InvokeRepeating("UpdateList", 1, UpdateInSecs);
            ToggleCanvas.enabled = true;
        }

        public void HideShowList()
        {
            switch (_listStaste)
            {
                case 0:
                    _listStaste = 1;
                    FriendCanvas.enabled = true;
                    _GUI.gameObject.SetActive(true);
                    // Opening the panel reloads the saved names so the plates match what is
                    // stored.
                    GetSavedList();
                    break;
                case 1:
                    _listStaste = 0;
                    FriendCanvas.enabled = false;
                    _GUI.gameObject.SetActive(false);
                    break;
            }
        }
        /// <summary>
        /// Closes the panel unless the active scene is named "Game". It resets _listStaste so the
        /// next HideShowList opens the panel.
        /// </summary>
        public void ________HideList()
        {
            if (SceneManagerHelper.ActiveSceneName != "Game")
            {
                _listStaste = 0;
                FriendCanvas.enabled = false;
                _GUI.gameObject.SetActive(false);
            }
        }

        public void AvatarMenuToggle()
        {
            switch (_avatarMenuState)
            {
                case 0:
                    _avatarMenuState = 1;
                    AvatarMenu.SetActive(false);
                    break;
                case 1:
                    _avatarMenuState = 0;
                    AvatarMenu.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Avatar needs at least four sprites for the four select methods.
        /// </summary>
        public void AvatarSelect0()
        {
            AvatarSlot.GetComponent<Image>().sprite = Avatar[0];
        }

        public void AvatarSelect1()
        {
            AvatarSlot.GetComponent<Image>().sprite = Avatar[1];
        }

        public void AvatarSelect2()
        {
            AvatarSlot.GetComponent<Image>().sprite = Avatar[2];
        }

        public void AvatarSelect3()
        {
            AvatarSlot.GetComponent<Image>().sprite = Avatar[3];
        }

        /// <summary>
        /// Reloads Friends from PlayerPrefs and sends a status query. For example, "a|b" gives
        /// ["a","b"], an empty stored string stops here, and a missing key gives ["Null"].
        /// UpdateFriends(true) rebuilds from the data Photon already holds; the answer to this
        /// query arrives later through OnUpdatedFriendList.
        /// </summary>
        void GetSavedList()
        {

            Friends.Clear();

            string stringReference = PlayerPrefs.GetString(FriendSaveKey, "Null");

            if (!string.IsNullOrEmpty(stringReference))
            {
                Friends.AddRange(stringReference.Split(new char[] { Splitter }));
            }

            if (Friends.Count <= 0)
                return;

            PhotonNetwork.FindFriends(Friends.ToArray());
            GetComponent<FriendListGUI>().UpdateFriends(true);
        }

        //---------------------------- REFRESH LIST DATA
        public void InstantiateList(string[] friends)
        {
            // Adds one plate per name without filling it or recording it in _storedFriends, so
            // ClearStore leaves these plates in place.
            for (int index = 0; index < friends.Length; index++)
            {
                var plate = Instantiate(FriendPlate);
                plate.transform.SetParent(ListBox, false);
            }
        }

        void UpdateList()
        {
            // Skips while offline, outside the lobby, or before Photon has any friend data.
            if (!PhotonNetwork.connected || PhotonNetwork.Friends == null
                                           || !PhotonNetwork.insideLobby) return;

            if (Friends.Count <= 0) return;

            // When real names sit beside the placeholder, each Remove drops one "Null" and the
            // result is saved, so ["Null","a"] is stored as "a".
            if (Friends.Count > 1 && Friends.Contains("Null"))
            {
                Friends.Remove("Null");
                Friends.Remove("Null");
                SaveList();
            }

            PhotonNetwork.FindFriends(Friends.ToArray());
        }

        public void SaveList()
        {
            // ["a","b"] is stored as "a|b", the form GetSavedList splits. InvariantCulture keeps
            // the separator the same on every locale.
            string joined = String.Join(Splitter.ToString(System.Globalization.CultureInfo.InvariantCulture),
                Friends.ToArray());
            PlayerPrefs.SetString(FriendSaveKey, joined);
        }

        public void AddNewFriend(InputField field)
        {
            // Duplicates are checked against the text of scene objects tagged FriendName, that is
            // the names currently shown, not against Friends.
            var tags = GameObject.FindGameObjectsWithTag("FriendName");
            bool isNew = true;
            string targetstr = field.text;
            if (string.IsNullOrEmpty(targetstr))
            {
                return;
            }
            foreach (string s in from fObj in tags select fObj.GetComponent<Text>().text)
            {
                if (targetstr == s)
                {
                    isNew = false;
                }
            }

            if (!isNew) return;

            Friends.Add(targetstr);
            // The query is sent before the rebuild, and the save follows so a later reload
            // includes the new name.
            PhotonNetwork.FindFriends(Friends.ToArray());
            UpdateFriends(true);
            SaveList();
            field.text = string.Empty;

            DoEvent = true;
        }

        /// <summary>
        /// Names that are not in Friends are ignored. Otherwise the name is removed and saved at
        /// once, the placeholder is dropped if real names remain, the query is sent again, and the
        /// plates are rebuilt from the current Photon data.
        /// </summary>
        public void RemoveFriend(string friend)
        {
            if (!Friends.Contains(friend))
                return;

            Friends.Remove(friend);
            SaveList();

            if (Friends.Count > 0)
            {
                if (Friends.Count > 1 && Friends.Contains("Null"))
                {
                    Friends.Remove("Null");
                    Friends.Remove("Null");
                    SaveList();
                }

                PhotonNetwork.FindFriends(Friends.ToArray());
            }

            GetComponent<FriendListGUI>().UpdateFriends(true);

            DoEvent = true;
        }

        /// <summary>
        /// Same steps as the string overload, matched by FriendInfo.Name.
        /// </summary>
        public void RemoveFriend(FriendInfo friend)
        {
            if (!Friends.Contains(friend.Name))
                return;

            Friends.Remove(friend.Name);
            SaveList();

            if (Friends.Count > 0)
            {
                if (Friends.Count > 1 && Friends.Contains("Null"))
                {
                    Friends.Remove("Null");
                    Friends.Remove("Null");
                    SaveList();
                }

                PhotonNetwork.FindFriends(Friends.ToArray());
            }

            GetComponent<FriendListGUI>().UpdateFriends(true);

            DoEvent = true;
        }

        /// <summary>
        /// Does nothing until Photon has friend data inside the lobby. A rebuild destroys every
        /// plate and makes one per FriendInfo not named "Null". Otherwise the plates are refilled
        /// by index from the same filtered order, so the answers [Null, a, b] refill plates 0 and 1
        /// with a and b. That indexing expects at least as many filtered entries as there are
        /// plates.
        /// </summary>
        public void UpdateFriends(bool rebuild = false)
        {
            if (PhotonNetwork.Friends == null || !PhotonNetwork.insideLobby)
                return;

            FriendInfo[] friends = PhotonNetwork.Friends.ToArray();

            if (rebuild)
            {
                ClearStore();

                if (friends.Length > 0)
                {

                    foreach (FriendInfo t in friends)
                    {
                        if (t.Name == "Null")
                            continue;
                        GameObject plate = Instantiate(FriendPlate);

                        FriendDetails fInfo = plate.GetComponent<FriendDetails>();
                        fInfo.GetFriendDetails(t);
                        _storedFriends.Add(fInfo);

                        plate.transform.SetParent(ListBox, false);
                    }
                }
            }
            else if (_storedFriends.Count > 0)
            {
                // The plates were made without the "Null" entries, so they pair with the others.
                FriendInfo[] plated = friends.Where(t => t.Name != "Null").ToArray();
                for (int i = 0; i < _storedFriends.Count; i++)
                {
                    // Unity destroyed objects compare equal to null, so destroyed plates are
                    // skipped here.
                    if (_storedFriends[i] != null)
                    {
                        _storedFriends[i].GetFriendDetails(plated[i]);
                    }
                }
            }
            UpdateCount(friends);
        }
        /// <summary>
        /// Counts online entries, placeholders included, into _onlineCount.
        /// </summary>
        void UpdateCount(IEnumerable<FriendInfo> friends)
        {

            _onlineCount = 0;

            foreach (FriendInfo info in friends.Where(info => info.IsOnline))
            {
                _onlineCount++;
            }

            if (FriendCount == null)
                return;
        }

        /// <summary>
        /// PUN calls this when a FindFriends answer arrives. Outside a connected lobby, it only
        /// clears the plates when the answer is empty. It rebuilds when DoEvent is set or no plates
        /// exist yet; otherwise it refills the plates in place.
        /// </summary>
        public void OnUpdatedFriendList()
        {
            if (!PhotonNetwork.connected || PhotonNetwork.Friends == null
                                          || !PhotonNetwork.insideLobby)
            {
                if (PhotonNetwork.Friends != null && PhotonNetwork.Friends.Count <= 0)
                    ClearStore();
                return;
            }
            if (DoEvent || (PhotonNetwork.Friends != null && _storedFriends.Count <= 0))
            {
                UpdateFriends(true);
            }
            else

                UpdateFriends();
        }

        /// <summary>
        /// Destroys each plate's GameObject and empties the store, so the next rebuild starts from
        /// none.
        /// </summary>
        void ClearStore()
        {
            if (_storedFriends.Count > 0)
                foreach (FriendDetails t in _storedFriends)
                    Destroy(t.gameObject);
            _storedFriends.Clear();
        }
    }
}
