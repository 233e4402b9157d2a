/*A Unity GUI button to invite friends using the FB.AppRequest call
 *
 */

using UnityEngine;

public class inviteButton_facebook : MonoBehaviour
{
   

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void _________ShareFacebookCode()
    {
        // Depends on a _FaceBookMain instance existing when the button is pressed.
        _FaceBookMain.instance._AppRequest_InviteFriends_Code();

    }
}
