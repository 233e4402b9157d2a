// Stand-in for Photon's service (a game server: plain stand-in): the lobby's rooms, their players, properties
// and buffered RPCs, in process. Other players come only from a test's or a try's calls to its hooks.
using System;
using System.Collections.Generic;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public static class PhotonServerStandIn
{
    internal class ServerRoom
    {
        public string Name;
        public bool Open = true;
        public bool Visible = true;
        public int MaxPlayers;
        public Hashtable Properties = new Hashtable();
        public string[] LobbyProperties = new string[0];
        public List<PhotonPlayer> Players = new List<PhotonPlayer>();
        public int NextActorID = 1;
        public List<SentRpc> Buffered = new List<SentRpc>();

        /// <summary>The master client: the player with the lowest actor id.</summary>
        public PhotonPlayer Master
        {
            get
            {
                PhotonPlayer master = null;
                foreach (PhotonPlayer p in Players)
                {
                    if (master == null || p.ID < master.ID)
                    {
                        master = p;
                    }
                }
                return master;
            }
        }
    }

    /// <summary>An RPC as the service got it.</summary>
    public class SentRpc
    {
        public PhotonPlayer Sender;
        public int ViewID;
        public string Method;
        public PhotonTargets Target;
        public PhotonPlayer TargetPlayer;
        public object[] Args;
    }

    /// <summary>Every RPC sent, for a test or a try to read what other clients would get.</summary>
    public static readonly List<SentRpc> SentRpcs = new List<SentRpc>();
    /// <summary>False makes every connect fail (OnFailedToConnectToPhoton).</summary>
    public static bool ServiceUp = true;

    internal static readonly List<ServerRoom> rooms = new List<ServerRoom>();
    static readonly Dictionary<string, string> onlineFriends = new Dictionary<string, string>();
    static readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();
    static bool listUpdatePending;
    static PhotonMono pump;

    /// <summary>Forgets every room, player and pending answer, and the local client's state.</summary>
    public static void Reset()
    {
        rooms.Clear();
        SentRpcs.Clear();
        onlineFriends.Clear();
        pending.Clear();
        pump = null;
        listUpdatePending = false;
        ServiceUp = true;
        PhotonView.ResetIds();
        PhotonNetwork.ResetClient();
    }

    #region ------ Hooks for tests and tries: what other clients do

    /// <summary>
    /// Another client's room, listed in the lobby, with that client in it as its master.
    /// </summary>
    public static PhotonPlayer CreateRemoteRoom(string name, int maxPlayers, Hashtable props, string[] lobbyProps, string nickName = "Remote")
    {
        AddRoom(name, maxPlayers, props, lobbyProps);
        return AddRemotePlayer(name, nickName);
    }

    /// <summary>
    /// Another client joins the room (null when the room is unknown, closed or full).
    /// </summary>
    public static PhotonPlayer AddRemotePlayer(string roomName, string nickName)
    {
        ServerRoom room = FindRoom(roomName);
        if (room == null || !room.Open || (room.MaxPlayers > 0 && room.Players.Count >= room.MaxPlayers))
        {
            return null;
        }
        PhotonPlayer remote = new PhotonPlayer(false, 0, nickName);
        remote.UserId = nickName;
        Join(room, remote);
        if (room == LocalRoom)
        {
            Post("OnPhotonPlayerConnected", remote);
        }
        return remote;
    }

    public static void RemoveRemotePlayer(PhotonPlayer remote)
    {
        Leave(remote);
    }

    /// <summary>
    /// An RPC from another client reaches the local one on a later frame, if they share a room.
    /// </summary>
    public static void DeliverRpc(PhotonPlayer from, int viewID, string method, params object[] args)
    {
        if (RoomOf(from) != null && RoomOf(from) == LocalRoom)
        {
            Post(delegate { Execute(viewID, method, args); });
        }
    }

    /// <summary>
    /// A buffered RPC from another client: kept in its room for whoever joins later, and run here now if the local client is in it.
    /// </summary>
    public static void DeliverBufferedRpc(PhotonPlayer from, int viewID, string method, params object[] args)
    {
        ServerRoom room = RoomOf(from);
        if (room != null)
        {
            room.Buffered.Add(new SentRpc { Sender = from, ViewID = viewID, Method = method, Target = PhotonTargets.OthersBuffered, Args = args });
            DeliverRpc(from, viewID, method, args);
        }
    }

    public static void SetRemotePlayerProperties(PhotonPlayer remote, Hashtable props)
    {
        Merge(remote.CustomProperties, props);
        if (RoomOf(remote) != null && RoomOf(remote) == LocalRoom)
        {
            Post("OnPhotonPlayerPropertiesChanged", (object)new object[] { remote, props });
        }
    }

    /// <summary>
    /// A user id online or not, and the room it is in (null or empty for none), for FindFriends.
    /// </summary>
    public static void SetFriendOnline(string name, bool online, string roomName)
    {
        if (online)
        {
            onlineFriends[name] = roomName;
        }
        else
        {
            onlineFriends.Remove(name);
        }
    }

    #endregion

    #region ------ The service

    static ServerRoom LocalRoom
    {
        get { return PhotonNetwork.inRoom ? PhotonNetwork.currentRoom : null; }
    }

    internal static ServerRoom FindRoom(string name)
    {
        return rooms.Find(r => r.Name == name);
    }

    internal static ServerRoom RoomOf(PhotonPlayer player)
    {
        return rooms.Find(r => r.Players.Contains(player));
    }

    internal static ServerRoom AddRoom(string name, int maxPlayers, Hashtable props, string[] lobbyProps)
    {
        ServerRoom room = new ServerRoom { Name = name, MaxPlayers = maxPlayers, LobbyProperties = lobbyProps ?? new string[0] };
        Merge(room.Properties, props);
        rooms.Add(room);
        RoomListChanged();
        return room;
    }

    internal static void Join(ServerRoom room, PhotonPlayer player)
    {
        player.actorID = room.NextActorID++;
        room.Players.Add(player);
        RoomListChanged();
    }

    /// <summary>
    /// The player leaves its room: its buffered RPCs go, an empty room closes, and the others may get a new master.
    /// </summary>
    internal static void Leave(PhotonPlayer player)
    {
        ServerRoom room = RoomOf(player);
        if (room == null)
        {
            return;
        }
        PhotonPlayer oldMaster = room.Master;
        room.Players.Remove(player);
        room.Buffered.RemoveAll(rpc => rpc.Sender == player);
        if (room.Players.Count == 0)
        {
            rooms.Remove(room);
        }
        else if (room == LocalRoom && !player.IsLocal)
        {
            Post("OnPhotonPlayerDisconnected", player);
            if (oldMaster == player)
            {
                Post("OnMasterClientSwitched", room.Master);
            }
        }
        if (player.IsLocal)
        {
            player.actorID = -1;
        }
        RoomListChanged();
    }

    internal static FriendInfo FriendState(string name)
    {
        FriendInfo info = new FriendInfo { Name = name };
        string roomName;
        if (onlineFriends.TryGetValue(name, out roomName))
        {
            info.IsOnline = true;
            info.Room = roomName;
        }
        foreach (ServerRoom room in rooms)
        {
            foreach (PhotonPlayer p in room.Players)
            {
                if (!p.IsLocal && p.UserId == name)
                {
                    info.IsOnline = true;
                    info.Room = room.Name;
                }
            }
        }
        return info;
    }

    /// <summary>
    /// An RPC of the local client: kept when buffered, and run here when its target takes in the local player.
    /// Outside a room nothing is sent.
    /// </summary>
    internal static void SendRpc(PhotonView view, string method, PhotonTargets target, PhotonPlayer targetPlayer, object[] args)
    {
        if (!PhotonNetwork.inRoom)
        {
            Debug.LogWarning("RPCs can only be sent in rooms: \"" + method + "\" is not sent. State: " + PhotonNetwork.connectionStateDetailed);
            return;
        }
        ServerRoom room = PhotonNetwork.currentRoom;
        SentRpc sent = new SentRpc { Sender = PhotonNetwork.player, ViewID = view.viewID, Method = method, Target = target, TargetPlayer = targetPlayer, Args = args };
        SentRpcs.Add(sent);
        if (targetPlayer == null && (target == PhotonTargets.AllBuffered || target == PhotonTargets.OthersBuffered || target == PhotonTargets.AllBufferedViaServer))
        {
            room.Buffered.Add(sent);
        }
        if (targetPlayer != null ? targetPlayer == PhotonNetwork.player
            : target == PhotonTargets.All || target == PhotonTargets.AllBuffered || (target == PhotonTargets.MasterClient && PhotonNetwork.isMasterClient))
        {
            view.ExecuteRpc(method, args);
        }
        else if (targetPlayer == null && (target == PhotonTargets.AllViaServer || target == PhotonTargets.AllBufferedViaServer))
        {
            Post(delegate { Execute(sent.ViewID, method, args); });
        }
    }

    /// <summary>
    /// A client joining a room gets the RPCs buffered there by the others.
    /// </summary>
    internal static void ReplayBuffered(ServerRoom room)
    {
        foreach (SentRpc rpc in room.Buffered.ToArray())
        {
            if (rpc.Sender != PhotonNetwork.player)
            {
                Execute(rpc.ViewID, rpc.Method, rpc.Args);
            }
        }
    }

    static void Execute(int viewID, string method, object[] args)
    {
        PhotonView view = PhotonView.Find(viewID);
        if (view == null)
        {
            Debug.LogWarning("Received RPC \"" + method + "\" for view ID " + viewID + " but this PhotonView does not exist!");
            return;
        }
        view.ExecuteRpc(method, args);
    }

    static void RoomListChanged()
    {
        if (PhotonNetwork.insideLobby && !listUpdatePending)
        {
            listUpdatePending = true;
            Post(delegate
            {
                listUpdatePending = false;
                if (PhotonNetwork.insideLobby)
                {
                    Send("OnReceivedRoomListUpdate");
                }
            });
        }
    }

    internal static void Merge(Hashtable target, Hashtable changes)
    {
        if (changes == null)
        {
            return;
        }
        foreach (KeyValuePair<object, object> change in changes)
        {
            if (change.Value == null)
            {
                target.Remove(change.Key);
            }
            else
            {
                target[change.Key] = change.Value;
            }
        }
    }

    #endregion

    #region ------ Answers on a later frame

    /// <summary>A callback sent by name to every MonoBehaviour on a later frame.</summary>
    internal static void Post(string callback, params object[] args)
    {
        Post(delegate { Send(callback, args); });
    }

    internal static void Post(Action answer)
    {
        if (pump == null)
        {
            GameObject go = new GameObject("PhotonMono");
            UnityEngine.Object.DontDestroyOnLoad(go);
            pump = go.AddComponent<PhotonMono>();
        }
        pending.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
    }

    internal static void Send(string callback, params object[] args)
    {
        Engine.Broadcast(callback, args);
    }

    /// <summary>
    /// Runs the answers posted before this frame; answers they post wait for the next one.
    /// </summary>
    internal static void Pump()
    {
        while (pending.Count > 0 && pending[0].Key < Time.frameCount)
        {
            Action answer = pending[0].Value;
            pending.RemoveAt(0);
            answer();
        }
    }

    internal class PhotonMono : UnityEngine.MonoBehaviour
    {
        void Update()
        {
            Pump();
        }

        void OnDestroy()
        {
            if (pump == this)
            {
                pump = null;
            }
        }
    }

    #endregion
}
