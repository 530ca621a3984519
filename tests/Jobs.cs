// One short test for each job of the game, played through the example's scenes and commands.
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class Jobs : Play
{
    [Fact]
    public void Loading_opens_the_menu_with_the_best_score_and_the_chosen_character()
    {
        // Both values are saved, then relaunched with keepSaves so the new launch finds them;
        // character 1 shows as the ninja sprite.
        Save("Score", 7);
        Save("characterPlayer", 1);
        Launch(keepSaves: true);
        var menu = Find<MenuController>();
        Assert.Equal(GameStates.MAINMENU, GameController.gameState);
        // The menu label has no space after the colon, unlike the game-over label ("BEST: 2").
        Assert.Equal("BEST:7", menu.bestScore.text);
        Assert.Equal("ninja", menu.currentCharacter.sprite.name);
    }

    [Fact]
    public void A_button_picks_the_screen_under_the_fade_and_only_its_objects_stay_active()
    {
        var fade = Find<GameController>().fadeImagen;
        Assert.Empty(GameObject.FindGameObjectsWithTag("SelectCharacter"));
        // Right after the click the fade is running and the state is still MAINMENU; scene 3's
        // state, SELECTCHARACTER, arrives within the next 0.5 s, once the fade is off.
        Do("click GameController ChangeScene 3");
        Assert.True(fade.enabled);
        Assert.Equal(GameStates.MAINMENU, GameController.gameState);
        Do("wait 0.5");
        Assert.False(fade.enabled);
        Assert.Equal(GameStates.SELECTCHARACTER, GameController.gameState);
        Assert.Single(GameObject.FindGameObjectsWithTag("SelectCharacter"));
        // None of the four other screen tags matches an object once the select screen is up.
        Assert.Empty(new[] { "MainMenu", "GamePlay", "GameOver", "Information" }.SelectMany(GameObject.FindGameObjectsWithTag));
    }

    [Fact]
    public void A_run_starts_at_zero_with_spawning_draining_energy_and_scrolling()
    {
        // Lane 1 is the ceiling, so obstacles pass over the player, who stays on the floor because
        // nothing taps here.
        StartRun(1);
        Do("wait 1.2");
        Assert.Equal(GameStates.GAMEPLAY, GameController.gameState);
        Assert.Equal("0", Find<GameController>().score.text);
        Assert.NotNull(Find<Enemy>());
        Assert.Equal(-7.5f, GameProperties.Instancie.Speed);
        // Energy starts at 100 and has drained by about 7 after 1.2 s; the band leaves room for
        // where the 1/60 s frames fall.
        Assert.InRange(EnergySlider.currentEnergyPlayer, 91, 93);
    }

    [Fact]
    public void A_tap_on_the_floor_flips_gravity_and_the_next_one_on_the_ceiling_flips_it_back()
    {
        StartRun(1);
        Do("wait 0.8");
        var player = Player.Instancie;
        var body = player.GetComponent<Rigidbody2D>();
        // Checked to three decimal places.
        Assert.Equal(-1.3f, player.transform.position.x, 3);
        Do("tap");
        Assert.Equal(-1, body.gravityScale);
        Assert.Contains("sound: jump", Said);
        // A second tap 0.1 s after the flip, with the player still between floor and ceiling,
        // leaves gravity reversed.
        Do("wait 0.1", "tap");
        Assert.Equal(-1, body.gravityScale);
        Do("wait 0.5");
        // By 0.6 s after the flip the player is above y = 1, on the ceiling, and the next tap
        // restores gravityScale 1.
        Assert.True(player.transform.position.y > 1);
        Do("tap");
        Assert.Equal(1, body.gravityScale);
    }

    [Fact]
    public void An_obstacle_that_passes_the_player_scores_one_and_goes_back_to_the_pool()
    {
        StartRun(1);
        Do("wait 1.3");
        var enemy = Find<Enemy>();
        var score = Find<GameController>().score;
        // Three objects are pooled at 1.3 s; once the first obstacle passes and is switched off,
        // the pool holds four.
        Assert.Equal(3, Spawn.Instancie.enemyObjects.Count);
        Assert.Equal("0", score.text);
        // Between 1.3 s and 2.0 s the obstacle passes the player and the score becomes 1; by 2.5 s
        // it is deactivated.
        Do("wait 0.7");
        Assert.Equal("1", score.text);
        Do("wait 0.5");
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(4, Spawn.Instancie.enemyObjects.Count);
    }

    [Fact]
    public void A_crash_ends_the_run_and_a_new_best_is_saved_shown_and_reported()
    {
        // The lanes are captured before StartRun, which cuts the list down to lane 1, so lane 0
        // can be put back later.
        var lanes = Spawn.Instancie.spawnPoints;
        StartRun(1);
        // 3.5 s of ceiling-only obstacles pass over the player and score 2; switching the spawn to
        // lane 0, the floor, makes the next obstacle hit.
        Do("wait 3.5");
        Spawn.Instancie.spawnPoints = new[] { lanes[0] };
        Do("wait 1.5");
        // Within 1.5 s the crash has stopped obstacle movement and shown the dead text, but the
        // state stays GAMEPLAY; GAMEOVER comes in the following second.
        Assert.False(Enemy.movement);
        Assert.True(Player.Instancie.deadTextObject.activeSelf);
        Assert.Contains("sound: crash", Said);
        Assert.Equal(GameStates.GAMEPLAY, GameController.gameState);
        Do("wait 1");
        var gameOver = Find<GameOverController>();
        Assert.Equal(GameStates.GAMEOVER, GameController.gameState);
        Assert.Equal("2", gameOver.scoreText.text);
        // Saves are deleted at launch, so 2 beats no best: it is saved, shown with a space here
        // and without one in the menu, reported to the leaderboard, and achievement 1 is unlocked
        // but not 2.
        Assert.Equal("BEST: 2", gameOver.bestScoreText.text);
        Assert.Equal(2, Pref("Score"));
        Assert.Equal("BEST:2", Find<MenuController>().bestScore.text);
        Assert.Contains("score 2 reported to YOUR_LEADERBOARD_ID", Said);
        Assert.Contains("YOUR_ACHIEVEMENT_ID_1", Said);
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_2", Said);
        // After the game over the run is reset: energy 100, player x -2.5, pool back to 4.
        Assert.Equal(100, EnergySlider.currentEnergyPlayer);
        Assert.Equal(-2.5f, Player.Instancie.transform.position.x);
        Assert.Equal(4, Spawn.Instancie.enemyObjects.Count);
    }

    [Fact]
    public void Energy_drains_to_an_alarm_and_rising_fog_that_ends_the_run_once()
    {
        StartRun(1);
        // 14.6 s of draining reaches the alarm and starts the fog; within 3 more seconds the fog
        // ends the run, and a GameOverCount of 1 shows it ended it only once.
        Do("wait 14.6");
        Assert.True(Niebla.iniciarNeblina);
        Assert.Contains("sound: fog alarm", Said);
        Do("wait 3");
        Assert.Equal(GameStates.GAMEOVER, GameController.gameState);
        Assert.Equal(1, Pref("GameOverCount"));
    }

    [Fact]
    public void A_diamond_pickup_adds_its_value_shows_plus_one_and_updates_both_labels()
    {
        StartRun(1);
        Do("wait 2.3");
        // Waiting 2.3 s lets a Diamond appear; TakePickup moves it onto the player and runs 0.1 s
        // so the pickup registers.
        TakePickup(Find<Diamond>().gameObject);
        var count = Find<DiamondCount>();
        Assert.Equal(1, Pref("Diamonds"));
        // From no diamonds one pickup makes 1; the select screen shows it against 100, the price
        // of a locked character.
        Assert.Equal("1 / 100", count.selectCharacterDiamondLabel.text);
        Assert.Equal("1", count.informationDiamondLabel.text);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType(typeof(Text)), text => ((Text)text).text == "+1");
    }

    [Fact]
    public void A_locked_character_is_bought_for_100_diamonds_and_becomes_the_players()
    {
        Save("Diamonds", 100);
        Launch(keepSaves: true);
        Do("click GameController ChangeScene 3", "wait 0.5");
        var buttons = UnityEngine.Object.FindObjectsOfType(typeof(CharacterButton)).Cast<CharacterButton>();
        // The first character is unlocked and the other two locked.
        Assert.Equal(new[] { 0, 1, 1 }, buttons.Select(b => b.Locked));
        Do("click CharacterButton#2 SelectCharacter");
        Assert.Equal(0, Pref("Diamonds"));
        // GetInt with default 1 is used because Pref's default 0 would also pass if the key had
        // never been written; the 0 must come from the purchase.
        Assert.Equal(0, PlayerPrefs.GetInt("Ninja", 1));
        Assert.Equal(1, Pref("characterPlayer"));
        Assert.Contains("sound: unlock", Said);
        Assert.Equal("ninja", Find<MenuController>().currentCharacter.sprite.name);
        // Entering scene 1 for a run carries the bought character to the player's sprite.
        Do("click GameController ChangeScene 1", "wait 0.3");
        Assert.Equal("ninja", Player.Instancie.mySprite.sprite.name);
    }

    [Fact]
    public void The_third_game_over_offers_a_video_that_gives_20_diamonds()
    {
        // With VideoCount saved at 2 the crash shows the video button; watching it gives 20
        // diamonds from none and hides the button.
        Save("VideoCount", 2);
        Crash();
        var video = Find<GameOverController>().earnDiamondsVideoButton;
        Assert.True(video.activeSelf);
        Do("click GameOverController ShowVideoAd");
        Assert.Equal(20, Pref("Diamonds"));
        Assert.False(video.activeSelf);
    }

    [Fact]
    public void Ads_start_with_a_bottom_banner_unless_they_were_removed()
    {
        // The constructor's launch already started ads with a bottom banner; the integration
        // button opens the mediation test suite.
        Assert.Contains("Heyzap started", Said);
        Assert.Contains("banner ad shown at the bottom", Said);
        Do("click GameOverController TestIntegrationsHeyzap");
        Assert.Contains("mediation test suite opened", Said);
        Save("remove_ads_succes", 1);
        // Each Launch gives Said a fresh writer, so the absent lines below mean this launch, with
        // the purchase saved, started no ads.
        Launch(keepSaves: true);
        Assert.True(AdsController.removeAdsOwned);
        Assert.DoesNotContain("Heyzap started", Said);
        Assert.DoesNotContain("banner ad shown", Said);
    }

    [Fact]
    public void Remove_ads_is_declined_by_the_store_and_applied_once_paid()
    {
        // The store declines the click's purchase and nothing is saved; UnityPurchasing.Pay then
        // completes it, saving the flag, marking ads removed and hiding the banner.
        Do("click Purchaser BuyNoConsumable");
        Assert.Contains("PurchaseFailureReason: PaymentDeclined", Said);
        Assert.Equal(0, Pref("remove_ads_succes"));
        Assert.False(AdsController.removeAdsOwned);
        UnityPurchasing.Pay("remove_ads");
        Assert.Equal(1, Pref("remove_ads_succes"));
        Assert.True(AdsController.removeAdsOwned);
        Assert.Contains("banner ad hidden", Said);
        Do("click Purchaser RestorePurchases");
        // Restore is refused because Application.platform is always Android in these runs.
        Assert.Contains("Not supported on this platform. Current = Android", Said);
    }

    [Fact]
    public void Play_Games_signs_in_at_start_and_its_buttons_open_the_leaderboard_and_achievements()
    {
        // Play Games is signed in by launch alone; each button prints what it opened.
        Assert.True(Social.localUser.authenticated);
        Do("click GameController ShowLeaderBoardButton", "click GameController ShowArchivements");
        Assert.Contains("leaderboard UI opened for YOUR_LEADERBOARD_ID", Said);
        Assert.Contains("achievements UI opened", Said);
    }

    [Fact]
    public void Review_opens_the_second_review_link()
    {
        Do("click GameController ReviewApp");
        // Application.platform is Android here, which picks the review link checked.
        Assert.Contains("open URL: https://example.com/review/android", Said);
    }

    [Fact]
    public void The_camera_fits_640_pixels_the_background_takes_a_listed_colour_and_the_shake_restores()
    {
        var camera = Find<Camera>();
        // 640 wide on the 720 x 1280 screen is 640 x 1280 / 720 ≈ 1137.8, rounded to 1138 tall;
        // divided by 100 and halved that is 5.69.
        Assert.Equal(1138 / 100f / 2, camera.orthographicSize);
        var background = Find<RandColor>();
        Assert.Contains(background.GetComponent<SpriteRenderer>().color, background.backgroundColors);
        var rest = camera.transform.position;
        // 0.1 s into the shake the camera has moved; at 0.4 s, past both arguments, it is back
        // exactly at rest.
        Find<CameraShake>().Shake(0.08f, 0.35f);
        Do("wait 0.1");
        Assert.NotEqual(rest, camera.transform.position);
        Do("wait 0.3");
        Assert.Equal(rest, camera.transform.position);
    }
}
