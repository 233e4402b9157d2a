/*
 * Each frame shows obj while the Facebook SDK reports a login, and hides it otherwise.
 */
using UnityEngine;
using Facebook.Unity;

public class faceBookInviteHandler : MonoBehaviour {

	public GameObject obj;
	void Start () {
		
	}
	
	void Update () {
		if(FB.IsLoggedIn)
		{
			if(!obj.activeSelf)
			{
				obj.SetActive (true);
			}
		}
		else
		{
			if (obj.activeSelf) {
				obj.SetActive (false);
			}
		}
	}
}
