// Scene 1 "MainMenu": UIManager and the menu's pages, controls and labels under the names the scripts look up.
using PUNFriendList;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the main menu's scene in code, under one canvas root: a UIManager, a popup, and a series
/// of builder methods that each make a page's GameObjects, attach the menu scripts, and wire their
/// fields and click listeners. Build runs the builders in a fixed order, because later ones find
/// objects made earlier by name or path (BuildExtras looks up "VIP", and BuildServices looks up
/// "UserConfigs" and the main page's profile images). Button lambdas capture the components made in
/// this pass, and some of them read UIManager fields or static instances only when clicked. When
/// every page exists, each script under the canvas goes to SceneKit.FillEmpty and the canvas is
/// activated. The helpers at the end make stat labels, item images, shop tiles, room rows,
/// friend-list panels, and template buttons that name their target method as a string through
/// ClickTo.
/// </summary>
public static class MainMenuScene
{
    /// <summary>
    /// Count of logos and of tokens. The shop loops 1..12 for their buy tiles and select images,
    /// and the main page's logo and token images get 12 sprites each; avatars use a separate count
    /// of 8.
    /// </summary>
    public const int ShopItems = 12;

    /// <summary>
    /// Makes the canvas with its controller and popup, then each page. After that it hands every
    /// script to SceneKit.FillEmpty and activates the canvas, which is the last step.
    /// </summary>
    public static void Build()
    {
        GameObject canvas = SceneKit.Root("Canvas");
        canvas.AddComponent<Canvas>();

        // The menu's controller. AddComponent brings the Config that UIManager's attribute requires; the
        // menu's object holds none (a second Config would load this scene again from its Start), so it goes
        // before it ever wakes and the persistent Config of scene 0 stays the one in use.
        GameObject managerObject = SceneKit.Make("UIManager", canvas);
        UIManager ui = managerObject.AddComponent<UIManager>();
        Object.DestroyImmediate(managerObject.GetComponent<Config>());

        // Popup first among the scripts that others call in their Start.
        GameObject popupObject = SceneKit.Make("Popup", canvas);
        Popup popup = popupObject.AddComponent<Popup>();
        // In the Connect state the popup, opened by "PlayOnline", says "Connecting" until the lobby is reached.
        popup._popupState = PopupState.Connect;
        popup.message = SceneKit.Label("Message", popupObject);

        // Order matters: BuildServices finds "UserConfigs" (BuildChooser) and "MainMenuPage/..."
        // (BuildMainPage), and BuildExtras finds "VIP" (BuildVip). Transform.Find returns null for
        // a name not yet made, so moving one of these builders earlier throws a
        // NullReferenceException at the next call on its result.
        BuildMainPage(canvas, ui);
        BuildSettings(canvas, ui);
        BuildChooser(canvas);
        BuildShop(canvas);
        BuildRewards(canvas);
        BuildVip(canvas);
        BuildProfile(canvas);
        BuildLobby(canvas, ui);
        BuildServices(canvas);
        BuildExtras(canvas);

        // Runs only after every builder, so all scripts exist. The true argument also takes
        // scripts on the pages already set inactive, and the canvas's own scripts are included.
        foreach (MonoBehaviour script in canvas.GetComponentsInChildren<MonoBehaviour>(true))
        {
            SceneKit.FillEmpty(script);
        }
        canvas.SetActive(true);
    }

