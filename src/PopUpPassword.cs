/*
 * Password prompt for joining a locked room. ShowPopup stores the room name and the room's listed
 * password value, then shows the panel. CheckPassword hashes the typed text with the room name and
 * compares the result. On a match it joins either a chat room or a game room and hides the friend
 * list; otherwise it shows the wrong-password marker. Awake registers the static instance, then
 * hides the marker and the panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopUpPassword : MonoBehaviour
{
    public static PopUpPassword _popupPassword;
    public string roomName = " ";
    public string roomPassword;

    public InputField password;
    public GameObject worngPassword;

    void Awake()
    {
        _popupPassword = this;
        worngPassword.SetActive(false);
        Disable();
    }
    public void CheckPassword()
    {
        // roomPassword is the room's listed hash (NetworkGameManager.PasswordHash), not the password.
        if (NetworkGameManager.PasswordHash(roomName, password.text) == roomPassword)
        {
           
                // Any room whose name contains "ChatRoom" goes through JoinChatRoom; both branches
                // hide the marker and the panel before joining.
                if (roomName.Contains("ChatRoom"))
                {
                    worngPassword.SetActive(false);
                    Disable();
                    NetworkGameManager.networkManager.JoinChatRoom(roomName);
                    PUNFriendList.FriendListGUI.Instance.________HideList();

            }
            else
                {
                    worngPassword.SetActive(false);
                    Disable();
                    NetworkGameManager.networkManager.JoinRoom(roomName);
                    PUNFriendList.FriendListGUI.Instance.________HideList();
                }
            
        }
        else
        {
            // The panel stays open so the player can retry.
            worngPassword.SetActive(true);
        }
    }

    public void ShowPopup(string room, string pass)
    {
        roomName = room;
        roomPassword = pass;

        this.gameObject.SetActive(true);
    }

    public void Disable()
    {
        this.gameObject.SetActive(false);
    }

}
