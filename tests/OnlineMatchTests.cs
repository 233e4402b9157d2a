using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The online match: a one-against-one room with a remote player whose client's RPCs are delivered as its senders
// send them, the local player's turn sent to him, emojis, chat, pause, the stake and the end of the game.
public class OnlineMatchTests : Boot
{
    static bool Sent(string method, params object[] args)
    {
        return PhotonServerStandIn.SentRpcs.Any(r => r.Method == method && args.All(a => r.Args.Contains(a)));
    }

    [Fact]
    public void J31_ARemotePlayersDiceAndMovesShowOnTheBoardTheTurnsGoRoundAndEachPlaceTakesItsShareOfTheStake()
    {
        LaunchAsGuest();
        Do("click PlayOnline");
        Engine.Run(3f);
        Do("click PlayOneVsOne");
        int gold = PlayerInfo._instance.Gold, stake = PlayerInfo.MainGold_GameFinalReward;
        // Bob's client finds the room, charges the other seat the stake and loads the match.
        Do("remote join Bob");
        Do("remote rpc Bob GetReduceMoney");
        Do("remote rpc Bob ReceiveLoadLevel Game");
        Engine.Run(0.5f);
        GameManager gm = GameManager._gameManager;
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(gold - stake, PlayerInfo._instance.Gold);
        Assert.Equal(new[] { PlayerType.Human, PlayerType.Net, PlayerType.NONE }, gm.players.Take(3).Select(p => p._playerType));
        Assert.Equal("Bob", Shown("Name_P2"));

        // Our turn, with a token out: the roll and the move go to Bob, then the turn passes.
        Token mine = GameObject.Find("P1_Token1").GetComponent<Token>();
        mine.isFree = true;
        mine.setCureentPositionAtStartingPointOfBases();
        for (int i = 0; i < 6 && gm.playerTurn == 1; i++)
        {
            int slot = gm.dice.DiceValue_1 != -1 ? 1 : gm.dice.DiceValue_2 != -1 ? 2 : 3;
            Do(gm.dice.AllowedToPlay ? "click P1_Token1" : "click DiceButton");
            Do(gm.dice.AllowedToPlay ? "click PopupDice" + slot : "wait 0.5");
        }
        Engine.Run(1f);
        Assert.True(Sent("GetDiceRoll", 1) && Sent("MoveTokenStepByStep", "P1_Token1") && Sent("GetTokenTurn"));
        Assert.True(mine.CurrentPosition > 0);
        Assert.Equal(2, gm.playerTurn);

        // Bob's turn: slow, but his six tells the master he plays, so his seat stays his.
        Engine.Run(15f);
        Do("remote rpc Bob GetDiceRoll 2 2 6 false false 6 -1 -1 1 false false false 15.5");
        Do("remote rpc Bob GetResetAutoPlayValues false");
        Engine.Run(10f);
        Assert.Equal(PlayerType.Net, gm.players[1]._playerType);
        Do("remote rpc Bob GetDiceRoll 2 2 4 false false 6 4 -1 1 true true false 25.5");
        Assert.Equal("Dice4", Commands.Find("DiceValue2_P2").GetComponent<Image>().sprite.name);
        Assert.Equal(Color.clear, Commands.Find("DiceValue3_P2").GetComponent<Image>().color);
        Do("remote rpc Bob GetResetTokenPlace P2_Token1 1");
        Do("remote rpc Bob GetDiceWasPlayeD 1");
        Do("remote rpc Bob MoveTokenStepByStep P2_Token1 4");
        Do("remote rpc Bob GetDiceWasPlayeD 2");
        Engine.Run(1.5f);
        Assert.Equal("Dice4", Commands.Find("Dice_P2").GetComponent<Image>().sprite.name);
        Token his = GameObject.Find("P2_Token1").GetComponent<Token>();
        Assert.True(his.isFree);
        Assert.Equal(4, his.CurrentPosition);
        Assert.Equal(13 + 4, his.currentPoint);
        Do("remote rpc Bob GetTokenTurn");
        Assert.Equal(1, gm.playerTurn);

        // Emojis, quick texts and chat both ways; a pause is told to the others.
        Do("click SendEmoji3");
        Do("remote rpc Bob GetPlayerHasSentBubbleText 2 1");
        Do("remote rpc Bob ReceiveChatMessageInRoom hi false false");
        Do("type ChatInput hello");
        Assert.Equal("Emoji3", Commands.Find("EmojiBubble_P1").GetComponent<Image>().sprite.name);
        Assert.True(Sent("GetPlayerHasSentAnEmoji", 1, 3));
        Assert.Equal(LanguageManager.Translate("_emoji_chat_1"), Shown("TextBubble_P2"));
        Assert.Equal("hi\nhello", Shown("ChatText"));
        Engine.Pause(true);
        Assert.True(gm.players[0]._IsPaused && Sent("GetPlayerStatues_Paused", 1, true));
        Engine.Pause(false);

        // Bob's tokens are home when his client ends the game: second place takes 1.75 times the stake, then the menu.
        foreach (Token t in gm.players[1].myTokens)
        {
            t.isFinish = true;
        }
        gold = PlayerInfo._instance.Gold;
        int lost = PlayerInfo._instance.GamesLost;
        Do("remote rpc Bob GameFinishedNow");
        Assert.Equal(new[] { 2, 1 }, gm.places.Take(2));
        Assert.Equal(lost + 1, PlayerInfo._instance.GamesLost);
        Assert.Equal(gold + (int)(stake * 1.75f), PlayerInfo._instance.Gold);
        Engine.Run(gm.BackToMenuDelay + 1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.False(PhotonNetwork.inRoom);
    }

    [Fact]
    public void AFacebookIdSentBeforeTheMatchLoadsIsKeptForItsSeat()
    {
        LaunchAsGuest();
        Do("click PlayOnline");
        Engine.Run(3f);
        Do("click PlayOneVsOne");
        Do("remote join Bob");
        // Bob's match starts first: his seat's id comes while this client is still in the menu.
        PhotonServerStandIn.DeliverRpc(Commands.Remotes["Bob"], NetworkGameManager.ScenePhotonView.viewID, "GetFaceBookId", 2, "1002");
        Do("remote rpc Bob ReceiveLoadLevel Game");
        Engine.Run(2.5f);
        Assert.Equal("1002", GameManager._gameManager.players[1].facebookID);
        Assert.False(Sent("GetFaceBookId", 2, "1002"));
    }
}