    /// <summary>
    /// Fills the main page: profile bar, level bar, bag, price and purchase buttons, offline seat
    /// and match options, player names, and the play buttons. It stores the page in
    /// ui.MainMenuPage.
    /// </summary>
    static void BuildMainPage(GameObject canvas, UIManager ui)
    {
        GameObject page = SceneKit.Make("MainMenuPage", canvas);
        ui.MainMenuPage = page;

        GameObject bar = SceneKit.Make("ProfileBar", page);
        // Each stat label gets a GetData keyed by its string, e.g. the "Gold" label carries key
        // "money".
        Stat(bar, "UserName", "username");
        Stat(bar, "Gold", "money");
        Stat(bar, "Diamond", "diamond");
        Stat(bar, "Score", "score");
        SceneKit.Label("VIPState", bar).gameObject.AddComponent<VIP_State>();
        // The bar and page avatar images get 8 sprites each, the same count as the shop's avatar
        // picks; logos and tokens get ShopItems (12).
        Shown(bar, "ProfileBarImage", ItemType.Avatar, 8);
        Shown(page, "ProfileImage", ItemType.Avatar, 8);
        Shown(page, "_Logo_Images", ItemType.Logo, ShopItems);
        Shown(page, "_Token_Images", ItemType.Token, ShopItems);

        // LevelBar sits inside ProfileBar, so its panel, fill image and both labels are children
        // of the bar, not of the page.
        GameObject level = SceneKit.Make("LevelBar", bar);
        LevelUpUI levelUp = level.AddComponent<LevelUpUI>();
        levelUp._obj = SceneKit.Make("LevelUpPanel", level);
        levelUp.img_fillbar = SceneKit.Picture("ExpBar", level);
        levelUp.text = SceneKit.Label("Level", level);
        levelUp.text_currentEXP = SceneKit.Label("Exp", level);

        GameObject bag = SceneKit.Make("Bag", page);
        // The bag's four labels are PlainLabel (legacy Text) rather than the TextMeshPro labels
        // used elsewhere.
        _Bag_InfoUpdater bagInfo = bag.AddComponent<_Bag_InfoUpdater>();
        bagInfo._tRandomBox_ItemA = SceneKit.PlainLabel("ItemA", bag);
        bagInfo._tRandomBox_ItemB = SceneKit.PlainLabel("ItemB", bag);
        bagInfo._tRandomBox_ItemC = SceneKit.PlainLabel("ItemC", bag);
        bagInfo._tRandomBox_ItemD = SceneKit.PlainLabel("ItemD", bag);

        GameObject prices = SceneKit.Make("Prices", page);
        Prices_Coins priceLabels = prices.AddComponent<Prices_Coins>();
        // Labels names them from 1, e.g. "Coins1".."Coins4", and "Dollars1".."Dollars12" for the
        // twelve dollar labels.
        priceLabels.coins = Labels(prices, "Coins", 4);
        priceLabels.crustals = Labels(prices, "Diamonds", 4);
        priceLabels.Chests = Labels(prices, "Chests", 4);
        priceLabels.DOLLARS = Labels(prices, "Dollars", 12);
        // Each row holds a button-name prefix at index 0 and four product ids at 1..4, so the loop
        // below makes "BuyCoins1".."BuyChests4", twelve buttons in all.
        string[][] products =
        {
            new string[] { "BuyCoins", PaymentManager.coin1, PaymentManager.coin2, PaymentManager.coin3, PaymentManager.coin4 },
            new string[] { "BuyDiamonds", PaymentManager.Diamond1, PaymentManager.Diamond2, PaymentManager.Diamond3, PaymentManager.Diamond4 },
            new string[] { "BuyChests", PaymentManager.Chest1, PaymentManager.Chest2, PaymentManager.Chest3, PaymentManager.Chest4 },
        };
        foreach (string[] product in products)
        {
            for (int i = 1; i <= 4; i++)
            {
                // The id is copied into a per-iteration local before the lambda captures it.
                // Capturing i would share one variable across the loop, and every button would
                // read its final value 5, past the row's last index.
                string id = product[i];
                SceneKit.Button(product[0] + i, prices, () => priceLabels.BuyProduct(id));
            }
        }
        // Sits with the pack buttons under "Prices" and goes through the same BuyProduct with the
        // PaymentManager.ads id.
        SceneKit.Button("RemoveAds", prices, () => priceLabels.BuyProduct(PaymentManager.ads));

        // Offline seats: each label flips between "player" and "ai".
        for (int seat = 1; seat <= 4; seat++)
        {
            // Seat 1 starts with the "player" entry and seats 2–4 with "ai". A click passes the
            // seat number 1–4 to SetPlayerOrAI.
            TextMeshProUGUI seatLabel = SceneKit.Label("PlayerAI" + seat, page);
            seatLabel.gameObject.AddComponent<changeLanguage>().langEntry = seat == 1 ? "player" : "ai";
            // Copied for the same reason as id above: seat is the loop variable and would read 5
            // once the loop ends.
            int index = seat;
            seatLabel.gameObject.AddComponent<Button>().onClick.AddListener(() => ui.SetPlayerOrAI(index));
        }
        // The offline match's options, then the play buttons; going online opens the lobby page.
        SceneKit.Button("Players2", page, () => ui.SetNumberOfPlayers(2));
        SceneKit.Button("Players3", page, () => ui.SetNumberOfPlayers(3));
        SceneKit.Button("Players4", page, () => ui.SetNumberOfPlayers(4));
        // Game mode 1 is free-for-all and 2 is teams; the special game type is 1 for Classic and 2
        // for RandomBox. These same numbers recur for the online choices in the room page.
        SceneKit.Button("ModeFree", page, () => ui.SetGameMode(1));
        SceneKit.Button("ModeTeam", page, () => ui.SetGameMode(2));
        SceneKit.Button("Classic", page, () => ui.SetSpecialGameTypee_Offline(1));
        SceneKit.Button("RandomBox", page, () => ui.SetSpecialGameTypee_Offline(2));
        // The handler takes the four name fields by field (text1..text4) rather than from the
        // event. Each field's onEndEdit ignores the typed text and passes only its seat number to
        // ChangeName.
        GameNameHandler names = page.AddComponent<GameNameHandler>();
        TMP_InputField[] nameFields = new TMP_InputField[4];
        for (int seat = 1; seat <= 4; seat++)
        {
            int index = seat;
            nameFields[seat - 1] = SceneKit.Add<TMP_InputField>("PlayerName" + seat, page);
            nameFields[seat - 1].onEndEdit.AddListener(text => names.ChangeName(index));
        }
        names.text1 = nameFields[0];
        names.text2 = nameFields[1];
        names.text3 = nameFields[2];
        names.text4 = nameFields[3];
        // Offline play starts straight from UIManager.LoadGame with the options chosen above.
        SceneKit.Button("PlayOffline", page, ui.LoadGame);
        // Listeners run in the order added: connect first, then show the rooms page, hide this
        // page, and open the popup. ui.RoomsPage is assigned later by BuildLobby, but the lambda
        // reads it at click time, so that later assignment is the one it uses.
        Button online = SceneKit.Button("PlayOnline", page, ui.ConnectGameMutiPlayer);
        online.onClick.AddListener(() => ui.RoomsPage.SetActive(true));
        online.onClick.AddListener(() => page.SetActive(false));
        online.onClick.AddListener(() => Popup._popup.gameObject.SetActive(true));
        // Passes the UIManager method itself as the click action, with no wrapper.
        SceneKit.Button("Leaderboard", page, ui.ShowLeaderbord);
    }

    /// <summary>
    /// Settings page: two scrollbars that both call SoundMusic and ignore the value passed, a chat
    /// toggle, and two language buttons. It also adds the open and close buttons and the menu's
    /// music source.
    /// </summary>
    static void BuildSettings(GameObject canvas, UIManager ui)
    {
        GameObject page = SceneKit.Make("SettingsPage", canvas);
        ui.SettingsPage = page;
        ui.sound = SceneKit.Scrollbar("Sound", page, value => ui.SoundMusic());
        ui.music = SceneKit.Scrollbar("Music", page, value => ui.SoundMusic());
        Toggle chat = SceneKit.Toggle("Chat", page, null);
        chat.gameObject.AddComponent<ActiveChat>()._activeChat = chat;
        chat.onValueChanged.AddListener(ui.__ValueChnaged);
        // Reaches the static Config.config at click time. Per Build's comment, that is the
        // persistent Config from scene 0, not one on this canvas.
        SceneKit.Button("ChatSwitch", page, () => Config.config._ChatStatues());
        // UIManager.ChangeLanguage takes a bool (true for Arabic), while the chooser's
        // UserConfigsManager.ChangeLanguage takes 1 or 2.
        SceneKit.Button("SettingsEnglish", page, () => ui.ChangeLanguage(false));
        SceneKit.Button("SettingsArabic", page, () => ui.ChangeLanguage(true));
        // The music source is a child of the canvas, not of the settings page, so closing the page
        // does not deactivate it.
        SceneKit.Add<AudioSource>("MenuMusic", canvas);
        // The open button also sits on the canvas: a button inside the page would be inactive
        // whenever the page is closed and could never be clicked.
        SceneKit.Button("OpenSettings", canvas, () => page.SetActive(true));
        SceneKit.Button("CloseSettings", page, () => page.SetActive(false));
        page.SetActive(false);
    }

    /// <summary>
    /// First-run chooser: a language panel, a sign-in panel and a background, stored in
    /// UserConfigsManager's fields. BuildServices later finds it by the name "UserConfigs".
    /// </summary>
    static void BuildChooser(GameObject canvas)
    {
        GameObject chooser = SceneKit.Make("UserConfigs", canvas);
        UserConfigsManager configs = chooser.AddComponent<UserConfigsManager>();
        configs.ui_lang = SceneKit.Make("LanguagePanel", chooser);
        SceneKit.Button("English", configs.ui_lang, () => configs.ChangeLanguage(1));
        SceneKit.Button("Arabic", configs.ui_lang, () => configs.ChangeLanguage(2));
        configs.ui_fdacebook = SceneKit.Make("SignInPanel", chooser);
        SceneKit.Button("Guest", configs.ui_fdacebook, configs.LoginAsAGuest);
        // _FaceBookMain.instance is read at click time, not while the scene is built.
        SceneKit.Button("Facebook", configs.ui_fdacebook, () => _FaceBookMain.instance.FaceBookLogin());
        configs.ui_img = SceneKit.Make("Background", chooser);
    }

