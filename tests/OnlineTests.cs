using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

// The online jobs: lobby, room list, rooms, chat, matchmaking with a stake, friends and in-match friend
// requests, played through the host's scenes against the Photon server stand-in.
public class OnlineTests : Boot
{
    /// <summary>
    /// Custom properties of a listed room: its password, empty for an open room, and the state
    /// "Waiting" that the room list shows.
    /// </summary>
    static Hashtable Listed(string password)
    {
        return new Hashtable { { "Password", password }, { "State", "Waiting" } };
    }

    static PhotonPlayer RemoteRoom(string name, string password)
    {
        return PhotonServerStandIn.CreateRemoteRoom(name, 4, Listed(password), new[] { "Password", "State" }, "Bob");
    }

    /// <summary>
    /// Target view id for every injected RPC in these tests.
    /// </summary>
    static int ViewID
    {
        get { return NetworkGameManager.ScenePhotonView.viewID; }
    }

    /// <summary>
    /// Signs in as guest and gives the connection 3 s of simulated time to reach the lobby before
    /// the test goes on.
    /// </summary>
    void LaunchOnline()
    {
        LaunchAsGuest();
        Do("click PlayOnline");
        Engine.Run(3f);
    }

    /// <summary>
    /// Set by JoinBobsOneAgainstOne and read afterwards; J24 compares it with the gold after the
    /// join to see the 500 stake taken.
    /// </summary>
    int goldBefore;

    /// <summary>Bob waits alone in a one-against-one room of stake 500; the button takes the player there and into the match.</summary>
    PhotonPlayer JoinBobsOneAgainstOne(string button, params string[] listedBefore)
    {
        LaunchOnline();
        // Rooms listed before Bob's make the button choose among several; J24 lists a 5000-stake
        // room that a 500-stake search must pass over.
        foreach (string room in listedBefore)
        {
            RemoteRoom(room, "");
        }
        PhotonPlayer bob = RemoteRoom("OneVsOne500_1", "");
        // Gives the lobby time to see the new rooms before the button searches them.
        Engine.Run(0.2f);
        goldBefore = PlayerInfo._instance.Gold;
        Do("click " + button);
        // Checked right after the click, so the join must be done within the click itself; the 2.5
        // s that follow are for loading the match scene.
        Assert.Equal("OneVsOne500_1", PhotonNetwork.room.name);
        Engine.Run(2.5f);
        Assert.Equal("Game", Application.loadedLevelName);
        return bob;
    }

    [Fact]
    public void J20_PlayOnlineConnectsWithTheFullNameAndShowsTheLobbyControls()
    {
        LaunchOnline();
        // After the 3 s run the client must be in the lobby, with the nickname taken from the full
        // user name.
        Assert.True(PhotonNetwork.insideLobby);
        Assert.Equal(PlayerInfo._instance.getFULLUserName(), PhotonNetwork.player.NickName);
        Assert.NotNull(Commands.Find("PlayOneVsOne"));
        Assert.NotNull(Commands.Find("CreateRoom"));
    }

    [Fact]
    public void AnUnreachableServiceBringsBackTheMainMenu()
    {
        LaunchAsGuest();
        // With the service marked down and the current connection dropped, the next PlayOnline
        // click has to connect anew and fail.
        PhotonServerStandIn.ServiceUp = false;
        PhotonNetwork.Disconnect();
        Engine.Run(0.5f);
        Do("click PlayOnline");
        Engine.Run(1f);
        // A failed connect leaves the main menu in place: PlayOnline is still found and no rooms
        // page opened.
        Assert.False(PhotonNetwork.connected);
        Assert.NotNull(Commands.Find("PlayOnline"));
        Assert.Null(Commands.Find("RoomsPage"));
        // Once the service is back, the next try reaches the lobby and its page stays.
        PhotonServerStandIn.ServiceUp = true;
        Do("click PlayOnline");
        Engine.Run(3f);
        Assert.True(PhotonNetwork.insideLobby);
        Assert.NotNull(Commands.Find("RoomsPage"));
    }

