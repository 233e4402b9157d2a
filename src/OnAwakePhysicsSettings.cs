/*
 * Makes the physics body kinematic on copies of this object owned by another client, so only the
 * owner's copy is driven by local physics. A 3D Rigidbody is checked first, then a Rigidbody2D.
 */
using UnityEngine;
using ExitGames.Client.Photon;

[RequireComponent(typeof(PhotonView))]
public class OnAwakePhysicsSettings : Photon.MonoBehaviour
{

    public void Awake()
    {
        if (!this.photonView.isMine)
        {
            Rigidbody body = GetComponent<Rigidbody>();
            if (body != null)
            {
                body.isKinematic = true;
            }
            else
            {
                Rigidbody2D body2d = GetComponent<Rigidbody2D>();
                if (body2d != null)
                {
                    body2d.isKinematic = true;
                }
            }
        }
    }
}
