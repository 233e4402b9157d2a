using UnityEngine;

public class TouchDice : MonoBehaviour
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
    /// Needs a collider on this object; a click only writes a log line.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("System");
    }
}
