// Stand-in for Photon PUN classic (PhotonNetwork): the client's calls to Photon's service. Not the real library.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local client of the in-process service (PhotonServerStandIn). Every request answers on a
/// later frame with the callbacks sent by name to every MonoBehaviour.
/// </summary>
public static class PhotonNetwork
{
    /// <summary>
    /// Stored only: this stub never loads the master client's scene on other clients, unlike PUN,
    /// which does when this is true.
    /// </summary>
    public static bool automaticallySyncScene;
    public static bool autoJoinLobby = true;
    public static AuthenticationValues AuthValues;
    public static List<FriendInfo> Friends;

    internal static ClientState state = ClientState.PeerCreated;
    internal static bool lobby;
    internal static PhotonServerStandIn.ServerRoom currentRoom;
    internal static PhotonPlayer localPlayer = new PhotonPlayer(true, -1, "");

    public static string ServerAddress
    {
        // Gives a fixed text while connected; PUN gives the address of the server the client is
        // connected to.
        get { return connected ? "in-process Photon stand-in" : string.Empty; }
    }

    public static PhotonPlayer player
    {
        get { return localPlayer; }
    }

    public static string playerName
    {
        get { return localPlayer.NickName; }
        set { localPlayer.NickName = value; }
    }

    public static PhotonPlayer[] playerList
    {
        get { return inRoom ? currentRoom.Players.ToArray() : new PhotonPlayer[] { localPlayer }; }
    }

    public static Room room
    {
        // Each read makes a new Room over the same server room, unlike PUN, which keeps one Room
        // object for the joined room.
        get { return inRoom ? new Room(currentRoom) : null; }
    }

    public static ClientState connectionStateDetailed
    {
        get { return state; }
    }

    public static ConnectionState connectionState
    {
        get
        {
            switch (state)
            {
                case ClientState.PeerCreated:
                    return ConnectionState.Disconnected;
                case ClientState.ConnectingToMasterserver:
                    return ConnectionState.Connecting;
                case ClientState.Disconnecting:
                    return ConnectionState.Disconnecting;
                default:
                    return ConnectionState.Connected;
            }
        }
    }

    public static bool connected
    {
        get { return connectionState == ConnectionState.Connected; }
    }

    public static bool connecting
    {
        get { return state == ClientState.ConnectingToMasterserver; }
    }

    public static bool insideLobby
    {
        get { return lobby; }
    }

    public static bool inRoom
    {
        get { return state == ClientState.Joined; }
    }

    public static bool isMasterClient
    {
        get { return inRoom && currentRoom.Master == localPlayer; }
    }

    public static int countOfRooms
    {
        get { return PhotonServerStandIn.rooms.Count; }
    }

    /// <summary>
    /// The visible rooms of the lobby; empty outside it.
    /// </summary>
    public static RoomInfo[] GetRoomList()
    {
        List<RoomInfo> list = new List<RoomInfo>();
        if (lobby)
        {
            foreach (PhotonServerStandIn.ServerRoom serverRoom in PhotonServerStandIn.rooms)
            {
                if (serverRoom.Visible)
                {
                    list.Add(new RoomInfo(serverRoom));
                }
            }
        }
        return list.ToArray();
    }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (state != ClientState.PeerCreated)
        {
            Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'PeerCreated'. Current state: " + state);
            return false;
        }
        state = ClientState.ConnectingToMasterserver;
        PhotonServerStandIn.Post(delegate
        {
            if (!PhotonServerStandIn.ServiceUp)
            {
                state = ClientState.PeerCreated;
                PhotonServerStandIn.Send("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
                return;
            }
            state = ClientState.ConnectedToMaster;
            if (string.IsNullOrEmpty(localPlayer.UserId))
            {
                localPlayer.UserId = AuthValues != null && !string.IsNullOrEmpty(AuthValues.UserId) ? AuthValues.UserId : Guid.NewGuid().ToString();
            }
            PhotonServerStandIn.Send("OnConnectedToPhoton");
            if (autoJoinLobby)
            {
                JoinLobby();
            }
            else
            {
                PhotonServerStandIn.Send("OnConnectedToMaster");
            }
        });
        return true;
    }

    public static void Disconnect()
    {
        if (state == ClientState.PeerCreated || state == ClientState.Disconnecting)
        {
            return;
        }
        state = ClientState.Disconnecting;
        PhotonServerStandIn.Post(delegate
        {
            PhotonServerStandIn.Leave(localPlayer);
            currentRoom = null;
            lobby = false;
            state = ClientState.PeerCreated;
            PhotonServerStandIn.Send("OnDisconnectedFromPhoton");
        });
    }

    public static bool JoinLobby()
    {
        if (state != ClientState.ConnectedToMaster)
        {
            Debug.LogError("JoinLobby() failed. Can only join the lobby on the master server, when ready. Current state: " + state);
            return false;
        }
        PhotonServerStandIn.Post(delegate
        {
            if (state == ClientState.ConnectedToMaster)
            {
                lobby = true;
                state = ClientState.JoinedLobby;
                PhotonServerStandIn.Send("OnJoinedLobby");
                PhotonServerStandIn.Send("OnReceivedRoomListUpdate");
            }
        });
        return true;
    }