    /// <summary>
    /// For each n from 1 to 12 it adds a buy tile and a select image for both logos and tokens,
    /// then select images for the 8 avatars. That makes 12 × 4 + 8 = 56 children, and avatars get
    /// no buy tile.
    /// </summary>
    static void BuildShop(GameObject canvas)
    {
        GameObject shop = SceneKit.Make("ShopPage", canvas);
        for (int n = 1; n <= ShopItems; n++)
        {
            Tile(shop, "BuyLogo" + n, ItemType.Logo, "Logo", n);
            Tile(shop, "BuyToken" + n, ItemType.Token, "Token", n);
            Pick(shop, "SelectLogo" + n, ItemType.Logo, n);
            Pick(shop, "SelectToken" + n, ItemType.Token, n);
        }
        for (int n = 1; n <= 8; n++)
        {
            Pick(shop, "SelectAvatar" + n, ItemType.Avatar, n);
        }
    }

    /// <summary>
    /// Chest rewards with their timer and count labels, and the dice mini-game.
    /// </summary>
    static void BuildRewards(GameObject canvas)
    {
        GameObject chestObject = SceneKit.Make("Chest", canvas);
        ChestReward chest = chestObject.AddComponent<ChestReward>();
        chest.text = SceneKit.Label("ChestTime", chestObject);
        chest.text_chest = SceneKit.Label("ChestCount", chestObject);
        SceneKit.Button("ClaimChest", chestObject, chest.__Button__CheckIfEligableToRecieveReward);
        SceneKit.Button("OpenStoredChest", chestObject, chest.__Button__GiveRewardBasedOnNumberOfChestsOwned);

        GameObject gameObject = SceneKit.Make("MiniGame", canvas);
        MiniGameHandler dice = gameObject.AddComponent<MiniGameHandler>();
        // Six blank dice sprites feed three dice images. The how-to panel gets its text label
        // before it is closed, so the label is made while its parent is still active.
        dice.sprites = SceneKit.Blanks("dice", 6);
        dice.Img_Dice_1 = SceneKit.Picture("Dice1", gameObject);
        dice.Img_Dice_2 = SceneKit.Picture("Dice2", gameObject);
        dice.Img_Dice_3 = SceneKit.Picture("Dice3", gameObject);
        dice.text_chest = SceneKit.Label("MiniGameTime", gameObject);
        dice.obj_tutorial = SceneKit.Make("HowToPlayPanel", gameObject);
        dice.text = SceneKit.Label("HowToPlayText", dice.obj_tutorial);
        dice.obj_tutorial.SetActive(false);
        SceneKit.Button("PlayDice", gameObject, dice.___PlayTheGame);
        SceneKit.Button("HowToPlay", gameObject, dice.HowToPlay);
    }

    /// <summary>
    /// The VIP offer dialog holds the upgrade button, and the done dialog starts hidden. Both
    /// dialogs are looked up again by name from "VIP" in BuildExtras, so renaming either breaks
    /// that lookup.
    /// </summary>
    static void BuildVip(GameObject canvas)
    {
        GameObject vipObject = SceneKit.Make("VIP", canvas);
        UIVip vip = vipObject.AddComponent<UIVip>();
        vip.obj_Pop = SceneKit.Make("VIPPop", vipObject);
        vip.DC = SceneKit.Add<DialogCall>("VIPOffer", vipObject);
        vip.DC2 = SceneKit.Add<DialogCall>("VIPDone", vipObject);
        SceneKit.Label("VIPDoneText", vip.DC2.gameObject, "VIP");
        vip.DC2.gameObject.SetActive(false);
        SceneKit.Button("UpgradeVIP", vip.DC.gameObject, vip.IncreaseVIPLevel);
        SceneKit.Button("OpenVIP", vipObject, vip.DC.Open_Object);
    }

    /// <summary>
    /// Profile panel with its own avatar image and a country flag with its dropdown; also the news
    /// panel, built closed and opened from a canvas button.
    /// </summary>
    static void BuildProfile(GameObject canvas)
    {
        GameObject panel = SceneKit.Make("ProfilePanel", canvas);
        Shown(panel, "ProfileImage_ProfilePanel", ItemType.Avatar, 8);
        WorldFlags flags = panel.AddComponent<WorldFlags>();
        flags.Flag = SceneKit.Picture("Flag", panel);
        flags.CountryList = SceneKit.Add<TMP_Dropdown>("CountryList", panel);

        GameObject news = SceneKit.Make("News", canvas);
        NewsHandler newsHandler = news.AddComponent<NewsHandler>();
        // The news address is the launcher's server URL joined with the server's news path.
        newsHandler.url_getvalues = Launcher.ServerUrl + GameServer.ServerStandIn.Paths.News;
        newsHandler.news1 = SceneKit.Label("News1", news);
        newsHandler.news2 = SceneKit.Label("News2", news);
        newsHandler.news3 = SceneKit.Label("News3", news);
        // The news is a panel the player opens, so it is fetched in the language chosen by then.
        SceneKit.Button("CloseNews", news, () => news.SetActive(false));
        news.SetActive(false);
        SceneKit.Button("OpenNews", canvas, () => news.SetActive(true));
    }

