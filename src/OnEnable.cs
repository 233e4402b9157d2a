using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour, and despite its name it defines no OnEnable message.
/// </summary>
public class OnEnable : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
