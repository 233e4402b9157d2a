/*
 * Swaps menus: Open activates target, then deactivates the GameObject this script is on.
 */
using UnityEngine;

public class OpenMenu : MonoBehaviour
{
    public GameObject target;
    public GameObject menuToHide;

    public void Open()
    {
        target.SetActive(true);
        gameObject.SetActive(false);
    }
   
}
