/*
 * Tests game startup through the GameTest helpers, which boot the host, advance frames, click
 * named view buttons and read the server currency balance. A first boot reaches the title screen
 * with the guest name and the configured starting coin prize, matched on client and server. A boot
 * after Quit keeps the same player, counts a second session and restores statistics and the chosen
 * car without granting the prize again. Setting PLAYFAB_OFFLINE during startup leads to the
 * no-connection panel, and clearing it before pressing retry returns to TitleState.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void NewPlayerReachesTitleWithGuestNameAndStartPrize()
    {
        Boot();

        Assert.True(Get<GameObject>(View.titleScreenController, "titlePanel").activeSelf);
        Assert.Equal(Config.Instance.guestDisplayName, Game.player.user.displayName);
        // Reads the expected coins from the catalog prize with the configured initial id, taking
        // its CO currency, so no fixed amount is assumed.
        int prize = Game.catalog.prizes.First(p => p.id == Config.Instance.playerInitPrizeID).bundledCurrencies.First(c => c.code == CurrencyCode.CO).value;
        Assert.Equal(prize, Game.player.currencies.coins.value);
        Assert.Equal(prize, ServerBalance("CO"));
        Assert.Equal(1, Game.player.data.userData.totalSessions);
    }

    [Fact]
    public void SecondStartIsTheSamePlayerWithoutSecondPrize()
    {
        BootWithCar(VehicleID.Raptor);
        string id = Game.player.user.id;
        int coins = Game.player.currencies.coins.value;
        Game.player.statistics.TotalDistance.SetValue(700);
        float played = Time.time;
        Engine.Quit();
        Boot();

        Assert.Equal(id, Game.player.user.id);
        Assert.Equal(2, Game.player.data.userData.totalSessions);
        Assert.Equal(coins, Game.player.currencies.coins.value);
        Assert.Equal(coins, ServerBalance("CO"));
        Assert.Equal(700, Game.player.statistics.TotalDistance.value);
        // Total played time should carry over from the first run, allowing half a second of
        // tolerance.
        Assert.Equal(played, Game.player.statistics.GetStatisticByID("TotalTime").value, 0.5f);
        Assert.Empty(Game.tutorialScenes);
        Click(View.titleScreenController, "playButton");
        RunUntilState("MapPlayState");
        Assert.Equal(VehicleID.Raptor, Car.data.id);
    }

    [Fact]
    public void UnreachableServerShowsNoConnectionUntilTryAgainReachesIt()
    {
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", "1");
        HostGame.Start(dataPath);
        Engine.Run(1);
        // Discards the errors logged by the failed offline attempt.
        errors.Clear();
        var noConnection = Get<GameObject>(View.titleScreenController, "noConnectionPanel");
        Assert.True(noConnection.activeInHierarchy);

        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", null);
        Click(View.titleScreenController, "tryToConnectButton");
        RunUntilState("TitleState");
        Assert.False(noConnection.activeSelf);

        // Lost once the player is loaded, while the unfinished tutorial's data is reset: the same.
        Engine.Quit();
        HostGame.Start(dataPath);
        // Set after Start but before the first Run.
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", "1");
        Engine.Run(1);
        errors.Clear();
        Assert.Equal("NoConnectionState", HostGame.CurrentStateName);
        Environment.SetEnvironmentVariable("PLAYFAB_OFFLINE", null);
        Click(View.titleScreenController, "tryToConnectButton");
        RunUntilState("TitleState");
    }
}
