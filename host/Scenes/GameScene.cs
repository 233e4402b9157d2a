// Scene 2 "Game": the board (52 track squares, four home stretches of 6, the safe squares), four players with four
// tokens each, the dice, the four seat panels, GameManager and the match's display, under the names the scripts
// look up.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game scene in code: a Board root holding the camera, the 52-square track, four home
/// stretches, the players and their tokens, the magic box and team markers, and a Canvas root
/// holding the dice, four seat panels and the match's message, chat, emoji, friend and player-info
/// widgets. Build creates things in dependency order: the shared track and stretch arrays exist
/// before tokens and the magic box take them, and GameManager's seat arrays exist before the seat
/// loops fill them. Button handlers are lambdas that reach the scripts' static instances at click
/// time. After wiring, SceneKit.FillEmpty runs on every script under both roots, active or not, and
/// only then are the roots activated.
/// </summary>
public static class GameScene
{
    /// <summary>Safe squares, counted from 1 as Token.safePoints counts them: the four start squares and the stars.</summary>
    public static readonly int[] SafePoints = { 1, 9, 14, 22, 27, 35, 40, 48 };

    /// <summary>
    /// BuildTrack fills exactly this many squares: its run counts sum to 5+6+1+6+6+1+6+6+1+6+6+1+1
    /// = 52.
    /// </summary>
    public const int TrackLength = 52;
    /// <summary>
    /// Each base's home stretch has this many squares, from the board's edge up to the cell before
    /// the centre.
    /// </summary>
    public const int StretchLength = 6;