    /// <summary>
    /// Lobby pages: the rooms page with fixed and scrolling room lists and the online modes; the
    /// in-room, chat-room and popup pages; the password popup; and the friend list. Each page is
    /// stored in its UIManager field.
    /// </summary>
    static void BuildLobby(GameObject canvas, UIManager ui)
    {
        // PhotonLogin sits on the canvas itself, not on a page, so hiding pages never deactivates
        // it.
        canvas.AddComponent<PhotonLogin>();

        GameObject rooms = SceneKit.Make("RoomsPage", canvas);
        ui.RoomsPage = rooms;
        ui.roomNameInput = SceneKit.Input("RoomNameInput", rooms);
        ui.passwordInput = SceneKit.Input("PasswordInput", rooms);
        SceneKit.Button("CreateRoom", rooms, ui.CreateRoom);
        SceneKit.Button("CreateChatRoom", rooms, ui.CreateChatRoom);
        SceneKit.Button("QuickJoin", rooms, ui.StartGame_Online_First).gameObject.AddComponent<JoinButtonBehavior>();
        SceneKit.Button("LeaveLobby", rooms, ui.LeaveRoom);

        GameObject pages = SceneKit.Make("RoomPages", rooms);
        ViewRooms view = pages.AddComponent<ViewRooms>();
        view._spBig = SceneKit.Blank("BoardBig");
        view._spSmall = SceneKit.Blank("BoardSmall");
        view.pgNumber = SceneKit.PlainLabel("PageNumber", pages);
        // Eight fixed rows, "Room1".."Room8", built as non-templates so their clicks go straight
        // to OnRemoveMe. The next and previous buttons change the page number that ViewRooms
        // shows.
        view._ScrollItems = new ScrollItemRoom[8];
        for (int i = 0; i < 8; i++)
        {
            view._ScrollItems[i] = RoomRow("Room" + (i + 1), pages);
        }
        SceneKit.Button("NextPage", pages, view.IncreasePageNumber);
        SceneKit.Button("PreviousPage", pages, view.DecreasePageNumber);

        // The scrolling list: a ScrollRect on the list, a Content child whose RectTransform
        // becomes the scroll content, and a grid layout under it.
        GameObject list = SceneKit.Make("RoomList", rooms);
        DynamicScrollViewRooms scroll = list.AddComponent<DynamicScrollViewRooms>();
        scroll.scrollRect = list.AddComponent<ScrollRect>();
        GameObject content = SceneKit.Make("Content", list);
        scroll.scrollContent = content.AddComponent<RectTransform>();
        scroll.gridLayout = SceneKit.Add<GridLayoutGroup>("Grid", content);
        // The row template, kept inactive like a prefab; each listed room is a copy of it.
        GameObject template = SceneKit.Make("RoomTemplate", list);
        template.SetActive(false);
        // Built as a template, so its click goes through ClickTo rather than AddListener. A
        // listener added in code is not carried into copies made with Instantiate, while a
        // serialized target reference inside the copied object is.
        ScrollItemRoom templateRow = RoomRow("RoomItem", template, true);
        templateRow.dynamicScrollView = scroll;
        // The item is the "RoomItem" row, not its inactive "RoomTemplate" holder.
        scroll.item = templateRow.gameObject;

        GameObject observer = SceneKit.Make("OnlineButtons", rooms);
        _Ui_PhotonObserver watch = observer.AddComponent<_Ui_PhotonObserver>();
        watch.loading = SceneKit.Picture("Loading", observer);
        GameObject stake = SceneKit.Make("Stake", observer);
        // The stake object is the only entry in the observer's objects.
        watch.objects = new GameObject[] { stake };
        SacrificeMoney money = stake.AddComponent<SacrificeMoney>();
        money._text = SceneKit.Label("StakeAmount", stake);
        SceneKit.Button("StakeUp", stake, money.Increment);
        SceneKit.Button("StakeDown", stake, money.Decrement);
        string[] modes = { "PlayOfflineMode", "PlayOneVsOne", "PlayTeamUp", "PlayFourPlayers", "PlayPrivateTable", "PlayLeague" };
        // The online modes' players (SetPlayers); the offline match keeps the main page's choice.
        int[] players = { 0, 2, 2, 4, 4, 2 };
        for (int i = 0; i < modes.Length; i++)
        {
            // Per-iteration copy for the lambda, as with the main page's ids.
            int mode = i;
            Button button = SceneKit.Button(modes[i], stake, null);
            if (players[i] > 0)
            {
                SetPlayers setPlayers = button.gameObject.AddComponent<SetPlayers>();
                int number = players[i];
                button.onClick.AddListener(() => setPlayers.SetPlayers_Number(number));
            }
            button.onClick.AddListener(() => money.__Button__Play(mode));
        }
        // Must follow the loop above: BuildModes attaches the icon update to each SetPlayers it
        // finds under the stake, so buttons added later would miss it.
        BuildModes(stake, SceneKit.Make("Tables", rooms), money);
        JoinedRoom joined = SceneKit.Add<JoinedRoom>("SearchPlayers", rooms);
        joined.obj = SceneKit.Make("SearchPlayersCount", joined.gameObject);
        joined.text = SceneKit.Label("SearchPlayersText", joined.obj);
        Loadinghandler loading = SceneKit.Add<Loadinghandler>("RoomLoading", rooms);
        loading.obj = SceneKit.Picture("RoomLoadingIcon", loading.gameObject).gameObject;
        // The loading handler is given the rooms page as its target and its own icon as its
        // object.
        loading.obj_target = rooms;
        // Hidden until PlayOnline shows it.
        rooms.SetActive(false);

        GameObject inRoom = SceneKit.Make("InRoomPage", canvas);
        ui.InRoomPage = inRoom;
        ui.roomName = SceneKit.PlainLabel("RoomName", inRoom);
        ui._TempRoomName = SceneKit.PlainLabel("TempRoomName", inRoom);
        ui.chatInRoomText = SceneKit.PlainLabel("ChatText", inRoom);
        ui.toggleTeamMode = SceneKit.Toggle("TeamMode", inRoom, null);
        // Any change of the team toggle calls SetTeamModeOnlline, whatever its new value.
        // _InRoomManager is given the same toggle.
        ui.toggleTeamMode.onValueChanged.AddListener(on => ui.SetTeamModeOnlline());
        _InRoomManager teams = SceneKit.Add<_InRoomManager>("TeamImages", inRoom);
        teams.toggle = ui.toggleTeamMode;
        // The team images object is the only entry in teamsObject.
        ui.teamsObject = new GameObject[] { teams.gameObject };
        ui.modeObject = SceneKit.Make("ModeObject", inRoom);
        SceneKit.Button("OnlinePlayers2", ui.modeObject, () => ui.SetNumberOfPlayers_Online(2));
        SceneKit.Button("OnlinePlayers3", ui.modeObject, () => ui.SetNumberOfPlayers_Online(3));
        SceneKit.Button("OnlinePlayers4", ui.modeObject, () => ui.SetNumberOfPlayers_Online(4));
        ui.modeObject2 = SceneKit.Make("ModeObject2", inRoom);
        SceneKit.Button("OnlineClassic", ui.modeObject2, () => ui.SetSpecialGameTypee_Online(1));
        SceneKit.Button("OnlineRandomBox", ui.modeObject2, () => ui.SetSpecialGameTypee_Online(2));
        InputField chatInput = SceneKit.Input("ChatInput", inRoom);
        // The typed text goes through the static network manager when editing ends, with both
        // flags false.
        chatInput.onEndEdit.AddListener(text => NetworkGameManager.networkManager.SendChatMessageInRoom(text, false, false));
        SceneKit.Button("StartGame", inRoom, ui.StartGame_Online);
        Button leave = SceneKit.Button("LeaveRoom", inRoom, null);
        // The p_Handler is added once, while this line runs, and its LeaveRoom becomes the
        // listener; the handler sits on the button's own object.
        leave.onClick.AddListener(leave.gameObject.AddComponent<p_Handler>().LeaveRoom);
        inRoom.SetActive(false);

        GameObject chatRoom = SceneKit.Make("RoomsPage_Chat", canvas);
        ui.RoomsPage_Chat = chatRoom;
        InChatRoomManager chatManager = chatRoom.AddComponent<InChatRoomManager>();
        chatManager._playernamesText = SceneKit.PlainLabel("ChatPlayers", chatRoom);
        chatManager._ChatRoom = SceneKit.PlainLabel("ChatRoomName", chatRoom);
        ui.chatInRoomText_Chat = SceneKit.PlainLabel("ChatRoomText", chatRoom);
        InputField chatRoomInput = SceneKit.Input("ChatRoomInput", chatRoom);
        // The chat room's input calls the separate chat-room send method, which takes only the
        // text.
        chatRoomInput.onEndEdit.AddListener(text => NetworkGameManager.networkManager.SendChatMessageInRoom_Chat(text));
        SceneKit.Button("LeaveChatRoom", chatRoom, ui.LeaveRoom);
        chatRoom.SetActive(false);

        GameObject popUpPage = SceneKit.Make("PopUpPage", canvas);
        ui.PopUpPage = popUpPage;
        popUpPage.SetActive(false);

        GameObject passwordObject = SceneKit.Make("PopUpPassword", canvas);
        PopUpPassword password = passwordObject.AddComponent<PopUpPassword>();
        password.password = SceneKit.Input("RoomPassword", passwordObject);
        // The wrong-password label starts with the text "wrong password"; its GameObject is what
        // the popup stores.
        password.worngPassword = SceneKit.Label("WrongPassword", passwordObject, "wrong password").gameObject;
        SceneKit.Button("CheckPassword", passwordObject, password.CheckPassword);
        SceneKit.Button("ClosePassword", passwordObject, password.Disable);

        GameObject friends = SceneKit.Make("FriendList", canvas);
        FriendListGUI friendList = friends.AddComponent<FriendListGUI>();
        // The list name matches the object's name, "FriendList".
        friendList.FriendListName = "FriendList";
        friendList.FriendCanvas = friends.AddComponent<Canvas>();
        friendList.ToggleCanvas = SceneKit.Add<Canvas>("FriendToggle", friends);
        // The show button is placed on the separate toggle canvas, not inside the panel that
        // HideShowList acts on.
        SceneKit.Button("ShowFriends", friendList.ToggleCanvas.gameObject, friendList.HideShowList);
        friendList._GUI = SceneKit.Make("FriendPanel", friends);
        friendList.ListBox = SceneKit.Make("ListBox", friendList._GUI).transform;
        friendList.FriendInputField = SceneKit.Input("FriendName", friendList._GUI);
        // The input field is passed in when clicked, so AddNewFriend reads whatever has been typed
        // by then.
        SceneKit.Button("AddFriend", friendList._GUI, () => friendList.AddNewFriend(friendList.FriendInputField));
        friendList.FriendCount = SceneKit.PlainLabel("FriendCount", friendList._GUI);
        friendList.ViewPanelFriendCount = SceneKit.PlainLabel("ViewFriendCount", friendList._GUI);
        friendList.PlayerNameTop = SceneKit.PlainLabel("PlayerNameTop", friendList._GUI);
        friendList.AvatarMenu = SceneKit.Make("AvatarMenu", friendList._GUI);
        friendList.AvatarSlot = SceneKit.Picture("AvatarSlot", friendList._GUI).gameObject;
        friendList.Avatar = SceneKit.Blanks("FriendAvatar", 4);
        // The friend row template: a name tagged "FriendName" (AddNewFriend looks them up), its state, join.
        GameObject plateHolder = SceneKit.Make("FriendPlateTemplate", friends);
        plateHolder.SetActive(false);
        GameObject plate = SceneKit.Make("FriendPlate", plateHolder);
        plate.AddComponent<Image>();
        FriendDetails details = plate.AddComponent<FriendDetails>();
        details.NameTxt = SceneKit.PlainLabel("FriendNameText", plate);
        // Unity throws when assigning a tag that is not defined in the project's tag list, so
        // "FriendName" must exist there.
        details.NameTxt.gameObject.tag = "FriendName";
        details.StatTxt = SceneKit.PlainLabel("FriendState", plate);
        // Relay returns the button's GameObject, which is stored as ButJoin. The remove button
        // below is relayed but not stored.
        details.ButJoin = Relay("JoinFriend", plate, details, "JoinFriend");
        Relay("RemoveFriend", plate, details, "RemoveFriend");
        details.img = SceneKit.Picture("FriendAvatar", plate);
        // The template is the plate itself, which stays inactive through its inactive holder.
        friendList.FriendPlate = plate;
    }

