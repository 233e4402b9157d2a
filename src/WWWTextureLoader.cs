/*
 * Downloads an image on its own new GameObject and raises OnLoad with the texture, or with null on
 * a request error.
 */
using System;
using System.Collections;
using UnityEngine;

public class WWWTextureLoader : MonoBehaviour {
	private string _url;



	/// <summary>
	/// The empty default handler lets OnLoad be raised without a null check.
	/// </summary>
	public event Action<Texture2D> OnLoad = delegate {};


	public static WWWTextureLoader Create() {

		return new GameObject("WWWTextureLoader").AddComponent<WWWTextureLoader>();

	}
		
	public void LoadTexture(string url) {
		_url = url;

		StartCoroutine(LoadCoroutin());
	}



	IEnumerator LoadCoroutin() {
		WWW www = new WWW(_url);
		yield return www;

		if(www.error == null) {
			OnLoad(www.texture);
		} else {
			OnLoad(null);
		}
	}
}