    public static void Build()
    {
        GameObject board = SceneKit.Root("Board");
        GameObject canvas = SceneKit.Root("Canvas");
        canvas.AddComponent<Canvas>();

        // The MainCamera tag makes this the camera Camera.main returns.
        GameObject cameraObject = SceneKit.Make("Main Camera", board);
        cameraObject.tag = "MainCamera";
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<AudioSource>();
        cameraObject.AddComponent<CameraShake>();

        // The track is built once and the same array is handed to every token and to the magic
        // box, so all of them agree on square positions.
        Transform[] track = BuildTrack(board);
        Transform[][] stretches = new Transform[4][];
        for (int b = 0; b < 4; b++)
        {
            // stretches[b] belongs to base b + 1; token seat p later takes stretches[p].
            stretches[b] = BuildStretch(board, b);
        }

        GameManager gm = SceneKit.Make("GameManager", board).AddComponent<GameManager>();
        // Empty arrays sized for four seats are made here and filled later: players in the seat
        // loop below, panels, names and profile images in BuildDiceAndPanels.
        gm.players = new Player[4];
        gm.Avatars = SceneKit.Blanks("Avatar", 8);
        gm.playersPanels = new GameObject[4];
        gm.playersProfileImage = new Image[4];
        gm.playersNames = new Text[4];

        // The dice pop-up that opens beside a pressed token: one slot per die, a click plays that die.
        GameObject popup = SceneKit.Make("TokenDicePopup", board);
        // (25, 5, 25) lies outside the board's 0 to 14 cells.
        popup.transform.position = new Vector3(25f, 5f, 25f);
        GameObject[] popupDice = new GameObject[3];
        for (int d = 0; d < 3; d++)
        {
            popupDice[d] = SceneKit.Make("PopupDice" + (d + 1), popup);
            popupDice[d].AddComponent<SpriteRenderer>();
            // slot copies d + 1 on each pass because a lambda would otherwise capture the single
            // loop variable d and see 3 after the loop; PopupDice2 calls UI_SelectDice(2).
            int slot = d + 1;
            popupDice[d].AddComponent<Button>().onClick.AddListener(() => GameManager._gameManager.UI_SelectDice(slot));
        }

        // One blank skin per shop item, MainMenuScene.ShopItems in all.
        Sprite[] tokenSkins = SceneKit.Blanks("TokenSkin", MainMenuScene.ShopItems);
        Token[] allTokens = new Token[16];
        SpriteRenderer[] tokenImages = new SpriteRenderer[16];
        for (int p = 0; p < 4; p++)
        {
            GameObject playerObject = SceneKit.Make("Player" + (p + 1), board);
            Player player = playerObject.AddComponent<Player>();
            // myBase is the enum value p + 1, so seat index 0 gets the value 1.
            player.myBase = (Base)(p + 1);
            player.myTokens = new Token[4];
            gm.players[p] = player;

            for (int t = 0; t < 4; t++)
            {
                // Names run P1_Token1 to P4_Token4, and every token object carries the "Token"
                // tag.
                GameObject tokenObject = SceneKit.Make("P" + (p + 1) + "_Token" + (t + 1), board);
                tokenObject.tag = "Token";
                tokenObject.transform.position = YardPosition(p, t);
                SpriteRenderer image = tokenObject.AddComponent<SpriteRenderer>();
                image.sprite = SceneKit.Blank("Token_P" + (p + 1));
                // A higher sortingOrder draws on top, so within a seat token 4 (order 13) covers
                // token 1 (order 10) where they overlap.
                image.sortingOrder = 10 + t;
                if (p == 0)
                {
                    // Seat 1 is this device's player: his tokens wear the skin chosen in the shop.
                    UseItem skin = tokenObject.AddComponent<UseItem>();
                    skin._itemPlace = ItemPlace.Game;
                    skin._itemType = ItemType.Token;
                    skin.images = tokenSkins;
                }

                Token token = tokenObject.AddComponent<Token>();
                token.myBase = (Base)(p + 1);
                // Seats 1 and 3 (p = 0 and 2) are teamA; seats 2 and 4 are teamB.
                token._team = p % 2 == 0 ? Team.teamA : Team.teamB;
                token.points = track;
                token.pointsEnd = stretches[p];
                // Each token gets its own copy of the safe squares, so changing one token's array
                // leaves the others and SafePoints unchanged.
                token.safePoints = (int[])SafePoints.Clone();
                token.popupToken_Dice = popup;
                token.popupTokenInside_Dice = popupDice;
                // popupTokenInside_Dice and popupTokenInside point to the same array of three dice
                // slots.
                token.popupTokenInside = popupDice;

                GameObject ripple = SceneKit.Make("Ripple", tokenObject);
                token.PS_Ripple = ripple.AddComponent<ParticleSystem>();

                GameObject indicator = SceneKit.Make("Indicator", tokenObject);
                indicator.AddComponent<SpriteRenderer>();
                indicator.AddComponent<tokenIndicator>();

                player.myTokens[t] = token;
                // Tokens are stored seat by seat: P3_Token2 (p = 2, t = 1) sits at index 2 * 4 + 1
                // = 9 in both allTokens and tokenImages, so the two arrays line up.
                allTokens[p * 4 + t] = token;
                tokenImages[p * 4 + t] = image;
            }
        }

        // The board's centre shows the player's logo chosen in the shop.
        UseItem logo = SceneKit.Add<SpriteRenderer>("BoardLogo", board).gameObject.AddComponent<UseItem>();
        logo._itemPlace = ItemPlace.Game;
        logo._itemType = ItemType.Logo;
        logo.images = SceneKit.Blanks("Logo", MainMenuScene.ShopItems);
        // (7, 7) is the centre cell of the 15 by 15 board, where the home stretches end.
        logo.transform.position = new Vector3(7f, 0, 7f);

        TokensMovmentOrgnizer movement = SceneKit.Make("TokensMovmentOrgnizer", board).AddComponent<TokensMovmentOrgnizer>();
        // The movement organizer gets all 16 tokens, and the organizer below gets their sprite
        // renderers in the same order.
        movement.tokens = allTokens;
        TokensOrgnizer organizer = SceneKit.Make("TokensOrgnizer", board).AddComponent<TokensOrgnizer>();
        organizer.tokensimages = tokenImages;

        GameObject boxObject = SceneKit.Make("MagicBox", board);
        boxObject.AddComponent<SpriteRenderer>().sprite = SceneKit.Blank("MagicBox");
        MagicBox box = boxObject.AddComponent<MagicBox>();
        box.points = track;
        // The same track serves as the magic box's points for both the normal and the small board.
        box.points_SmallBoard = track;
        box.points_part_Fire = new ParticleSystem[] { SceneKit.Make("Fire", board).AddComponent<ParticleSystem>() };
        gm.magicBox = box;

        TeamIdentfier teams = SceneKit.Make("TeamIdentfier", board).AddComponent<TeamIdentfier>();
        teams.markers = new SpriteRenderer[4];
        for (int p = 0; p < 4; p++)
        {
            teams.markers[p] = SceneKit.Make("TeamMarker_P" + (p + 1), teams.gameObject).AddComponent<SpriteRenderer>();
        }

        // BuildDiceAndPanels must run before BuildDisplay, which reads the gm.playersProfileImage
        // entries set there.
        BuildDiceAndPanels(canvas, gm);
        BuildDisplay(canvas, gm);

        // GetComponentsInChildren(true) includes inactive objects, such as the kick and info
        // panels and the emoji bubbles switched off in BuildDisplay, so FillEmpty reaches their
        // scripts too.
        foreach (MonoBehaviour script in board.GetComponentsInChildren<MonoBehaviour>(true))
        {
            SceneKit.FillEmpty(script);
        }
        foreach (MonoBehaviour script in canvas.GetComponentsInChildren<MonoBehaviour>(true))
        {
            SceneKit.FillEmpty(script);
        }
        // Activation comes last, after every field and listener is set; in Unity a component on an
        // inactive object gets no Awake until the object becomes active in the hierarchy.
        board.SetActive(true);
        canvas.SetActive(true);
    }

