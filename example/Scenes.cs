// The host's part: the game's scenes built as code, as the engine's scene files would hold them.
// Starting and Loading hold the managers; Stage adds the game framework, the UI root with its
// panels, widgets and buttons, and the prefab templates kept outside the scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Prefab fills this list while Stage builds. The list is handed over and then cleared, so it
    /// is empty between scene builds.
    /// </summary>
    private static readonly List<GameObject> templates = new List<GameObject>();

    public static void Register(Host host)
    {
        // Starting and Loading build the same managers, and the object that Managers returns is
        // discarded.
        PlayerLoop.Register("Starting", () => Managers());
        PlayerLoop.Register("Loading", () => Managers());
        PlayerLoop.Register("Stage", () => Stage(host));
        PlayerLoop.Register("Components", Components);
    }

    // One object for each stand-alone script, for send, key, click and screen.
    private static void Components()
    {
        // Each stand-alone script gets its own named object, with the engine components placed
        // beside it here and its public fields set directly.
        Rotator rotator = new GameObject("rotator").AddComponent(typeof(Rotator)) as Rotator;
        rotator.guiSkin = new GUISkin();
        rotator.areaWidth = 200;
        rotator.areaHeight = 40;
        GameObject light = new GameObject("light");
        light.AddComponent(typeof(Light));
        light.AddComponent(typeof(pulsingLight));
        GameObject player = new GameObject("player");
        player.AddComponent(typeof(CharacterController));
        player.AddComponent(typeof(SidescrollControl2));
        GameObject camera = new GameObject("camera");
        camera.AddComponent(typeof(Camera));
        camera.AddComponent(typeof(SmoothZoomFollowCamera));
        camera.AddComponent(typeof(camAnim));
        GameObject animated = new GameObject("animated");
        ((Animation)animated.AddComponent(typeof(Animation))).AddClip("001", 1);
        animated.AddComponent(typeof(animationTester));
        fadeTexture fader = new GameObject("fader").AddComponent(typeof(fadeTexture)) as fadeTexture;
        // In the stub this texture is named "texture 1x1", which is how its draws appear on the
        // screen.
        fader.theTexture = new Texture2D(1, 1);
    }

    private static GameObject Managers()
    {
        // All managers sit on one object, so a SendMessage to it reaches every one of them.
        GameObject manager = new GameObject("GameManager");
        foreach (Type type in new[] { typeof(gameManager), typeof(gameData), typeof(IOManager), typeof(menuManager), typeof(characterManager),
                                      typeof(levelManager), typeof(storyManager), typeof(soundManager), typeof(GameCenterManager) })
            manager.AddComponent(type);
        ((gameManager)manager.GetComponent(typeof(gameManager))).gData = manager.GetComponent(typeof(gameData)) as gameData;
        return manager;
    }

    private static void Stage(Host host)
    {
        // Stage reuses the full manager set and adds gameFramework to the same object, so manager
        // messages also reach the framework.
        GameObject manager = Managers();
        gameManager gm = manager.GetComponent(typeof(gameManager)) as gameManager;
        gameFramework game = manager.AddComponent(typeof(gameFramework)) as gameFramework;
        gm.gFramework = game;

        GameObject root = new GameObject("UI Root");
        // Worked through: 2 / 640 = 0.003125, so a child's local position in pixels maps to world
        // units in which the screen is 2 high. That matches the UI camera's orthographicSize of 1,
        // which shows one unit on each side.
        root.transform.localScale = Vector3.one * (2f / Screen.height);
        gm.UICamera = Child(root, "UICamera", 0, 0);
        Camera uiCamera = gm.UICamera.AddComponent(typeof(Camera)) as Camera;
        uiCamera.orthographic = true;
        uiCamera.orthographicSize = 1;
        gm.mainCamera = new GameObject("mainCamera");
        gm.mainCamera.AddComponent(typeof(Camera));
        // Every index from 0 to 17 is filled below, out of order. Each button's index is its place
        // in io.inputsList.
        GameObject[] buttons = new GameObject[18];

        game.panelOpening = Child(root, "panelOpening", 0, 0);
        game.openingSprite = Sprite(game.panelOpening, "openingSprite", "Opening01", 0, 0);
        buttons[10] = Button(game.panelOpening, "btnSkip", "Button_Skip", 400, -270);

        game.panelMainMenu = Child(root, "panelMainMenu", 0, 0);
        game.menuSprite = Sprite(game.panelMainMenu, "menuSprite", "Menu_Background", 0, 0).gameObject;
        game.menuSprite.AddComponent(typeof(UIStretch));
        game.highScoreLabel = Label(game.panelMainMenu, "highScoreLabel", "", 0, 220);
        buttons[0] = Button(game.panelMainMenu, "btnStart", "Button_Start", 0, 40);
        buttons[1] = Button(game.panelMainMenu, "btnSound", "Button_SoundOn", -360, -250);
        game.soundMenuSprite = buttons[1].GetComponent(typeof(UISprite)) as UISprite;
        GameObject tutorialButton = Button(game.panelMainMenu, "btnTutorial", "Tutorial_LabelOn", 0, -80);
        game.tutorialSprite = tutorialButton.GetComponent(typeof(UISprite)) as UISprite;
        // The tutorial button is not in the buttons array. Its tap sends "tutorialSet" instead of
        // "inputPress".
        host.OnTap(tutorialButton, () => manager.SendMessage("tutorialSet"));
        buttons[17] = Button(game.panelMainMenu, "btnCalibrate", "Button_Calibrate", -240, -250);
        buttons[14] = game.gameCenter = Button(game.panelMainMenu, "gameCenter", "Button_GameCenter", -120, -250);
        buttons[11] = game.facebook = Button(game.panelMainMenu, "facebook", "Button_Facebook", 120, -250);
        buttons[3] = Button(game.panelMainMenu, "btnLink", "Button_Link", 240, -250);
        buttons[2] = Button(game.panelMainMenu, "btnFreeGame", "Button_FreeGame", 360, -250);
        game.linkURL = "https://example.com/link";
        game.freeGameURL = "https://example.com/free-game";
        game.facebookURL = "https://example.com/facebook";

        game.panelCalibrate = Child(root, "panelCalibrate", 0, 0);
        game.calibrateHead = Sprite(game.panelCalibrate, "calibrateHead", "Calibrate_Head", 0, 0).gameObject;
        buttons[15] = Button(game.panelCalibrate, "btnCalibrateBack", "Button_Back", -300, -250);
        buttons[16] = Button(game.panelCalibrate, "btnCalibrateSet", "Button_Set", 300, -250);

        game.panelTutorial = Child(root, "panelTutorial", 0, 0);
        Sprite(game.panelTutorial, "tutorialPage", "Tutorial_Page", 0, 0);
        // The whole tutorial panel is the tap target, so tapping anywhere on it sends
        // "tutorialPress".
        host.OnTap(game.panelTutorial, () => manager.SendMessage("tutorialPress"));

        game.panelStage = Child(root, "panelStage", 0, 0);
        GameObject background = Child(game.panelStage, "panelBackground", 0, 0);
        game.bgSprite1A = Sprite(background, "bgSprite1A", "Background01", 0, 0);
        game.bgSprite1B = Sprite(background, "bgSprite1B", "Background02", 0, 0);
        game.panelCharacter = Child(game.panelStage, "panelCharacter", 0, 0);
        game.panelGameObject = Child(game.panelStage, "panelGameObject", 0, 0);
        game.panelEffect = Child(game.panelStage, "panelEffect", 0, 0);

        game.panelGamePlay = Child(root, "panelGamePlay", 0, 0);
        game.scoreLabel = Label(game.panelGamePlay, "scoreLabel", "Score: 0", 0, 280);
        // Passing UIFilledSprite as the widget type makes the gauges report their fill on the
        // screen.
        game.lifeGauge = Sprite(game.panelGamePlay, "lifeGauge", "Gauge_Life", -330, 280, typeof(UIFilledSprite)) as UIFilledSprite;
        game.powerGauge = Sprite(game.panelGamePlay, "powerGauge", "Gauge_Power", -330, 240, typeof(UIFilledSprite)) as UIFilledSprite;
        buttons[4] = game.btnPause = Button(game.panelGamePlay, "btnPause", "Button_Pause", 430, 270);
        game.pauseSprite = buttons[4].GetComponent(typeof(UISprite)) as UISprite;
        buttons[12] = game.btnShoot = Button(game.panelGamePlay, "btnShoot", "Button_Shoot", 300, -250);
        // These labels are children of their buttons, so the -50 offset places them 50 pixels
        // below the button rather than below the screen centre.
        game.labelShoot = Label(game.btnShoot, "labelShoot", "x 0", 0, -50);
        buttons[13] = game.btnShield = Button(game.panelGamePlay, "btnShield", "Button_Shield", 410, -250);
        game.labelShield = Label(game.btnShield, "labelShield", "x 0", 0, -50);

        game.panelPause = Child(root, "panelPause", 0, 0);
        buttons[5] = Button(game.panelPause, "btnResume", "Button_Resume", 0, 100);
        buttons[6] = Button(game.panelPause, "btnPauseSound", "Button_SoundOn", 0, 0);
        game.soundSprite = buttons[6].GetComponent(typeof(UISprite)) as UISprite;
        game.soundLabel = Label(buttons[6], "soundLabel", "TURN OFF", 0, -40);
        buttons[7] = Button(game.panelPause, "btnPauseMenu", "Button_Menu", 0, -100);

        game.panelEnd = Child(root, "panelEnd", 0, 0);
        buttons[8] = Button(game.panelEnd, "btnReplay", "Button_Replay", -120, -100);
        buttons[9] = Button(game.panelEnd, "btnEndMenu", "Button_Menu", 120, -100);

        GameObject keys = Child(root, "keyInputList", 0, 0);
        keyInputList keyList = keys.AddComponent(typeof(keyInputList)) as keyInputList;
        keyList.inputs = new[] { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow };
        IOManager io = manager.GetComponent(typeof(IOManager)) as IOManager;
        // The list has 19 entries: the 18 buttons at their own indices, then the key list at index
        // 18.
        io.inputsList = new GameObject[buttons.Length + 1];
        buttons.CopyTo(io.inputsList, 0);
        io.inputsList[buttons.Length] = keys;
        // Each tap sends "inputPress" with the button itself as the argument. The foreach variable
        // is fresh on each pass, so every lambda keeps its own button.
        foreach (GameObject button in buttons) host.OnTap(button, () => manager.SendMessage("inputPress", button));

        game.mainCharacter = Prefab("mainCharacter", 100, 135);
        // Child 0 of the character is its own empty sprite from Prefab, so this rotor becomes
        // child 1, 72 pixels up.
        Sprite(game.mainCharacter, "rotor", "Character_Rotor", 0, 72);
        game.mainCharacter.AddComponent(typeof(collisionDetection));
        game.fire = Prefab("fire", 85, 85);
        game.fire.AddComponent(typeof(collisionDetection));
        foreach (string item in new[] { "candy01", "candy02", "candy03", "candy04", "love", "gun", "shield", "scissors", "bomb", "fish" })
            typeof(gameFramework).GetField(item).SetValue(game, Prefab(item, 70, 70));
        game.iceCream = Prefab("iceCream", 60, 90);
        game.missile = Prefab("missile", 120, 50);
        // A size of 0 gives these effect templates no BoxCollider.
        game.effStar = Prefab("effStar", 0, 0);
        game.effExplode = Prefab("effExplode", 0, 0);
        // This runs only after every template exists, so each one is handed over exactly once.
        foreach (GameObject template in templates) PlayerLoop.KeepOutside(template);
        templates.Clear();
        foreach (FieldInfo field in typeof(gameFramework).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(game, new AudioClip(field.Name));
    }

    private static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        // The parent is set before localPosition, so the position is taken relative to the parent.
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    private static UISprite Sprite(GameObject parent, string name, string sprite, float x, float y, Type widget = null)
    {
        // A widget type passed in must derive from UISprite; otherwise the cast gives null and the
        // next line throws.
        UISprite shown = Child(parent, name, x, y).AddComponent(widget ?? typeof(UISprite)) as UISprite;
        shown.spriteName = sprite;
        return shown;
    }

    private static UILabel Label(GameObject parent, string name, string text, float x, float y)
    {
        UILabel widget = Child(parent, name, x, y).AddComponent(typeof(UILabel)) as UILabel;
        widget.text = text;
        return widget;
    }

    /// <summary>
    /// A button is just a sprite; it becomes tappable only when it is registered with host.OnTap.
    /// </summary>
    private static GameObject Button(GameObject parent, string name, string sprite, float x, float y)
    {
        return Sprite(parent, name, sprite, x, y).gameObject;
    }

    // A template: a root with a box of that size (none when 0) and child 0 holding its sprite.
    private static GameObject Prefab(string name, float width, float height)
    {
        GameObject prefab = new GameObject(name);
        // The collider is 30 units deep, with width and height in the same pixel units as the
        // sprites.
        if (width > 0) ((BoxCollider)prefab.AddComponent(typeof(BoxCollider))).size = new Vector3(width, height, 30);
        // The template's sprite child has the template's name and an empty sprite name.
        Sprite(prefab, name, "", 0, 0);
        templates.Add(prefab);
        return prefab;
    }
}
