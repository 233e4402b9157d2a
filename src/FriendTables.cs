using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FriendTables : MonoBehaviour
{
	public TextMeshProUGUI t_codefriend;

	public TextMeshProUGUI t_codetext;

	public GameObject obj_friend;

	public GameObject obj_table;

	public Sprite sAdd;

	public Sprite sFoundPlayer;

	public Image img1;

	public Image img2;

	public Image img3;

	public Image img4;

	public Image img1_friend;

	public Image img2_friend;

	private void Start()
	{
		obj_friend.gameObject.SetActive(value: false);
		obj_table.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// The table view takes precedence; the friend view only refreshes while the table is hidden.
	/// </summary>
	private void Update()
	{
		if (obj_table.activeSelf)
		{
			_updateTable();
		}
		else if (obj_friend.activeSelf)
		{
			_updatefriend();
		}
	}

	public void _activate_friend(string text)
	{
		obj_friend.gameObject.SetActive(value: true);
		t_codefriend.text = text;
	}

	public void _activate_table(string text)
	{
		obj_table.gameObject.SetActive(value: true);
		t_codetext.text = text;
	}

	public void _updatefriend()
	{
		// Does nothing unless Online and connected, so the sprites keep their last state.
		if (Config.config.gameMode == GameMode.Online && PhotonNetwork.connected)
		{
			if (PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 1)
			{
				img1_friend.sprite = sFoundPlayer;
			}
			if (PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 2)
			{
				img2_friend.sprite = sFoundPlayer;
			}
			else
			{
				img2_friend.sprite = sAdd;
			}
		}
	}

	/// <summary>
	/// Seat n shows as filled once the room holds at least n players. With 3 players, seats 1 to 3
	/// show found and seat 4 shows add. Outside Online mode or while disconnected, the sprites keep their
	/// last state.
	/// </summary>
	public void _updateTable()
	{
		if (Config.config.gameMode == GameMode.Online && PhotonNetwork.connected)
		{
			if (PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 1)
			{
				img1.sprite = sFoundPlayer;
			}
			if (PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 2)
			{
				img2.sprite = sFoundPlayer;
			}
			else
			{
				img2.sprite = sAdd;
			}
			if (PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 3)
			{
				img3.sprite = sFoundPlayer;
			}
			else
			{
				img3.sprite = sAdd;
			}
			if (PhotonNetwork.inRoom && PhotonNetwork.room.playerCount >= 4)
			{
				img4.sprite = sFoundPlayer;
			}
			else
			{
				img4.sprite = sAdd;
			}
		}
	}
}
