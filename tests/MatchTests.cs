/*
 * Plays offline matches through Boot's launch and the host's commands. Start sets each seat's
 * computer switch, the player count, the mode and the board on the menu, starts the match, and
 * then shortens GameManager's delays so that a move or a turn change ends within the short
 * Engine.Run spans used below. The tests arrange the board directly with Place and Rolled, act
 * through clicks, and check token fields, turn order, shown labels and PlayerInfo's records. gm
 * holds the current match's GameManager and is set by Start or, in the online test, by the test
 * itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The offline match: a computer match played to its end, a human's turn, team mode, the random box, the match
// display, and the rules they rest on, played through the host's scenes and commands.
[Collection("Engine")]
public class MatchTests : Boot
{
    GameManager gm;

    /// <summary>Launches as a guest, sets the seats, players, mode and board on the menu and starts the offline match.</summary>
    void Start(bool[] ai, NumberOfPlayers count = NumberOfPlayers.OneVsOneVsOneVsOne, GameType type = GameType.FreeToAll,
        SpecialGameType special = SpecialGameType.Classic)
    {
        LaunchAsGuest();
        // The menu's computer switches toggle, so only the seats whose setting differs from ai[i]
        // are clicked. For example, with only seat 2 set to computer and ai = {false, true, true,
        // true}, PlayerAI3 and PlayerAI4 are clicked.
        bool[] seats = { Config.config.isPlayer1AI, Config.config.isPlayer2AI, Config.config.isPlayer3AI, Config.config.isPlayer4AI };
        for (int i = 0; i < 4; i++)
        {
            if (seats[i] != ai[i])
            {
                Do("click PlayerAI" + (i + 1));
            }
        }
        // OneVsOne picks Players2, OneVsOneVsOne picks Players3, and every other count picks
        // Players4.
        Do("click Players" + (count == NumberOfPlayers.OneVsOne ? 2 : count == NumberOfPlayers.OneVsOneVsOne ? 3 : 4));
        Do(type == GameType.Team ? "click ModeTeam" : "click ModeFree");
        Do(special == SpecialGameType.RandomBox ? "click RandomBox" : "click Classic");
        Do("click PlayOffline");
        // One frame runs before GameManager._gameManager is read.
        Engine.Frame();
        gm = GameManager._gameManager;
        // With these speeds and delays, the 0.5 s and 1 s runs in the tests are enough for a move
        // or a turn change to finish.
        gm.GeneralMovmentSpeedForAnimation = 0.1f;
        gm.GeneralMovmentSpeedForTokens = 0.05f;
        gm.AIThrowDelay = 0.1f;
        gm.NextTurnDelay = 0.1f;
        gm.BackToMenuDelay = 0.5f;
        Engine.Run(0.2f);
    }

    /// <summary>
    /// false for every seat: no seat is played by the computer.
    /// </summary>
    static readonly bool[] Humans = { false, false, false, false };

    Token T(string name)
    {
        return GameObject.Find(name).GetComponent<Token>();
    }

    /// <summary>Puts a token on the board, the given number of squares past its start.</summary>
    static void Place(Token t, int steps)
    {
        t.isFree = true;
        // The token first goes back to its seat's start point, then moves steps along the
        // 52-square loop. CurrentPosition counts steps from the start, while currentPoint is the
        // index on the board. For seat 1, whose start is point 0, steps 3 gives point 3. For seat
        // 3, whose start is 26, steps 30 gives (26 + 30) % 52 = 4.
        t.setCureentPositionAtStartingPointOfBases();
        t.currentPoint = (t.currentPoint + steps) % 52;
        t.CurrentPosition = steps;
        // The transform is moved to the square as well, so the drawn place matches the fields.
        t.transform.position = t.points[t.currentPoint].position;
    }

    /// <summary>Gives seat's turn the die values, as a finished roll leaves them.</summary>
    void Rolled(int seat, int d1, int d2 = -1, int d3 = -1)
    {
        gm.InitateTurnNetWork(seat);
        // A slot set to -1 is unused; the tests also read -1 in a slot once its die has been
        // spent.
        gm.dice.DiceValue_1 = d1;
        gm.dice.DiceValue_2 = d2;
        gm.dice.DiceValue_3 = d3;
        gm.dice.wastossed = true;
        gm.dice.AllowedToPlay = true;
    }

    /// <summary>A human plays a token with die slot 1: the token's click, then the die in its pop-up.</summary>
    void Play(string token)
    {
        Do("click " + token);
        Do("click PopupDice1");
        // One second at the shortened speeds lets the move finish.
        Engine.Run(1f);
    }

    [Fact]
    public void J27_ComputerMatchEndsWithPlacesTheRecordAndTheMenu()
    {
        // Every seat is a computer, but with only two players seat 3 is empty.
        Start(new[] { true, true, true, true }, NumberOfPlayers.OneVsOne);
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(PlayerType.NONE, gm.players[2]._playerType);
        Assert.Equal(LanguageManager.Translate("ai"), gm.players[0].name);
        int level = PlayerInfo._instance.Level, exp = PlayerInfo._instance.CurrentExp, score = PlayerInfo._instance.Score;
        int turns = 0, last = gm.playerTurn;
        // The match runs for up to 600 simulated seconds, until the scene leaves Game. Each turn
        // change must alternate between the two seats: last % 2 + 1 gives 2 after 1 and 1 after 2.
        for (int s = 0; s < 600 && Application.loadedLevelName == "Game"; s++)
        {
            Engine.Run(1f);
            if (Application.loadedLevelName == "Game" && gm.playerTurn != last)
            {
                Assert.Equal(last % 2 + 1, gm.playerTurn);
                last = gm.playerTurn;
                turns++;
            }
        }
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(turns > 20);
        // The two seats hold places 1 and 2, in either order.
        Assert.Equal(new[] { 1, 2 }, new[] { Math.Min(gm.places[0], gm.places[1]), Math.Max(gm.places[0], gm.places[1]) });
        int winner = gm.places[0] == 1 ? 0 : 1;
        Assert.True(gm.players[winner].CheckIfAllTokensFinished());
        Assert.Equal(1, PlayerInfo._instance.GamesWon + PlayerInfo._instance.GamesLost);
        Assert.Equal(gm.places[0] == 1 ? 1 : 0, PlayerInfo._instance.GamesWon);
        // The score grows by (4 - place) * 25: 75 for a win, 50 for second place.
        Assert.Equal(score + (4 - gm.places[0]) * 25, PlayerInfo._instance.Score);
        Assert.True(PlayerInfo._instance.Level > level || PlayerInfo._instance.CurrentExp > exp);
    }

    [Fact]
    public void J28_HumanRollsPlaysATokenByTheDieAndIsPlayedForWhenIdle()
    {
        Start(new[] { false, true, true, true }, NumberOfPlayers.OneVsOneVsOne);
        Assert.Equal(1, gm.playerTurn);
        Assert.True(gm.dice.Dice1.interactable);
        Assert.Null(Commands.Find("AutoPlayOn_P4"));
        Token a = T("P1_Token1"), b = T("P1_Token2");
        // With two tokens on the board there is a choice, so the move waits for the human's click.
        Place(a, 3);
        Place(b, 10);
        // The die is clicked up to three times, until a roll leaves a move to play.
        for (int i = 0; i < 3 && !gm.dice.AllowedToPlay; i++)
        {
            Do("click DiceButton");
            Engine.Run(0.5f);
        }
        Assert.True(gm.dice.AllowedToPlay);
        Assert.False(gm.dice.Dice1.interactable);
        int die = gm.dice.DiceValue_1;
        Play("P1_Token1");
        // Seat 1 starts at point 0, so with a die of 4 the token at 3 reaches position 7 and point
        // 7.
        Assert.Equal(3 + die, a.CurrentPosition);
        Assert.Equal((3 + die) % 52, a.currentPoint);
        Assert.Equal(-1, gm.dice.DiceValue_1);

        // Idle past the mark: the computer plays the seat, the take-back button hands it back.
        Engine.Run(1f);
        // The turn is handed back to seat 1, and the run goes 0.5 s past mark_AutoPlay.
        gm.InitateTurnNetWork(1);
        Engine.Run(gm.mark_AutoPlay + 0.5f);
        Assert.Equal(PlayerType.AI, gm.players[0]._playerType);
        Assert.True(GameObject.Find("AutoPlayOn_P1") != null);
        Do("click TakeBack_P1");
        Assert.Equal(PlayerType.Human, gm.players[0]._playerType);
    }

    [Fact]
    public void OnlineTheIdleSeatsTakeBackButtonShowsOnItsOwnTurn()
    {
        LaunchAsGuest();
        Do("click PlayOnline");
        Engine.Run(3f);
        Do("click PlayOneVsOne");
        PhotonServerStandIn.AddRemotePlayer(PhotonNetwork.room.name, "Bob");
        KeysHolder.instance.StartOnlineGame_PlayersLessOrEqualFour();
        Engine.Run(2f);
        gm = GameManager._gameManager;
        Assert.Equal(PlayerType.Net, gm.players[1]._playerType);
        // Frames run, at most 400, until the idle seat is taken over; one more frame then shows
        // its marker.
        for (int f = 0; f < 400 && gm.players[0]._playerType == PlayerType.Human; f++)
        {
            Engine.Frame();
        }
        Engine.Frame();
        Assert.Equal(1, gm.playerTurn);
        Assert.NotNull(GameObject.Find("AutoPlayOn_P1"));
    }

    [Fact]
    public void J29_TeamPartnersDoNotCaptureAndAFinishedPlayerHelpsHisPartner()
    {
        Start(Humans, NumberOfPlayers.OneVsOneVsOneVsOne, GameType.Team);
        // Seats 1 and 3 are partners, and seat 2 is on the other team.
        Assert.Equal(gm.players[0]._team, gm.players[2]._team);
        Assert.NotEqual(gm.players[0]._team, gm.players[1]._team);
        Assert.True(GameObject.Find("TeamMarker_P1") != null);

        // Seat 3's token lands on its partner's: both stay. Seat 2's lands there: the partner's goes home.
        Token mine = T("P1_Token1"), partner = T("P3_Token1"), enemy = T("P2_Token1");
        // Seat 3 starts 26 squares after seat 1, so its token at 2, moved 2, reaches point 30,
        // where seat 1's token stands.
        Place(mine, 30);
        Place(partner, 2);
        Rolled(3, 2);
        Play("P3_Token1");
        Assert.Equal(mine.currentPoint, partner.currentPoint);
        Assert.True(mine.isFree);
        // Seat 2 starts at point 13, so 15 plus a roll of 2 is 17 steps, which lands on point 30
        // where both partners stand.
        Place(enemy, 15);
        Rolled(2, 2);
        Play("P2_Token1");
        Assert.False(mine.isFree);
        Assert.False(partner.isFree);

        // Seat 3 lands where its partner and seat 2 stand: seat 2's token goes home, the partner's stays.
        Place(mine, 30);
        Place(partner, 2);
        Rolled(3, 2);
        Play("P3_Token1");
        Assert.True(mine.isFree);
        Assert.False(enemy.isFree);

        // Seat 1 holds a six: a click on his partner's piece in the yard brings it out.
        Rolled(1, 6);
        Do("click P3_Token2");
        Assert.True(T("P3_Token2").isFree);

        // Seat 1 has finished: a six lets it join seat 3 and move his tokens.
        foreach (Token t in gm.players[0].myTokens)
        {
            t.isFree = true;
            t.isFinish = true;
        }
        Place(partner, 5);
        gm.InitateTurnNetWork(1);
        Assert.False(gm.isAllTokenFinished());
        // Each try gives seat 1 the turn again and presets the die fields before the click, until
        // seat 1 can join its partner; the loop stops after 20 tries.
        for (int i = 0; i < 20 && !gm.players[0].CanJoinPlayer2; i++)
        {
            gm.InitateTurnNetWork(1);
            gm.dice.DiceValue_1 = 6;
            gm.dice.counter_ = 1;
            Do("click DiceButton");
            Engine.Run(0.5f);
        }
        Assert.True(gm.players[0].CanJoinPlayer2);
        // The turn now plays for seat 3 (players[2]).
        Assert.Same(gm.players[2], gm.TurnPlayer());
        Engine.Run(0.2f);
        Assert.Equal(LanguageManager.Translate("HelpFriendA"), Shown("MessageText"));
        Play("P3_Token1");
        // The partner's token at 5 moves by the six to 11.
        Assert.Equal(11, partner.CurrentPosition);
    }

    [Fact]
    public void J30_RandomBoxOpensWhenATokenStopsOnIt()
    {
        Start(Humans, NumberOfPlayers.OneVsOneVsOneVsOne, GameType.FreeToAll, SpecialGameType.RandomBox);
        Assert.True(gm.magicBox.gameObject.activeInHierarchy);
        Token t = T("P1_Token1");
        Place(t, 4);
        // The box is put three squares ahead of the token, so a roll of 3 stops the token on it.
        gm.magicBox.currentPos = t.currentPoint + 3;
        Rolled(1, 3);
        Play("P1_Token1");
        // The prefs file starts fresh, so a sum of 1 means exactly one of the four item counters
        // went up by one.
        int items = 0;
        foreach (string k in new[] { "A", "B", "C", "D" })
        {
            items += PlayerPrefs.GetInt("RandomBox_Item" + k);
        }
        Assert.Equal(1, items);
        string notice = Shown("MessageText");
        Assert.Contains(notice, Array.ConvertAll(new[] { "A", "B", "C", "D" }, k => LanguageManager.Translate("_specialgame_UsedItem" + k)));
        // Once opened, the box moves off the token's square.
        Assert.NotEqual(t.currentPoint, gm.magicBox.currentPos);
    }

    [Fact]
    public void J32_DisplayFollowsTheTurn()
    {
        Start(new[] { false, true, true, true });
        Engine.Run(1.5f);
        Assert.Contains("1", Shown("PlayerTurnText"));
        Assert.Equal("Avatar" + PlayerPrefs.GetInt("Selected_Avatar"), GameObject.Find("Profile_P1").GetComponent<Image>().sprite.name);
        // The seat whose turn it is shows its Turn image in full white; the others are faded to
        // alpha 0.3, compared to two decimal places.
        Assert.Equal(Color.white, GameObject.Find("Turn_P1").GetComponent<Image>().color);
        Assert.Equal(0.3f, GameObject.Find("Turn_P2").GetComponent<Image>().color.a, 2);
        // The fill drains below 1 as the turn's time passes.
        Assert.True(GameObject.Find("TurnFill_P1/Fill").GetComponent<Image>().fillAmount < 1f);
        // The timer shows whole seconds left, between 1 and mark_AutoPlay.
        int left = int.Parse(Shown("TimerText"));
        Assert.InRange(left, 1, (int)gm.mark_AutoPlay);
        Assert.True(GameObject.Find("DiceMark_P1") != null && GameObject.Find("DiceMark_P2") == null);
        gm.InitateTurnNetWork(2);
        // One frame is enough for the display to follow the new turn.
        Engine.Frame();
        Assert.Contains("2", Shown("PlayerTurnText"));
        Assert.True(GameObject.Find("DiceMark_P2") != null && GameObject.Find("DiceMark_P1") == null);

        // A computer seat's avatar opens the kick panel; the kick takes the seat and its tokens out.
        Do("click Avatar_P2");
        Do("click KickButton");
        Assert.Equal(PlayerType.NONE, gm.players[1]._playerType);
        Assert.Null(GameObject.Find("P2_Token1"));
        // With seat 2 out, the turn passes to seat 3.
        Assert.Equal(3, gm.playerTurn);
    }

    [Fact]
    public void SixFreesATokenAndRollsAgainAndThreeSixesForfeit()
    {
        Start(Humans);
        // With this set, every roll is a six.
        gm.dice._Test_ForceSix = true;
        Do("click DiceButton");
        Engine.Run(0.5f);
        // A six keeps the turn with seat 1 and leaves the die clickable.
        Assert.Equal(6, gm.dice.DiceValue_1);
        Assert.Equal(1, gm.playerTurn);
        Assert.True(gm.dice.Dice1.interactable);
        Do("click DiceButton");
        Engine.Run(0.5f);
        Do("click DiceButton");
        Engine.Run(0.5f);
        // At the third six, either TripleSix is set or the turn has already passed; after 0.5 s
        // more it is seat 2's turn, and the yard token never came out.
        Assert.True(gm.TripleSix || gm.playerTurn == 2);
        Engine.Run(0.5f);
        Assert.Equal(2, gm.playerTurn);
        Assert.False(T("P1_Token1").isFree);

        // Slot 1 holds a six and slot 2 a three.
        Rolled(1, 6, 3);
        Do("click P1_Token1");
        Engine.Run(0.5f);
        Token t = T("P1_Token1");
        // The six frees the token and is spent. The three is then played without a click, since
        // one token is out, and it moves from point 0 to point 3.
        Assert.True(t.isFree);
        Assert.Equal(-1, gm.dice.DiceValue_1);
        Engine.Run(1f);
        Assert.Equal(3, t.currentPoint);
    }

    [Fact]
    public void ForcedMoveWithOneTokenAndNoSix()
    {
        Start(Humans);
        Token t = T("P1_Token1");
        Place(t, 5);
        Rolled(1, 4);
        // With one token out and no six, PlayLogic moves that token without a click: 5 + 4 = 9.
        // The turn then passes to seat 2.
        gm.dice.PlayLogic();
        Engine.Run(1f);
        Assert.Equal(9, t.CurrentPosition);
        Engine.Run(0.5f);
        Assert.Equal(2, gm.playerTurn);
    }

    [Fact]
    public void CaptureOnlyOutsideSafeSquares()
    {
        Start(Humans);
        Token hunter = T("P2_Token1"), prey = T("P1_Token1"), safe = T("P1_Token2");
        // Seat 1's token stands on point 17. Seat 2's token, 2 + 2 steps from its start at 13,
        // lands there and sends it back to its startPosition.
        Place(prey, 17);
        Place(hunter, 2);
        Rolled(2, 2);
        Play("P2_Token1");
        Assert.False(prey.isFree);
        Assert.Equal(prey.startPosition, prey.transform.position);
        // The capture plays the sound on the main camera's AudioSource.
        Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);

        // Point 21 is a safe square: the hunter lands there from 6 + 2 steps, and both tokens
        // stay.
        Place(safe, 21);
        Place(hunter, 6);
        Rolled(2, 2);
        Play("P2_Token1");
        Assert.Equal(safe.currentPoint, hunter.currentPoint);
        Assert.True(safe.isFree);
    }

    [Fact]
    public void OnlyTokensOnTheSameSquareMakeRoomForEachOther()
    {
        Start(Humans);
        // Seat 1's two tokens stand on the third square of his home stretch; seat 2's token steps onto the third of his.
        Token lone = T("P2_Token1");
        foreach (Token t in new[] { T("P1_Token1"), T("P1_Token2"), lone })
        {
            Place(t, 50);
            t.currentPoint = 2;
            t.totalEndPoint = 3;
        }
        // Seat 2's token starts one square behind (point 1, totalEndPoint 4). The roll of 1 brings
        // it to totalEndPoint 3, placed exactly at pointsEnd[2].
        lone.currentPoint = 1;
        lone.totalEndPoint = 4;
        Rolled(2, 1);
        Play("P2_Token1");
        Assert.Equal(3, lone.totalEndPoint);
        Assert.Equal(lone.pointsEnd[2].position, lone.transform.position);
        // Seat 1's two tokens, sharing a square, are drawn apart.
        Assert.NotEqual(T("P1_Token1").transform.position, T("P1_Token2").transform.position);
    }

    [Fact]
    public void HomeNeedsTheExactCountAndFinishedTokensCount()
    {
        Start(Humans);
        Token t = T("P1_Token1");
        Place(t, 50);
        // The token is two squares from the end of its home stretch, at position 54.
        t.currentPoint = 3;
        t.totalEndPoint = 2;
        t.CurrentPosition = 54;
        Rolled(1, 5, 2);
        Play("P1_Token1");
        // Slot 1's 5 is more than the two squares left, so the token stays and the 5 is not spent.
        Assert.Equal(2, t.totalEndPoint);
        Assert.Equal(5, gm.dice.DiceValue_1);
        // A direct move by 4 also overshoots, and it leaves the token not moving.
        TokensMovmentOrgnizer.instance.MoveTheToken(t, false, 4);
        Engine.Run(0.5f);
        Assert.False(t.beingmoved);
        // Slot 2's 2 is the exact count, so the token finishes and the player scores points.
        Do("click P1_Token1");
        Do("click PopupDice2");
        Engine.Run(1f);
        Assert.True(t.isFinish);
        Assert.Equal(3, gm.P1Token);
        Assert.True(gm.players[0].points > 0);
    }
}