    [Fact]
    public void J21_TheRoomListShowsEachRoomAndAsksForAPassword()
    {
        LaunchOnline();
        RemoteRoom("Locked", "p");
        RemoteRoom("Open", "");
        Engine.Run(3.5f);
        // Bob is the only player in a room of up to 4, hence "1 / 4".
        Assert.Equal("1 / 4", Shown("Locked/RoomPlayers"));
        Assert.Equal("Waiting", Shown("Locked/RoomState"));
        // Only the room with a non-empty password gets the lock icon.
        Assert.NotNull(Commands.Find("Locked/RoomLock"));
        Assert.Null(Commands.Find("Open/RoomLock"));
        // A later rebuild of the list (every 3 s) sizes its content for the two rows alone.
        Engine.Run(3f);
        Assert.Equal(200f, Commands.Find("RoomList/Content").GetComponent<RectTransform>().sizeDelta.y);
        Do("click Locked");
        // A locked room opens the password popup instead of joining.
        Assert.NotNull(Commands.Find("PopUpPassword"));
        Assert.False(PhotonNetwork.inRoom);
        Do("click ClosePassword");
        Do("click Open");
        Assert.Equal("Open", PhotonNetwork.room.name);
    }

    [Fact]
    public void J22_CreateWithAPasswordLeaveAndJoinOnlyWithTheRightOne()
    {
        LaunchOnline();
        Do("type RoomNameInput A");
        Do("type PasswordInput p");
        Do("click CreateRoom");
        Assert.True(PhotonNetwork.isMasterClient);
        Do("click TeamMode");
        // Choosing team mode both writes false into the room's GameMode property and sets the
        // local game type to Team.
        Assert.Equal(false, PhotonNetwork.room.CustomProperties["GameMode"]);
        Assert.Equal(GameType.Team, Config.config.gameType);
        string name = PhotonNetwork.room.name;
        // Bob stays in the room while the player leaves, so it can be found again and rejoined; on
        // return he is listed ahead of the player.
        PhotonServerStandIn.AddRemotePlayer(name, "Bob");
        Engine.Run(0.2f);
        Do("click LeaveRoom");
        Engine.Run(3.5f);
        Assert.True(PhotonNetwork.insideLobby);
        // The lobby lists the room as locked but not its password.
        Assert.NotEqual("p", PhotonNetwork.GetRoomList().Single(r => r.name == name).customProperties["Password"]);
        Do("click A");
        Do("type RoomPassword x");
        // A wrong password shows WrongPassword and keeps the player out; the right one at 247
        // joins at once.
        Do("click CheckPassword");
        Assert.NotNull(Commands.Find("WrongPassword"));
        Assert.False(PhotonNetwork.inRoom);
        Do("type RoomPassword p");
        Do("click CheckPassword");
        Assert.Equal(name, PhotonNetwork.room.name);
        // Back with Bob, the players are this room's: Bob, then the player's new seat.
        Assert.Equal(new[] { "Bob", PhotonNetwork.playerName }, NetworkGameManager.networkManager.players.Select(p => p.NickName));
    }

    [Fact]
    public void JoiningAFullOrUnknownRoomIsRefusedAndBringsBackTheLobby()
    {
        LaunchOnline();
        // Capacity 1 with Bob already inside makes "Full" unjoinable; "Nowhere" is never created,
        // so both cases must end with the same error and the rooms page.
        PhotonServerStandIn.CreateRemoteRoom("Full", 1, Listed(""), new[] { "Password", "State" }, "Bob");
        foreach (string room in new[] { "Full", "Nowhere" })
        {
            NetworkGameManager.networkManager.JoinRoom(room);
            Engine.Run(0.5f);
            Assert.False(PhotonNetwork.inRoom);
            Assert.StartsWith("Error: Can't join room", NetworkGameManager.networkManager.ErrorDialog);
            Assert.NotNull(Commands.Find("RoomsPage"));
        }
    }

