using UnityEngine;

public class UIcustomeGPviewer : MonoBehaviour
{
    public GameObject obj;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Flips obj by its own active flag, whatever its parents' state.
    /// </summary>
    public void Toggle()
    {
        obj.gameObject.SetActive(!obj.gameObject.activeSelf);
    }
}
