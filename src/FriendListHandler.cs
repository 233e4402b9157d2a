/*
 * Shows the obj button only while the OnRoom object is active, checked every frame; Start hides it
 * before the first frame.
 */
using PUNFriendList;
using UnityEngine;
using UnityEngine.UI;

public class FriendListHandler : MonoBehaviour
{
	public Button obj;

	public GameObject OnRoom;

	public GameObject _room;

	public FriendListGUI list;

	public bool ToggleOnce = true;

	private void Start()
	{
		obj.gameObject.SetActive(value: false);
	}

	private void Update()
	{
		if (OnRoom.gameObject.activeSelf)
		{
			obj.gameObject.SetActive(value: true);
		}
		else
		{
			obj.gameObject.SetActive(value: false);
		}
	}
}
