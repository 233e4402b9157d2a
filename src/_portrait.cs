/*
 * Once at start, sets the camera aspect to the screen ratio rounded to two decimals, with exactly
 * 0.75 replaced by 0.65.
 */
using UnityEngine;

public class _portrait : MonoBehaviour
{
    public Camera cam;
    float width;
    float height;
    float ar;
    void Start()
    {
        width = Screen.width;
        height = Screen.height;
        ar = Mathf.RoundToInt((width / height) * 100.00f)/ 100.00f;
        if(ar==0.75F)
        {
            ar = 0.65f;
        }
        cam.aspect = ar;
    }


    void Update()
    {
        
    }
}