    /// <summary>
    /// The lobby's match modes around the stake: rewards, info, icons; the friend and private tables stay on
    /// the lobby page once their room is joined (the stake hides outside the lobby).
    /// </summary>
    static void BuildModes(GameObject stake, GameObject tables, SacrificeMoney money)
    {
        GameObject friendTableObject = SceneKit.Make("FriendTables", tables);
        FriendTables friendTable = friendTableObject.AddComponent<FriendTables>();
        friendTable.obj_friend = SceneKit.Make("FriendTable", friendTableObject);
        friendTable.obj_table = SceneKit.Make("TableSeats", friendTableObject);
        friendTable.t_codefriend = SceneKit.Label("FriendCodeShown", friendTable.obj_friend);
        friendTable.t_codetext = SceneKit.Label("TableCodeShown", friendTable.obj_table);
        friendTable.sAdd = SceneKit.Blank("SeatFree");
        friendTable.sFoundPlayer = SceneKit.Blank("SeatTaken");
        friendTable.img1 = SceneKit.Picture("TableSeat1", friendTable.obj_table);
        friendTable.img2 = SceneKit.Picture("TableSeat2", friendTable.obj_table);
        friendTable.img3 = SceneKit.Picture("TableSeat3", friendTable.obj_table);
        friendTable.img4 = SceneKit.Picture("TableSeat4", friendTable.obj_table);
        friendTable.img1_friend = SceneKit.Picture("FriendSeat1", friendTable.obj_friend);
        friendTable.img2_friend = SceneKit.Picture("FriendSeat2", friendTable.obj_friend);

        GameObject tableObject = SceneKit.Make("PrivateTable", tables);
        PrivateTable table = tableObject.AddComponent<PrivateTable>();
        table._sm = money;
        table.FT = friendTable;
        table.sAdd = friendTable.sAdd;
        table.sFoundPlayer = friendTable.sFoundPlayer;
        table.TeamCodeText = SceneKit.Label("TeamCode", tableObject);
        table.img2 = SceneKit.Picture("PrivateSeat2", tableObject);
        table.img3 = SceneKit.Picture("PrivateSeat3", tableObject);
        table.img4 = SceneKit.Picture("PrivateSeat4", tableObject);
        SceneKit.Button("GenerateTeamCode", tableObject, table.GenerateTeamCode);
        SceneKit.Button("SendTableCode", tableObject, table.SendCode);
        SceneKit.Button("StartTable", tableObject, table.__Button_StartGame);
        table.DC = SceneKit.Add<DialogCall>("JoinTableDialog", tableObject);
        table._inputField = SceneKit.Add<TMP_InputField>("TableCode", table.DC.gameObject);
        SceneKit.Button("JoinTable", table.DC.gameObject, table.JoinRoom);
        SceneKit.Button("OpenJoinTable", tableObject, table.DC.Open_Object);

        // Two friends: one makes the room and shows its code, the other types the code and joins.
        SceneKit.Button("CreateFriendRoom", tables, () =>
        {
            KeysHolder.instance.CreasteRoom_2friends();
            friendTable._activate_friend(KeysHolder.instance.GetGeneralKey());
        });
        SceneKit.Button("PlayFriendRoom", friendTable.obj_friend, () => KeysHolder.instance.Play_2Friends());
        InputField friendCode = SceneKit.Input("FriendCode", tables);
        // Reads the typed code when clicked and appends it to KeysHolder.roomName_FriendTeamUp,
        // e.g. the code "1234" joins that prefix followed by "1234".
        SceneKit.Button("JoinFriendRoom", tables, () => KeysHolder.instance.JoinRoom_2Friends(KeysHolder.roomName_FriendTeamUp + friendCode.text));

        RewardPanel rewards = stake.AddComponent<RewardPanel>();
        rewards.Panel = SceneKit.Make("RewardsPanel", stake);
        rewards.Reward1 = SceneKit.Label("Reward1", rewards.Panel);
        rewards.Reward2 = SceneKit.Label("Reward2", rewards.Panel);
        rewards.Reward3 = SceneKit.Label("Reward3", rewards.Panel);
        rewards.Reward4 = SceneKit.Label("Reward4", rewards.Panel);
        SceneKit.Button("ShowRewards", stake, rewards.ShowPanel);

        InfoPanel info = stake.AddComponent<InfoPanel>();
        info.Panel = SceneKit.Make("InfoPanel", stake);
        info._gameType = SceneKit.Label("InfoGameType", info.Panel);
        info._teamUp = SceneKit.Label("InfoTeamUp", info.Panel);
        info.Zero_gameType = SceneKit.Label("InfoGameTypeTitle", info.Panel);
        info.Zero_teamUp = SceneKit.Label("InfoTeamUpTitle", info.Panel);
        SceneKit.Button("ShowInfo", stake, info.ShowPanel);

        IconsHolder icons = SceneKit.Add<IconsHolder>("PlayerIcons", stake);
        icons.i_1 = SceneKit.Picture("PlayerIcon1", icons.gameObject).gameObject;
        icons.i_2 = SceneKit.Picture("PlayerIcon2", icons.gameObject).gameObject;
        icons.i_3 = SceneKit.Picture("PlayerIcon3", icons.gameObject).gameObject;
        icons.i_4 = SceneKit.Picture("PlayerIcon4", icons.gameObject).gameObject;
        // The icons follow the players of the mode picked.
        foreach (SetPlayers mode in stake.GetComponentsInChildren<SetPlayers>(true))
        {
            mode.GetComponent<Button>().onClick.AddListener(icons.Update_Togglers);
        }

        UIMainModeHandler titles = SceneKit.Add<UIMainModeHandler>("ModeTitles", stake);
        titles.tHolder = SceneKit.Make("ModeTitle", titles.gameObject);
        titles.tInfoText = SceneKit.Label("ModeTitleText", titles.tHolder);
        // Six title buttons, "ModeTitle1".."ModeTitle6", pass 1–6 to SetText. This numbering is
        // 1-based, unlike the 0-based mode index given to __Button__Play.
        for (int i = 1; i <= 6; i++)
        {
            int mode = i;
            SceneKit.Button("ModeTitle" + i, titles.gameObject, () => titles.SetText(mode));
        }
        SceneKit.Button("CloseModeTitle", titles.tHolder, titles.TurnOff);
    }

