// Stand-in for Photon PUN classic: players and rooms as a client sees them. Not the real library.
using System.Collections.Generic;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// A player: the local one, or one of another client in the same room.
/// </summary>
public class PhotonPlayer
{
    public readonly bool IsLocal;
    public string NickName;
    public string UserId;
    public Hashtable CustomProperties = new Hashtable();
    internal int actorID;

    internal PhotonPlayer(bool isLocal, int id, string nickName)
    {
        IsLocal = isLocal;
        actorID = id;
        NickName = nickName;
    }

    public int ID
    {
        get { return actorID; }
    }

    public string name
    {
        get { return NickName; }
        set { NickName = value; }
    }

    public string userId
    {
        get { return UserId; }
        set { UserId = value; }
    }

    public bool isMasterClient
    {
        get
        {
            PhotonServerStandIn.ServerRoom room = PhotonServerStandIn.RoomOf(this);
            return room != null && room.Master == this;
        }
    }

    /// <summary>
    /// Merges the properties (a null value removes its key); the room's players hear of it.
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        PhotonServerStandIn.Merge(CustomProperties, propertiesToSet);
        PhotonServerStandIn.ServerRoom room = PhotonServerStandIn.RoomOf(this);
        if (room != null && PhotonNetwork.inRoom && room == PhotonNetwork.currentRoom)
        {
            PhotonServerStandIn.Post("OnPhotonPlayerPropertiesChanged", (object)new object[] { this, propertiesToSet });
        }
    }

    public override string ToString()
    {
        return "#" + actorID + " '" + NickName + "'";
    }
}

/// <summary>
/// A room as the lobby lists it: only the lobby-listed properties are seen.
/// </summary>
public class RoomInfo
{
    internal readonly PhotonServerStandIn.ServerRoom source;

    internal RoomInfo(PhotonServerStandIn.ServerRoom source)
    {
        this.source = source;
    }

    public string Name
    {
        get { return source.Name; }
    }

    public string name
    {
        get { return source.Name; }
    }

    public int PlayerCount
    {
        get { return source.Players.Count; }
    }

    public int playerCount
    {
        get { return source.Players.Count; }
    }

    public int maxPlayers
    {
        get { return source.MaxPlayers; }
    }

    public virtual Hashtable CustomProperties
    {
        get
        {
            Hashtable listed = new Hashtable();
            foreach (string key in source.LobbyProperties)
            {
                if (source.Properties.ContainsKey(key))
                {
                    listed[key] = source.Properties[key];
                }
            }
            return listed;
        }
    }

    public Hashtable customProperties
    {
        get { return CustomProperties; }
    }
}

/// <summary>
/// The room the local player is in, with all its properties.
/// </summary>
public class Room : RoomInfo
{
    internal Room(PhotonServerStandIn.ServerRoom source) : base(source)
    {
    }

    public override Hashtable CustomProperties
    {
        get { return source.Properties; }
    }

    /// <summary>
    /// Merges the properties (a null value removes its key); players and the lobby hear of it.
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        PhotonServerStandIn.Merge(source.Properties, propertiesToSet);
        PhotonServerStandIn.Post("OnPhotonCustomRoomPropertiesChanged", propertiesToSet);
    }
}
