/*
 * When this client joins a Photon room as master client, it spawns six networked "Physics Box"
 * scene objects in two columns. Other clients return early, so the boxes are created once per
 * room.
 */
using UnityEngine;
using UnityEngine.UI;
using ExitGames.Client.Photon;

public class Demo2DJumpAndRun : MonoBehaviour
{

    void OnJoinedRoom()
    {
        if (!PhotonNetwork.isMasterClient)
            return;

        // The left column sits at x = -4.5, with boxes one unit apart from y 5.5 down to 3.5. The
        // next three boxes mirror it at x = 4.5.
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 5.5f, 0), Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 4.5f, 0), Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(-4.5f, 3.5f, 0), Quaternion.identity, 0, null);

        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 5.5f, 0), Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 4.5f, 0), Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Physics Box", new Vector3(4.5f, 3.5f, 0), Quaternion.identity, 0, null);
    }

}