    /// <summary>
    /// The 52 squares round the cross-shaped board of 15 by 15 cells (x is the column, z the row). Base 1 starts
    /// on square 0 and bases 2 to 4 on squares 13, 26 and 39; each base's stretch leaves from the square before
    /// its start.
    /// </summary>
    static Transform[] BuildTrack(GameObject board)
    {
        // Each run is {x, z, dx, dz, count}: it lays count squares from column x, row z, stepping
        // by (dx, dz). The first run {1, 6, 1, 0, 5} gives squares 0 to 4 at (1,6) through (5,6);
        // the next starts at (6,5) and steps down in z.
        int[][] runs =
        {
            new[] { 1, 6, 1, 0, 5 }, new[] { 6, 5, 0, -1, 6 }, new[] { 7, 0, 1, 0, 1 }, new[] { 8, 0, 0, 1, 6 },
            new[] { 9, 6, 1, 0, 6 }, new[] { 14, 7, 0, 1, 1 }, new[] { 14, 8, -1, 0, 6 }, new[] { 8, 9, 0, 1, 6 },
            new[] { 7, 14, -1, 0, 1 }, new[] { 6, 14, 0, -1, 6 }, new[] { 5, 8, -1, 0, 6 }, new[] { 0, 7, 0, -1, 1 },
            new[] { 0, 6, 0, -1, 1 }
        };
        GameObject trackObject = SceneKit.Make("Track", board);
        Transform[] track = new Transform[TrackLength];
        int n = 0;
        foreach (int[] run in runs)
        {
            // n carries on across runs, so squares are numbered in travel order; counts summing
            // past TrackLength would make the array write throw, and fewer would leave null
            // entries.
            for (int k = 0; k < run[4]; k++)
            {
                // Square names count from 1 (Point1 is track[0]), as SafePoints does.
                GameObject point = SceneKit.Make("Point" + (n + 1), trackObject);
                point.transform.position = new Vector3(run[0] + run[2] * k, 0, run[1] + run[3] * k);
                track[n] = point.transform;
                n++;
            }
        }
        return track;
    }

    static Transform[] BuildStretch(GameObject board, int b)
    {
        // From the board's edge towards the centre (7,7).
        int[][] starts = { new[] { 1, 7, 1, 0 }, new[] { 7, 1, 0, 1 }, new[] { 13, 7, -1, 0 }, new[] { 7, 13, 0, -1 } };
        GameObject stretchObject = SceneKit.Make("Home_P" + (b + 1), board);
        Transform[] stretch = new Transform[StretchLength];
        for (int k = 0; k < StretchLength; k++)
        {
            GameObject point = SceneKit.Make("End" + (k + 1), stretchObject);
            // Base 1's stretch starts at (1,7) and steps in +x: End1 at (1,7) through End6 at
            // (6,7), one cell short of the centre (7,7).
            point.transform.position = new Vector3(starts[b][0] + starts[b][2] * k, 0, starts[b][1] + starts[b][3] * k);
            stretch[k] = point.transform;
        }
        return stretch;
    }

    static Vector3 YardPosition(int p, int t)
    {
        float[][] corners = { new[] { 2f, 2f }, new[] { 11f, 2f }, new[] { 11f, 11f }, new[] { 2f, 11f } };
        // Each seat's four yard spots form a 2 by 2 grid 1.5 apart from its corner: token t = 3 of
        // seat index 0 sits at (2 + 1.5, 1, 2 + 1.5) = (3.5, 1, 3.5), with y = 1 above the track's
        // y = 0.
        return new Vector3(corners[p][0] + (t % 2) * 1.5f, 1, corners[p][1] + (t / 2) * 1.5f);
    }

