// The game's two scenes, built in code in place of Unity's scene files: scene 0 is the loading screen,
// scene 1 the game. Sprites and sounds are blank placeholders that only carry a name.
using System.Collections.Generic;
using CompleteProject;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    const int FloorLayer = 8;

    public static void Register()
    {
        SceneManager.Register(0, () => Make("Loading").AddComponent<LoadLevelASync>());
        SceneManager.Register(1, Game);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.SetParent(parent.transform, false);
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static BoxCollider2D Box(GameObject owner, float width, float height, bool trigger = false)
    {
        var box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static T Named<T>(string name) where T : Object, new() => new T { name = name };

    static void Game()
    {
        // The scripts that other screens reach through Instancie sit on an object that is always active.
        var manager = Make("GameManager");
        var cameraObject = Make("Main Camera");
        cameraObject.transform.position = new Vector3(0, 0, -10);
        var shake = cameraObject.AddComponent<CameraShake>();
        shake.mainCam = cameraObject.AddComponent<Camera>();
        shake.restoreCamPos = cameraObject.transform.position;
        cameraObject.AddComponent<ScaleWidthCamera>();

        var background = Make("Background");
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<RandColor>().backgroundColors = new[] { new Color(0.2f, 0.6f, 0.9f), new Color(0.9f, 0.4f, 0.3f), new Color(0.3f, 0.8f, 0.5f) };

        var audio = Make("Audio");
        audio.AddComponent<AudioSource>();
        var sounds = audio.AddComponent<AudioController>();

        // The screens: every object tagged for one is active at load, as GameController.FindObjects needs.
        var canvas = Make("Canvas");
        var fade = Make("Fade", canvas);
        var fadeImage = fade.AddComponent<Image>();
        fadeImage.enabled = false;

        var menuScreen = Make("MainMenuUI", canvas, "MainMenu");
        var bestOnMenu = Label("Best", menuScreen);
        var currentCharacter = Make("Character", menuScreen).AddComponent<Image>();

        var playScreen = Make("GamePlayUI", canvas, "GamePlay");
        var score = Label("Score", playScreen);
        var deadText = Label("Dead", playScreen, "YOU CRASHED").gameObject;
        deadText.SetActive(false);
        var energyBar = Make("Energy", playScreen);
        var energySlider = energyBar.AddComponent<EnergySlider>();
        energySlider.sliderEnergy = energyBar.AddComponent<Slider>();
        energySlider.fillImage = Make("Fill", energyBar).AddComponent<Image>();
        energySlider.fullEnergyColor = new Color(0.2f, 0.9f, 0.2f);
        energySlider.zeroEnergyColor = new Color(0.9f, 0.2f, 0.2f);
        energySlider.audioController = energyBar.AddComponent<AudioSource>();
        energySlider.nieblaAlarm = Named<AudioClip>("fog alarm");

        var overScreen = Make("GameOverUI", canvas, "GameOver");
        var gameOver = manager.AddComponent<GameOverController>();
        gameOver.scoreText = Label("Score", overScreen);
        gameOver.bestScoreText = Label("Best", overScreen);
        gameOver.currentDiamondsLabel = Label("Diamonds", overScreen);
        gameOver.earnDiamondsVideoButton = Label("VideoButton", overScreen, "WATCH A VIDEO: +20 DIAMONDS").gameObject;
        gameOver.unlockNewCharacterButton = Label("UnlockButton", overScreen, "NEW CHARACTER").gameObject;
        gameOver.giftButton = Label("GiftButton", overScreen, "OPEN YOUR GIFT").gameObject;
        gameOver.giftResultImagen = Make("GiftResult", overScreen);
        gameOver.giftResultImagen.AddComponent<Image>();
        gameOver.giftResultText = Label("GiftText", gameOver.giftResultImagen);
        gameOver.giftResultImagen.SetActive(false);
        gameOver.valuesGifts = new[] { 5, 10, 20 };

        var selectScreen = Make("SelectCharacterUI", canvas, "SelectCharacter");
        var content = Make("Content", selectScreen);
        var informationScreen = Make("InformationUI", canvas, "Information");
        var diamondCount = manager.AddComponent<DiamondCount>();
        diamondCount.selectCharacterDiamondLabel = Label("Diamonds", selectScreen);
        diamondCount.informationDiamondLabel = Label("Diamonds", informationScreen);

        var menu = manager.AddComponent<MenuController>();
        menu.bestScore = bestOnMenu;
        menu.currentCharacter = currentCharacter;

        // The character list: a button prefab with its icon, sprite and locked images.
        var buttonPrefab = Engine.Prefab(Make("CharacterButton"));
        var button = buttonPrefab.AddComponent<CharacterButton>();
        button.characterIcon = Make("Icon", buttonPrefab);
        button.characterIcon.AddComponent<Text>().text = "UNLOCKED";
        var spriteObject = new GameObject("Sprite", typeof(RectTransform));
        spriteObject.transform.SetParent(button.characterIcon.transform, false);
        button.characterSprite = spriteObject.AddComponent<Image>();
        button.lockedImage = Make("Locked", buttonPrefab);
        button.lockedImage.AddComponent<Image>();
        button.lockedImage.AddComponent<Text>().text = "LOCKED";
        button.unlockNewSound = Named<AudioClip>("unlock");
        button.lockedSound = Named<AudioClip>("locked");
        button.selectCharacter = Named<AudioClip>("select");
        var characters = manager.AddComponent<CreateCharacterList>();
        characters.characterButton = buttonPrefab;
        characters.contentPanel = content.transform;
        characters.itemList = new List<Item>
        {
            new Item { Name = "Runner", Number = 0, characterImagen = Named<Sprite>("runner"), Locked = 0, sizeX = 100, sizeY = 100 },
            new Item { Name = "Ninja", Number = 1, characterImagen = Named<Sprite>("ninja"), Locked = 1, sizeX = 100, sizeY = 100 },
            new Item { Name = "Robot", Number = 2, characterImagen = Named<Sprite>("robot"), Locked = 1, sizeX = 100, sizeY = 120,
                useSocialToUnlock = true, socialUrl = "https://example.com/follow-us", socialIcon = Named<Sprite>("follow us") },
        };

        // The world: a floor and a ceiling, the fog and the player, shown with the gameplay screen.
        var world = Make("World", null, "GamePlay");
        foreach (var wall in new[] { Make("Floor", world, "Floor", 0, -2.5f), Make("Ceiling", world, "Floor", 0, 2.5f) })
        {
            wall.layer = FloorLayer;
            Box(wall, 20, 1);
        }

        var fog = Make("Fog", world);
        var niebla = fog.AddComponent<Niebla>();
        niebla.niebla = fog.AddComponent<SpriteRenderer>();
        niebla.niebla.color = new Color(1, 1, 1, 0);
        niebla.niebla.enabled = false;
        niebla.myAudioSource = fog.AddComponent<AudioSource>();

        var playerObject = Make("Player", world, "Player", -2.5f, -1.7f);
        playerObject.AddComponent<Rigidbody2D>();
        Box(playerObject, 0.6f, 0.6f);
        var player = playerObject.AddComponent<Player>();
        player.mySprite = playerObject.AddComponent<SpriteRenderer>();
        player.animatorController = playerObject.AddComponent<Animator>();
        player.particlesTop = Make("ParticlesTop", playerObject).AddComponent<ParticleSystem>();
        player.particlesDown = Make("ParticlesDown", playerObject).AddComponent<ParticleSystem>();
        player.checkFloor = Make("CheckFloor", playerObject).transform;
        player.radius = 0.35f;
        player.mask = 1 << FloorLayer;
        player.startPositionPlayer = Make("PlayerStart", x: -2.5f, y: -1.7f).transform;
        player.deadTextObject = deadText;
        player.jumpSFX = Named<AudioClip>("jump");
        player.normalForce = 5;
        player.reverseForce = -5;
        player.speed = 2.5f;

        var game = manager.AddComponent<GameController>();
        game.score = score;
        game.fadeImagen = fadeImage;
        game.animationFade = fade.AddComponent<Animator>();
        game.energySlider = energySlider;
        game.player = player;
        game.niebla = niebla;
        game.reviewURLS = new[] { "https://example.com/review/ios", "https://example.com/review/android" };
        manager.AddComponent<GameProperties>();
        manager.AddComponent<AdsController>();
        manager.AddComponent<HeyZapAdsController>();
        manager.AddComponent<Purchaser>();

        // Obstacles: a pool of enemies that come in along the floor or the ceiling.
        var spawn = manager.AddComponent<Spawn>();
        spawn.firstTime = 1;
        spawn.distanceTime = 1.5f;
        spawn.spawnPoints = new[] { Make("SpawnBottom", x: 4, y: -1.6f).transform, Make("SpawnTop", x: 4, y: 1.6f).transform };
        spawn.enemyObjects = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            var enemyObject = Make("Enemy", x: 6);
            Box(enemyObject, 0.6f, 0.8f);
            var enemy = enemyObject.AddComponent<Enemy>();
            enemy.restorePosition = new Vector2(6, 0);
            enemy.niebla = niebla;
            enemy.cameraShake = shake;
            enemy.audioController = sounds;
            enemy.collisionSFX = Named<AudioClip>("crash");
            enemyObject.SetActive(false);
            spawn.enemyObjects.Add(enemyObject);
        }

        // Pickups fly in at mid height, where the player passes while flipping; each shows a text when taken.
        var countText = Engine.Prefab(Make("CountText"));
        var popup = countText.AddComponent<CountText>();
        popup.text = countText.AddComponent<Text>();
        popup.text.color = new Color(0.3f, 0.8f, 1);
        popup.animationText = countText.AddComponent<Animator>();

        var spawnEnergy = manager.AddComponent<SpawnEnergy>();
        spawnEnergy.time = 3;
        spawnEnergy.repeatRate = 5;
        spawnEnergy.energyObject = new List<GameObject>();
        var spawnDiamond = manager.AddComponent<SpawnDiamond>();
        spawnDiamond.time = 2;
        spawnDiamond.repeatRate = 4;
        spawnDiamond.diamondObject = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            var energyObject = Make("EnergyPickup", x: 4);
            Box(energyObject, 0.8f, 0.8f, true);
            var energy = energyObject.AddComponent<Energy>();
            energy.CollectItemText = countText;
            energy.EnergyValue = 100;
            energy.canvasParentText = canvas.transform;
            energy.pickUpEnergy = Named<AudioClip>("energy");
            energy.audioController = sounds;
            energyObject.SetActive(false);
            spawnEnergy.energyObject.Add(energyObject);

            var diamondObject = Make("DiamondPickup", x: 4);
            Box(diamondObject, 0.8f, 0.8f, true);
            var diamond = diamondObject.AddComponent<Diamond>();
            diamond.textObject = countText;
            diamond.valueForDiamond = 1;
            diamond.canvasParentText = canvas.transform;
            diamond.pickUpDiamond = Named<AudioClip>("diamond");
            diamond.audioController = sounds;
            diamondObject.SetActive(false);
            spawnDiamond.diamondObject.Add(diamondObject);
        }
    }
}
