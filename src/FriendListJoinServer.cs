/*
 * Runs a login screen: the player picks one of four avatars, types a name and presses Return. The
 * component then sets the Photon player name, starts a connection and hides its own canvas. The
 * Pick methods put the chosen sprite into FriendListGUI's avatar slot and set the flag that
 * SendLoginInfo checks first. A failed random join creates a new room.
 */
using UnityEngine;
using PUNFriendList;
using UnityEngine.UI;
using System;

public class FriendListJoinServer : Photon.MonoBehaviour
{
    #region VARIABLES
    //Login Object
    public GameObject LoginObject;

    //Login Name Text Object
    public GameObject LoginName;
    public GameObject LoginPlaceholder;
    public GameObject NotChosenText;

    //Inputfield
    public InputField LoginInputField;

    //Player Name
    public string PlayerName = "Player";

    //Avatar Array
    public Sprite[] Avatars;

    //bool _hasChosenAvatar
    bool _hasChosenAvatar = false;

    //Version Number
    public byte Version = 1;

    //instance
    public static FriendListJoinServer Instance;
    #endregion
    #region MONOBEHAVIOUR METHODS
    public void Start()
    {
        NotChosenText.SetActive(false);
        Instance = this;
    }
    /// <summary>
    /// A null name lets the server choose the room name, and the room holds four players at most.
    /// </summary>
    public virtual void OnPhotonRandomJoinFailed()
    {
        RoomOptions roomOptions = new RoomOptions();
        roomOptions.maxPlayers = 4;
        PhotonNetwork.CreateRoom(null, roomOptions, null);
    }
    //Update method for requesting sending login info, connect to server and store player name
    public void Update()
    {
        if (LoginInputField.gameObject.GetComponent<InputField>().isFocused)
        {
            // GetKey stays true while Return is held, but the field is cleared after sending, so
            // the empty check stops repeat sends on later frames.
            if ((LoginInputField.text != string.Empty) && Input.GetKey(KeyCode.Return))
            {
                SendLoginInfo(LoginInputField);
                LoginInputField.text = string.Empty;
            }
        }
    }
    public void SendLoginInfo(InputField field)
    {
        if (_hasChosenAvatar == true)
        {
            // The name comes from LoginName's Text, not from the passed field. It is refused when
            // empty or still equal to the placeholder text, and a refusal returns before the
            // avatar copy below.
            if ((LoginName.GetComponent<Text>().text != string.Empty) && (LoginName.GetComponent<Text>().text != LoginPlaceholder.GetComponent<Text>().text))
            {
                PhotonNetwork.playerName = LoginName.GetComponent<Text>().text;
                // The version string joins Version and the loaded scene index, so Version 1 in
                // scene 2 gives "1.2"; Photon keeps clients with different strings apart.
                PhotonNetwork.ConnectUsingSettings(Version + "." + Application.loadedLevel);
                GetComponent<Canvas>().enabled = false;
            }
            else
            {
                return;
            }
        }
        else
        {
            // Without an avatar only the hint is shown, and execution falls through to the copy
            // below, which needs at least four Avatars entries.
            NotChosenText.SetActive(true);
        }

        FriendListGUI.Instance.Avatar[0] = Avatars[0];
        FriendListGUI.Instance.Avatar[1] = Avatars[1];
        FriendListGUI.Instance.Avatar[2] = Avatars[2];
        FriendListGUI.Instance.Avatar[3] = Avatars[3];
    }


    public void PickAvatar0()
    {
        FriendListGUI.Instance.AvatarSlot.GetComponent<Image>().sprite = Avatars[0];
        AvatarSet();
    }
    public void PickAvatar1()
    {
        FriendListGUI.Instance.AvatarSlot.GetComponent<Image>().sprite = Avatars[1];
        AvatarSet();
    }
    public void PickAvatar2()
    {
        FriendListGUI.Instance.AvatarSlot.GetComponent<Image>().sprite = Avatars[2];
        AvatarSet();
    }
    public void PickAvatar3()
    {
        FriendListGUI.Instance.AvatarSlot.GetComponent<Image>().sprite = Avatars[3];
        AvatarSet();
    }
    public void AvatarSet()
    {
        FriendListGUI.Instance.AvatarSlot.GetComponent<Image>().color = Color.white;
        _hasChosenAvatar = true;
        NotChosenText.SetActive(false);
    }
    #endregion

}
