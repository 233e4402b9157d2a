using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OnEnableText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Clears the Text on the same object each time it is enabled, so that component must be
    /// present.
    /// </summary>
    private void OnEnable()
    {
        Text text = this.transform.GetComponent<Text>();
        text.text = string.Empty;



    }
}