    [Fact]
    public void J23_ARoomMessageShowsOnlyWhileChatIsOn()
    {
        LaunchOnline();
        Do("click CreateChatRoom");
        Assert.StartsWith("ChatRoom", PhotonNetwork.room.name);
        PhotonPlayer bob = PhotonServerStandIn.AddRemotePlayer(PhotonNetwork.room.name, "Bob");
        Do("type ChatRoomInput hello");
        PhotonServerStandIn.DeliverRpc(bob, ViewID, "ReceiveChatMessageInRoomChat", "hi from Bob");
        Engine.Run(0.2f);
        Assert.Contains("hello", Shown("ChatRoomText"));
        Assert.Contains("hi from Bob", Shown("ChatRoomText"));
        Do("click OpenSettings");
        // Turning chat off in the settings hides later messages locally, while 285 shows that the
        // typed text is still sent.
        Do("click Chat");
        Do("click CloseSettings");
        Do("type ChatRoomInput dropped");
        Assert.DoesNotContain("dropped", Shown("ChatRoomText"));
        Assert.Contains(PhotonServerStandIn.SentRpcs, r => r.Args.Contains("dropped"));
        // Chat is switched back on so the friend-mail path can be checked.
        Config.config._ChatActive = true;
        PhotonServerStandIn.DeliverRpc(bob, ViewID, "RecieveMessageToOnlinePlayers", "mail from Bob");
        NetworkGameManager.networkManager.SendMailToFriend("Bob", "mail to Bob");
        Engine.Run(0.2f);
        Assert.Contains("mail from Bob\n", MessagesHandler.instance.chatLines);
        Do("click ToggleMessages");
        Do("click ToggleMessages");
        Assert.Equal("mail from Bob\n", Shown("MessagesText"));
        // The mail goes to Bob's player alone, not to the whole room.
        Assert.Same(bob, PhotonServerStandIn.SentRpcs.Last().TargetPlayer);
    }

    [Fact]
    public void J24_OneAgainstOneWithAStakeJoinsTheSameStakeRoomAndLoadsTheMatch()
    {
        JoinBobsOneAgainstOne("PlayOneVsOne", "OneVsOne5000_1");
        Assert.Equal(goldBefore - 500, PlayerInfo._instance.Gold);
        // The stake charge is sent buffered to the others, so a player who joins later still
        // receives it.
        Assert.Contains(PhotonServerStandIn.SentRpcs, r => r.Method == "GetReduceMoney" && r.Target == PhotonTargets.OthersBuffered);
        // Joining marks the room as being played.
        Assert.Equal("Playing", PhotonNetwork.room.CustomProperties["State"]);
    }

    [Fact]
    public void QuickJoinLoadsTheMatchOnlyOnceItsJoinIsDone()
    {
        JoinBobsOneAgainstOne("QuickJoin");
        Assert.Contains(PhotonServerStandIn.SentRpcs, r => r.Method == "ReceiveLoadLevel");
    }

    [Fact]
    public void TheStakeModesNameTheirRoomsAndTheOfflineModeNeedsNoRoom()
    {
        LaunchOnline();
        Do("click PlayOneVsOne");
        // The one-against-one room name carries the 500 stake and a number after the underscore.
        Assert.Matches("^OneVsOne500_[0-9]+$", PhotonNetwork.room.name);
        NetworkGameManager.networkManager.LeaveRoom();
        Engine.Run(0.5f);
        Do("click PlayLeague");
        Assert.StartsWith(KeysHolder.roomName_League, PhotonNetwork.room.name);
        Assert.True(Config.config.isLeague);
        NetworkGameManager.networkManager.LeaveRoom();
        Engine.Run(0.5f);
        Do("click PlayOfflineMode");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(GameMode.offline, Config.config.gameMode);
    }

    [Fact]
    public void TheFriendTableShowsTheFriendsSeatAndATableIsJoinedByItsCode()
    {
        LaunchOnline();
        Do("click CreateFriendRoom");
        // The friend room is named by a fixed prefix plus the code shown to the player, which is
        // what a friend types to join.
        Assert.Equal(KeysHolder.roomName_FriendTeamUp + Shown("FriendCodeShown"), PhotonNetwork.room.name);
        Assert.Equal("SeatFree", Commands.Find("FriendSeat2").GetComponent<Image>().sprite.name);
        PhotonServerStandIn.AddRemotePlayer(PhotonNetwork.room.name, "Bob");
        Engine.Run(0.2f);
        Assert.Equal("SeatTaken", Commands.Find("FriendSeat2").GetComponent<Image>().sprite.name);
        NetworkGameManager.networkManager.LeaveRoom();
        // A table room is named by its prefix and code; typing "123" must find this one.
        RemoteRoom(KeysHolder.roomName_Tables + "123", "");
        Engine.Run(0.5f);
        Do("click OpenJoinTable");
        Do("type TableCode 123");
        Do("click JoinTable");
        Engine.Run(2.5f);
        Assert.Equal("Game", Application.loadedLevelName);
        // Joining a table sets the reward to 10000.
        Assert.Equal(10000, PlayerInfo.MainGold_GameFinalReward);
    }

