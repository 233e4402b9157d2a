/*
 * Holds one room row's data, filled in by DynamicScrollViewRooms, and decides what happens when
 * the row is pressed. OnRemoveMe shows a popup and stops for rooms that are full or whose state is
 * not exactly "Waiting". It opens the password prompt when the room has a non-empty password
 * value, and otherwise joins directly. Rooms whose name contains "ChatRoom" have a fixed 20-player
 * cap and use JoinChatRoom; all others use maxPlayers and JoinRoom.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScrollItemRoom : MonoBehaviour
{
    public string indexText;
    /// <summary>
    /// The room's listed Password property; empty means the room is open, and the value is passed
    /// unchanged to PopUpPassword for comparison.
    /// </summary>
    public string password;
    public int playerCount;
    public int maxPlayers;
    public string state;
    public string _boardSizeName;
    public DynamicScrollViewRooms dynamicScrollView;

    //============================
    public Text RoomName;
    public Text RoomPlayers;
    public Text RoomState;
    public GameObject RoomLock;
    public Image BoardSize;

    private void OnEnable()
    {

    }

    public void OnRemoveMe()
    {
        if (indexText.Contains("ChatRoom"))
        {
            // The cap ignores maxPlayers: a chat room with 20 players is refused even if its
            // maximum is higher.
            if (playerCount >= 20)
            {
                Popup._popup.ShowPop("roomfull");
                return;
            }

            // Exact, case-sensitive match; any other state, including an empty one, counts as
            // playing.
            if (state != "Waiting")
            {
                Popup._popup.ShowPop("roomPlaying");
                return;
            }

            if (password.Length > 0)
            {
                PopUpPassword._popupPassword.ShowPopup(indexText.Normalize(), password);
            }
            else
            {
                NetworkGameManager.networkManager.JoinChatRoom(indexText.Normalize());
            }

        }
        else
        {
            // Example: 4 / 4 is refused, while 3 / 4 continues to the state check.
            if (playerCount >= maxPlayers)
            {
                Popup._popup.ShowPop("roomfull");
                return;
            }

            if (state != "Waiting")
            {
                Popup._popup.ShowPop("roomPlaying");
                return;
            }

            if (password.Length > 0)
            {
                PopUpPassword._popupPassword.ShowPopup(indexText.Normalize(), password);
            }
            else
            {
                NetworkGameManager.networkManager.JoinRoom(indexText.Normalize());
            }
        }



    }
}