    static void BuildDiceAndPanels(GameObject canvas, GameManager gm)
    {
        GameObject diceObject = SceneKit.Make("Dice", canvas);
        Dice dice = diceObject.AddComponent<Dice>();
        gm.dice = dice;
        // Seven sprites: faces Dice1 to Dice6 at indices 0 to 5, so DiceNumber[v] shows face v +
        // 1, and the blank face at index 6.
        dice.DiceNumber = new Sprite[7];
        for (int v = 0; v < 6; v++)
        {
            dice.DiceNumber[v] = SceneKit.Blank("Dice" + (v + 1));
        }
        dice.DiceNumber[6] = SceneKit.Blank("DiceBlank");
        // Dice1 is the DiceButton object's Button, wired to ThrowDice.
        dice.Dice1 = SceneKit.Button("DiceButton", diceObject, dice.ThrowDice);

        PlayerTurnImageSwitcher turnImages = SceneKit.Make("PlayerTurnImageSwitcher", canvas).AddComponent<PlayerTurnImageSwitcher>();
        IndicatorManager indicator = SceneKit.Make("IndicatorManager", canvas).AddComponent<IndicatorManager>();
        FacebookImagesHandler avatars = SceneKit.Make("FacebookImagesHandler", canvas).AddComponent<FacebookImagesHandler>();

        // p runs 1 to 4 here, so the arrays are indexed p - 1 and the names end in _P1 to _P4.
        for (int p = 1; p <= 4; p++)
        {
            GameObject panel = SceneKit.Make("Panel_P" + p, canvas);
            gm.playersPanels[p - 1] = panel;
            gm.playersNames[p - 1] = SceneKit.PlainLabel("Name_P" + p, panel);
            Image profile = SceneKit.Picture("Profile_P" + p, panel);
            gm.playersProfileImage[p - 1] = profile;
            // PlayerHandler(p) and FriendRequest(p) build each listener so it captures its own
            // seat number; a lambda written here would capture the loop variable p, which is 5
            // once the loop ends.
            SceneKit.Button("Avatar_P" + p, panel, null).onClick.AddListener(PlayerHandler(p));
            // Online, a friend request to this seat's player (one's own seat is ignored).
            SceneKit.Button("AddFriend_P" + p, panel, null).onClick.AddListener(FriendRequest(p));

            Image big = SceneKit.Picture("Dice_P" + p, panel);
            Image back = SceneKit.Picture("DiceBack_P" + p, panel);
            Image v1 = SceneKit.Picture("DiceValue1_P" + p, panel);
            Image v2 = SceneKit.Picture("DiceValue2_P" + p, panel);
            Image v3 = SceneKit.Picture("DiceValue3_P" + p, panel);
            // The dice keeps separate fields per seat, so SetPanelDice picks them by p.
            SetPanelDice(dice, p, big, back, v1, v2, v3);

            Image turn = SceneKit.Picture("Turn_P" + p, panel);
            OutlineBlink blink = SceneKit.Make("Outline_P" + p, panel).AddComponent<OutlineBlink>();
            blink.gameObject.AddComponent<SpriteRenderer>();
            blink.isEnable = true;
            Image arrow = SceneKit.Picture("TurnArrow_P" + p, panel);
            GameObject diceMark = SceneKit.Make("DiceMark_P" + p, panel);
            GameObject diceMarkBack = SceneKit.Make("DiceMarkBack_P" + p, panel);
            Image seatLoading = SceneKit.Picture("SeatLoading_P" + p, panel);
            // The per-seat scripts likewise have one named field per seat; default handles p = 4.
            switch (p)
            {
                case 1:
                    turnImages.imgTurn_1 = turn; turnImages.obimgPlayer1 = blink;
                    indicator.img1 = arrow; indicator.dicetransform1 = diceMark; indicator.DHdicetransform1 = diceMarkBack;
                    avatars.tp1 = profile; avatars.tp1_Loading = seatLoading;
                    break;
                case 2:
                    turnImages.imgTurn_2 = turn; turnImages.obimgPlayer2 = blink;
                    indicator.img2 = arrow; indicator.dicetransform2 = diceMark; indicator.DHdicetransform2 = diceMarkBack;
                    avatars.tp2 = profile; avatars.tp2_Loading = seatLoading;
                    break;
                case 3:
                    turnImages.imgTurn_3 = turn; turnImages.obimgPlayer3 = blink;
                    indicator.img3 = arrow; indicator.dicetransform3 = diceMark; indicator.DHdicetransform3 = diceMarkBack;
                    avatars.tp3 = profile; avatars.tp3_Loading = seatLoading;
                    break;
                default:
                    turnImages.imgTurn_4 = turn; turnImages.obimgPlayer4 = blink;
                    indicator.img4 = arrow; indicator.dicetransform4 = diceMark; indicator.DHdicetransform4 = diceMarkBack;
                    avatars.tp4 = profile; avatars.tp4_Loading = seatLoading;
                    break;
            }

            customfiller filler = SceneKit.Make("TurnFill_P" + p, panel).AddComponent<customfiller>();
            // The filler and the auto-play enabler take 0-based seats, unlike the 1-based p.
            filler.PlayerTurn = p - 1;
            filler.img = SceneKit.Picture("Fill", filler.gameObject);

            // Shown while the computer plays an idle human's seat; its button hands the seat back.
            AUtoPlayEnabler autoPlay = SceneKit.Make("AutoPlay_P" + p, panel).AddComponent<AUtoPlayEnabler>();
            autoPlay.value = p - 1;
            autoPlay.Object = SceneKit.Make("AutoPlayOn_P" + p, autoPlay.gameObject);
            // TakeBack sits inside AutoPlayOn, so Commands.Find reaches it only while that object
            // is active.
            SceneKit.Button("TakeBack_P" + p, autoPlay.Object, autoPlay.Setter);
        }
    }