    [Fact]
    public void J25_FriendsAreSavedShowTheirStateAndCanBeJoined()
    {
        LaunchOnline();
        RemoteRoom("BobsRoom", "");
        Do("click ShowFriends");
        Do("type FriendName Bob");
        Do("click AddFriend");
        Engine.Run(0.5f);
        // The friend list is kept in PlayerPrefs under the GUI's save key.
        Assert.Contains("Bob", PlayerPrefs.GetString(PUNFriendList.FriendListGUI.Instance.FriendSaveKey));
        Assert.Equal("(Online)", Shown("FriendState"));
        Do("click JoinFriend");
        Assert.Equal("BobsRoom", PhotonNetwork.room.name);
    }

    [Fact]
    public void J26_AFriendRequestInTheMatchPopsUpAndAcceptAddsTheName()
    {
        PhotonPlayer bob = JoinBobsOneAgainstOne("PlayOneVsOne");
        // PopRequest carries the sender's name, the receiving player's id and the sender's id.
        PhotonServerStandIn.DeliverRpc(bob, ViewID, "PopRequest", "Bob", PhotonNetwork.player.ID, bob.ID);
        Engine.Run(0.2f);
        Assert.Contains("Bob", Shown("FriendRequestText"));
        Do("click AcceptFriend");
        Assert.Contains("Bob", AddFriendsCustom._fRequest.Friends);
        // The acceptance goes back to Bob and the name is kept in the list the menu shows; a seat's button asks its player.
        Assert.Equal("Bob", PlayerPrefs.GetString("FriendList"));
        // The seat button for Bob's seat sends him a friend request of our own.
        Do("click AddFriend_P" + bob.ID);
        Assert.Contains(PhotonServerStandIn.SentRpcs, r => r.Method == "ExcuteAccept" && r.Args.Contains(bob.ID));
        Assert.Contains(PhotonServerStandIn.SentRpcs, r => r.Method == "PopRequest" && r.Args.Contains(bob.ID));
        // Both requests come from Bob's player: Carl's shows a popup, and once BlockFriend blocks
        // that sender, Dan's shows none.
        foreach (string name in new[] { "Carl", "Dan" })
        {
            PhotonServerStandIn.DeliverRpc(bob, ViewID, "PopRequest", name, PhotonNetwork.player.ID, bob.ID);
            Engine.Run(0.2f);
            Assert.Equal(name == "Carl", Commands.Find("FriendRequestText") != null);
            Do("click BlockFriend");
        }
        // Blocking Bob leaves another player's request free.
        PhotonPlayer cal = PhotonServerStandIn.AddRemotePlayer("OneVsOne500_1", "Cal");
        PhotonServerStandIn.DeliverRpc(cal, ViewID, "PopRequest", "Cal", PhotonNetwork.player.ID, cal.ID);
        Engine.Run(0.2f);
        Assert.Contains("Cal", Shown("FriendRequestText"));
    }

    [Fact]
    public void BufferedRpcsReachALateJoinerButAnOthersRpcRunsNothingHere()
    {
        LaunchOnline();
        PhotonPlayer bob = RemoteRoom("Late", "");
        PhotonServerStandIn.DeliverBufferedRpc(bob, ViewID, "GetRewardMoneyValue", 25000);
        PhotonServerStandIn.DeliverRpc(bob, ViewID, "GetRewardMoneyValue", 1);
        Engine.Run(0.2f);
        Assert.NotEqual(1, PlayerInfo.MainGold_GameFinalReward);
        NetworkGameManager.networkManager.JoinRoom("Late");
        Engine.Run(0.2f);
        // Joining replays the buffered RPC, setting the reward to 25000.
        Assert.Equal(25000, PlayerInfo.MainGold_GameFinalReward);
        // Sending the reward to the others leaves the local value as it was.
        NetworkGameManager.networkManager.SendSetRewardMoneyMoney(100);
        Assert.Equal(25000, PlayerInfo.MainGold_GameFinalReward);
    }
}
