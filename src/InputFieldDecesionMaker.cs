using UnityEngine;

public class InputFieldDecesionMaker : MonoBehaviour
{
    public GameObject obj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reads Facebook's static login state every frame.
        if (!Facebook.Unity.FB.IsLoggedIn)
        {

        }
    
    }

   
}
