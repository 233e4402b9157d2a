/*
 * A single popup that shows a friend-request or translated message and hides itself eight seconds
 * later. RequesterID keeps the request's ID, or -1 for plain messages.
 */
using UnityEngine;
using ArabicSupport;

public class PopFriendRequest : MonoBehaviour {
	public static PopFriendRequest _popup;
	public UnityEngine.UI.Text message;
	public bool isShow;
	public int RequesterID= -1;

	private void Awake() {
		_popup =this;
		Disable();
	}


	private void Update() {
		if(isShow) {
			return;
		}
		// While isShow is false and the object is active, every frame schedules another Disable
		// eight seconds ahead.
		if(this.gameObject.activeSelf) {
			this.Invoke("Disable", 8.0f);
		}
	}

	public void ShowPop(string key, int requestID)
	{
		_popup.RequesterID = -1;
		RequesterID = requestID;

		isShow =true;
		this.gameObject.SetActive(true);
		message.text = Arabic.Parse(key) + "\n" + LanguageManager.Translate ("__friendRequest");
		this.Invoke("Disable", 8.0f);
	}
	public void ShowPop(string key)
	{
		_popup.RequesterID = -1;
		RequesterID = -1;
		isShow =true;
		this.gameObject.SetActive(true);
		message.text = LanguageManager.Translate (key);
		this.Invoke("Disable", 8.0f);
	}
	public void Disable()
	{	isShow = false;
		this.gameObject.SetActive(false);
	}
}
