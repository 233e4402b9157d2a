using UnityEngine;
using UnityEngine.UI;

public class JoinButtonBehavior : MonoBehaviour
{
    public Image img;
    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // When connected, the image is opaque inside the lobby and clear elsewhere. While
        // disconnected, the last colour stays.
        if (PhotonNetwork.connected)
        {
            if (PhotonNetwork.insideLobby)
            {
                img.color = Color.white;
            }
            else
            {
                img.color = Color.clear;
            }
        }
    }
}
