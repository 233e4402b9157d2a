/*
 * While the MainMenu scene is loaded, checks the connection state every frame and, once more than
 * five seconds have passed, starts a connection or schedules a lobby join.
 */
using UnityEngine;





public class PhotonLogin : MonoBehaviour 
{
	private float timer;
	void Start()
	{
		// Starting above 5 lets the first frame act at once.
		timer = 7;
	}
	
	void Update()
	{  

		timer += Time.deltaTime;

		if(timer > 5 && (Application.loadedLevelName == "MainMenu"))
		{
			if (!PhotonNetwork.connected && !PhotonNetwork.connecting)
			{
				timer = 0;
				NetworkGameManager.networkManager.Connect();
			}
			
			if (PhotonNetwork.connected && !PhotonNetwork.inRoom && !PhotonNetwork.insideLobby)
			{
				timer = 0;
				Invoke("joinLobby", 1.0F);
			}
		}
	}
	
	public void joinLobby()
	{
		// The state is checked again because it may have changed during the one-second Invoke
		// delay.
		if (!PhotonNetwork.inRoom && !PhotonNetwork.insideLobby)
		{
			PhotonNetwork.JoinLobby();
		}
	}
}