    /// <summary>Language, sharing and small menu pieces.</summary>
    static void BuildExtras(GameObject canvas)
    {
        GameObject extras = SceneKit.Make("Extras", canvas);
        Tutorial tutorial = SceneKit.Add<Tutorial>("Tutorial", extras);
        // Only the English label gets default text; the Arabic one starts empty.
        tutorial.english = SceneKit.Label("TutorialEnglish", tutorial.gameObject, "How to play").gameObject;
        tutorial.arabic = SceneKit.Label("TutorialArabic", tutorial.gameObject).gameObject;
        // The tutorial picks its language as it opens, so it is a panel the player opens.
        SceneKit.Button("CloseTutorial", tutorial.gameObject, () => tutorial.gameObject.SetActive(false));
        tutorial.gameObject.SetActive(false);
        SceneKit.Button("OpenTutorial", extras, () => tutorial.gameObject.SetActive(true));
        Text arabicLabel = SceneKit.PlainLabel("ArabicLabel", extras);
        arabicLabel.gameObject.AddComponent<ChangeLanguage_Arabic>().textline = "ai";
        ChangeImageLanguage languageImage = SceneKit.Picture("LanguageImage", extras).gameObject.AddComponent<ChangeImageLanguage>();
        languageImage.english = SceneKit.Blank("LanguageImageEnglish");
        languageImage.arabic = SceneKit.Blank("LanguageImageArabic");
        // The 3D text and the two GUIText objects each get a fixed sample string on their Fix or
        // example script.
        SceneKit.Add<TextMesh>("Arabic3DText", extras).gameObject.AddComponent<Fix3dTextCS>().text = "لاعب 12";
        SceneKit.Add<GUIText>("ArabicGUIText", extras).gameObject.AddComponent<FixGUITextCS>().text = "لاعب 12";
        SceneKit.Add<GUIText>("ArabicTextExample", extras).gameObject.AddComponent<SetArabicTextExample>().text = "لاعب";

        ShareSocial twitter = SceneKit.Add<ShareSocial>("ShareTwitter", extras);
        twitter._socialMediaType = ShareSocial.SocialMediaType.Twitter;
        ShareSocial instagram = SceneKit.Add<ShareSocial>("ShareInstagram", extras);
        instagram._socialMediaType = ShareSocial.SocialMediaType.Instagram;
        ShareSocial facebook = SceneKit.Add<ShareSocial>("ShareFacebook", extras);
        facebook._socialMediaType = ShareSocial.SocialMediaType.facebook;
        // Each share component gets a Button on its own object that calls its OpenPage.
        foreach (ShareSocial share in new ShareSocial[] { twitter, instagram, facebook })
        {
            share.gameObject.AddComponent<Button>().onClick.AddListener(share.OpenPage);
        }
        SceneKit.Add<Toggle>("ShareRewardReceived", extras).gameObject.AddComponent<RecievedReward>();
        OpenUrl openTwitter = SceneKit.Add<OpenUrl>("OpenTwitter", extras);
        openTwitter._socialMediaType = OpenUrl.SocialMediaType.Twitter;
        OpenUrl openInstagram = SceneKit.Add<OpenUrl>("OpenInstagram", extras);
        openInstagram._socialMediaType = OpenUrl.SocialMediaType.Instagram;
        openTwitter.gameObject.AddComponent<Button>().onClick.AddListener(openTwitter.OpenPage);
        openInstagram.gameObject.AddComponent<Button>().onClick.AddListener(openInstagram.OpenPage);

        // The flag sample: a 2D flag, a 3D flag and a country dropdown.
        Example sample = SceneKit.Add<Example>("FlagSample", extras);
        sample.Flag = SceneKit.Picture("SampleFlag", sample.gameObject);
        sample._3DFlag = SceneKit.Add<SkinnedMeshRenderer>("SampleFlag3D", sample.gameObject);
        sample.CountryList = SceneKit.Add<Dropdown>("SampleCountryList", sample.gameObject);

        ButtonMainMenu_Back back = SceneKit.Add<ButtonMainMenu_Back>("BackToMenu", extras);
        // Finds the VIP dialogs by name, so BuildVip must have run first. Closeobjects_ALL is
        // given the offer dialog, then the done dialog.
        Transform vip = canvas.transform.Find("VIP");
        back.dialo = new DialogCall[] { vip.Find("VIPOffer").GetComponent<DialogCall>(), vip.Find("VIPDone").GetComponent<DialogCall>() };
        back.gameObject.AddComponent<Button>().onClick.AddListener(back.Closeobjects_ALL);
    }

