/*
 * Captures the full screen into a new RGB texture and passes it to OnScreenshotReady, if a handler
 * is set.
 */
using System;
using System.Collections;
using UnityEngine;


public class SA_ScreenShotMaker : SA_Singleton<SA_ScreenShotMaker>  {



	public Action<Texture2D> OnScreenshotReady;

	public void GetScreenshot()  {
		StartCoroutine(SaveScreenshot());
	}


	IEnumerator SaveScreenshot() {
		// ReadPixels needs the finished frame, so capture waits for the end of the frame.
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;


		var tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		tex.Apply();



		if(OnScreenshotReady != null) {
			OnScreenshotReady(tex);
		}
			


	}

	
}
