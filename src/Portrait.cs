/*
 * Sets the camera aspect once from screen width over height, rounded to two places. A 768x1024
 * screen gives 0.75, which is replaced by 0.65.
 */
using UnityEngine;

public class Portrait : MonoBehaviour
{
	public Camera cam;
	float width,height,ar;
    void Start() 
	{
		width = Screen.width;
        height = Screen.height;
        ar = (Mathf.RoundToInt((width/height)*100))/100f;
        if(ar==0.75)
            ar=0.65f;
        cam.aspect=ar;
	}

    void Update() 
	{
		
    }
 }