    /// <summary>
    /// Builds mail, the Facebook panel, video reward, the Google Play panel, the database and
    /// Facebook friend lists, the friend info window, and the data scripts; MainMenuHandler goes
    /// last, on the canvas.
    /// </summary>
    static void BuildServices(GameObject canvas)
    {
        GameObject messages = SceneKit.Make("Messages", canvas);
        MessagesHandler mail = messages.AddComponent<MessagesHandler>();
        mail.objNewMessageIcon_1 = SceneKit.Picture("NewMessageIcon1", messages);
        mail.objNewMessageIcon_2 = SceneKit.Picture("NewMessageIcon2", messages);
        mail.sActive = SceneKit.Blank("NewMessageActive");
        // The received mail's panel, open from the start: MessagesHandler_UI's Start clears the text, which on a
        // first opening would come after OnEnable has filled it.
        GameObject mailPanel = SceneKit.Make("MessagesPanel", messages);
        mailPanel.AddComponent<MessagesHandler_UI>().text = SceneKit.Label("MessagesText", mailPanel);
        Button toggle = SceneKit.Button("ToggleMessages", messages, null);
        ChatToggler toggler = toggle.gameObject.AddComponent<ChatToggler>();
        toggler.chat = mailPanel;
        toggle.onClick.AddListener(toggler.ToggleChat);

        GameObject facebook = SceneKit.Make("FacebookPanel", canvas);
        _FaceBookLogin login = facebook.AddComponent<_FaceBookLogin>();
        // These lookups use the names given in BuildChooser and BuildMainPage ("UserConfigs",
        // "MainMenuPage/ProfileImage", "MainMenuPage/ProfileBar/ProfileBarImage"). Renaming any of
        // those objects makes Find return null here.
        login.UserConfig = canvas.transform.Find("UserConfigs").gameObject;
        login.Button_Obj_Login = SceneKit.Button("FacebookLogin", facebook, login.FaceBookLogin).gameObject;
        SceneKit.Button("FacebookLogout", facebook, login.FaceBookLogOut);
        login.text_p_LoggedIn = SceneKit.Label("FacebookLoggedIn", facebook);
        login.text_p_statue_1 = SceneKit.Label("FacebookState1", facebook);
        login.text_p_statue_2 = SceneKit.Label("FacebookState2", facebook);
        login.text_p_statue_cp = SceneKit.Label("FacebookStateCp", facebook);
        login.obj_facebookButtons = SceneKit.Make("FacebookButtons", facebook);
        SceneKit.Button("FacebookInvite", login.obj_facebookButtons, login._AppRequest_InviteFriends);
        SceneKit.Button("FacebookShare", login.obj_facebookButtons, login._Share);
        SceneKit.Button("FacebookAppInvite", login.obj_facebookButtons, login._FaceBookInvite_MobileAppStore);
        SceneKit.Button("FacebookFriends", login.obj_facebookButtons, login._GeyFriendsPlayingTheGame);
        login.img1 = SceneKit.Picture("FacebookAvatar1", facebook);
        login.img2 = SceneKit.Picture("FacebookAvatar2", facebook);
        login.img3 = SceneKit.Picture("FacebookAvatar3", facebook);
        login.img_cp_avatar = SceneKit.Picture("FacebookCpAvatar", facebook);
        login._useitem_prof = canvas.transform.Find("MainMenuPage/ProfileImage").GetComponent<UseItem>();
        login._useitem_bar = canvas.transform.Find("MainMenuPage/ProfileBar/ProfileBarImage").GetComponent<UseItem>();
        login.Player_FaceBook_sfaceBook = SceneKit.Blank("FacebookPicture");
        login.img_facebook = SceneKit.Blank("FacebookImage");
        SceneKit.Button("FacebookInviteCode", facebook, login._AppRequest_InviteFriends_Code);
        // A second invite button, also calling _AppRequest_InviteFriends, is stored as the invite
        // handler's object.
        facebook.AddComponent<faceBookInviteHandler>().obj = SceneKit.Button("FacebookInviteButton", facebook, login._AppRequest_InviteFriends).gameObject;

        GameObject videoObject = SceneKit.Make("VideoReward", canvas);
        VideoReward video = videoObject.AddComponent<VideoReward>();
        video._text = SceneKit.Label("VideoRewardMinutes", videoObject);
        SceneKit.Button("WatchVideo", videoObject, video.RewardVideo);

        GameObject play = SceneKit.Make("GooglePlay", canvas);
        GooglePlayUiManager playManager = play.AddComponent<GooglePlayUiManager>();
        playManager.text = SceneKit.Label("GooglePlayText", play);
        playManager.img_loginHolder = SceneKit.Picture("GooglePlayIcon", play);
        playManager.sp_loggedin = SceneKit.Blank("GooglePlayLoggedIn");
        playManager.sp_loggedOut = SceneKit.Blank("GooglePlayLoggedOut");
        SceneKit.Button("GooglePlaySignIn", play, playManager.ToggleSignIn);
        SceneKit.Button("GooglePlayLeaderboard", play, playManager.LeaderBoardUI);
        SceneKit.Button("GooglePlayAchievements", play, playManager.AchivmentsUI);
        SceneKit.Button("RateUs", play, playManager.RateUs);

        // The database friend list: rows are copies of an inactive template.
        GameObject friends = FriendList("DatabaseFriends", "DatabaseFriend", canvas, out GameObject rows, out Image loading, out GameObject row);
        CheckFriendList_Database friendList = friends.AddComponent<CheckFriendList_Database>();
        friendList.ParentObj = rows;
        friendList.loading = loading;
        inviteButton_Database invite = row.AddComponent<inviteButton_Database>();
        invite.img_Onlinestatue = SceneKit.Picture("DatabaseFriendOnline", row);
        invite.sprite_offline = SceneKit.Blank("FriendOffline");
        invite.spriteOnline = SceneKit.Blank("FriendOnline");
        // The method is named by string, so renaming it on inviteButton_Database is not caught by
        // the compiler.
        Relay("FriendInfo", row, invite, "DisplayInfo");
        Relay("FriendRemove", row, invite, "RemoveFriend");
        Relay("FriendSendCode", row, invite, "_________ShareFacebookCode");
        friendList._Prefab = row;

        // The Facebook friends who play the game, listed the same way.
        GameObject facebookFriends = FriendList("FacebookFriendList", "FacebookFriend", canvas, out rows, out loading, out row);
        CheckFriendList_facebook facebookList = facebookFriends.AddComponent<CheckFriendList_facebook>();
        facebookList.ParentObj = rows;
        facebookList.loading = loading;
        Relay("FacebookFriendSendCode", row, row.AddComponent<inviteButton_facebook>(), "_________ShareFacebookCode");
        facebookList._Prefab = row;

        GameObject infoObject = SceneKit.Make("FriendInfo", canvas);
        FriendcustomInfo info = infoObject.AddComponent<FriendcustomInfo>();
        info.window = SceneKit.Make("FriendInfoWindow", infoObject);
        info.window.SetActive(false);
        SceneKit.Button("CloseFriendInfo", infoObject, info._Close);

        GameObject data = SceneKit.Make("DataServices", canvas);
        // The login address is the server URL joined with the login path, as for the news address.
        data.AddComponent<LoginScript>().uri = Launcher.ServerUrl + GameServer.ServerStandIn.Paths.Login;
        data.AddComponent<DataLoader>();
        data.AddComponent<DataInserter>();
        canvas.AddComponent<MainMenuHandler>();
    }