    /// <summary>
    /// Creates the room (a null name gets a made-up one) and joins it as its first player.
    /// </summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!ReadyForRoom("CreateRoom"))
        {
            return false;
        }
        RoomOptions options = roomOptions ?? new RoomOptions();
        string name = roomName ?? Guid.NewGuid().ToString();
        PhotonServerStandIn.Post(delegate
        {
            if (PhotonServerStandIn.FindRoom(name) != null)
            {
                FailJoin("OnPhotonCreateRoomFailed", 32766, "A game with the specified id already exist.");
                return;
            }
            PhotonServerStandIn.ServerRoom created = PhotonServerStandIn.AddRoom(name, options.maxPlayers, options.customRoomProperties, options.customRoomPropertiesForLobby);
            created.Open = options.isOpen;
            created.Visible = options.isVisible;
            Enter(created, "OnCreatedRoom");
        });
        return true;
    }

    /// <summary>
    /// Joins the named room; an unknown, closed or full room fails with OnPhotonJoinRoomFailed.
    /// </summary>
    public static bool JoinRoom(string roomName)
    {
        if (!ReadyForRoom("JoinRoom"))
        {
            return false;
        }
        PhotonServerStandIn.Post(delegate
        {
            PhotonServerStandIn.ServerRoom target = PhotonServerStandIn.FindRoom(roomName);
            if (target == null)
            {
                FailJoin("OnPhotonJoinRoomFailed", 32758, "Game does not exist");
            }
            else if (!target.Open)
            {
                FailJoin("OnPhotonJoinRoomFailed", 32764, "Game closed");
            }
            else if (target.MaxPlayers > 0 && target.Players.Count >= target.MaxPlayers)
            {
                FailJoin("OnPhotonJoinRoomFailed", 32765, "Game full");
            }
            else
            {
                Enter(target, null);
            }
        });
        return true;
    }

    /// <summary>
    /// The becomeInactive argument is ignored here; PUN passes it on, so that a room with a player
    /// time to live can keep the player as inactive.
    /// </summary>
    public static bool LeaveRoom(bool becomeInactive = true)
    {
        if (!inRoom)
        {
            Debug.LogWarning("PhotonNetwork.LeaveRoom() failed. Not in a room. State: " + state);
            return false;
        }
        state = ClientState.Leaving;
        PhotonServerStandIn.Post(delegate
        {
            PhotonServerStandIn.Leave(localPlayer);
            currentRoom = null;
            state = ClientState.ConnectedToMaster;
            PhotonServerStandIn.Send("OnLeftRoom");
            if (autoJoinLobby)
            {
                JoinLobby();
            }
            else
            {
                PhotonServerStandIn.Send("OnConnectedToMaster");
            }
        });
        return true;
    }

    /// <summary>
    /// Asks for the online and in-room state of these user ids; OnUpdatedFriendList tells the answer is in Friends.
    /// </summary>
    public static bool FindFriends(string[] friendsToFind)
    {
        if (!connected || inRoom || state == ClientState.Joining)
        {
            return false;
        }
        string[] names = (string[])friendsToFind.Clone();
        PhotonServerStandIn.Post(delegate
        {
            List<FriendInfo> found = new List<FriendInfo>();
            foreach (string name in names)
            {
                found.Add(PhotonServerStandIn.FriendState(name));
            }
            Friends = found;
            PhotonServerStandIn.Send("OnUpdatedFriendList");
        });
        return true;
    }

    /// <summary>
    /// Prefabs come from no resources here: the scene object is an empty object named as the prefab, with a view.
    /// </summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        // The group and data arguments are ignored, and nothing is sent to the room; PUN sends the
        // instantiation to the other clients, which create the object too.
        if (!isMasterClient)
        {
            Debug.LogError("Failed to InstantiateSceneObject prefab: " + prefabName + ". Client should be the MasterClient in a room.");
            return null;
        }
        GameObject made = new GameObject(prefabName);
        made.transform.position = position;
        made.transform.rotation = rotation;
        made.AddComponent<PhotonView>();
        return made;
    }

    static bool ReadyForRoom(string call)
    {
        if (state != ClientState.ConnectedToMaster && state != ClientState.JoinedLobby)
        {
            Debug.LogError(call + " failed. Client is not on Master Server or not yet ready to call operations. State: " + state);
            return false;
        }
        state = ClientState.Joining;
        return true;
    }

    static void FailJoin(string callback, int code, string message)
    {
        state = lobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
        PhotonServerStandIn.Send(callback, (object)new object[] { (short)code, message });
    }

    static void Enter(PhotonServerStandIn.ServerRoom target, string firstCallback)
    {
        PhotonServerStandIn.Join(target, localPlayer);
        currentRoom = target;
        lobby = false;
        state = ClientState.Joined;
        if (firstCallback != null)
        {
            PhotonServerStandIn.Send(firstCallback);
        }
        PhotonServerStandIn.Send("OnJoinedRoom");
        PhotonServerStandIn.ReplayBuffered(target);
    }

    internal static void ResetClient()
    {
        state = ClientState.PeerCreated;
        lobby = false;
        currentRoom = null;
        localPlayer = new PhotonPlayer(true, -1, "");
        Friends = null;
        AuthValues = null;
        autoJoinLobby = true;
        automaticallySyncScene = false;
    }
}
