/*
 * Checks the menus through Boot, which gives each test a PlayerPrefs file that does not exist yet,
 * so the first Launch in a test is a first launch. A second Launch in the same test reuses that
 * file, so it checks what was saved. Tests set PlayerInfo fields or prefs directly to arrange
 * gold, diamonds, owned items and reward dates. They then click through Commands and read back
 * values, shown labels and the popup's message.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The launch, the first-launch chooser, settings, the guest profile, shop, chests, the dice game and VIP,
// played through the host's scenes and commands.
public class MenuTests : Boot
{
    [Fact]
    public void J1_LaunchLoadsTheMenuAndKeepsThePersistentObjects()
    {
        Launch();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("Config"));
        Assert.NotNull(GameObject.Find("PlayerInfo"));
        Assert.NotNull(GameObject.Find("NetworkGameManager"));
        Assert.Same(GameObject.Find("Config").GetComponent<Config>(), Config.config);
        Assert.NotNull(UIManager.uiManager);
        // A first launch writes these defaults: token 1 selected, GAME_LANGUAGE_START set to
        // "Yes", and seat 2 played by the computer while seat 1 is not.
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_Token"));
        Assert.Equal("Yes", PlayerPrefs.GetString("GAME_LANGUAGE_START"));
        Assert.True(Config.config.isPlayer2AI && !Config.config.isPlayer1AI);
    }

    [Fact]
    public void J2_FirstLaunchAsksTheLanguageThenSignsInAsGuest()
    {
        Launch();
        // With fresh prefs the language chooser comes first and sign-in is hidden until a language
        // is picked.
        Assert.NotNull(Commands.Find("LanguagePanel"));
        Assert.Null(Commands.Find("SignInPanel"));
        Do("click English");
        Assert.Equal("EN", PlayerPrefs.GetString("GAME_LANGUAGE"));
        Assert.NotNull(Commands.Find("SignInPanel"));
        Do("click Guest");
        Assert.StartsWith("Guest", PlayerInfo._instance.username);
        Assert.True(PhotonNetwork.connecting || PhotonNetwork.connected);
        // The stored language means a relaunch skips the chooser and goes straight to sign-in.
        Launch();
        Assert.Null(Commands.Find("LanguagePanel"));
        Assert.NotNull(Commands.Find("SignInPanel"));
    }

    [Fact]
    public void J4_SoundAndChatSettingsAreSavedAndRestored()
    {
        Launch();
        Do("click OpenSettings");
        Do("pick Sound 0.25");
        Do("pick Music 0.5");
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("Sound"));
        Assert.Equal(0.25f, Commands.Find("MenuMusic").GetComponent<AudioSource>().volume);
        // Clicking Chat turns chat off, and this stays off after the relaunch.
        Do("click Chat");
        Assert.False(Config.config._ChatActive);
        Launch();
        Assert.False(Config.config._ChatActive);
        Assert.Equal(0.25f, UIManager.uiManager.sound.value);
        Assert.Equal(0.5f, UIManager.uiManager.music.value);
        Assert.Equal(0.25f, Commands.Find("MenuMusic").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void J5_GuestProfileIsMadeOnceAndReadBackAtTheNextLaunch()
    {
        LaunchAsGuest();
        string name = PlayerInfo._instance.username;
        int gold = PlayerInfo._instance.Gold;
        // The guest's name is "Guest" followed by digits, and the guest's gold is positive and
        // stored under guestprefs_Gold.
        Assert.Matches("^Guest[0-9]+$", name);
        Assert.True(gold > 0);
        Assert.Equal(gold, PlayerPrefs.GetInt("guestprefs_Gold"));
        Assert.Equal(name, Shown("UserName"));
        Assert.Equal(gold.ToString(), Shown("Gold"));
        // The relaunch reads the same profile back instead of making a new one.
        LaunchAsGuest();
        Assert.Equal(name, PlayerInfo._instance.username);
        Assert.Equal(gold, PlayerInfo._instance.Gold);
        Assert.Equal("Bronze", PlayerInfo._instance.PlayerRank);
    }

    [Fact]
    public void J13_BuyingATokenTakesItsPriceSelectsItAndIsRefusedAfter()
    {
        LaunchAsGuest();
        PlayerInfo._instance.Gold = 5000;
        Do("click BuyToken3");
        // Token 3 costs 3000: 5000 - 3000 = 2000.
        Assert.Equal(2000, PlayerInfo._instance.Gold);
        Assert.Equal(3, PlayerPrefs.GetInt("Selected_Token"));
        Assert.Equal(LanguageManager.Translate("bought"), Popup._popup.message.text);
        PlayerInfo._instance.Gold = 3500;
        // A second buy of an owned token is refused. Token 4 costs more than 3500, so that buy is
        // refused as well and no gold is taken.
        Do("click BuyToken3");
        Assert.Equal(LanguageManager.Translate("alredyBought"), Popup._popup.message.text);
        Do("click BuyToken4");
        Assert.Equal(LanguageManager.Translate("noMoney"), Popup._popup.message.text);
        Assert.Equal(3500, PlayerInfo._instance.Gold);
        Do("click SelectToken3");
        Assert.Equal("Token_3", Commands.Find("_Token_Images").GetComponent<Image>().sprite.name);
        Do("click PlayOffline");
        Engine.Run(0.5f);
        // The chosen token sets both the shop picture and the sprite of the match's tokens.
        Assert.Equal("TokenSkin3", GameObject.Find("P1_Token1").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void AnOtherItemIsBoughtOnceForItsPrice()
    {
        LaunchAsGuest();
        PlayerInfo._instance.Gold = 5000;
        // A shop tile is built by hand with the Image and Price children it reads, with an item
        // type of Others and a price of 1000. It runs 0.1 s so that it starts.
        GameObject tile = SceneKit.Make("BuyOther1", Commands.Find("ShopPage"));
        SceneKit.Picture("Image", tile);
        SceneKit.Label("Price", tile);
        BuyItem other = tile.AddComponent<BuyItem>();
        other._ItemType = ItemType.Others;
        other.itemName = "Other";
        other.itemNumber = 1;
        other.price = 1000;
        Engine.Run(0.1f);
        other.Click();
        Assert.Equal(4000, PlayerInfo._instance.Gold);
        Assert.Equal(LanguageManager.Translate("bought"), Popup._popup.message.text);
        // The second click only says "already bought", and the gold stays at 4000.
        other.Click();
        Assert.Equal(LanguageManager.Translate("alredyBought"), Popup._popup.message.text);
        Assert.Equal(4000, PlayerInfo._instance.Gold);
    }

    [Fact]
    public void HiddenLogoAndTokenKeepTheBoardsOwnPictures()
    {
        LaunchAsGuest();
        // With negative selections, Init leaves the token on its board sprite, Token_P1.
        PlayerPrefs.SetInt("Selected_Logo", -300);
        PlayerPrefs.SetInt("Selected_Token", -300);
        Do("click PlayOffline");
        Engine.Run(0.5f);
        GameObject.Find("BoardLogo").GetComponent<UseItem>().Init();
        GameObject.Find("P1_Token1").GetComponent<UseItem>().Init();
        Assert.Equal("Token_P1", GameObject.Find("P1_Token1").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void OwningItemTenDoesNotOwnItemOne()
    {
        Launch();
        // Owning "T10" and "L12" must not count as owning item 1, whose mark "T1" or "L1" is part
        // of them.
        PlayerPrefs.SetString("Prefs_s_OwneTokens_Guest", "T10");
        PlayerPrefs.SetString("Prefs_s_OwnedLogos_Guest", "L12");
        PlayerPrefs.SetInt("Selected_Token", 10);
        LaunchAsGuest();
        PlayerInfo._instance.Gold = 5000;
        Do("click SelectToken1");
        // Selecting token 1, which is not owned, is refused, so token 10 stays selected.
        Assert.Equal(10, PlayerPrefs.GetInt("Selected_Token"));
        Do("click BuyToken1");
        Do("click BuyLogo1");
        // Token 1 and logo 1 together cost 2000, and each mark is appended after the old string.
        Assert.Equal(3000, PlayerInfo._instance.Gold);
        Assert.Equal("T10T1", PlayerPrefs.GetString("Prefs_s_OwneTokens_Guest"));
        Assert.Equal("L12L1", PlayerPrefs.GetString("Prefs_s_OwnedLogos_Guest"));
    }

    [Fact]
    public void J14_ChestPaysAfterItsWaitAndCountsDownBefore()
    {
        LaunchAsGuest();
        int gold = PlayerInfo._instance.Gold;
        // At a first launch the chest is not ready, so the claim pays nothing. The countdown has
        // only just started its 4-hour wait, showing 3 : 59 : 5x.
        Do("click ClaimChest");
        Assert.Equal(gold, PlayerInfo._instance.Gold);
        Engine.Run(1.1f);
        Assert.Matches("^3 : 59 : 5[0-9]$", Shown("ChestTime"));
        // A date 240 minutes back makes the 4-hour wait over, so the claim pays between 7500 and
        // 19999.
        PlayerPrefs.SetString("PlayDate_RewardChest", Convert.ToString(DateTime.Now.AddMinutes(-240)));
        Do("click ClaimChest");
        Assert.InRange(PlayerInfo._instance.Gold - gold, 7500, 19999);
        PlayerInfo._instance.increaseChestsByAmount(1);
        gold = PlayerInfo._instance.Gold;
        // One stored chest is opened once, though the button is clicked twice.
        Do("click OpenStoredChest");
        Do("click OpenStoredChest");
        Assert.Equal(0, PlayerInfo._instance.NumberOfChests);
        Assert.InRange(PlayerInfo._instance.Gold - gold, 7500, 19999);
    }

    [Fact]
    public void J14_DiceGamePaysBySumOnceThenWaits()
    {
        LaunchAsGuest();
        // A date 181 minutes back is past the 3-hour wait, so the dice game can be played.
        PlayerPrefs.SetString("PlayDate_RewardDaileyDice", Convert.ToString(DateTime.Now.AddMinutes(-181)));
        int gold = PlayerInfo._instance.Gold;
        Do("click PlayDice");
        Engine.Run(4.5f);
        MiniGameHandler dice = Commands.Find("MiniGame").GetComponent<MiniGameHandler>();
        int paid = PlayerInfo._instance.Gold - gold;
        // A sum of 18 pays 50000, and any other sum pays 50000 / (19 - sum) in whole numbers. For
        // example, a sum of 10 pays 50000 / 9 = 5555.
        Assert.Equal(dice.finalvalue == 18 ? 50000 : 50000 / (19 - dice.finalvalue), paid);
        Assert.Matches("^2 : 59 : 5[0-9]$", Shown("MiniGameTime"));
        // The wait has restarted, so a second play pays nothing.
        Do("click PlayDice");
        Engine.Run(4.5f);
        Assert.Equal(gold + paid, PlayerInfo._instance.Gold);
    }

    [Fact]
    public void CountdownsAtAndPastTheirEdge()
    {
        LaunchAsGuest();
        // 60 m 30 s into the chest's 4 hours leaves 2 : 59 : 30, and 120 m 30 s into the dice
        // game's 3 hours leaves 0 : 59 : 30. The patterns allow for up to two seconds of running.
        PlayerPrefs.SetString("PlayDate_RewardChest", Convert.ToString(DateTime.Now.AddMinutes(-60).AddSeconds(-30)));
        PlayerPrefs.SetString("PlayDate_RewardDaileyDice", Convert.ToString(DateTime.Now.AddMinutes(-120).AddSeconds(-30)));
        Engine.Run(1.1f);
        Assert.Matches("^2 : 59 : (30|29|28)$", Shown("ChestTime"));
        Assert.Matches("^0 : 59 : (30|29|28)$", Shown("MiniGameTime"));
        // Once a wait is past its end, the countdown shows 0 : 0 : 0 rather than a negative time.
        PlayerPrefs.SetString("PlayDate_RewardChest", Convert.ToString(DateTime.Now.AddHours(-25)));
        PlayerPrefs.SetString("PlayDate_RewardDaileyDice", Convert.ToString(DateTime.Now.AddMinutes(-330)));
        Engine.Run(1.1f);
        Assert.Equal("0 : 0 : 0", Shown("ChestTime"));
        Assert.Equal("0 : 0 : 0", Shown("MiniGameTime"));
    }

    [Fact]
    public void RewardDatesWrittenInAnotherDateFormatStartTheWaitAgain()
    {
        LaunchAsGuest();
        // Day first, as another regional setting writes it: the current culture does not read it.
        PlayerPrefs.SetString("PlayDate_RewardChest", "25/12/2026 10:00:00");
        PlayerPrefs.SetString("PlayDate_RewardDaileyDice", "25/12/2026 10:00:00");
        PlayerInfo._instance.increaseMoneyByAmount(1000);
        int gold = PlayerInfo._instance.Gold;
        LaunchAsGuest();
        // The relaunch pays nothing, and both waits start again from their full length.
        Assert.Equal(gold, PlayerInfo._instance.Gold);
        Assert.Matches("^3 : 59 : 5[0-9]$", Shown("ChestTime"));
        Assert.Matches("^2 : 59 : 5[0-9]$", Shown("MiniGameTime"));
    }

    [Fact]
    public void AmountsShownRightToLeftKeepTheirZeros()
    {
        Launch();
        // ReverseInt reverses the digits, so 15000 becomes 00051, and its text keeps the zeros
        // that are now in front.
        Assert.Equal("00051", Commands.Find("Chest").GetComponent<ChestReward>().ReverseInt(15000).ToString());
        Assert.Equal("0005", Commands.Find("MiniGame").GetComponent<MiniGameHandler>().ReverseInt(5000).ToString());
    }

    [Fact]
    public void J16_VipUpgradeTakesTheLevelPriceInDiamondsAndScalesRewards()
    {
        LaunchAsGuest();
        // Going from VIP level 0 to level 1 costs one diamond.
        PlayerInfo._instance.Diamond = 2;
        Do("click UpgradeVIP");
        Assert.Equal(1, PlayerInfo.VIP_Level);
        Assert.Equal(1, PlayerInfo._instance.Diamond);
        Assert.NotNull(Commands.Find("VIPDone"));
        Do("click OpenVIP");
        // A second upgrade is refused with the CanIncrease message, and neither the level nor the
        // diamonds change.
        Do("click UpgradeVIP");
        Assert.Equal(1, PlayerInfo.VIP_Level);
        Assert.Equal(1, PlayerInfo._instance.Diamond);
        Assert.Equal(LanguageManager.Translate("_vipstuff_purchaseinfo_CanIncrease"), Popup._popup.message.text);
        int gold = PlayerInfo._instance.Gold;
        PlayerInfo._instance.increaseMoneyByAmount(1000);
        // At VIP 1, a gain of 1000 gold pays 1200.
        Assert.Equal(gold + 1200, PlayerInfo._instance.Gold);
        // First place at level 1 earns 750 experience, 900 at VIP 1: 100 to level 2, 400 to level 3, 400 kept.
        PlayerInfo._instance.IncreaseExperiance(1);
        Assert.Equal(3, PlayerInfo._instance.Level);
        Assert.Equal(400, PlayerInfo._instance.CurrentExp);
        LaunchAsGuest();
        // The VIP level and the diamonds are read back after the relaunch.
        Assert.Equal(1, PlayerInfo.VIP_Level);
        Assert.Equal(1, PlayerInfo._instance.Diamond);
    }

    [Fact]
    public void APopupShownAgainKeepsItsOwnTime()
    {
        Launch();
        Popup._popup.ShowPop("bought");
        Engine.Run(0.5f);
        Popup._popup.ShowPop_message("gift", 3f);
        // The second popup's 3 s count from its own showing, so the popup is still shown 1 s later
        // and gone 3.2 s later.
        Engine.Run(1f);
        Assert.NotNull(Commands.Find("Popup"));
        Engine.Run(2.2f);
        Assert.Null(Commands.Find("Popup"));
    }
}