    // ---- small makers

    static void Stat(GameObject parent, string name, string key)
    {
        // Adds a TextMeshPro label with a GetData that carries the given key.
        SceneKit.Label(name, parent).gameObject.AddComponent<GetData>().key = key;
    }

    /// <summary>
    /// Makes count labels named from 1, e.g. prefix "Coins" with count 4 gives "Coins1".."Coins4";
    /// a count of 0 returns an empty array.
    /// </summary>
    static TextMeshProUGUI[] Labels(GameObject parent, string prefix, int count)
    {
        TextMeshProUGUI[] labels = new TextMeshProUGUI[count];
        for (int i = 0; i < count; i++)
        {
            labels[i] = SceneKit.Label(prefix + (i + 1), parent);
        }
        return labels;
    }

    /// <summary>An image showing the selected avatar, logo or token (UseItem), with one sprite per item.</summary>
    static void Shown(GameObject parent, string name, ItemType type, int count)
    {
        Image image = SceneKit.Picture(name, parent);
        UseItem use = image.gameObject.AddComponent<UseItem>();
        use._itemPlace = ItemPlace.MainMenu;
        use._itemType = type;
        use.images = SceneKit.Blanks(type + "_", count);
    }

    /// <summary>A shop tile: the item's picture in a child "Image" and its price label.</summary>
    static void Tile(GameObject parent, string name, ItemType type, string itemName, int number)
    {
        GameObject tile = SceneKit.Make(name, parent);
        SceneKit.Picture("Image", tile);
        SceneKit.Label("Price", tile);
        BuyItem buy = tile.AddComponent<BuyItem>();
        buy._ItemType = type;
        buy.itemName = itemName;
        buy.itemNumber = number;
        buy.price = 1000 * number;
        tile.AddComponent<Button>().onClick.AddListener(buy.Click);
    }

    /// <summary>
    /// A selectable item image. Its item name is the enum's text (e.g. "Avatar") rather than a
    /// string passed in, and its button calls select.Click.
    /// </summary>
    static void Pick(GameObject parent, string name, ItemType type, int number)
    {
        Image image = SceneKit.Picture(name, parent);
        ItemSelect select = image.gameObject.AddComponent<ItemSelect>();
        select._ItemType = type;
        select.itemName = type.ToString();
        select.itemNumber = number;
        image.gameObject.AddComponent<Button>().onClick.AddListener(select.Click);
    }

    /// <summary>
    /// A friend list's panel, closed, with its close and open buttons: its rows' parent, its loading image and its
    /// inactive row template holding the name label (the list script copies the template under the rows).
    /// </summary>
    static GameObject FriendList(string name, string prefix, GameObject canvas, out GameObject rows, out Image loading, out GameObject row)
    {
        GameObject panel = SceneKit.Make(name, canvas);
        rows = SceneKit.Make(prefix + "Rows", panel);
        loading = SceneKit.Picture(name + "Loading", panel);
        row = SceneKit.Make(prefix + "Row", panel);
        row.SetActive(false);
        SceneKit.Label(prefix + "Name", row);
        SceneKit.Button("Close" + name, panel, () => panel.SetActive(false));
        panel.SetActive(false);
        SceneKit.Button("Open" + name, canvas, () => panel.SetActive(true));
        return panel;
    }

    /// <summary>A button in a row template: each copy's button calls its own copy's script.</summary>
    static GameObject Relay(string name, GameObject parent, MonoBehaviour target, string method)
    {
        GameObject go = SceneKit.Button(name, parent, null).gameObject;
        Relay(go, target, method);
        return go;
    }

    /// <summary>
    /// Sets the target and method name on a ClickTo component on the given object, without adding a
    /// listener.
    /// </summary>
    static void Relay(GameObject go, MonoBehaviour target, string method)
    {
        ClickTo relay = go.AddComponent<ClickTo>();
        relay.target = target;
        relay.method = method;
    }

    /// <summary>
    /// A room row with name, players, state, lock and board-size parts. Fixed rows get a direct
    /// listener to OnRemoveMe, while a template relays by method name so that each copy keeps its
    /// own click.
    /// </summary>
    static ScrollItemRoom RoomRow(string name, GameObject parent, bool template = false)
    {
        GameObject rowObject = SceneKit.Make(name, parent);
        ScrollItemRoom row = rowObject.AddComponent<ScrollItemRoom>();
        row.RoomName = SceneKit.PlainLabel("RoomName", rowObject);
        row.RoomPlayers = SceneKit.PlainLabel("RoomPlayers", rowObject);
        row.RoomState = SceneKit.PlainLabel("RoomState", rowObject);
        row.RoomLock = SceneKit.Picture("RoomLock", rowObject).gameObject;
        row.BoardSize = SceneKit.Picture("BoardSize", rowObject);
        Button button = rowObject.AddComponent<Button>();
        if (template)
        {
            Relay(rowObject, row, "OnRemoveMe");
        }
        else
        {
            button.onClick.AddListener(row.OnRemoveMe);
        }
        return row;
    }
}
