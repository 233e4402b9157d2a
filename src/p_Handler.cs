using UnityEngine;

public class p_Handler : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LeaveRoom()
    {
        // Does nothing when the client is not in a room.
        if (PhotonNetwork.inRoom)
            PhotonNetwork.LeaveRoom(true);
    }
}