    static UnityEngine.Events.UnityAction PlayerHandler(int seat)
    {
        return () => PlayersHandlerManager.instance.HandlerPlayer(seat);
    }

    static UnityEngine.Events.UnityAction FriendRequest(int seat)
    {
        return () => AddFriendsCustom._fRequest.AddNewFriend(seat);
    }

    static void SetPanelDice(Dice dice, int p, Image big, Image back, Image v1, Image v2, Image v3)
    {
        // Any p other than 1, 2 or 3 lands in seat 4's fields.
        switch (p)
        {
            case 1:
                dice.imgDice1_P1 = big; dice.bimgDice1_P1 = back;
                dice.imgDice_Value_1_P1 = v1; dice.imgDice_Value_2_P1 = v2; dice.imgDice_Value_3_P1 = v3;
                break;
            case 2:
                dice.imgDice1_P2 = big; dice.bimgDice1_P2 = back;
                dice.imgDice_Value_1_P2 = v1; dice.imgDice_Value_2_P2 = v2; dice.imgDice_Value_3_P2 = v3;
                break;
            case 3:
                dice.imgDice1_P3 = big; dice.bimgDice1_P3 = back;
                dice.imgDice_Value_1_P3 = v1; dice.imgDice_Value_2_P3 = v2; dice.imgDice_Value_3_P3 = v3;
                break;
            default:
                dice.imgDice1_P4 = big; dice.bimgDice1_P4 = back;
                dice.imgDice_Value_1_P4 = v1; dice.imgDice_Value_2_P4 = v2; dice.imgDice_Value_3_P4 = v3;
                break;
        }
    }

