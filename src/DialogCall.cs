using UnityEngine;

/// <summary>
/// Sits on a dialog object; the menu buttons open and close the dialog through it.
/// </summary>
public class DialogCall : MonoBehaviour
{
    public void Open_Object()
    {
        gameObject.SetActive(true);
    }

    public void Close_Object()
    {
        gameObject.SetActive(false);
    }
}
