using UnityEngine;

public class Loadinghandler : MonoBehaviour
{
    public GameObject obj;
    public GameObject obj_target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The indicator is visible only while the target is active and the client is inside a
        // room.
        if(obj_target.gameObject.activeSelf)
        {
                // Compares the state name as a string, so it relies on the enum member being named
                // "Joined".
                if (PhotonNetwork.connectionStateDetailed.ToString() == "Joined")
            {
                 obj.gameObject.SetActive(true);
            }
            else
            {
                obj.gameObject.SetActive(false);
            }
        }
        else
        {
            obj.gameObject.SetActive(false);

        }
    }
}
