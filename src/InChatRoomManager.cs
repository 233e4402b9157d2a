/*
 * Roughly every three seconds, rebuilds the player-name list and room-name text from Photon's
 * current room, passing each string through Arabic.Parse. Both texts are cleared on Start and on
 * every enable.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class InChatRoomManager : MonoBehaviour {
    public Text _playernamesText;
    public Text _ChatRoom;
    float timer;
    private void Start() {
        _playernamesText.text = string.Empty;
        _ChatRoom.text = string.Empty;
    }

    private void OnEnable() {
        _playernamesText.text = string.Empty;
        _ChatRoom.text = string.Empty;
    }

    private void Update() {
        timer += Time.deltaTime;
        // Accumulates frame time so the rebuild runs about every three seconds rather than every
        // frame; resetting to zero drops any overshoot.
        if (timer >= 3f) {

            
            _playernamesText.text =string.Empty;
            for (int i = 0; i < PhotonNetwork.playerList.Length; i++) {
                // Each name gets a " - " prefix, so players A and B give " - A - B".
                _playernamesText.text += " - " + Arabic.Parse(PhotonNetwork.playerList[i].NickName);
            }
            _ChatRoom.text = Arabic.Parse(PhotonNetwork.room.name);

            
            timer = 0;
        }

    }



}
