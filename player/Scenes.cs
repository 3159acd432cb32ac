// The start's scenes and prefabs, built in code the way the editor's scene files would lay them
// out, with the scripts' fields set as the inspector would. Art and sound are blank placeholders
// from src/Resources.
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Every scene gets a main camera. "Levels" stops there, and any other name also gets an
    /// MApplication. The four known names then add their content, and an unknown name leaves the
    /// camera and MApplication only.
    /// </summary>
    public static void Build(string scene)
    {
        GameObject camera = Make("Main Camera", null, 0, 0);
        // The tag lets Camera.main find it for MApplication.worldViewArea, MSlider and the drag
        // command.
        camera.tag = "MainCamera";
        // At z -10 the camera sits in front of everything that Make places at z 0.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        if (scene == "Levels")
            return;
        // Created before the content, so the Profile its Awake makes and the volumes it sets come
        // before the scene's scripts.
        new GameObject("MApplication").AddComponent<MApplication>();
        if (scene == "Menu")
            Menu();
        if (scene == "Settings")
            Settings();
        if (scene == "Test")
            new GameObject("Test").AddComponent<Test>();
        if (scene == "Game")
            Game();
    }

    private static void Menu()
    {
        // The scene script finds its controls among its children by name, so they must sit under
        // this object with exactly these names.
        GameObject menu = new GameObject("Menu");
        Button("PlayBtn", menu, 0, 0, "image/button");
        Button("SettingsBtn", menu, 0, -1.5f, "image/button");
        Label("Title", menu, 0, 3.5f);
        Sprite("Logo", menu, 0, 2, "image/pers_logo").AddComponent<MSprite>();
        Sounds(menu, true);
        menu.AddComponent<Menu>();
    }

    private static void Settings()
    {
        GameObject settings = new GameObject("Settings");
        Button("SoundBtn", settings, -3, 1, "image/button");
        Button("MusicBtn", settings, -3, -1, "image/button");
        Button("BackBtn", settings, 0, -3.5f, "image/button");
        // The sprite gives the bar renderer bounds, which MSlider.OnMouseDrag and the drag command
        // both measure against.
        Sprite("SoundSlider", settings, 1, 1, "image/slider").AddComponent<MSlider>();
        Sprite("MusicSlider", settings, 1, -1, "image/slider").AddComponent<MSlider>();
        Sounds(settings, true);
        settings.AddComponent<Settings>();
    }

    private static void Game()
    {
        GameObject tile = Sprite("tile", null, 0, 0, "image/tile");
        // HighlightController finds tiles by this tag when build mode starts or ends.
        tile.tag = "grassTile";
        tile.AddComponent<MSprite>();
        // Without a collider the tile would get no mouse messages.
        tile.AddComponent<BoxCollider2D>();
        tileScript tileScript = tile.AddComponent<tileScript>();
        tileScript.colorHighlight = new Color(0.6f, 1, 0.6f);
        tileScript.colorBlock = new Color(0.5f, 0.5f, 0.5f);
        // Registered with the engine by name; the grid also receives the tile directly through
        // tileprefab.
        Engine.RegisterPrefab("tile", tile);
        GameObject grid = Sprite("Grid", null, 0, 0, "image/chunk");
        grid.AddComponent<MSprite>();
        GridScript gridScript = grid.AddComponent<GridScript>();
        gridScript.mapsize = 6;
        gridScript.generateAtStart = true;
        gridScript.tileprefab = tile;
        Engine.RegisterPrefab("Grid", grid);

        GameObject map = Sprite("GlobalGenerate", null, 15.36f, 0, "image/map");
        map.AddComponent<MSprite>();
        map.AddComponent<GlobalGenerate>().count = 4;
        new GameObject("GridGenerator");
        Sprite("Loading", null, 0, 0, "image/back").AddComponent<BoxCollider2D>();
        Label("LoadingLabel", null, 0, 0).gameObject.AddComponent<LoadingLabel>();
        // Three trees at x 4, 8 and 12 along y -5, each tagged "tree".
        for (int i = 1; i <= 3; i++)
        {
            GameObject tree = Sprite("Tree" + i, null, 4 * i, -5, "image/tree");
            tree.tag = "tree";
            tree.AddComponent<RandomTree>();
            tree.AddComponent<Sorting>();
        }
        Sprite("ZoomIn", null, 7, 3, "image/button").AddComponent<ZoomIn>();

        GameObject game = new GameObject("Game");
        MButton pauseBtn = Button("PauseBtn", game, 8, 4.5f, "image/button");
        GameObject buttons = Make("Buttons", game, 0, 0);
        MButton buildBtn = Highlighted(Button("BuildBtn", buttons, 8, -4.5f, "image/button"));
        MButton shopBtn = Button("ShopBtn", buttons, 6.8f, -4.5f, "image/button");
        Button("Zoom-", buttons, 5.6f, -4.5f, "image/button");
        // Game and the popups get click sounds without music; only Menu and Settings ask for
        // music.
        Sounds(game, false);
        MSound sounds = Sound("Sounds", game, "sounds/postroika_domika");
        GameObject indicators = Make("Indicators", game, 0, 0);
        // BCS.Update writes all six labels every frame, so each one must be assigned here.
        BCS bcs = new GameObject("BuildingController").AddComponent<BCS>();
        bcs.moneyLabel = Label("Money", indicators, -5, 4.5f);
        bcs.populationLabel = Label("Population", indicators, -2, 4.5f);
        bcs.expLabel = Label("Exp", indicators, 1, 4.5f);
        bcs.energyLabel = Label("Energy", indicators, -5, 3.8f);
        bcs.gemsLabel = Label("Gems", indicators, -2, 3.8f);
        bcs.happyLabel = Label("Happy", indicators, 1, 3.8f);
        GameObject bar = Sprite("Bar", game, -2, 4.5f, "image/slider");
        GameObject avatar = Sprite("Avatar", game, -7.5f, 4.2f, "image/button");
        GameObject character = Sprite("Char", game, -7, -3, "image/pers_logo");
        MLabel charName = Label("CharName", game, -7, -4.5f);

        GameObject shop = Window("Shop", game);
        GameObject build = Window("BuildWindow", game);
        GameObject tab = Make("Tab", build, 0, 2);
        TabBarScript tabBar = tab.AddComponent<TabBarScript>();
        // TabBarScript must have public fields btn1 to btn6 for Set to fill; the pages are empty
        // parents for the cards.
        tabBar.pages = new GameObject[6];
        for (int i = 1; i <= 6; i++)
        {
            // Tab buttons sit at x = -4.5 + 1.5i, from -3 for tab 1 to 4.5 for tab 6.
            Set(tabBar, "btn" + i, Highlighted(Button("TabBtn" + i, tab, -4.5f + 1.5f * i, 2, "image/button")));
            tabBar.pages[i - 1] = Make("Page" + i, build, 0, 0);
        }
        LevelController levels = new GameObject("LevelController").AddComponent<LevelController>();
        for (int n = 1; n <= 17; n++)
        {
            // Cards cycle through the six pages, and each pass moves two units right: cards 1 to 6
            // sit at x -3, 7 to 12 at x -1, and 13 to 17 at x 1. Card 8 goes on page 2 at x -1.
            GameObject card = Sprite("Card" + n, tabBar.pages[(n - 1) % 6], -3 + 2 * ((n - 1) / 6), -0.5f, "image/build" + n);
            Highlighted(card.AddComponent<MSprite>());
            BuyCardScript buy = card.AddComponent<BuyCardScript>();
            buy.number = n;
            // Values scale with the card number: card 3 costs 150, gives 15 exp and has an income
            // of 30.
            buy.price = 50 * n;
            buy.exp = 5 * n;
            buy.income = 10 * n;
            // LevelController needs public fields card1 to card17.
            Set(levels, "card" + n, buy);
        }
        GameObject infobox = Window("Infobox", game);
        Label("tutorialLabel", infobox, 0, 0);
        GameObject buildingInfo = Window("BuildingInfo", game);
        GameObject levelUp = Window("LevelUp", game);
        LevelUpWindow levelUpWindow = levelUp.AddComponent<LevelUpWindow>();
        levelUpWindow.levelLabel = Label("LevelLabel", levelUp, 0, 1.5f);
        // Each slot starts with the first building's sprite, which LevelUpWindow.setFields later
        // replaces or hides.
        levelUpWindow.build1 = Sprite("Unlock1", levelUp, -2, -0.5f, "image/build1").GetComponent<SpriteRenderer>();
        levelUpWindow.build2 = Sprite("Unlock2", levelUp, 0, -0.5f, "image/build1").GetComponent<SpriteRenderer>();
        levelUpWindow.build3 = Sprite("Unlock3", levelUp, 2, -0.5f, "image/build1").GetComponent<SpriteRenderer>();
        GameObject notResWindow = Window("NotResWindow", game);
        GameObject dayBonus = Window("DayBonus", game);
        // The popups have no parent, so they are outside the Game object's children.
        GameObject pause = Popup(Sprite("Pause", null, 0, 0, "image/back").AddComponent<MPause>());
        GameObject finish = Popup(Sprite("Finish", null, 0, 0, "image/back").AddComponent<MFinish>());

        // Controllers placed in the scene here are what their instance properties find, rather
        // than creating empty ones on demand.
        new GameObject("HighlightController").AddComponent<HighlightController>();
        new GameObject("JSONController").AddComponent<JSONController>();
        SoundController soundController = new GameObject("SoundController").AddComponent<SoundController>();
        soundController.win = Sound("Win", soundController.gameObject, "sounds/win");
        TutorialController tutorial = new GameObject("TutorialController").AddComponent<TutorialController>();
        tutorial.infobox = infobox;
        tutorial.tab = tab;
        tutorial.shopBtn = shopBtn;
        tutorial.buildBtn = buildBtn;
        // The tutorial's cards, on the tabs that its states open: 1, 2, 5, 3, 4 and 1.
        int[] tutorialCards = { 1, 2, 5, 3, 4, 7 };
        for (int i = 1; i <= 6; i++)
        {
            // FindAny is needed because the cards and tabs sit in the build window, which starts
            // inactive.
            Set(tutorial, "Card" + i, Engine.FindAny("Card" + tutorialCards[i - 1]).GetComponent<MSprite>());
            Set(tutorial, "tab" + i, Engine.FindAny("TabBtn" + i));
        }
        // Coin markers beside the indicator labels, which the tutorial can light up.
        tutorial.indicator1 = Highlighted(Sprite("Indicator1", indicators, -6, 4.5f, "image/coin").AddComponent<MSprite>()).gameObject;
        tutorial.indicator2 = Highlighted(Sprite("Indicator2", indicators, -3, 4.5f, "image/coin").AddComponent<MSprite>()).gameObject;
        tutorial.indicator3 = Highlighted(Sprite("Indicator3", indicators, 0, 4.5f, "image/coin").AddComponent<MSprite>()).gameObject;

        WindowsController windows = new GameObject("WindowsController").AddComponent<WindowsController>();
        windows.pause = pause;
        windows.shop = shop;
        windows.build = build;
        windows.infobox = infobox;
        windows.buttons = buttons;
        windows.indicators = indicators;
        windows.bar = bar;
        windows.character = character;
        windows.character_name = charName.gameObject;
        windows.avatar = avatar;
        windows.buildingInfo = buildingInfo;
        windows.pauseBtn = pauseBtn.gameObject;
        windows.levelUp = levelUp;
        windows.notResWindow = notResWindow;
        windows.dayBonus = dayBonus;

        Game gameScene = game.AddComponent<Game>();
        gameScene.back_on = true;
        // The build window carries an MButton, which derives from MSprite, so
        // GetComponent<MSprite> returns that MButton.
        gameScene.buildWindow = build.GetComponent<MSprite>();
        gameScene.pause = pause;
        gameScene.finish = finish;
        gameScene.buildBtn = buildBtn;
        gameScene.sounds = sounds;
    }

    private static GameObject Make(string name, GameObject parent, float x, float y)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        // The parent is set first, and position is in world space, so x and y are world
        // coordinates whatever the parent's position.
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    private static GameObject Sprite(string name, GameObject parent, float x, float y, string image)
    {
        GameObject g = Make(name, parent, x, y);
        g.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(image);
        return g;
    }

    private static MButton Button(string name, GameObject parent, float x, float y, string image)
    {
        GameObject g = Sprite(name, parent, x, y, image);
        // The collider is what lets the button receive OnMouseDown and OnMouseUp.
        g.AddComponent<BoxCollider2D>();
        return g.AddComponent<MButton>();
    }

    // A window, shown by the scripts; a click on it reaches its MButton.
    private static GameObject Window(string name, GameObject parent)
    {
        GameObject window = Button(name, parent, 0, 0, "image/window").gameObject;
        window.SetActive(false);
        return window;
    }

    private static MLabel Label(string name, GameObject parent, float x, float y)
    {
        GameObject g = Make(name, parent, x, y);
        // The renderer gives the label a material colour and a sorting order, which the show
        // command prints.
        g.AddComponent<MeshRenderer>();
        return g.AddComponent<MLabel>();
    }

    private static MSound Sound(string name, GameObject parent, string clip)
    {
        GameObject g = Make(name, parent, 0, 0);
        g.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>(clip);
        return g.AddComponent<MSound>();
    }

    private static void Sounds(GameObject scene, bool music)
    {
        // Both click sounds use the same clip, and music is added only when asked for.
        Sound("UpSnd", scene, "sounds/button");
        Sound("DownSnd", scene, "sounds/button");
        if (!music)
            return;
        GameObject g = Make("Music", scene, 0, 0);
        g.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("sounds/music");
        g.AddComponent<MMusic>();
    }

    // A control that the tutorial can light up; off until it does.
    private static T Highlighted<T>(T control) where T : Component
    {
        // Disabled so that ColorHighlight.Update does not pulse the colour until the tutorial
        // enables it.
        control.gameObject.AddComponent<ColorHighlight>().enabled = false;
        return control;
    }

    // The pause and finish popups: a background over the view, the label, three buttons, sounds.
    private static GameObject Popup(MScene popup)
    {
        GameObject g = popup.gameObject;
        g.AddComponent<BoxCollider2D>();
        // MSprite sits on the same object as the collider and serves as the popup's background.
        popup.back = g.AddComponent<MSprite>();
        // Set looks the fields up on the runtime type, MPause or MFinish, so each must declare
        // public label, menuBtn, resumeBtn and replayBtn fields.
        Set(popup, "label", Label("Label", g, 0, 2));
        Set(popup, "menuBtn", Button("MenuBtn", g, -2, 0, "image/button"));
        Set(popup, "resumeBtn", Button("ResumeBtn", g, 0, 0, "image/button"));
        Set(popup, "replayBtn", Button("ReplayBtn", g, 2, 0, "image/button"));
        Sounds(g, false);
        // Hidden until shown; the Game script receives both popups.
        g.SetActive(false);
        return g;
    }

    private static void Set(object script, string field, object value)
    {
        // Finds a public instance field by exact name on the object's runtime type and assigns the
        // value, which must fit that field's type.
        script.GetType().GetField(field).SetValue(script, value);
    }
}
