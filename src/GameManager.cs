using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The match controller of the "Game" scene. Seats the players from Config, runs the turns (the
/// dice, the computer's moves, the auto-play timers), answers Dice and Token about the player whose
/// turn it is, and at the end gives the places and records the local player's result. Seat i of
/// players is base i + 1, and playerTurn is 1-based.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager _gameManager;

    public Player[] players;
    public Dice dice;
    public int playerTurn = 1;
    /// <summary>
    /// The die slot (1 to 3) that the next move spends.
    /// </summary>
    public int diceTurn = 1;
    public int dice1Number;
    public bool doubleSex;
    public bool TripleSix;
    public bool hasPlayedThisTurn;
    public string lastTokenPressedname = string.Empty;

    /// <summary>
    /// Seconds a roll animates, and seconds a token takes per square.
    /// </summary>
    public float GeneralMovmentSpeedForAnimation = 0.6f;
    public float GeneralMovmentSpeedForTokens = 0.15f;

    /// <summary>
    /// Each seat's panel (name, avatar, dice, timers); an empty seat's is hidden.
    /// </summary>
    public GameObject[] playersPanels;
    public Image[] playersProfileImage;
    public Sprite[] Avatars;
    public Text[] playersNames;
    public Text chatText;

    /// <summary>
    /// t_AutoPlay counts the seconds of the current turn; a human who lets it reach mark_AutoPlay
    /// is played for by the computer until he takes the seat back. Online the master client keeps
    /// t_MasterAutoPlay for seats on other devices.
    /// </summary>
    public float t_AutoPlay;
    public float mark_AutoPlay = 10;
    public float t_MasterAutoPlay;
    public float markMasterAutoPlayey = 20;
    /// <summary>
    /// Seconds the computer waits before it throws, and before it plays on when a turn stalls.
    /// </summary>
    public float AIThrowDelay = 0.5f;
    public float AIStallDelay = 3f;
    public float NextTurnDelay = 0.5f;
    public float BackToMenuDelay = 5f;

    /// <summary>
    /// Tokens each seat still has to bring home; Token rewrites them as tokens finish.
    /// </summary>
    public int P1Token = 4;
    public int P2Token = 4;
    public int P3Token = 4;
    public int P4Token = 4;
    public bool FirsthasbeenReached;
    public bool SecondhasbeenReached;
    public bool ThirdHasbeenReached;
    public bool FourththasbeenReached;
    public int scoreIncrementalvalue;
    public bool gamefinished;
    /// <summary>
    /// Seats in the order they brought their last token home, and each seat's place at the end
    /// (0 for a seat that did not play).
    /// </summary>
    public List<int> finishOrder = new List<int>();
    public int[] places = new int[4];

    public MagicBox magicBox;

    private bool started;
    private bool pendingNextTurn;
    private float nextTurnTimer;
    private float aiTimer;
    private int stalls;
    private int aiDepth;
    private float speedBeforeBox = -1;
    private List<string> chatLines = new List<string>();
    private Dictionary<Token, int> lastPoints = new Dictionary<Token, int>();

    void Awake()
    {
        _gameManager = this;
    }

    void Start()
    {
        SeatPlayers();

        TeamIdentfier _teamIdentfier = FindObjectOfType<TeamIdentfier>();
        if (_teamIdentfier != null)
        {
            _teamIdentfier.setColors(Config.config.gameType == GameType.Team);
            NetworkGameManager.networkManager.SendTeamImagesStatue_InGame(Config.config.gameType == GameType.Team);
        }

        if (magicBox == null)
        {
            magicBox = FindObjectOfType<MagicBox>();
        }
        if (magicBox != null && Config.config._SpecialGameType != SpecialGameType.RandomBox)
        {
            magicBox.gameObject.SetActive(false);
        }

        if (Config.config.gameMode == GameMode.Online)
        {
            NetworkGameManager.networkManager.SendFaceBookId(PhotonNetwork.player.ID, PlayerInfo._instance.facebookID);
            NetworkGameManager.networkManager.SendTexture_ProfilePic(PhotonNetwork.player.ID);
            if (PhotonNetwork.isMasterClient)
            {
                NetworkGameManager.networkManager.SendInitiateTurn(FirstSeat());
            }
            // Friend requests between the players of the room.
            AddFriendsCustom._fRequest.enabled = true;
        }
    }

    // -------------------------------------------------------------
    void SeatPlayers()
    {
        // Offline a match not set otherwise seats four; online, the players of the room.
        int count = 4;
        if (Config.config.gameMode == GameMode.Online && Config.config._NumberOfPlayers == NumberOfPlayers.One)
        {
            count = System.Math.Max(2, NetworkGameManager.networkManager.players.Length);
        }
        if (Config.config._NumberOfPlayers == NumberOfPlayers.OneVsOne)
        {
            count = 2;
        }
        if (Config.config._NumberOfPlayers == NumberOfPlayers.OneVsOneVsOne)
        {
            count = 3;
        }
        // Team mode always seats two against two.
        if (Config.config.gameType == GameType.Team)
        {
            count = 4;
        }

        bool[] isAI = { Config.config.isPlayer1AI, Config.config.isPlayer2AI, Config.config.isPlayer3AI, Config.config.isPlayer4AI };
        string[] names = { Config.config.playernameholder_1, Config.config.playernameholder_2, Config.config.playernameholder_3, Config.config.playernameholder_4 };

        for (int i = 0; i < players.Length; i++)
        {
            Player p = players[i];
            p.myBase = (Base)(i + 1);
            p._team = (i % 2 == 0) ? Team.teamA : Team.teamB;

            if (i >= count)
            {
                p._playerType = PlayerType.NONE;
                p.name = string.Empty;
                for (int j = 0; j < p.myTokens.Length; j++)
                {
                    p.myTokens[j].gameObject.SetActive(false);
                }
                playersPanels[i].SetActive(false);
            }
            else if (Config.config.gameMode == GameMode.Online)
            {
                if (i < NetworkGameManager.networkManager.players.Length)
                {
                    p._playerType = (i + 1 == PhotonNetwork.player.ID) ? PlayerType.Human : PlayerType.Net;
                    p.name = NetworkGameManager.networkManager.players[i].NickName;
                    // A Facebook picture (avatar 9) is drawn when its download ends: this device's
                    // own is fetched here, another seat's when his id comes (GetFaceBookId).
                    if (Equals(NetworkGameManager.networkManager.players[i].CustomProperties[PlayerKeys.PlayerAvatar.ToString()], 9))
                    {
                        if (p._playerType == PlayerType.Human)
                        {
                            _FaceBookMain.instance.GetFriendPicture(PlayerInfo._instance.facebookID, i + 1);
                        }
                    }
                    else if (FacebookImagesHandler.instance != null)
                    {
                        FacebookImagesHandler.instance.Invoke("UpdatePic" + (i + 1), 1f);
                    }
                }
                else
                {
                    // Seats with no one on them are played by the master client.
                    p._playerType = PlayerType.AI;
                    p.name = LanguageManager.Translate("ai");
                }
            }
            else
            {
                if (isAI[i])
                {
                    p._playerType = PlayerType.AI;
                    p.name = LanguageManager.Translate("ai");
                }
                else
                {
                    p._playerType = PlayerType.Human;
                    if (names[i] != "ai" && names[i] != string.Empty)
                    {
                        p.name = names[i];
                    }
                    else if (i == System.Array.IndexOf(isAI, false))
                    {
                        p.name = PlayerInfo._instance.getUserName_Game();
                    }
                    else
                    {
                        p.name = LanguageManager.Translate("player") + " " + (i + 1);
                    }
                }
            }
            p._playerType_Initial = p._playerType;

            // Online a signed-in nickname is packed (PlayerInfo.getFULLUserName): its label shows the name alone.
            playersNames[i].text = Config.config.gameMode == GameMode.Online ? FacebookImagesHandler.instance.GetfacebookIDorName(p.name) : p.name;
            for (int j = 0; j < p.myTokens.Length; j++)
            {
                lastPoints[p.myTokens[j]] = p.myTokens[j].currentPoint;
            }
        }

        // The local player's seat shows the avatar chosen in the shop (past the list: his Facebook
        // picture, which FacebookImagesHandler shows).
        int avatar = PlayerPrefs.GetInt("Selected_Avatar");
        if (Config.config.gameMode != GameMode.Online && avatar >= 1 && avatar <= Avatars.Length)
        {
            playersProfileImage[LocalSeat() - 1].sprite = Avatars[avatar - 1];
        }
    }

    // -------------------------------------------------------------
    int FirstSeat()
    {
        for (int i = 1; i <= players.Length; i++)
        {
            if (IsSeatPlaying(i))
            {
                return i;
            }
        }
        return 1;
    }

    /// <summary>
    /// The seat whose result this device records: its Photon seat online, otherwise the first
    /// human seat, or seat 1 when the computer plays every seat.
    /// </summary>
    int LocalSeat()
    {
        if (Config.config.gameMode == GameMode.Online)
        {
            return PhotonNetwork.player.ID;
        }
        for (int i = 0; i < players.Length; i++)
        {
            if (players[i]._playerType_Initial == PlayerType.Human)
            {
                return i + 1;
            }
        }
        return 1;
    }

    bool IsSeatInMatch(int seat)
    {
        return players[seat - 1]._playerType_Initial != PlayerType.NONE && !players[seat - 1].Kicked;
    }

    /// <summary>
    /// A seat takes turns while it is in the match and has tokens to bring home; in team mode a
    /// finished seat keeps playing while its partner has not finished, to help him.
    /// </summary>
    bool IsSeatPlaying(int seat)
    {
        if (!IsSeatInMatch(seat))
        {
            return false;
        }
        if (!players[seat - 1].CheckIfAllTokensFinished())
        {
            return true;
        }
        return Config.config.gameType == GameType.Team && !players[Partner(seat) - 1].CheckIfAllTokensFinished();
    }

    int Partner(int seat)
    {
        return (seat + 1) % 4 + 1;
    }

    /// <summary>
    /// The player whose tokens this turn moves: the seat itself, or its partner once a finished
    /// seat has been allowed to join him.
    /// </summary>
    public Player TurnPlayer()
    {
        Player p = players[playerTurn - 1];
        if (Config.config.gameType == GameType.Team && p.CanJoinPlayer2 && p.CheckIfAllTokensFinished())
        {
            return players[Partner(playerTurn) - 1];
        }
        return p;
    }

    // -------------------------------------------------------------
    // The questions Dice and Token ask about the player whose turn it is.
    public bool Check__playerHasFreeTokensThatCanBePlayed()
    {
        return TurnPlayer().Check_FindPlayableToken() != -1;
    }

    public bool CheckPlayerHasPrisonedToken()
    {
        return TurnPlayer().Check_existance_PrisonedToken();
    }

    public bool CheckImpossibleToPlay()
    {
        return TurnPlayer().ImpossibleToPlay();
    }

    public int CheckPlayerNumberOfFreeTokens()
    {
        return TurnPlayer().NumberOfFreeTorkens();
    }

    /// <summary>
    /// True when a six is of no use to the player: none of his tokens waits in base or is still on
    /// the main track. Dice then rolls 1 to 5. A finished player who may still help his partner
    /// keeps the six.
    /// </summary>
    public bool isAllTokenFinished()
    {
        if (players[playerTurn - 1].CheckIfAllTokensFinished() && !players[playerTurn - 1].CanJoinPlayer2)
        {
            return !(Config.config.gameType == GameType.Team && !players[Partner(playerTurn) - 1].CheckIfAllTokensFinished());
        }
        Player p = TurnPlayer();
        for (int i = 0; i < p.myTokens.Length; i++)
        {
            if (!p.myTokens[i].isFinish && p.myTokens[i].totalEndPoint >= 6)
            {
                return false;
            }
        }
        return true;
    }

    public void SetDiceTurn(int value)
    {
        diceTurn = value;
    }

    /// <summary>
    /// Tokens finishing while fewer seats have finished earn more points; the points order the
    /// seats that never finished.
    /// </summary>
    public void CheckScoreIncrementalvalue()
    {
        scoreIncrementalvalue = 10 * (4 - finishOrder.Count);
    }

    // -------------------------------------------------------------
    /// <summary>
    /// The computer moves for the player whose turn it is (also a human's forced move). A move can
    /// ask for the next one before it returns; the depth stops a token that spends no die from
    /// asking for ever.
    /// </summary>
    public void SetMoveToken_AI()
    {
        if (gamefinished || pendingNextTurn || !dice.AllowedToPlay || aiDepth > 8)
        {
            return;
        }
        if (Config.config.gameMode == GameMode.Online && !IsMyTurnToDrive())
        {
            return;
        }
        aiDepth++;
        try
        {
            hasPlayedThisTurn = true;
            Player p = TurnPlayer();
            p.AutomaticalluyMoveTokenByDice(p);
        }
        finally
        {
            aiDepth--;
        }
    }

    /// <summary>
    /// The dice pop-up beside a token: plays the last pressed token with die slot 1 to 3.
    /// </summary>
    public void UI_SelectDice(int slot)
    {
        if (gamefinished || pendingNextTurn || !dice.AllowedToPlay)
        {
            return;
        }
        if (players[playerTurn - 1]._playerType != PlayerType.Human)
        {
            return;
        }
        GameObject tokenObject = GameObject.Find(lastTokenPressedname);
        if (tokenObject == null)
        {
            return;
        }
        Token tok = tokenObject.GetComponent<Token>();
        Player p = TurnPlayer();
        if (tok == null || tok.myBase != p.myBase)
        {
            return;
        }
        int value = slot == 1 ? dice.DiceValue_1 : slot == 2 ? dice.DiceValue_2 : dice.DiceValue_3;
        if (value == -1)
        {
            return;
        }
        SetDiceTurn(slot);
        hasPlayedThisTurn = true;
        tok.PlayToken(p);
    }

    // -------------------------------------------------------------
    public void SendDiceInfoNetwork()
    {
        if (Config.config.gameMode == GameMode.Online)
        {
            NetworkGameManager.networkManager.SendDiceRoll(playerTurn, dice1Number, doubleSex, dice.DiceValue_1, dice.DiceValue_2, dice.DiceValue_3, dice.counter_);
        }
    }

    /// <summary>
    /// After a six the same player rolls again: his timer restarts.
    /// </summary>
    public void RepeatNextTurn()
    {
        t_AutoPlay = 0;
        t_MasterAutoPlay = 0;
        aiTimer = 0;
        if (Config.config.gameMode == GameMode.Online && IsMyTurnToDrive())
        {
            NetworkGameManager.networkManager.SendResetAutoPlayValues(false);
        }
    }

    /// <summary>
    /// Asks for the turn to pass. It passes once no token is moving any more; online the device
    /// that drives this turn tells every device.
    /// </summary>
    public void SignalNextTurn()
    {
        if (gamefinished || pendingNextTurn)
        {
            return;
        }
        if (Config.config.gameMode == GameMode.Online && !IsMyTurnToDrive())
        {
            return;
        }
        pendingNextTurn = true;
        nextTurnTimer = 0;
    }

    public void NextTurn()
    {
        pendingNextTurn = false;
        if (gamefinished)
        {
            return;
        }
        UpdateFinishOrder();
        if (CheckGameFinished())
        {
            GetPlace();
            return;
        }

        // A player given a forced one by the random box has had it now.
        players[playerTurn - 1].markedbyspecialbox = false;

        int next = playerTurn;
        for (int i = 0; i < players.Length; i++)
        {
            next = next % players.Length + 1;
            if (IsSeatPlaying(next))
            {
                break;
            }
        }
        InitateTurn(next);
    }

    public void InitateTurnNetWork(int trun)
    {
        pendingNextTurn = false;
        InitateTurn(trun);
    }

    void InitateTurn(int trun)
    {
        playerTurn = trun;

        dice.CancelInvoke("cancelanimation");
        dice.DiceValue_1 = -1;
        dice.DiceValue_2 = -1;
        dice.DiceValue_3 = -1;
        dice.counter_ = 0;
        dice.AllowedToPlay = false;
        dice.wastossed = false;
        dice._resetDiceValues_Main();

        doubleSex = false;
        TripleSix = false;
        hasPlayedThisTurn = false;
        diceTurn = 1;
        t_AutoPlay = 0;
        t_MasterAutoPlay = 0;
        aiTimer = 0;
        stalls = 0;
        if (speedBeforeBox >= 0)
        {
            GeneralMovmentSpeedForTokens = speedBeforeBox;
            speedBeforeBox = -1;
        }
        lastTokenPressedname = string.Empty;
        // A token that captured sits out the rest of that turn only.
        for (int i = 0; i < players.Length; i++)
        {
            for (int j = 0; j < players[i].myTokens.Length; j++)
            {
                players[i].myTokens[j].isAttack = false;
            }
        }

        if (Config.config.gameMode == GameMode.Online)
        {
            if (IsMyTurnToDrive())
            {
                NetworkGameManager.networkManager.SendResetAutoPlayValues(false);
            }
            if (PhotonNetwork.isMasterClient)
            {
                NetworkGameManager.networkManager.SendResetMasterTimer();
            }
        }

        if (TokensOrgnizer._manager != null)
        {
            TokensOrgnizer._manager.MasterOrgnizer();
        }
    }

    public void Reset___Auto(bool hasPlayed)
    {
        t_AutoPlay = 0;
        // The seat's own device is playing: the master's watch over it starts again too.
        t_MasterAutoPlay = 0;
        hasPlayedThisTurn = hasPlayed;
    }

    /// <summary>
    /// Online, the device whose seat has the turn drives it (also while the computer plays it for
    /// him), and the master client drives the computer's seats and the seats it took over.
    /// </summary>
    bool IsMyTurnToDrive()
    {
        if (players[playerTurn - 1]._playerType_Initial == PlayerType.Human)
        {
            return true;
        }
        return players[playerTurn - 1]._playerType == PlayerType.AI && PhotonNetwork.isMasterClient;
    }

    // -------------------------------------------------------------
    void Update()
    {
        if (gamefinished)
        {
            return;
        }
        // The first turn starts once every object of the scene has run its Start.
        if (!started)
        {
            started = true;
            InitateTurn(FirstSeat());
        }

        Player current = players[playerTurn - 1];
        bool online = Config.config.gameMode == GameMode.Online;

        if (dice.Dice1 != null)
        {
            dice.Dice1.interactable = current._playerType == PlayerType.Human && !pendingNextTurn && !dice.wastossed && !dice.AllowedToPlay;
        }

        if (Config.config._SpecialGameType == SpecialGameType.RandomBox)
        {
            CheckMagicBox();
        }

        if (pendingNextTurn)
        {
            nextTurnTimer += Time.deltaTime;
            if (nextTurnTimer >= NextTurnDelay && !AnyTokenMoving())
            {
                if (online)
                {
                    pendingNextTurn = false;
                    NetworkGameManager.networkManager.Send_TokenTurn_NextTurn();
                }
                else
                {
                    NextTurn();
                }
            }
            return;
        }

        t_AutoPlay += Time.deltaTime;

        if (current._playerType == PlayerType.Human)
        {
            // An idle human is played for until he takes the seat back.
            if (t_AutoPlay >= mark_AutoPlay)
            {
                current._playerType = PlayerType.AI;
                current.numberofturnsIdle++;
                t_AutoPlay = 0;
                if (online)
                {
                    NetworkGameManager.networkManager.SendResetAutoPlayValues(hasPlayedThisTurn);
                }
            }
            return;
        }

        if (current._playerType == PlayerType.Net)
        {
            if (online && PhotonNetwork.isMasterClient)
            {
                t_MasterAutoPlay += Time.deltaTime;
                if (t_MasterAutoPlay >= markMasterAutoPlayey)
                {
                    current._playerType = PlayerType.AI;
                    t_MasterAutoPlay = 0;
                }
            }
            return;
        }

        if (current._playerType != PlayerType.AI || (online && !IsMyTurnToDrive()))
        {
            return;
        }

        // The computer throws by itself.
        aiTimer += Time.deltaTime;
        if (!dice.wastossed && !dice.AllowedToPlay && !dice.IsInvoking("cancelanimation") && aiTimer >= AIThrowDelay)
        {
            aiTimer = 0;
            t_AutoPlay = 0;
            dice.ThrowDice();
            return;
        }

        // A turn that stalls (a die no token can take, a seat that joined its partner) is played
        // on, and passed when nothing moves.
        if (t_AutoPlay >= AIStallDelay && !dice.IsInvoking("cancelanimation") && !AnyTokenMoving())
        {
            t_AutoPlay = 0;
            stalls++;
            if (!dice.AllowedToPlay)
            {
                dice.ThrowDice();
            }
            else if (stalls <= 2 && (Check__playerHasFreeTokensThatCanBePlayed() || CheckPlayerHasPrisonedToken()))
            {
                SetMoveToken_AI();
            }
            else
            {
                SignalNextTurn();
            }
        }
    }

    bool AnyTokenMoving()
    {
        for (int i = 0; i < players.Length; i++)
        {
            for (int j = 0; j < players[i].myTokens.Length; j++)
            {
                if (players[i].myTokens[j].CanMove || players[i].myTokens[j].beingmoved)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // -------------------------------------------------------------
    /// <summary>
    /// In random-box mode a token of the player whose turn it is that stops on the box's square
    /// opens it: one of the four items takes effect, its notice shows, the local player's bag
    /// counts it, and the box moves on.
    /// </summary>
    void CheckMagicBox()
    {
        if (magicBox == null || !magicBox.gameObject.activeInHierarchy)
        {
            return;
        }
        Player p = TurnPlayer();
        for (int j = 0; j < p.myTokens.Length; j++)
        {
            Token tok = p.myTokens[j];
            int last;
            lastPoints.TryGetValue(tok, out last);
            if (tok.CanMove || tok.beingmoved || last == tok.currentPoint)
            {
                continue;
            }
            lastPoints[tok] = tok.currentPoint;
            if (tok.isFree && !tok.isFinish && tok.totalEndPoint >= 6 && tok.currentPoint == magicBox.currentPos)
            {
                OpenMagicBox();
            }
        }
    }

    void OpenMagicBox()
    {
        int item = Random.Range(0, 4);
        if (item == 3 && !magicBox._CheckIfCanEscape())
        {
            item = 0;
        }
        string[] letters = { "A", "B", "C", "D" };
        if (playerTurn == LocalSeat())
        {
            string key = "RandomBox_Item" + letters[item];
            PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
        }
        if (item == 0)
        {
            magicBox.Excute_Fire();
            _MessageManager._messaage._UsedItem_A_Method();
        }
        else if (item == 1)
        {
            magicBox.Excute_Force_1_1();
            _MessageManager._messaage._UsedItem_B_Method();
        }
        else if (item == 2)
        {
            if (speedBeforeBox < 0)
            {
                speedBeforeBox = GeneralMovmentSpeedForTokens;
            }
            magicBox.Excute_DoubleSpeed();
            _MessageManager._messaage._UsedItem_C_Method();
        }
        else
        {
            magicBox.Excute_Escape();
            _MessageManager._messaage._UsedItem_D_Method();
        }
        magicBox.GeneratePosition();
    }

    // -------------------------------------------------------------
    void UpdateFinishOrder()
    {
        for (int seat = 1; seat <= players.Length; seat++)
        {
            if (IsSeatInMatch(seat) && !finishOrder.Contains(seat) && players[seat - 1].CheckIfAllTokensFinished())
            {
                finishOrder.Add(seat);
            }
        }
    }

    /// <summary>
    /// Free for all ends when at most one seat still has tokens out; team mode ends when both
    /// seats of a team are home.
    /// </summary>
    bool CheckGameFinished()
    {
        if (Config.config.gameType == GameType.Team)
        {
            return (players[0].CheckIfAllTokensFinished() && players[2].CheckIfAllTokensFinished())
                || (players[1].CheckIfAllTokensFinished() && players[3].CheckIfAllTokensFinished());
        }
        int left = 0;
        for (int seat = 1; seat <= players.Length; seat++)
        {
            if (IsSeatInMatch(seat) && !players[seat - 1].CheckIfAllTokensFinished())
            {
                left++;
            }
        }
        return left <= 1;
    }

    /// <summary>
    /// Gives the places (the finishing order, then the other seats by points and distance
    /// covered), records the local player's result in his profile and returns to the menu.
    /// </summary>
    public void GetPlace()
    {
        if (gamefinished)
        {
            return;
        }
        gamefinished = true;
        UpdateFinishOrder();

        List<int> order = new List<int>();
        if (Config.config.gameType == GameType.Team)
        {
            int winner = (players[1].CheckIfAllTokensFinished() && players[3].CheckIfAllTokensFinished()) ? 2 : 1;
            AddTeamOrder(order, winner);
            AddTeamOrder(order, Partner(winner) == 3 ? 2 : 1);
        }
        else
        {
            order.AddRange(finishOrder);
            List<int> rest = new List<int>();
            for (int seat = 1; seat <= players.Length; seat++)
            {
                if (IsSeatInMatch(seat) && !order.Contains(seat))
                {
                    rest.Add(seat);
                }
            }
            rest.Sort((a, b) => Progress(b).CompareTo(Progress(a)));
            order.AddRange(rest);
        }

        places = new int[players.Length];
        for (int i = 0; i < order.Count; i++)
        {
            places[order[i] - 1] = i + 1;
        }

        if (Config.config.gameMode == GameMode.Online)
        {
            NetworkGameManager.networkManager.SendGameFinished();
        }
        Invoke("BackToMenu", BackToMenuDelay);

        int local = LocalSeat();
        int place = places[local - 1];
        if (place > 0)
        {
            bool won = Config.config.gameType == GameType.Team ? place <= 2 : place == 1;
            PlayerInfo._instance.IncreaseExperiance(place);
            if (Config.config.isLeague)
            {
                PlayerInfo._instance.increasePlayerScore_League(place);
            }
            else
            {
                PlayerInfo._instance.increasePlayerScore(place);
            }
            // Online each place takes its share of the stakes, as the rewards panel shows.
            int reward = PlaceReward(place);
            if (Config.config.gameMode == GameMode.Online && reward > 0)
            {
                PlayerInfo._instance.increaseMoneyByAmount(reward);
            }
            if (won)
            {
                PlayerInfo._instance.Increase_GamesWon();
            }
            else
            {
                PlayerInfo._instance.Increase_GamesLost();
            }
            PlayerInfo._instance.CheckRank();
        }
    }

    /// <summary>
    /// What a place wins, by RewardPanel.ShowPanel's table: 2, 1.75, 1.25 and 1 times the stake
    /// for as many places as the match's players, first place only for NumberOfPlayers.One.
    /// </summary>
    int PlaceReward(int place)
    {
        NumberOfPlayers count = Config.config._NumberOfPlayers;
        int paid = count == NumberOfPlayers.OneVsOne ? 2 : count == NumberOfPlayers.OneVsOneVsOne ? 3
            : count == NumberOfPlayers.OneVsOneVsOneVsOne ? 4 : 1;
        float[] shares = { 2f, 1.75f, 1.25f, 1f };
        return place <= paid ? (int)(PlayerInfo.MainGold_GameFinalReward * shares[place - 1]) : 0;
    }

    void AddTeamOrder(List<int> order, int seat)
    {
        List<int> team = new List<int>();
        team.Add(seat);
        team.Add(Partner(seat));
        team.Sort((a, b) =>
        {
            int fa = finishOrder.Contains(a) ? finishOrder.IndexOf(a) : 99;
            int fb = finishOrder.Contains(b) ? finishOrder.IndexOf(b) : 99;
            return fa != fb ? fa.CompareTo(fb) : Progress(b).CompareTo(Progress(a));
        });
        order.AddRange(team);
    }

    /// <summary>
    /// Points first, then the squares covered, as one number to sort by.
    /// </summary>
    int Progress(int seat)
    {
        int covered = 0;
        Player p = players[seat - 1];
        for (int i = 0; i < p.myTokens.Length; i++)
        {
            covered += p.myTokens[i].CurrentPosition;
        }
        return p.points * 1000 + covered;
    }

    void BackToMenu()
    {
        if (Config.config.gameMode == GameMode.Online && PhotonNetwork.inRoom)
        {
            PhotonNetwork.LeaveRoom();
        }
        Application.LoadLevel("MainMenu");
    }

    // -------------------------------------------------------------
    /// <summary>
    /// The kick button of a computer seat: the seat leaves the match and its tokens leave the
    /// board.
    /// </summary>
    public void UI_KickPlayer(int ID)
    {
        Player p = players[ID - 1];
        p.Kicked = true;
        p._playerType = PlayerType.NONE;
        for (int j = 0; j < p.myTokens.Length; j++)
        {
            p.myTokens[j].RestToken();
            p.myTokens[j].gameObject.SetActive(false);
        }
        if (PlayersHandlerManager.instance != null)
        {
            PlayersHandlerManager.instance.ClosePanels();
        }
        if (playerTurn == ID)
        {
            pendingNextTurn = false;
            NextTurn();
        }
        else if (CheckGameFinished())
        {
            GetPlace();
        }
    }

    /// <summary>
    /// A chat line received in the match; shown when chat is on, the last eight lines kept.
    /// </summary>
    public void GetChatInRoomMessage(string message, bool arabic, bool title)
    {
        if (!Config.config._ChatActive || chatText == null)
        {
            return;
        }
        if (arabic)
        {
            message = LanguageManager.Translate_chat(message, true);
        }
        chatLines.Add(title ? "<b>" + message + "</b>" : message);
        if (chatLines.Count > 8)
        {
            chatLines.RemoveAt(0);
        }
        chatText.text = string.Join("\n", chatLines.ToArray());
    }
}
