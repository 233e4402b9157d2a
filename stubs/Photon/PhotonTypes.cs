// Stand-in for Photon PUN classic: the small types the scripts name (targets, states, options, RPC attribute). Not the real library.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>Who runs an RPC.</summary>
public enum PhotonTargets
{
    All,
    Others,
    MasterClient,
    AllBuffered,
    OthersBuffered,
    AllViaServer,
    AllBufferedViaServer
}

/// <summary>The client's detailed state.</summary>
public enum ClientState
{
    PeerCreated,
    ConnectingToMasterserver,
    ConnectedToMaster,
    JoinedLobby,
    Joining,
    Joined,
    Leaving,
    Disconnecting
}

/// <summary>The client's connection state.</summary>
public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}

/// <summary>Why a connection could not be made.</summary>
public enum DisconnectCause
{
    ExceptionOnConnect
}

/// <summary>Marks a method that an RPC may call.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

/// <summary>The lobby a room is listed in; only the default lobby exists here.</summary>
public class TypedLobby
{
}

public class AuthenticationValues
{
    public string UserId;
}

public class RoomOptions
{
    public int maxPlayers;
    public bool isVisible = true;
    public bool isOpen = true;
    public Hashtable customRoomProperties;
    public string[] customRoomPropertiesForLobby;
}

public class FriendInfo
{
    public string Name;
    public bool IsOnline;
    public string Room;

    public bool IsInRoom
    {
        get { return IsOnline && !string.IsNullOrEmpty(Room); }
    }
}

public static class SceneManagerHelper
{
    public static string ActiveSceneName
    {
        get { return SceneManager.GetActiveScene().name; }
    }
}

/// <summary>
/// Logs the connection's milestones, to tell why a client does not reach a room.
/// </summary>
public class SupportLogging : MonoBehaviour
{
    public bool LogTrafficStats;

    public void OnConnectedToPhoton()
    {
        Debug.Log("SupportLogging: connected, state " + PhotonNetwork.connectionStateDetailed);
    }

    public void OnJoinedRoom()
    {
        Debug.Log("SupportLogging: joined room " + PhotonNetwork.room.name + " as actor " + PhotonNetwork.player.ID
            + (LogTrafficStats ? " (" + PhotonServerStandIn.SentRpcs.Count + " RPCs sent so far)" : ""));
    }

    public void OnDisconnectedFromPhoton()
    {
        Debug.Log("SupportLogging: disconnected");
    }
}
