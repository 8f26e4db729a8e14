// The game's six scenes in build order, built in code since engine scene files are not written:
// each holds the objects that its scripts' fields and look-ups name, wired as the inspector would,
// with blank placeholder art at positions that fit the coordinates written in the scripts.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code, one method a scene, from the helpers at the bottom. Objects that a
/// script reads are handed to its fields here, while objects that a script only looks up get the
/// name that it searches for and are kept in no field.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One 4x4 texture shared by every sprite that Art makes and by every ScreenFader.
    /// </summary>
    static readonly Texture2D blank = new Texture2D(4, 4);
    /// <summary>
    /// Set by the first Register, so a second call returns before any scene is added twice.
    /// </summary>
    static bool registered;

    /// <summary>Guests and customers: 0 and 1 are boys, 2 and 3 girls (CheckInScene picks names so).</summary>
    const int Characters = 4;

    /// <summary>
    /// Index order matters: Arrival's location button i calls GoToCountryAt(i), and CheckIn gets
    /// this same array as its location names, so both scenes map an index to the same place.
    /// </summary>
    public static readonly string[] Locations = { "Paris", "Tokyo", "Cairo", "Lima" };

    public static void Register()
    {
        if (registered) return;
        // Set before the scenes are added, so the guard holds even if a scene's build calls
        // Register again.
        registered = true;
        Add("0.SplashScene", Splash);
        Add("1.MainScene", MainMenu);
        Add("2.SelectionScene", Selection);
        Add("3.ArrivalScene", Arrival);
        Add("4.GamePlayScene", CheckIn);
        Add("LoadingScene", Loading);
    }

    /// <summary>
    /// Wraps each builder so that the scene's name is printed just before its objects are made. The
    /// line appears each time Engine runs the wrapper, not at registration.
    /// </summary>
    static void Add(string name, Action build) => Engine.AddScene(name, () =>
    {
        Console.WriteLine("Scene " + name);
        build();
    });

    #region Scenes
    static void Splash()
    {
        Camera(0, 0, 5);
        Fader();
        GameObject logo = Sprite("CompanyLogo", null, 0, 0, 3, 1).gameObject;
        // The logo gets an Animator that starts switched off.
        logo.AddComponent<Animator>().enabled = false;
        Obj("Splash").AddComponent<SplashScript>().companyLogo = logo;
    }

    static void MainMenu()
    {
        Camera(0, 0, 5);
        Fader();
        AudioSource music = Obj("bgMusic").AddComponent<AudioSource>();
        music.clip = Clip("MainTheme");
        music.loop = true;
        // The theme starts at build time and loops, so Show lists it from the menu's first frame.
        music.Play();

        MainScene menu = Obj("MainScene").AddComponent<MainScene>();
        // The train is a 2x1 sprite at x = -6 on the left. Halving its scale on the next line
        // leaves it 1x0.5 world units.
        menu.train = Sprite("Train", null, -6, 2.26f, 2, 1).gameObject;
        menu.train.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        menu.myTrailRenderer = menu.train.AddComponent<TrailRenderer>();
        menu.Title = Sprite("Title", null, 0, 3.5f, 4, 1).transform;

        TsAdsManager ads = Obj("TsAdsManager").AddComponent<TsAdsManager>();
        ads.PSBannerID = "ca-app-pub-0000000000000000/1000000001";
        ads.PSInterstitialID = "ca-app-pub-0000000000000000/1000000002";
        ads.PSUnityID = "1000003";
        ads.GooglePackage = "com.example.checkin";
        ads.BannerPosition = AMPosition.Bottom;
        ads.GameAccount = AccountName.JalvaNex;

        Transform canvas = Obj("Canvas").transform;
        // The play button gets no listener of its own. Its click goes only through the
        // GoToNextSceneScript that Scene adds.
        Button play = Button("PlayButton", canvas);
        Scene(play, 1);
        Button rate = Button("RateButton", canvas, menu.RateUsButton);
        Button("MoreGamesButton", canvas, TsAdsManager.LoadMoreFun);

        ExitPopUp exit = Obj("ExitPopUp", canvas).AddComponent<ExitPopUp>();
        exit.blackTexture = Picture("BlackTexture", canvas).gameObject;
        exit.ExitPopBg = Picture("ExitPopBg", canvas).gameObject;
        // Yes and No are children of ExitPopBg, so they are shown and hidden with that background.
        Button("YesButton", exit.ExitPopBg.transform, exit.YesButton);
        Button("NoButton", exit.ExitPopBg.transform, exit.NoButton);
        // ExitPopUp is given the menu's play and rate buttons as objects, not as Button
        // components.
        exit.playOfMainPage = play.gameObject;
        exit.rateOfMainPage = rate.gameObject;
        exit.buttonAudioSource = exit.gameObject.AddComponent<AudioSource>();
        exit.buttonClickSound = Clip("ButtonClick");
    }

    static void Selection()
    {
        Camera(0, 0, 5);
        Fader();
        Sounds();
        Obj("SelectionScene").AddComponent<SelectionScene>();
        // There are two ways back: the back key goes by scene name, and the BackButton goes by
        // scene number 0.
        Obj("BackKey").AddComponent<BackButtonScript>().goToSceneName = "1.MainScene";
        Transform canvas = Obj("Canvas").transform;
        Scene(Button("BackButton", canvas), 0);

        // Both tables are indexed by level number minus one. Level 3, for example, gets
        // customers[2] = 3 and seconds[2] = 200.
        int[] customers = { 2, 2, 3, 3, 4 }, seconds = { 150, 150, 200, 200, 250 };
        for (int n = 1; n <= customers.Length; n++)
        {
            Button button = Button("Level" + n, canvas);
            LevelSelectionButton level = button.gameObject.AddComponent<LevelSelectionButton>();
            // Only Level 1 has an empty unlock name. Each later level names the button of the
            // level before it.
            level.unlockButtonAt = n == 1 ? string.Empty : "Level" + (n - 1);
            level.levelNumber = n.ToString();
            level.characterInScene = customers[n - 1];
            level.playingTimeInScene = seconds[n - 1];
            level.lockImage = Picture("Lock", button.transform).gameObject;
            // The lock image starts shown and the Unlocked group starts inactive, so the level
            // text and the stars beneath it are hidden until the group is turned on.
            level.unlockedComponent = Obj("Unlocked", button.transform, active: false);
            level.levelTextField = Label("LevelText", level.unlockedComponent.transform);
            // This writes slots 0 to 2 of arrayOfStars, so that array must already hold at least
            // three entries. Each star starts inactive.
            for (int s = 0; s < 3; s++)
                level.arrayOfStars[s] = Picture("Star (" + s + ")", level.unlockedComponent.transform, false).gameObject;
        }
    }

    static void Loading()
    {
        Camera(0, 0, 5);
        Fader();
        Transform canvas = Obj("Canvas").transform;
        LoadingScene loading = Obj("LoadingScene").AddComponent<LoadingScene>();
        loading.LoadingBar = Picture("LoadingBar", canvas);
        loading.percentageText = Label("PercentageText", canvas);
        // The loading train is a trail renderer on a 2x1 sprite below the centre, at y = -2.
        loading.myTrailRenderer = Sprite("LoadingTrain", null, 0, -2, 2, 1).gameObject.AddComponent<TrailRenderer>();
    }

    static void Arrival()
    {
        // The view is centred at x = -1.71, and an orthographic size of 3.2 gives a view 6.4 units
        // high.
        Camera(-1.71f, 0, 3.2f);
        Fader();
        Sounds();
        Transform canvas = Obj("Canvas").transform;
        ArrivalScene arrival = Obj("ArrivalScene").AddComponent<ArrivalScene>();

        var sofas = new List<SpriteRenderer>();
        for (int i = 0; i < 6; i++)
        {
            // Seat i is an empty point at x = 4 + 1.2i, so Seat0 is at 4 and Seat5 at 10. Its sofa
            // sits 0.2 units lower at the same x.
            arrival.arrayOfSeatPoints.Add(Obj("Seat" + i, null, 4 + 1.2f * i, -1.2f).transform);
            sofas.Add(Sprite("Sofa" + i, null, 4 + 1.2f * i, -1.4f, 1, 0.6f));
        }
        // Arrival passes no stamp and no monitor, so MainScript and every shop item hold null for
        // both.
        MainScript main = Hud(canvas, Sprite("Background", null, 3, 0, 24, 8), sofas.ToArray(), null, null,
            Sprite("FireExtinguisher", null, -6.5f, -1, 0.4f, 0.8f).gameObject);

        // Fills each of the three lists with one template per character, in the same order.
        Guests(arrival.arrayOfTotalCharactersFront, arrival.arrayOfTotalCharactersSides, arrival.arrayOfTotalCharactersSeated);
        arrival.Token = Sprite("Token", null, 1.8f, -0.9f, 0.6f, 0.6f).gameObject;
        // The token starts at zero scale and stays invisible until something scales it up.
        arrival.Token.transform.localScale = Vector3.zero;
        arrival.walkingSound = Clip("Walking");
        arrival.hitPS = Particles("HitPS");
        arrival.fireworkPS = Particles("FireworkPS");
        for (int i = 0; i < Locations.Length; i++)
        {
            // The for loop has only one i, so each lambda needs its own copy. Without it, every
            // button would call GoToCountryAt(4).
            int x = i;
            arrival.arrayOfLocationButtons.Add(Button(Locations[i], canvas, () => arrival.GoToCountryAt(x)).GetComponent<Image>());
        }

        Button next = Button("NextButton", canvas, active: false);
        // The next button starts inactive. It loads scene 3 with the AdMob interstitial flag set.
        Scene(next, 3).showAdmobInterstitial = true;
        // Arrival and MainScript both hold this one button object.
        arrival.nextButton = main.nextButton = next.gameObject;
        arrival.indicator = Sprite("Indicator", null, 0, 0, 0.3f, 0.3f, false).gameObject;
    }

    static void CheckIn()
    {
        // The desk view is centred at x = 9.52, with the same size 3.2 as Arrival.
        Camera(9.52f, 0, 3.2f);
        Fader();
        Sounds();
        Transform canvas = Obj("Canvas").transform;
        CheckInScene desk = Obj("CheckInScene").AddComponent<CheckInScene>();

        desk.stamp = Sprite("Stamp", null, 10.35f, -3.88f, 0.5f, 0.7f).gameObject;
        // The stamp's mark is an inactive child 0.3 units below the stamp.
        Sprite("StampMark", desk.stamp.transform, 0, -0.3f, 0.4f, 0.2f, false);
        // There are no sofas here, so the seat array is empty. The stamp's renderer and the
        // Monitor image are passed so that MainScript and the shop can change their art.
        MainScript main = Hud(canvas, Sprite("Background", null, 16, 0, 40, 8), new SpriteRenderer[0],
            desk.stamp.GetComponent<SpriteRenderer>(), Picture("Monitor", canvas),
            Sprite("FireExtinguisher", null, 13.5f, -1.5f, 0.4f, 0.8f).gameObject);

        // The computer's form and its on-screen keyboard
        desk.computerScreenToCardDrag = Sprite("ComputerScreen", null, 7.3f, -2, 1.6f, 1.2f).gameObject;
        // The typing area starts inactive. Its labels and keys are its children, so they show only
        // with it.
        desk.computerTypingArea = Picture("ComputerTypingArea", canvas, false).gameObject;
        Transform form = desk.computerTypingArea.transform;
        desk.computerTypingTextArea = Label("InstructionText", form);
        desk.userTypingTextArea = Label("TypedText", form);
        // Adds 36 keys, each named by its upper-case character but typing the lower-case one. The
        // button "A" enters "a", and "7" enters "7", because ToUpper leaves digits unchanged.
        foreach (char c in "abcdefghijklmnopqrstuvwxyz0123456789")
        {
            string key = c.ToString();
            Button(key.ToUpper(), form, () => desk.EnterCharacter(key));
        }
        Button("Space", form, () => desk.EnterCharacter(" "));
        Button("Backspace", form, desk.BackSpaceButton);
        Button("Enter", form, desk.EnterButton);
        // Seven prompts in a fixed order, which CheckInScene reads by index.
        desk.arrayOfComputerInstructionText = new List<string> { "Type the name", "Type the account number",
            "Type the ticket number", "Type the name", "Type the location", "Type the value", "Type the fare" };

        // ID card
        desk.IDCard = Picture("IDCard", canvas, false).gameObject;
        desk.ID_Card_Photo = Picture("IDPhoto", desk.IDCard.transform);
        desk.ID_Card_Name = Label("IDName", desk.IDCard.transform);
        desk.ID_Card_Account = Label("IDAccount", desk.IDCard.transform);
        desk.IDCardOnTable = Sprite("IDCardOnTable", null, 10.3f, -1.7f, 0.8f, 0.5f).gameObject;
        // The card on the table starts at zero scale, and so does the ticket at 334 and the purse
        // at 339.
        desk.IDCardOnTable.transform.localScale = Vector3.zero;
        // Two names each, matching Characters: indexes 0 and 1 are boys, 2 and 3 are girls.
        desk.arrayOfBoysNames = new[] { "Adam Lee", "Omar Khan" };
        desk.arrayOfGirlsNames = new[] { "Mia Rose", "Lina Park" };

        // Scanning
        desk.spriteDefault_Material = new Material("Sprites-Default");
        desk.spriteMasked_Material = new Material("Sprites-Masked");
        desk.arrayOfToolsSprites = new[] { Art("Knife"), Art("Scissors"), Art("Lighter") };
        desk.arrayOfBagsWithTools = new GameObject[Characters];
        // Each character gets one bag at x = 16.2, starting inactive. The bag's Tool child is
        // drawn with the masked material.
        for (int i = 0; i < Characters; i++)
        {
            desk.arrayOfBagsWithTools[i] = Sprite("Bag" + i, null, 16.2f, -0.6f, 1, 0.6f, false).gameObject;
            Sprite("Tool", desk.arrayOfBagsWithTools[i].transform, 0, 0.25f, 0.5f, 0.5f).material = desk.spriteMasked_Material;
        }
        desk.dustBin = Sprite("DustBin", null, 24.4f, -1.9f, 1, 1).gameObject;
        desk.arrayOfLocationNames = Locations;

        // Ticket
        desk.SabwayTicketObject = Picture("TicketForm", canvas, false).gameObject;
        foreach (string field in new[] { "TicketNumber", "TicketName", "TicketLocation", "TicketValue", "TicketFare" })
            Label(field, desk.SabwayTicketObject.transform);
        desk.subwayTicketOnTable = Sprite("TicketOnTable", null, 10.3f, -1.7f, 0.8f, 0.4f).gameObject;
        desk.subwayTicketOnTable.transform.localScale = Vector3.zero;
        desk.arrayOfSubwayTicketTextures = new[] { Art("PrintedTicket", 0.8f, 0.4f) };

        // Cash register: a slot for each note, named after it
        desk.ParseObject = Sprite("Purse", null, 10.71f, 0.6f, 0.6f, 0.5f).gameObject;
        desk.ParseObject.transform.localScale = Vector3.zero;
        // Index 0 is the closed purse and index 1 the open one.
        desk.arrayOfPurseTextures = new[] { Art("PurseClosed", 0.6f, 0.5f), Art("PurseOpen", 0.6f, 0.5f) };
        // The register group starts inactive, so its note slots are hidden until it is turned on.
        desk.cashRegisterCanvas = Obj("CashRegister", null, 0, 0, false);
        string[] notes = { "1", "2", "5", "10", "20", "50", "100" };
        desk.arrayOfNotesTextures = new Sprite[notes.Length];
        for (int i = 0; i < notes.Length; i++)
        {
            desk.arrayOfNotesTextures[i] = Art(notes[i] + "Note", 0.6f, 0.3f);
            // Slot i sits at local x = 4.6 + 0.75i, so note "1" is at 4.6 and note "100" at 9.1.
            // Its note texture and its collider share index i.
            SpriteRenderer slot = Sprite(notes[i] + "Note", desk.cashRegisterCanvas.transform, 4.6f + 0.75f * i, 1.8f, 0.5f, 0.3f);
            BoxCollider2D box = slot.gameObject.AddComponent<BoxCollider2D>();
            // The collider matches the 0.5x0.3 slot sprite.
            box.size = new Vector2(0.5f, 0.3f);
            desk.arrayOfOriginalNotes.Add(box);
        }
        desk.userNotePosition = Obj("NotePile", null, 7, 0.8f).transform;

        Guests(desk.arrayOfTotalCharactersFront, desk.arrayOfTotalCharactersSides, desk.arrayOfTotalCharactersSeated);
        desk.arrayOfCharacterPhotos = new Sprite[Characters];
        // Photo i belongs to character i.
        for (int i = 0; i < Characters; i++) desk.arrayOfCharacterPhotos[i] = Art("Photo" + i);

        desk.CoinSound = Clip("Coin");
        desk.walkingSound = Clip("Walking");
        desk.errorSound = Clip("Error");
        desk.conveyBeltSound = Clip("ConveyorBelt");
        desk.printerSound = Clip("Printer");
        desk.stampSound = Clip("Stamp");
        desk.hitPS = Particles("HitPS");
        desk.fireworkPS = Particles("FireworkPS");
        desk.coinDroppping_PS = Particles("CoinDropPS");
        desk.indicator = Sprite("Indicator", null, 0, 0, 0.3f, 0.3f, false).gameObject;
    }
    #endregion

    #region Parts shared by scenes
    /// <summary>GamePlay and MainScript with their pages, the top bar with the timer, and the shop.</summary>
    static MainScript Hud(Transform canvas, SpriteRenderer bg, SpriteRenderer[] seats, SpriteRenderer stamp, Image monitor, GameObject fire)
    {
        // GamePlay and MainScript share one GameManager object.
        GameObject manager = Obj("GameManager");
        manager.AddComponent<GamePlay>();
        MainScript main = manager.AddComponent<MainScript>();
        main.popUpSound = Clip("PopUp");
        main.coin_PS = Particles("CoinPS");
        main.note_PS = Particles("NotePS");

        main.startingPage = Picture("StartingPage", canvas, false).gameObject;
        // The starting page's two labels are found only by name. No field holds them.
        Label("CustomerCountText", main.startingPage.transform);
        Label("LevelCountText", main.startingPage.transform);
        Button("StartButton", main.startingPage.transform, main.StartLevelButtonFunction);

        main.UIBarContainer = Obj("UIBarContainer", canvas);
        Transform bar = main.UIBarContainer.transform;
        Image timeBar = Picture("TimeBarBg", bar);
        Label("TimeText", timeBar.transform);
        timeBar.gameObject.AddComponent<TimeManager>();
        main.clockTickTickSource = timeBar.gameObject.AddComponent<AudioSource>();
        main.clockTickTickSource.clip = Clip("ClockTick");
        main.clockTickTickSource.loop = true;
        // The clock tick loops from build time on the time bar's own source.
        main.clockTickTickSource.Play();
        Button pause = Button("PauseButton", bar);
        // The pause listener passes the pause button's object. Resume, at 412, passes the same
        // object back.
        pause.onClick.AddListener(() => main.PauseButtonFunction(pause.gameObject));
        main.MusicButton = Button("MusicButton", bar).gameObject;
        // The music-off mark is a child of the music button and is passed to each of its clicks.
        GameObject musicOff = Picture("MusicOffMark", main.MusicButton.transform).gameObject;
        main.MusicButton.GetComponent<Button>().onClick.AddListener(() => main.MusicButtonFunction(musicOff));
        Button settings = Button("SettingsButton", bar);
        Image settingsMenu = Picture("SettingsMenu", settings.transform);
        // The settings menu's Image is disabled while its object stays active. Show reports it as
        // hidden.
        settingsMenu.enabled = false;
        settingsMenu.gameObject.AddComponent<Animator>();
        settings.onClick.AddListener(() => main.SettingButtonFunction(settingsMenu.gameObject));
        Button("ShopButton", bar, main.OpenSoppingPageButton);
        main.customerCounterText = Label("CustomerCounterText", bar);
        main.coinsCounterText = Label("CoinsCounterText", bar);

        main.pausePage = Picture("PausePage", canvas, false).gameObject;
        Transform page = main.pausePage.transform;
        Button("ResumeButton", page, () => main.ResumeButtonFunction(pause.gameObject));
        Button("HomeButton", page, main.HomeButtonFunction);
        Button("LevelsButton", page, main.GoToSelectionSceneButton);
        Button("RetryButton", page, main.RetrySceneButtonFunction);
        Button("QuitButton", page, main.QuitButtonFunction);

        main.winningPage = Picture("WinningPage", canvas, false).gameObject;
        // The three win stars start black.
        for (int s = 0; s < 3; s++) Picture("Star (" + s + ")", main.winningPage.transform).color = Color.black;
        Label("TotalCoinsText", main.winningPage.transform);
        Button("WinLevelsButton", main.winningPage.transform, main.GoToSelectionSceneButton);
        Button("WinRetryButton", main.winningPage.transform, main.RetrySceneButtonFunction);

        main.losingPage = Picture("LosingPage", canvas, false).gameObject;
        Label("LevelNumberText", main.losingPage.transform);
        Button("LoseLevelsButton", main.losingPage.transform, main.GoToSelectionSceneButton);
        Button("LoseRetryButton", main.losingPage.transform, main.RetrySceneButtonFunction);

        main.bgPlaceHolder = bg;
        // Index 0 is the scene's own background sprite, so choosing index 0 brings back the
        // original art.
        main.arrayOfBgTextures = new[] { bg.sprite, Art("BackDoor") };
        main.arrayOfSeats = seats;
        main.arrayOfSeatsTextures = new[] { Art("Sofa"), Art("NewSofa") };
        main.stamp = stamp;
        main.arrayOfStampTextures = new[] { Art("Stamp"), Art("GoldStamp") };
        main.monitor = monitor;
        main.arrayOfMonitorTextures = new[] { Art("Monitor"), Art("BlueMonitor"), Art("PinkMonitor") };
        main.fireExtensionObject = fire;

        main.shoppingPage = Picture("ShoppingPage", canvas, false).gameObject;
        Button("ShopCloseButton", main.shoppingPage.transform, main.CloseShoppingPageButton);
        // Each key names a shop button, and each value is its price in coins.
        var prices = new Dictionary<string, int> { { "BlueScreenItem", 100 }, { "PinkScreenItem", 100 }, { "StampItem", 150 },
            { "SofaItem", 200 }, { "FireExtensionItem", 120 }, { "BgItem", 250 } };
        foreach (var price in prices)
        {
            Button item = Button(price.Key, main.shoppingPage.transform);
            Picture("Coins", item.transform);
            // The price is shown as text, for example "250" for BgItem.
            Label("PriceText", item.transform, price.Value.ToString());
            ShopItemButton shop = item.gameObject.AddComponent<ShopItemButton>();
            shop.monitor = monitor;
            // Every shop item gets the same array objects as MainScript, not copies of them.
            shop.arrayOfMonitorTextures = main.arrayOfMonitorTextures;
            shop.stamp = stamp;
            shop.arrayOfStampTextures = main.arrayOfStampTextures;
            shop.arrayOfSeats = seats;
            shop.arrayOfSeatsTextures = main.arrayOfSeatsTextures;
            shop.fireExtensionObject = fire;
            shop.bgPlaceHolder = bg;
            shop.arrayOfBgTextures = main.arrayOfBgTextures;
        }
        return main;
    }

    /// <summary>The characters' templates, lined up by index: front, side (with its bag) and seated.</summary>
    static void Guests(List<GameObject> fronts, List<GameObject> sides, List<GameObject> seated)
    {
        for (int i = 0; i < Characters; i++)
        {
            GameObject front = Sprite("Customer" + i, null, 0, 0, 1, 2, false).gameObject;
            // The collider is the size of the 1x2 sprite. The side view gets the same collider at
            // 471.
            front.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
            fronts.Add(front);
            GameObject side = Sprite("CustomerSide" + i, null, 0, 0, 1, 2, false).gameObject;
            side.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
            side.AddComponent<Animator>();
            // Each side template carries a bag child, offset to its lower right.
            Sprite("Bag", side.transform, 0.4f, -0.5f, 0.5f, 0.4f);
            sides.Add(side);
            seated.Add(Sprite("Seated" + i, null, 0, 0, 1, 1.5f, false).gameObject);
        }
    }

    static void Sounds()
    {
        SoundManager sounds = Obj("SoundManager").AddComponent<SoundManager>();
        // Two sources on one object: effects play one-shot on the first, and the loop plays on the
        // second.
        sounds.effectSource = sounds.gameObject.AddComponent<AudioSource>();
        sounds.loopSource = sounds.gameObject.AddComponent<AudioSource>();
        sounds.buttonClick = Clip("ButtonClick");
        sounds.hitPSEffect = Clip("Hit");
        sounds.arrayOfCheerUps = new[] { Clip("Great"), Clip("WellDone"), Clip("Super") };
    }

    /// <summary>
    /// Every scene gets a fader, which uses the shared blank texture.
    /// </summary>
    static void Fader() => Obj("ScreenFader").AddComponent<ScreenFader>().FadingTexture = blank;

    static void Camera(float x, float y, float size)
    {
        GameObject camera = Obj("Main Camera");
        // The camera sits at z = -10, behind the sprites at z = 0.
        camera.transform.position = new Vector3(x, y, -10);
        camera.AddComponent<Camera>().orthographicSize = size;
    }

    /// <summary>Sets the scene number that the button's GoToNextSceneScript loads, with its hit particles.</summary>
    static GoToNextSceneScript Scene(Button button, int number)
    {
        GoToNextSceneScript next = button.gameObject.AddComponent<GoToNextSceneScript>();
        next.sceneNumber = number;
        // The hit particles are a child of the button, named after it with "Hit".
        next.hit = Particles(button.name + "Hit", button.transform);
        return next;
    }
    #endregion

    #region Objects and blank art
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        var o = new GameObject(name);
        // The parent is set before the position, so x and y are relative to the parent.
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        // Activation comes last, after the parent and position are set.
        o.SetActive(active);
        return o;
    }

    /// <summary>A blank sprite of that size in world units.</summary>
    static Sprite Art(string name, float width = 1, float height = 1)
    {
        // At 100 pixels a unit, the sprite is width*100 by height*100 pixels. Width 2 gives 200
        // pixels, which is 2 world units, pivoted on its centre.
        Sprite sprite = UnityEngine.Sprite.Create(blank, new Rect(0, 0, width * 100, height * 100), new Vector2(0.5f, 0.5f), 100);
        sprite.name = name;
        return sprite;
    }

    static SpriteRenderer Sprite(string name, Transform parent, float x, float y, float width, float height, bool active = true)
    {
        SpriteRenderer renderer = Obj(name, parent, x, y, active).AddComponent<SpriteRenderer>();
        // The sprite takes the object's name, so Show never prints a sprite for it until a script
        // swaps the art.
        renderer.sprite = Art(name, width, height);
        return renderer;
    }

    static Image Picture(string name, Transform parent, bool active = true)
    {
        Image image = Obj(name, parent, active: active).AddComponent<Image>();
        // A picture's art is always 1x1, whatever the picture's role.
        image.sprite = Art(name);
        return image;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Button(string name, Transform parent, UnityAction click = null, bool active = true)
    {
        // A button is built on a Picture, so every button carries an Image. Arrival reads that
        // Image for its location buttons.
        Button button = Picture(name, parent, active).gameObject.AddComponent<Button>();
        if (click != null) button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// A clip holds only its name, which Show prints for each playing source.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static ParticleSystem Particles(string name, Transform parent = null) => Obj(name, parent).AddComponent<ParticleSystem>();
    #endregion
}
