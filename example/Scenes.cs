using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes that Unity's editor would hold, one builder each: the objects, names, tags,
/// components and inspector values that the game's scripts look up. Art is a blank placeholder
/// and sounds are silent clips with a length. Prefabs wait under an inactive "Prefabs" object.
/// </summary>
public static class Scenes {

    public static void Register() {
        Engine.RegisterScene("SCN0-Intro", Intro);
        Engine.RegisterScene("SCN1-LanguageChooser", LanguageChooser);
        Engine.RegisterScene("SCN2-Menu", Menu);
        Engine.RegisterScene("SCN3-Play", Play);
        Engine.RegisterScene("SCN4-Howto", HowTo);
        Engine.RegisterScene("SCN5-Settings", Settings);
        Engine.RegisterScene("SCN6-Credits", Credits);
        Engine.RegisterScene("SCN7-Scores", Scores);
        Engine.RegisterScene("SCN8-Quit", Quit);
    }

    // ------------------------------------------------------------------ helpers

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
        var go = new GameObject(name);
        if (parent != null) {
            go.transform.SetParent(parent.transform, false);
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Inactive(GameObject go) {
        go.SetActive(false);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "") {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject ButtonObject(string name, GameObject parent, string label = "") {
        GameObject go = Make(name, parent);
        go.AddComponent<Button>();
        Label("Text", go, label);
        return go;
    }

    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    static AudioSource Sound(GameObject go, float seconds = 0.5f) {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Clip(go.name, seconds);
        return source;
    }

    static void Box(GameObject go, float width, float height) => go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);

    /// <summary>Nine fruit prefabs; falling ones have a body and a collider.</summary>
    static List<GameObject> Fruits(GameObject prefabs, string prefix, bool falling, string tag = "Untagged") {
        var fruits = new List<GameObject>();
        for (int i = 0; i < 9; i++) {
            GameObject fruit = Make(prefix + i, prefabs);
            fruit.tag = tag;
            fruit.AddComponent<SpriteRenderer>();
            if (falling) {
                fruit.AddComponent<Rigidbody2D>();
                Box(fruit, 0.4f, 0.4f);
            }
            fruits.Add(fruit);
        }
        return fruits;
    }

    static void Children(GameObject parent, params string[] names) {
        foreach (string name in names) {
            Make(name, parent);
        }
    }

    // ------------------------------------------------------------------ SCN0-Intro

    static void Intro() {
        GameObject manager = Make("GameManager");
        manager.AddComponent<StateManager>();
        manager.AddComponent<GameData>();

        Make("Sky").AddComponent<SkyMovementIntro>();
        Make("root");

        GameObject spawners = Make("ObjectSpawners");
        GameObject left = Make("LeftSpawns", spawners), right = Make("RightSpawns", spawners);
        Make("Left0", left, -12.3f, -2f);
        Make("Left1", left, -12.3f, 0f);
        Make("Right0", right, 12.3f, -2f);
        Make("Right1", right, 12.3f, 0f);

        GameObject prefabs = Inactive(Make("Prefabs"));

        GameObject cart = Make("Cart", prefabs);
        Children(cart, "Box", "Wheel");
        CartIntroMovement cartMovement = cart.AddComponent<CartIntroMovement>();
        cartMovement.thisLeftSpawnVectors = new List<Vector3>();
        cartMovement.thisRightSpawnVectors = new List<Vector3>();

        GameObject[] letters = { Make("LetterEre", prefabs), Make("LetterEfe", prefabs) };
        foreach (GameObject letter in letters) {
            letter.AddComponent<SpriteRenderer>();
            LetterMovement movement = letter.AddComponent<LetterMovement>();
            movement.thisLeftSpawnVectors = new List<Vector3>();
            movement.thisRightSpawnVectors = new List<Vector3>();
            letter.AddComponent<LetterDance>();
        }

        GameObject player = Make("IntroPlayer", prefabs);
        player.tag = "IntroPlayer";
        GameObject playerCart = Make("PlayerCart", player);
        Children(playerCart, "Box", "Wheel", "PlusOne");
        Children(player, "BodyCheap", "BodyExpensive", "RightArm", "LeftArm");
        Inactive(Make("CardboardFront", player));
        player.AddComponent<Animator>();
        Sound(player, 2f);
        PlayerIntroMovement playerMovement = player.AddComponent<PlayerIntroMovement>();
        playerMovement.thisLeftSpawnVectors = new List<Vector3>();
        playerMovement.thisRightSpawnVectors = new List<Vector3>();

        GameObject thrower = Inactive(Make("FruitThrower", null, 0, 6));
        Box(thrower, 16, 1);
        Sound(thrower, 3f);
        thrower.AddComponent<IntroFruitSpawner>().myFruits = Fruits(prefabs, "IntroFruit", true);

        GameObject gameName = Inactive(Make("GameName", null, 0, 8, 3));
        GameObject message = Inactive(Make("Message", gameName));
        Label("MessageText", message);
        ButtonObject("Continue", message, "Continue");
        gameName.AddComponent<NameMovement>();

        IntroManager intro = Make("IntroManager").AddComponent<IntroManager>();
        intro.thisSpawnPoints = spawners;
        intro.thisLeftSpawnVectors = new List<Vector3>();
        intro.thisRightSpawnVectors = new List<Vector3>();
        intro.thisCart = cart;
        intro.thisEre = letters[0];
        intro.thisEfe = letters[1];
        intro.thisPlayer = player;
        intro.thisGameName = gameName;
        intro.thisFruitSpawner = thrower;
    }

    // ------------------------------------------------------------------ SCN1-LanguageChooser

    static void LanguageChooser() {
        GameObject root = Make("root");
        Make("Background", root);
        GameObject chooser = Inactive(Make("LanguageChooser", root));
        ButtonObject("ButtonEnglish", chooser);
        ButtonObject("ButtonChinese", chooser);
        Label("NoticeEnglish", chooser);
        Label("NoticeChinese", chooser);
        chooser.AddComponent<LanguageSelector>();
        Inactive(Make("Loading", root));

        Make("LanguageManager").AddComponent<LanguageManager>();

        GameObject prefabs = Inactive(Make("Prefabs"));
        GameObject thrower = Make("FruitThrower", null, 0, 6);
        Box(thrower, 16, 1);
        thrower.AddComponent<IntroFruitSpawnerLanguage>().myFruits = Fruits(prefabs, "Fruit", true);
        GameObject killer = Make("FruitKiller", thrower, 0, -14);
        Box(killer, 40, 1);
        killer.AddComponent<FruitKillerLanguage>();
    }

    // ------------------------------------------------------------------ SCN2-Menu

    static void Menu() {
        Make("Sky").AddComponent<SkyMovementInMenus>();

        GameObject prefabs = Inactive(Make("Prefabs"));
        var clouds = new List<GameObject>();
        for (int i = 0; i < 9; i++) {
            GameObject cloud = Make("Cloud" + i, prefabs);
            cloud.AddComponent<SpriteRenderer>();
            cloud.AddComponent<CloudMovement>();
            clouds.Add(cloud);
        }
        Make("MenuCloudThrower", null, -12, 3).AddComponent<MenuCloudThrower>().thisClouds = clouds;

        // Child 0 is the title; the buttons' names end in their menu index.
        GameObject menu = Make("MainMenuManager");
        Label("MenuTitle", menu);
        for (int i = 0; i < 6; i++) {
            GameObject button = ButtonObject("MenuButton" + i, menu);
            button.AddComponent<MainMenuButtonManager>();
            button.AddComponent<MainMenuButtonDance>();
        }
        menu.AddComponent<MainMenuManager>();
    }

    // ------------------------------------------------------------------ SCN3-Play

    // The fruit thrower stands over the player's start and is narrower than the cart, so a player
    // who stands still catches what falls; the head is off to the side, behind the cart.
    static void Play() {
        GameObject prefabs = Inactive(Make("Prefabs"));
        GameObject camera = Make("Main Camera", null, 0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();

        GameObject sky = Make("SkyLocator");
        Children(sky, "SkyDay", "SkyNight");
        sky.AddComponent<PlaySkyManager>();
        GameObject astro = Make("AstroLocator");
        GameObject sun = Make("Sun", astro, -6, 4), moon = Make("Moon", astro, 6, 4);
        Children(sun, "SunBody", "SunRays");
        Children(moon, "MoonFace");
        astro.AddComponent<PlayAstroManager>();

        Background();
        GameObject sea = Make("Sea", null, 0, -4);
        Make("Boat", sea, 0, 0.5f);
        Make("Waves1", sea, -6.2f);
        Make("Waves2", sea, 4.7f);
        sea.AddComponent<SeaMovement>();

        GameObject chof = Make("Chof", prefabs);
        chof.AddComponent<SpriteRenderer>();
        GameObject floor = Make("Floor", null, 0, -5.5f);
        Box(floor, 40, 1);
        Sound(floor, 0.3f);
        floor.AddComponent<PlayFloorKillFruits>().myFruitChof = chof;

        List<GameObject> panelFruits = Fruits(prefabs, "PanelFruit", false);
        GameObject thrower = Make("FruitThrower", prefabs);
        thrower.tag = "PlayFruitThrower";
        Box(thrower, 1.5f, 1);
        thrower.AddComponent<PlayFruitSpawner>().myFruits = Fruits(prefabs, "Fruit", true, "Fruit");

        GameObject levelManager = Make("LevelManager");
        Make("LevelNumberHolder", levelManager);
        Make("LevelInfoHolder", levelManager);
        Make("FruitThrowerLocator", levelManager, 0, 5);
        GameObject dialog = Inactive(Make("ContinueDialog", levelManager, 0, 1));
        Sound(dialog, 1f);
        Label("ContinueText", dialog);
        Make("PLayerLocator", null, 0, -3);

        PlayLevelManager manager = levelManager.AddComponent<PlayLevelManager>();
        manager.myPlayer = Player(prefabs, chof);
        manager.myFruitThrower = thrower;
        manager.myPanelLevelNumber = LevelNumberPanel(prefabs, panelFruits);
        manager.myPanelLevelInfo = LevelInfoPanel(prefabs, panelFruits);
        manager.endGame = EndGameScreen();
        Pause(camera);
    }

    static void Background() {
        GameObject background = Make("Background");
        Make("LightHouse", background, 8, 0).AddComponent<LightHouseRotation>();
        GameObject place = Make("LandscapePlace", background, 0, -0.4f);
        place.AddComponent<SpriteRenderer>();
        Make("Etna", place, -5, -1);
        Make("Ancient", place);
        GameObject pyramids = Make("Pyramids", place);
        Children(place, "DesertHouse", "IcelandCabin");

        GameObject crab = Inactive(Make("Crab", pyramids, 0, -2));
        crab.AddComponent<NPCCrabMovement>();
        GameObject sheep = Inactive(Make("Sheep", pyramids, 5, -1));
        Make("SheepSprite", sheep).AddComponent<SpriteRenderer>();
        sheep.AddComponent<AudioSource>();
        sheep.AddComponent<NPCSheepMovement>().myAudioClip = Clip("Bleat", 0.5f);
        GameObject rabbit = Inactive(Make("Rabbit", pyramids, -4, -1));
        Make("RabbitSprite", rabbit).AddComponent<SpriteRenderer>();
        rabbit.AddComponent<NPCRabbitMovement>();

        var landscapes = new List<Sprite>();
        for (int i = 1; i <= 9; i++) {
            landscapes.Add(new Sprite { name = "Landscape" + i });
        }
        background.AddComponent<PlayBackgroundManager>().thisLandscapes = landscapes;
        background.AddComponent<PlayLandscapeMovement>();
    }

    // Children as the scripts read them: 3 cart, 5 smokes, 6 the catcher, 7 the effects.
    static GameObject Player(GameObject prefabs, GameObject chof) {
        GameObject player = Make("Player", prefabs);
        player.tag = "Player";
        player.transform.localScale = new Vector3(0.4f, 0.4f, 1);
        player.AddComponent<Animator>();
        Children(player, "Body", "Arms", "Legs");

        GameObject cart = Make("Cart", player, 0, -0.5f);
        Make("Box", cart);
        GameObject wheel = Make("Wheel", cart);
        Sound(wheel);
        wheel.AddComponent<WheelMovement>();
        cart.AddComponent<PlayCartMovement>();

        GameObject head = Make("Head", player, -5, 2);
        head.AddComponent<CircleCollider2D>().size = new Vector2(4, 2);
        Sound(head, 0.3f);
        head.AddComponent<HeadHitsFruit>().myFruitChof = chof;

        GameObject smokes = Inactive(Make("Smokes", player));
        Children(smokes, "WheelSmoke", "FeetSmoke");
        smokes.AddComponent<PlayersSmokes>();

        GameObject catcher = Make("GrabFruits", player);
        catcher.AddComponent<PolygonCollider2D>().size = new Vector2(5, 1);
        Sound(catcher, 0.3f);
        catcher.AddComponent<GrabFruits>();

        GameObject effects = Make("Effects", player);
        foreach (string name in new[] { "Stars", "Fly", "Butterfly" }) {
            GameObject effect = Make(name, effects);
            effect.AddComponent<ParticleSystem>();
            Sound(effect, 0.3f);
        }

        player.AddComponent<PlayerInGame>();
        player.AddComponent<PlayRunAnimManager>();
        return player;
    }

    static GameObject LevelNumberPanel(GameObject prefabs, List<GameObject> fruits) {
        GameObject panel = Make("PanelLevelNumber", prefabs, 0, 10);
        panel.tag = "PanelLevelNumber";
        GameObject content = Make("Content", panel);
        Label("LevelText", content);
        GameObject grab = Make("Grab", content);
        grab.AddComponent<Text>();
        Make("FruitSlot", grab, 1.5f);
        GameObject digits = Make("Digits", panel);
        for (int i = 1; i <= 9; i++) {
            Inactive(Make("Digit" + i, digits)).AddComponent<SpriteRenderer>();
        }
        panel.AddComponent<AudioSource>();
        PlayLevelPanel levelPanel = panel.AddComponent<PlayLevelPanel>();
        levelPanel.theFruits = fruits;
        levelPanel.myLevelNumbers = new List<Sprite>();
        levelPanel.mySoundIn = Clip("PanelIn", 0.5f);
        levelPanel.mySoundOut = Clip("PanelOut", 0.5f);
        return panel;
    }

    // The score sum: level fruits + grabbed fruits = total, with a row of slots each.
    static GameObject LevelInfoPanel(GameObject prefabs, List<GameObject> fruits) {
        GameObject panel = Make("PanelLevelInfo", prefabs, -11, 0);
        panel.tag = "PanelLevelInfo";
        Label("LevelTitle", panel);
        Make("Signs", panel);
        GameObject slots = Make("Slots", panel);
        string[] rows = { "LevelFruits", "GrabbedFruits", "TotalFruits" };
        for (int row = 0; row < 3; row++) {
            GameObject slotRow = Make(rows[row], slots, 0, 2 - 2 * row);
            for (int i = 0; i < (row == 2 ? 18 : 9); i++) {
                Make("Slot" + i, slotRow, 0.3f * i);
            }
        }
        GameObject numbers = Make("Numbers", panel);
        Label("LevelNumber", numbers);
        Label("GrabbedNumber", numbers);
        Label("TotalNumber", numbers);
        panel.AddComponent<PlayLGamePanel>();
        panel.AddComponent<PlayScoreManager>().panelFruits = fruits;
        return panel;
    }

    static GameObject EndGameScreen() {
        GameObject end = Inactive(Make("EndGameScreen"));
        GameObject gameOver = Make("GameOverPanel", end);
        for (int i = 0; i < 8; i++) {
            Make("GameOverLetter" + i, gameOver);
        }
        Label("GameOverText", Make("GameOverChinese", gameOver));
        Make("Decoration", end);
        GameObject nameField = Make("PlayerNameInput", end);
        Label("Prompt", nameField);
        InputField input = nameField.AddComponent<InputField>();
        ButtonObject("Continue", Inactive(Make("ContinueHolder", end)));
        end.AddComponent<AudioSource>();
        EndGameManager manager = end.AddComponent<EndGameManager>();
        manager.playerInput = input;
        manager.myAudioClip = Clip("GameOver", 2f);
        return end;
    }

    static void Pause(GameObject camera) {
        GameObject pause = Make("PauseManager");
        GameObject panel = Inactive(Make("PausePanel", pause));
        PauseManager manager = pause.AddComponent<PauseManager>();
        manager.mainCamera = camera.GetComponent<Camera>();
        manager.pauseContinue = ButtonObject("PauseContinue", panel, "Continue").GetComponent<Button>();
        manager.pauseQuit = ButtonObject("PauseQuit", panel, "Quit").GetComponent<Button>();
    }

    // ------------------------------------------------------------------ SCN4-Howto

    static void HowTo() {
        GameObject howTo = Make("HowToPlayManager");
        Label("HowToTitle", howTo);
        ButtonObject("BackButton", howTo);
        Label("InstructionsText", Make("Instructions", howTo));
        GameObject signs = Make("Signs", howTo);
        for (int i = 0; i < 4; i++) {
            Label("Text", Make("Sign" + i, signs));
        }
        howTo.AddComponent<HowToPlayManager>();
    }

    // ------------------------------------------------------------------ SCN5-Settings

    static void Settings() {
        GameObject settings = Make("SettingsManager");
        Label("SettingsTitle", settings);
        ButtonObject("BackButton", settings);
        ToggleGroupObject("DifficultyGroup", settings, "DifficultyLabel", "ToggleEasy2", "ToggleEasy1", "ToggleEasy0");
        ToggleGroupObject("LanguageGroup", settings, "LanguageLabel", "ToggleEnglish", "ToggleChinese");
        Label("WindowSizeLabel", settings);
        settings.AddComponent<SettingsManager>();
    }

    // A group's child 1 is its label and its toggles follow; a toggle's child 1 is its label.
    static void ToggleGroupObject(string name, GameObject parent, string label, params string[] toggles) {
        GameObject holder = Make(name, parent);
        ToggleGroup group = holder.AddComponent<ToggleGroup>();
        Make("Background", holder);
        Label(label, holder);
        foreach (string toggleName in toggles) {
            GameObject toggle = Make(toggleName, holder);
            toggle.AddComponent<Toggle>().group = group;
            Make("Checkmark", toggle);
            Label("Label", toggle);
        }
    }

    // ------------------------------------------------------------------ SCN6-Credits

    static void Credits() {
        GameObject credits = Make("CreditsManager");
        Label("CreditsTitle", credits);
        ButtonObject("BackButton", credits);
        Label("CreditsText", Make("CreditsBody", credits));
        credits.AddComponent<CreditsManager>();
    }

    // ------------------------------------------------------------------ SCN7-Scores

    static void Scores() {
        GameObject scores = Make("ScoresManager");
        Label("ScoresTitle", scores);
        ButtonObject("BackButton", scores);
        GameObject list = Make("HighScoresList", scores);
        Label("HighScoresHeading", scores);
        scores.AddComponent<ScoresManager>();

        // Each row: Entry, holding the dancing name with its text, and a glass holder of six glasses.
        GameObject names = Make("NameList", list, 0, 2);
        for (int row = 0; row < 5; row++) {
            GameObject entry = Make("Entry", Make("Row" + row, names, 0, -row));
            GameObject name = Make("Name", entry);
            Label("NameText", name);
            name.AddComponent<ScoreNameDance>();
            GameObject glass = Make("Glass", entry, 3);
            for (int i = 0; i < 6; i++) {
                Inactive(Make("Glass" + i, glass)).AddComponent<SpriteRenderer>();
            }
            glass.AddComponent<ScoresFruitGlass>().myGlasses = new List<GameObject>();
        }
        list.AddComponent<HighScoresList>();
    }

    // ------------------------------------------------------------------ SCN8-Quit

    static void Quit() {
        Make("QuitDelayed").AddComponent<QuitDelayed>();
    }
}
