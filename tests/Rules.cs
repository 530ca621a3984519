// The rules and branches that the jobs rest on, grouped by job.
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class Rules : Play
{
    [Fact]
    public void Game_over_counters_time_the_gift_video_and_interstitial_and_stop_once_ads_are_removed()
    {
        // Starting from 19, 2 and 5, the first crash is game over 20: it offers the gift and an
        // interstitial but no video button.
        Save("GameOverCount", 19);
        Save("VideoCount", 2);
        Save("InterstitialCount", 5);
        Crash();
        var gameOver = Find<GameOverController>();
        Assert.True(gameOver.giftButton.activeSelf);
        Assert.False(gameOver.earnDiamondsVideoButton.activeSelf);
        Assert.Contains("interstitial ad shown", Said);
        // The gift pays one of valuesGifts into Diamonds, which were 0, and shows it as "+N".
        Do("click GameOverController GiftButton");
        Assert.Contains(Pref("Diamonds"), gameOver.valuesGifts);
        Assert.Equal("+" + Pref("Diamonds"), gameOver.giftResultText.text);

        // No relaunch comes between crashes, so Said still holds the first crash's lines and the
        // single interstitial line covers both.
        Crash();
        Assert.False(gameOver.giftButton.activeSelf);
        Assert.False(gameOver.giftResultImagen.activeSelf);
        Assert.Single(Said.Split('\n'), line => line == "interstitial ad shown");
        // Over the two crashes each counter rises by 2: 19 to 21, 2 to 4, 5 to 7.
        Assert.Equal((21, 4, 7), (Pref("GameOverCount"), Pref("VideoCount"), Pref("InterstitialCount")));

        // Once remove ads is paid, a crash still counts the game over but leaves the video and
        // interstitial counters at 4 and 7.
        UnityPurchasing.Pay("remove_ads");
        Crash();
        Assert.Equal((22, 4, 7), (Pref("GameOverCount"), Pref("VideoCount"), Pref("InterstitialCount")));
    }

    [Fact]
    public void A_run_that_does_not_beat_the_best_leaves_it_and_reports_nothing()
    {
        // With a best of 5 kept across the relaunch, a run ended by the first floor obstacle does
        // not beat it: the save and label keep 5 and no report is printed.
        Save("Score", 5);
        Launch(keepSaves: true);
        Crash();
        Assert.Equal(5, Pref("Score"));
        Assert.Equal("BEST: 5", Find<GameOverController>().bestScoreText.text);
        Assert.DoesNotContain("reported", Said);
    }

    [Fact]
    public void No_flip_once_the_run_is_over()
    {
        // Two seconds on the floor lane is enough to crash, which clears activePlayer; the tap
        // then leaves gravity at 1 and plays no jump sound.
        StartRun(0);
        Do("wait 2");
        Assert.False(Player.activePlayer);
        Do("tap");
        Assert.Equal(1, Player.Instancie.GetComponent<Rigidbody2D>().gravityScale);
        Assert.DoesNotContain("sound: jump", Said);
    }

    [Fact]
    public void An_energy_pickup_is_clamped_at_100_and_clears_the_fog()
    {
        StartRun(1);
        Do("wait 3.3");
        TakePickup(Find<Energy>().gameObject);
        // Energy is at or just under the cap of 100 after the pickup, and a "+100" label appears.
        Assert.InRange(EnergySlider.currentEnergyPlayer, 99, 100);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.UI.Text)), text => ((UnityEngine.UI.Text)text).text == "+100");
        Do("wait 4.2");
        // Energy is set to 0 through the static field; 0.8 s later the fog is up and visible, and
        // a second energy pickup clears both without ending the run.
        EnergySlider.currentEnergyPlayer = 0;
        Do("wait 0.8");
        var fog = Find<Niebla>().niebla;
        Assert.True(Niebla.iniciarNeblina);
        Assert.True(fog.color.a > 0);
        TakePickup(Find<Energy>().gameObject);
        Assert.False(Niebla.iniciarNeblina);
        Assert.Equal(0, fog.color.a);
        Assert.Equal(GameStates.GAMEPLAY, GameController.gameState);
    }

    [Fact]
    public void Characters_stay_locked_under_100_diamonds_and_a_social_one_unlocks_by_its_link()
    {
        // At 99, one short of the price, buying fails with the locked sound and leaves diamonds
        // and the chosen character as they were.
        Save("Diamonds", 99);
        Launch(keepSaves: true);
        Do("click GameController ChangeScene 3", "wait 0.5", "click CharacterButton#2 SelectCharacter");
        Assert.Contains("sound: locked", Said);
        Assert.Equal((99, 0), (DiamondCount.diamontValue, Pref("characterPlayer")));
        // The third character opens the follow link and is chosen at once; after a relaunch it
        // stays unlocked.
        Do("click CharacterButton#3 SelectCharacter");
        Assert.Contains("open URL: https://example.com/follow-us", Said);
        Assert.Equal(2, Pref("characterPlayer"));
        Launch(keepSaves: true);
        Do("click GameController ChangeScene 3", "wait 0.5");
        var buttons = UnityEngine.Object.FindObjectsOfType(typeof(CharacterButton)).Cast<CharacterButton>();
        Assert.Equal(new[] { 0, 1, 0 }, buttons.Select(b => b.Locked));
    }

    [Fact]
    public void Signed_out_the_leaderboard_and_achievements_buttons_retry_sign_in_instead()
    {
        // Signed out, each button signs in again instead of opening its UI, so no "UI opened" line
        // appears for either.
        PlayGamesPlatform.Instance.SignOut();
        Do("click GameController ShowLeaderBoardButton");
        Assert.True(Social.localUser.authenticated);
        PlayGamesPlatform.Instance.SignOut();
        Do("click GameController ShowArchivements");
        Assert.True(Social.localUser.authenticated);
        Assert.DoesNotContain("UI opened", Said);
    }
}
