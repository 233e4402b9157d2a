// Scene wiring for row templates: joins the object's Button to a method of a script in the same copy, as a
// scene's button event does; a copy made by Instantiate joins its own copy when it wakes.
using UnityEngine;
using UnityEngine.UI;

public class ClickTo : MonoBehaviour
{
    public MonoBehaviour target;
    public string method;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(Call);
    }

    void Call()
    {
        target.SendMessage(method);
    }
}
