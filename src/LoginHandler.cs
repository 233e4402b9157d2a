using UnityEngine;
using UnityEngine.UI;

public class LoginHandler : MonoBehaviour
{
    /// <summary>
    /// Starting at 5 makes the check run on the first frame instead of after a five-second wait.
    /// </summary>
    float timer = 5;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (PhotonNetwork.connected)
        {
        }
        timer += Time.deltaTime;


        // The timer is never reset, so once it passes 5 the check runs every frame.
        if (timer >= 5)
        {
            if(_FaceBookMain.instance.isLoggedIn()){

                if(PlayerInfo._instance.username == "Step2")
                {


                }
            }

        }


        
    }
}