    static void BuildDisplay(GameObject canvas, GameManager gm)
    {
        SceneKit.PlainLabel("PlayerTurnText", canvas).gameObject.AddComponent<PlayerTurnText>();
        SceneKit.Make("CloseAds", canvas).AddComponent<CloseAds>();

        TimerInGame timer = SceneKit.Make("TimerInGame", canvas).AddComponent<TimerInGame>();
        timer.Master = false;
        timer._text = SceneKit.PlainLabel("TimerText", timer.gameObject);

        GameObject messages = SceneKit.Make("MessageManager", canvas);
        _MessageManager messageManager = messages.AddComponent<_MessageManager>();
        messageManager.MessageHolder = SceneKit.Make("MessageHolder", messages);
        messageManager.text = SceneKit.PlainLabel("MessageText", messageManager.MessageHolder);
        messageManager.img1 = SceneKit.Picture("MessageBack1", messageManager.MessageHolder);
        messageManager.img2 = SceneKit.Picture("MessageBack2", messageManager.MessageHolder);

        // The seat avatars open the kick panel (a computer seat) or the player's info.
        GameObject handlerObject = SceneKit.Make("PlayersHandlerManager", canvas);
        PlayersHandlerManager handler = handlerObject.AddComponent<PlayersHandlerManager>();
        // Each panel gets its buttons while still active and is switched off only afterwards.
        handler.Panel_KickPlayer = SceneKit.Make("Panel_KickPlayer", handlerObject);
        SceneKit.Button("KickButton", handler.Panel_KickPlayer, () => PlayersHandlerManager.instance.KickPlayer(0));
        SceneKit.Button("CloseKick", handler.Panel_KickPlayer, handler.ClosePanels);
        handler.Panel_KickPlayer.SetActive(false);
        handler.Panel_InfoPlayer = SceneKit.Make("Panel_InfoPlayer", handlerObject);
        PlayersInfoHandler info = handler.Panel_InfoPlayer.AddComponent<PlayersInfoHandler>();
        info.mainimg = SceneKit.Picture("InfoAvatar", handler.Panel_InfoPlayer);
        // The info panel reuses the four seat profile Image objects from GameManager rather than
        // making new ones.
        info.img1 = gm.playersProfileImage[0];
        info.img2 = gm.playersProfileImage[1];
        info.img3 = gm.playersProfileImage[2];
        info.img4 = gm.playersProfileImage[3];
        info.img_flag = SceneKit.Picture("InfoFlag", handler.Panel_InfoPlayer);
        info.ButtonAddFriend = SceneKit.Button("AddFriend", handler.Panel_InfoPlayer, info.SendInvite).gameObject;
        SceneKit.Button("CloseInfo", handler.Panel_InfoPlayer, handler.ClosePanels);
        handler.Panel_InfoPlayer.SetActive(false);

        // In-match chat, emojis and friend requests: shown online only.
        GameObject chat = SceneKit.Make("Chat", canvas);
        gm.chatText = SceneKit.PlainLabel("ChatText", chat);
        GameObject emojiPanel = SceneKit.Make("Emojis", canvas);
        EmojisManager emojis = emojiPanel.AddComponent<EmojisManager>();
        // Eight blank emoji sprites; their count decides how many SendEmoji buttons the loop below
        // makes.
        emojis.emojis = SceneKit.Blanks("Emoji", 8);
        emojis.emojiBubbles = new Image[4];
        emojis.textBubbles = new TextMeshProUGUI[4];
        for (int p = 0; p < 4; p++)
        {
            emojis.emojiBubbles[p] = SceneKit.Picture("EmojiBubble_P" + (p + 1), emojiPanel);
            // Bubbles start hidden.
            emojis.emojiBubbles[p].gameObject.SetActive(false);
            emojis.textBubbles[p] = SceneKit.Label("TextBubble_P" + (p + 1), emojiPanel);
            emojis.textBubbles[p].gameObject.SetActive(false);
        }
        // The local player's emoji and quick-text buttons (the bubble shows on his seat and goes to the others), and
        // the chat line.
        for (int n = 1; n <= 15; n++)
        {
            // value copies n for the lambdas, as slot does for the dice; with eight emojis this
            // makes SendEmoji1 to SendEmoji8 and SendText1 to SendText15.
            int value = n;
            if (n <= emojis.emojis.Length)
            {
                SceneKit.Button("SendEmoji" + n, emojiPanel, () => EmojisManager.instance.SendEmoji(value));
            }
            SceneKit.Button("SendText" + n, emojiPanel, () => EmojisManager.instance.SendText(value));
        }
        // Ending an edit in ChatInput (Commands' type invokes onEndEdit) sends the text to the
        // room through NetworkGameManager.networkManager.
        SceneKit.Input("ChatInput", chat).onEndEdit.AddListener(text => NetworkGameManager.networkManager.SendChatMessageInRoom(text, false, false));
        ChatMainManager chatManager = SceneKit.Make("ChatMainManager", canvas).AddComponent<ChatMainManager>();
        // The chat manager holds both the chat line and the emoji panel.
        chatManager.objs = new GameObject[] { chat, emojiPanel };

        AddFriendsCustom friends = SceneKit.Make("AddFriendsCustom", canvas).AddComponent<AddFriendsCustom>();
        // The friend script is given the match's _MessageManager.
        friends._mm = messageManager;
        GameObject friendPopup = SceneKit.Make("PopFriendRequest", canvas);
        friendPopup.AddComponent<PopFriendRequest>().message = SceneKit.PlainLabel("FriendRequestText", friendPopup);
        // Accept and Block call methods on the AddFriendsCustom instance made above.
        SceneKit.Button("AcceptFriend", friendPopup, friends.AcceptFriendList___Here);
        SceneKit.Button("BlockFriend", friendPopup, friends._Block);
    }
}
