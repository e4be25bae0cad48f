/*
 * Xunit tests of player-facing features run through the GameTest base: the player panel and its
 * user and progression panels, tutorial scenes, the legacy-data migration, achievements, Facebook
 * linking, the more-games promo panel and localization. Helpers read private fields by name and
 * click through controllers as a user would. Tests change the device language and log in to
 * Facebook, so Dispose resets both before the base cleanup. Several tests quit and boot again to
 * check what persists into the next session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    /// <summary>
    /// Re-read on every use, so it follows a reboot.
    /// </summary>
    static PlayerPanelController Panel => View.playerPanelController;

    /// <summary>
    /// Each stat panel opens its view through its own button field.
    /// </summary>
    static void ClickStat(string statPanel) => Click(Get<PlayerStatPanelController>(Panel, statPanel), "button");

    static void Continue() => Click(View.tutorialPanelController, "continueButton");

    static bool Done(string id) => Game.player.data.achievementsStateData.IsDone(id);

    /// <summary>
    /// Content texts are indexed by character: the guide by default, the admin for the
    /// returning-player message.
    /// </summary>
    static string TutorialText(CharacterID character = CharacterID.Guide) => Get<List<Text>>(View.tutorialPanelController, "contentTexts")[(int)character].text;

    /// <summary>
    /// Plays a one-entry scene that leads to the exit given.
    /// </summary>
    static void PlayScene(TutorialLocationID exit)
    {
        // One empty entry means a single Continue finishes the scene; the step lets the tutorial
        // panel show before that click.
        Controller.ToTutorialState(new TutorialScene { exitLocationID = exit, entries = new List<TutorialEntry> { new TutorialEntry() }, tutorialIconData = new TutorialIconData() });
        Engine.Step();
        Continue();
    }

    public override void Dispose()
    {
        // Tests set Hindi, French or Unknown, so English is restored for the next test.
        Application.systemLanguage = SystemLanguage.English;
        Facebook.Unity.FB.LogOut();
        base.Dispose();
    }

    [Fact]
    public void PlayerPanelFollowsValuesAndOpensUserAndProgressionPanels()
    {
        // Boot without a car, so the new-player tutorial starts after Play.
        Boot();
        Click(View.titleScreenController, "playButton");
        RunUntilState("TutorialState");
        var user = Get<PlayerUserPanelController>(Panel, "userPanelController");
        var progression = Get<PlayerProgressionPanelController>(Panel, "progressionPanelController");
        var linkOffer = Get<GameObject>(user, "linkFacebookAccountPanel");
        ClickStat("displayNamePanelController");
        Assert.True(user.IsActive);
        Assert.False(linkOffer.activeSelf);
        ClickStat("displayNamePanelController");
        Assert.False(user.IsActive);
        Assert.Equal("0", StatText("wrenchesPanelController"));
        // The coins button cannot be used at this point in the tutorial.
        Assert.False(Get<Button>(Get<PlayerStatPanelController>(Panel, "coinsPanelController"), "button").interactable);

        // Scenes are continued one after another until the tutorial reaches the shop.
        while (HostGame.CurrentStateName != "RCShopState")
        {
            RunUntilState("TutorialState");
            Continue();
        }
        BuyCar(VehicleID.Classic);
        Click(Panel, "returnButton");
        RunUntilState("MapPlayState");

        Game.player.currencies.coins.SetValue(1234);
        Game.player.currencies.wrenches.SetValue(56);
        Game.player.statistics.TotalDistance.SetValue(12345);
        Game.player.user.displayName = "Racer";
        Engine.Step();
        Engine.Step();
        // Two steps are not enough: the coins text moves toward a new value over time instead of
        // jumping.
        Assert.NotEqual("1234", StatText("coinsPanelController"));
        Engine.Run(1);
        Assert.Equal("1234", StatText("coinsPanelController"));
        Assert.Equal("56", StatText("wrenchesPanelController"));
        // 12345 metres shows as 12.35 KMs, rounded to two decimals.
        Assert.Equal("12.35 KMs", StatText("totalDistancePanelController"));
        // The display name is shown in upper case.
        Assert.Equal("RACER", StatText("displayNamePanelController"));

        ClickStat("displayNamePanelController");
        Assert.True(user.IsActive);
        Assert.Equal("ROOKIE", Get<Text>(user, "licenseText").text);
        Assert.True(linkOffer.activeSelf);
        Engine.Run(2);
        // The total time shown is Time.time, formatted and upper-cased.
        Assert.Equal(MagnitudeUtility.DisplaySecs(Time.time).ToUpper(), Get<Text>(user, "totalTimeText").text);
        Game.player.currencies.xp.SetValue(1500);
        Engine.Step();
        // 1500 xp moves the license from ROOKIE to AMATEUR.
        Assert.Equal("AMATEUR", Get<Text>(user, "licenseText").text);

        ClickStat("totalDistancePanelController");
        Assert.False(user.IsActive);
        Assert.True(progression.IsActive);
        var colors = Get<Color[]>(progression, "panelColors");
        Assert.Equal(new[] { colors[1], colors[2], colors[1], colors[0] }, Get<Image[]>(progression, "panelsImages").Select(image => image.color));
        // Opening the user panel closes the progression panel, so only one of them is open at a
        // time.
        ClickStat("displayNamePanelController");
        Assert.False(progression.IsActive);
        Assert.True(user.IsActive);
    }

    [Fact]
    public void NewPlayerIsLedByTheLocalizedInitialScenesToAFirstCar()
    {
        Application.systemLanguage = SystemLanguage.Hindi;
        Boot();
        Click(View.titleScreenController, "playButton");
        RunUntilState("TutorialState");
        Assert.Equal("RC की दुनिया में स्वागत है! मैं आपका गाइड हूँ।", TutorialText());
        Continue();
        Assert.Equal("हर रेसर को एक कार चाहिए। चलिए आपकी पहली कार लेते हैं।", TutorialText());
        Continue();
        RunUntilState("TutorialState");
        Assert.Equal("यह RC दुकान है। हर कार यहीं मिलती है।", TutorialText());
        Continue();
        Continue();
        RunUntilState("RCShopState");

        // Reaching the shop does not complete the initial tutorial; buying the car does.
        Assert.False(Game.player.data.achievementsStateData.IsInitialTutorialComplete);
        // No car stands on the map yet: the previewed one stands where the map places a car.
        var shop = View.rcShopScreenController;
        // Previewing a car with none on the map yet puts it at the map's first spawn point.
        Click(Get<List<RCShopVehiclePanelController>>(shop, "vehiclePanelControllers")[(int)VehicleID.Classic], "vehicleButton");
        Assert.Equal(VehicleID.Classic, Car.data.id);
        Assert.Equal(LevelController.Instance.GetStageControllerByStageID(StageID.Map).spawnPoints[0].position, Car.transform.position);
        Click(Panel, "returnButton");
        BuyCar(VehicleID.Classic);
        // Half a second lets the purchase mark the tutorial complete.
        Engine.Run(0.5f);
        Assert.True(Game.player.data.achievementsStateData.IsInitialTutorialComplete);
        Click(Panel, "returnButton");
        RunUntilState("MapPlayState");
        Assert.Equal(VehicleID.Classic, Game.level.vehicleID);
    }

    [Theory]
    [InlineData(TutorialLocationID.GarageUpgrades, "GarageState", GarageScreenState.UpgradesPanel)]
    [InlineData(TutorialLocationID.GarageRecharges, "GarageState", GarageScreenState.RechargesPanel)]
    [InlineData(TutorialLocationID.Map, "MapPlayState", null)]
    [InlineData(TutorialLocationID.None, "MapState", null)]
    public void SceneExitLeadsToItsLocation(TutorialLocationID exit, string state, GarageScreenState? panel)
    {
        BootWithCar();
        Click(Panel, "pauseButton");
        RunUntilState("MapState");
        PlayScene(exit);
        RunUntilState(state);
        if (panel != null)
        {
            Assert.Equal(panel, View.garageScreenController.currentScreenState);
        }
    }

    [Fact]
    public void PreviousVersionPlayerGetsBackupCoinsAndDistance()
    {
        // The data folder is reset, and the old session's values are written under the keys the
        // migration reads, spelled as they stand.
        Engine.Reset(dataPath);
        PlayerPrefs.SetInt("PlayerConis", 800);
        PlayerPrefs.SetFloat("DistanceTravelled", 4200);
        PlayerPrefs.Save();
        Boot();
        int coins = Game.player.currencies.coins.value;
        Click(View.titleScreenController, "playButton");
        RunUntilState("TutorialState");
        // Half the stored coins are granted: 800 stored gives 400 more, while the distance is
        // copied as it is.
        Assert.Equal(coins + 400, Game.player.currencies.coins.value);
        Assert.Equal(4200, Game.player.statistics.TotalDistance.value);
        Assert.Equal(Game.player.currencies.coins.value, ServerBalance("CO"));
        // The returning-player message comes from the admin character.
        Assert.StartsWith("Welcome back!", TutorialText(CharacterID.Admin));
        Continue();
        Continue();
        RunUntilState("RCShopState");
        BuyCar(VehicleID.Raptor);
        Engine.Run(0.5f);
        Assert.True(Done("PreviousVersionPlayerTutorialComplete"));
    }

    [Fact]
    public void AchievementsUnlockWhenTheirConditionHoldsAndAreSavedOnQuit()
    {
        BootWithCar();
        Assert.True(Done("FirstVehicle"));
        Assert.False(Done("PreviousVersionPlayerTutorialComplete"));
        // Twelve 100-metre moves add 1200 metres, enough for TotalDistance1 but not for
        // TotalDistance5.
        for (int i = 0; i < 12; i++)
        {
            Car.transform.position += new Vector3(0, 0, 100);
            Engine.Step();
        }
        Engine.Run(0.2f);
        Assert.True(Done("TotalDistance1"));
        Assert.False(Done("TotalDistance5"));
        Assert.False(Done("UpgradedVehicles1"));
        Assert.False(Done("CustomizedVehicles1"));

        var data = Game.player.customizationData.GetVehicleDataByID(VehicleID.Classic.ToString());
        // A turbo upgrade and a chassis colour each unlock their achievement within 0.2 seconds.
        data.stats.SetStat(new Stat(StatID.Turbo.ToString(), 3));
        data.customizations.SetCustomization(new VehicleCustomization(VehicleCustomizationID.ChassisColor.ToString()) { value = "FF0000" });
        Engine.Run(0.2f);
        Assert.True(Done("UpgradedVehicles1"));
        Assert.True(Done("CustomizedVehicles1"));
        Engine.Quit();

        // BootWithCar was session one; this boot is the second, too few for TotalSessions3.
        Boot();
        Assert.False(Done("TotalSessions3"));
        Engine.Quit();
        Boot();
        Engine.Run(0.2f);
        Assert.Equal(3, Game.player.data.userData.totalSessions);
        // After the third boot all the earlier achievements are still done, so they were saved on
        // quit.
        Assert.True(new[] { "FirstVehicle", "TotalDistance1", "UpgradedVehicles1", "CustomizedVehicles1", "TotalSessions3" }.All(Done));
        Assert.False(Done("TotalDistance5"));
    }

    [Fact]
    public void FacebookLinkPaysOnceAndUnlinkMakesAGuest()
    {
        BootWithCar();
        int coins = ServerBalance("CO");
        // The prize amount comes from the catalog, so the test holds whatever value it has.
        int prize = Game.catalog.GetPrizeByID(Config.Instance.facebookAccountLinkPrizeID).BundledCurrency.value;
        var user = Get<PlayerUserPanelController>(Panel, "userPanelController");
        var settings = View.settingsPanelController;

        // A guest's unlink button does nothing.
        Click(Panel, "pauseButton");
        RunUntilState("MapState");
        Click(View.mapScreenController, "settingsButton");
        Click(settings, "unlinkFacebookAccountButton");
        Assert.True(settings.IsActive);
        Click(settings, "returnButton");

        // The account is linked twice, with an unlink between; the balance checks show only the
        // first link pays.
        for (int link = 0; link < 2; link++)
        {
            ClickStat("displayNamePanelController");
            Click(user, "linkFacebookAccountButton");
            Engine.Run(0.2f);
            Assert.Equal(Facebook.Unity.AccessToken.CurrentAccessToken.UserId, Game.player.user.facebookID);
            // The avatar URL is built from the linked account's id.
            Assert.Equal("https://graph.facebook.invalid/" + Game.player.user.facebookID + "/picture", Game.player.user.AvatarURL);
            Assert.Equal(coins + prize, ServerBalance("CO"));
            Assert.Equal(coins + prize, Game.player.currencies.coins.value);
            ClickStat("displayNamePanelController");
            // Once linked, the user panel no longer offers linking.
            Assert.False(Get<GameObject>(user, "linkFacebookAccountPanel").activeSelf);
            ClickStat("displayNamePanelController");
            // The first pass also shows the prize notice, then unlinks: the settings panel closes,
            // the user becomes a guest and the avatar URL is cleared.
            if (link == 0)
            {
                Assert.Equal("FACEBOOK PRIZE", Get<Text>(View.notificationsPanelController, "title").text);
                Click(View.mapScreenController, "settingsButton");
                Click(settings, "unlinkFacebookAccountButton");
                Assert.False(settings.IsActive);
                Assert.Equal(UserType.Guest, Game.player.user.Type);
                Assert.True(string.IsNullOrEmpty(Game.player.user.AvatarURL));
            }
        }
        // After the reboot the second link is still in place with the same avatar, and no extra
        // prize was paid.
        string avatar = Game.player.user.AvatarURL;
        Engine.Quit();
        Boot();
        Assert.Equal(UserType.Facebook, Game.player.user.Type);
        Assert.Equal(avatar, Game.player.user.AvatarURL);
        Assert.Equal(coins + prize, ServerBalance("CO"));
        // The picture loads once the panel is shown.
        Click(View.titleScreenController, "playButton");
        RunUntilState("MapPlayState");
        // The avatar texture is set once the panel has been shown for a step.
        Engine.Step();
        Assert.NotNull(Get<RawImage>(Get<UserAvatarImageController>(Panel, "userAvatarImageController"), "avatarImage").texture);
    }

    /// <summary>
    /// A PNG file's signature and header: all the stand-in texture reads.
    /// </summary>
    static byte[] Png(int size)
    {
        // The size is written at offsets 19 and 23; the cast to byte keeps only its lowest eight
        // bits.
        var bytes = new byte[24];
        new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(bytes, 0);
        bytes[19] = (byte)size;
        bytes[23] = (byte)size;
        return bytes;
    }

    List<PromoTitleData> PromoTitles()
    {
        // One image is already in storage, one sits at a local file URI to be downloaded, and one
        // has no file anywhere.
        string folder = Path.Combine(dataPath, "PromoTitleImages");
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "Stored.png"), Png(10));
        string download = Path.Combine(dataPath, "download.png");
        File.WriteAllBytes(download, Png(20));
        return new List<PromoTitleData>
        {
            new PromoTitleData { id = "Stored.png", displayName = "Stored", linkURL = "https://example.com/stored", imageURL = "https://example.com/stored.png" },
            new PromoTitleData { id = "Downloaded.png", displayName = "Downloaded", linkURL = "https://example.com/downloaded", imageURL = new Uri(download).AbsoluteUri },
            new PromoTitleData { id = "Offline.png", displayName = "Offline", linkURL = "https://example.com/offline", imageURL = "https://example.com/offline.png" }
        };
    }

    [Fact]
    public void MoreGamesPanelShowsTitlesFromStorageOrDownloadAndOpensTheirLinks()
    {
        BootWithCar();
        var titles = PromoTitles();
        Game.publisherData.moreGamesPanelData.titlesData = titles;
        Click(Panel, "pauseButton");
        RunUntilState("MapState");
        // Half a second lets the titles load from storage or download.
        Engine.Run(0.5f);

        var moreGames = Get<MoreGamesPanelController>(View.mapScreenController, "moreGamesPanelController");
        var titlesPanel = Get<MoreGamesTitlesPanelController>(moreGames, "titlesPanelController");
        Assert.True(titlesPanel.IsActive);
        var textures = Get<Texture[]>(moreGames, "imageTextures");
        // The stored title keeps size 10 and the downloaded one 20; the title with no file still
        // gets a texture, though neither written image.
        Assert.Equal(new[] { 10, 20, 2 }, textures.Select(t => t.width));
        // A downloaded image is written into the storage folder, and a failed one is not.
        Assert.True(File.Exists(Path.Combine(dataPath, "PromoTitleImages", "Downloaded.png")));
        Assert.False(File.Exists(Path.Combine(dataPath, "PromoTitleImages", "Offline.png")));
        Assert.Equal(20, ResourcesSystem.Instance.GetPromoTitleTextureByID("Downloaded.png").width);

        // A click with no event data advances the shown title and opens its link.
        titlesPanel.OnPointerClick(null);
        int shown = Get<int>(titlesPanel, "currentTitleIndex");
        Assert.Same(textures[shown], Get<RawImage>(titlesPanel, "image").texture);
        Assert.Equal(titles[shown].linkURL, Application.lastOpenedURL);
    }

    [Theory]
    [InlineData(SystemLanguage.French, "", "Return")]
    [InlineData(SystemLanguage.Unknown, "IN", "वापस")]
    [InlineData(SystemLanguage.Unknown, "", "Return")]
    public void LanguageComesFromTheDeviceWithItsFallbacks(SystemLanguage device, string country, string expected)
    {
        // French gives English text, Unknown with country IN gives Hindi, and Unknown with no
        // country gives English.
        Application.systemLanguage = device;
        Boot();
        Game.player.user.location = new Location(country, string.Empty);
        // Init runs again because Boot initialized localization before the location was set.
        LocalizationSystem.Instance.Init(Game.player.user);
        Assert.Equal(expected, LocalizationSystem.Instance.Localize("Common.Return"));
    }

    [Fact]
    public void NotificationsPrizesIAPsAndCustomizationsReadTheDeviceLanguage()
    {
        Application.systemLanguage = SystemLanguage.Hindi;
        BootWithCar();
        var notifications = View.notificationsPanelController;

        // A failed free-coins video shows the notice in the device language.
        GoogleMobileAds.Api.MobileAds.StandInFailLoads = true;
        Click(Panel, "freeCoinsButton");
        GoogleMobileAds.Api.MobileAds.StandInFailLoads = false;
        Assert.Equal("कोई वीडियो नहीं", Get<Text>(notifications, "title").text);
        notifications.Show(Game.catalog.GetPrizeByID(Config.Instance.facebookAccountLinkPrizeID));
        Assert.Equal("फेसबुक इनाम", Get<Text>(notifications, "title").text);
        Assert.Equal("खाता जोड़ने के लिए 500 सिक्के।", Get<Text>(notifications, "content").text);

        ClickStat("coinsPanelController");
        RunUntilState("IAPsState");
        var items = Get<List<IAPsItemPanelController>>(View.iapsPanelController, "itemPanelControllers")
            .Where(item => item.IsActive).ToDictionary(item => Get<CatalogItem>(item, "catalogItem").id, item => Get<Text>(item, "rewardText").text);
        Assert.Equal("100 रिंच", items["Wrenches100"]);
        Assert.Equal("500 सिक्के", items["Coins500"]);
        Click(Panel, "returnButton");
        RunUntilState("MapPlayState");

        // A scene whose exit is the garage customizations opens the garage.
        PlayScene(TutorialLocationID.GarageCustomizations);
        RunUntilState("GarageState");
        var parts = Get<List<Button>>(Get<GarageCustomizationsPanelController>(View.garageScreenController, "customizationsPanelController"), "partButtons");
        Click(parts[0]);
        var customization = Get<GarageCustomizationPanelController>(View.garageScreenController, "customizationPanelController");
        var texts = new[] { "colorCustomizationPanelController", "partCustomizationPanelController" }.Select(p => Get<BaseMonoBehaviour>(customization, p)).Where(p => p.IsActive).Select(p => Get<Text>(p, "typeText").text).ToList();
        Assert.NotEmpty(texts);
        // Each shown type text must contain at least one character from the Unicode Devanagari
        // block, U+0900 to U+097F.
        Assert.All(texts, text => Assert.True(text.Any(c => c >= '\u0900' && c <= '\u097F'), text));
    }
}
