// A level's start page, timer, arrival hall, check-in counter, in-game menu and shop.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests drive the game with Run's text commands (click by object name, wait in seconds, drag, tap)
/// and check the texts, objects and PlayerPrefs that result.
/// </summary>
public class LevelTests : Play
{
    static bool Active(string name) => Find(name) != null;

    static Sprite SpriteOf(string name) => Find(name).GetComponent<SpriteRenderer>().sprite;

    [Fact]
    public void TheStartPageShowsTheLevelAndStartSendsTheFirstGuest()
    {
        // By these asserts and the timer test, the arguments are customer count, level and seconds
        // on the clock.
        Arrival(2, 3, 60);
        Assert.Equal("Customers : 2", Text("CustomerCountText"));
        Assert.Equal("Level : 3", Text("LevelCountText"));
        Assert.False(Active("UIBarContainer"));

        Run("click StartButton");
        Assert.Equal(GameState.Playing, GamePlay.instance.GameStates);
        Assert.True(Active("UIBarContainer"));
        Assert.False(Active("StartingPage"));
        Assert.NotNull(Clone("Customer"));
    }

    [Fact]
    public void TheTimerCountsDownTicksInTheLastThirdAndLosesAtZero()
    {
        Arrival(1, 4, 6);
        // The tick sound is switched by enabled, so the asserts check that and not isPlaying.
        AudioSource clock = MainScript.instance.clockTickTickSource;
        Run("click StartButton", "wait 1");
        Text time = Find("TimeText").GetComponent<Text>();
        Assert.Equal("0:05", time.text);
        Assert.False(clock.enabled);
        // At 3.4 s, 2.6 s of the 6 s remain, more than the last third (2 s), so no ticking yet.
        Run("wait 2.4");
        Assert.False(clock.enabled);
        // At 4.1 s only 1.9 s remain, inside the last third, so the clock ticks while play goes
        // on.
        Run("wait 0.7");
        Assert.True(clock.enabled);
        Assert.Equal(GameState.Playing, GamePlay.instance.GameStates);
        // At 6.2 s time is out: the state is Lose, the text stops at 0:00 and the ticking ends.
        Run("wait 2.1");
        Assert.Equal(GameState.Lose, GamePlay.instance.GameStates);
        Assert.Equal("0:00", time.text);
        Assert.False(clock.enabled);
        Assert.Equal("Level : 4", Text("LevelNumberText"));
    }

    [Fact]
    public void AGuestWalksInGetsATokenForTheFlashingLocationAndIsSeated()
    {
        Arrival(2, 1, 60);
        Run("click " + Scenes.Locations[0], "click StartButton");
        Assert.Null(Clone("Token"));
        var flashed = new List<int>();
        for (int guest = 0; guest < 2; guest++)
        {
            // The walk-in loop plays while each guest enters and has stopped once the location
            // flashes; the second guest needs 7 s instead of 4.
            Run("wait 0.5");
            Assert.True(SoundManager.instance.loopSource.isPlaying);
            Run("wait " + (guest == 0 ? 4 : 7));
            Assert.False(SoundManager.instance.loopSource.isPlaying);
            // Exactly one location image is tinted away from white, the one asked for; Single
            // fails on none or several.
            Image flashing = Scenes.Locations.Select(l => Find(l).GetComponent<Image>()).Single(i => i.color != Color.white);
            flashed.Add(Scenes.Locations.ToList().IndexOf(flashing.name));
            // Only the flashing location answers: it turns white again, and NextButton stays
            // hidden until every guest is seated.
            foreach (string location in Scenes.Locations) Run("click " + location);
            Assert.Equal(Color.white, flashing.color);
            Assert.False(Active("NextButton"));
            Run("wait 1.2", "drag 1.8 -0.9 -0.48 0.22", "wait 7");
            // Seats fill 1.2 apart: the first guest sits at (4, -1.2), the second at (5.2, -1.2).
            Assert.Equal(new Vector3(4 + 1.2f * guest, -1.2f, 0), Clone("Seated").transform.position);
            Assert.Equal(guest + 1 + " / 2", Text("CustomerCounterText"));
        }
        // The scene keeps each guest's location index in arrival order, which must match the
        // flashes seen.
        Assert.Equal(flashed, ArrivalScene.arrayOfCharacterLocationUsed);

        // Next logs an interstitial ad to Output and, after 1 s, LoadingScene is open.
        Run("click NextButton", "wait 1");
        Assert.Contains("AdMob: interstitial shown", Output);
        Assert.Equal("LoadingScene", Scene);
    }

    [Fact]
    public void TheIdCardOnTheComputerAsksForTheNameThenTheAccount()
    {
        Counter();
        TableToComputer();
        Assert.True(Active("IDCard"));
        Assert.Contains(Text("IDName"), new[] { "Adam Lee", "Omar Khan" });
        Assert.Matches("^[0-8]{5}$", Text("IDAccount"));
        Assert.Equal("Type the name", Text("InstructionText"));
        Type(Text("IDName"));
        Assert.Equal("Type the account number", Text("InstructionText"));
        Type(Text("IDAccount"));
        // Once both entries match, the typing area and card close and the customer's side view is
        // set walking.
        Assert.False(Active("ComputerTypingArea"));
        Assert.False(Active("IDCard"));
        Assert.True(Clone("CustomerSide0").GetComponent<Animator>().GetBool("Walking"));
    }

    [Fact]
    public void TheBagsToolGoesToTheBinAndTheCustomerWalksBack()
    {
        Counter();
        TypeIdCard();
        Run("wait 7");
        Assert.Equal(19.54f, Clone("Bag0").transform.position.x);
        Assert.Equal(22.46f, Clone("Customer0").transform.position.x);
        // Scanning parents the tool under the dust bin, destroys the bag and brings the customer
        // back to x 9.45.
        Scan();
        Assert.Equal(Find("DustBin").transform, Find("Tool").transform.parent);
        Assert.Null(Clone("Bag0"));
        Assert.Equal(9.45f, Clone("Customer0").transform.position.x);
        Assert.InRange(Clone("TicketOnTable").transform.localScale.x, 0.9f, 1);
    }

    [Fact]
    public void ThePrintedTicketIsFilledInFieldByField()
    {
        Counter();
        TypeIdCard();
        Scan();
        TableToComputer();
        // The scan leaves a printed ticket prefilled with a name, the city and a fare from 25 to
        // 49.
        Assert.Equal("PrintedTicket", Clone("TicketOnTable").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains(Text("TicketName"), new[] { "Adam Lee", "Omar Khan" });
        Assert.Equal("Tokyo", Text("TicketLocation"));
        Assert.InRange(int.Parse(Text("TicketFare")), 25, 49);
        foreach (string field in TicketFields)
        {
            // The prompt drops the six-letter Ticket prefix and lower-cases the rest, so
            // TicketFare would read Type the fare; TicketNumber is spelled out as ticket number.
            Assert.Equal("Type the " + (field == "TicketNumber" ? "ticket number" : field.Substring(6).ToLower()), Text("InstructionText"));
            Type(Text(field));
        }
        Assert.False(Active("TicketForm"));
        Vector3 ticket = Clone("TicketOnTable").transform.position;
        // An unpaid ticket dragged onto the customer is refused and stays put.
        Drag(ticket, Clone("Customer0").transform.position);
        Assert.Equal(ticket, Clone("TicketOnTable").transform.position);
        Run("wait 1.2");
        Assert.Equal(1, Find("Purse").transform.localScale.x);
    }

    [Fact]
    public void ThePurseSplitsTheFareLargestNoteFirstAndPaidNotesGetTheTicketStamped()
    {
        Counter();
        TypeIdCard();
        Scan();
        int fare = TypeTicket();
        Run("tap 10.71 0.6");
        Assert.True(Active("CashRegister"));
        // The expected pile splits the fare greedily from the largest note: 38 gives 20, 10, 5, 2,
        // 1 and 45 gives 20, 20, 5.
        var expected = new List<string>();
        foreach (int note in new[] { 100, 50, 20, 10, 5, 2, 1 })
        {
            expected.AddRange(Enumerable.Repeat(note + "Note", fare / note));
            fare %= note;
        }
        Assert.Equal(expected, Pile().Select(n => n.name));

        // Paying takes every note, closes the register, leaves a StampMark clone under the ticket
        // and sets the stamp at (10.35, -3.88).
        Pay();
        Assert.Empty(Pile());
        Assert.False(Active("CashRegister"));
        Assert.NotNull(Clone("TicketOnTable").transform.Find("StampMark(Clone)"));
        Assert.Equal(new Vector3(10.35f, -3.88f, 0), Find("Stamp").transform.position);
    }

    [Fact]
    public void ANoteDroppedOnAnotherSlotGoesBackToThePile()
    {
        Counter();
        TypeIdCard();
        Scan();
        TypeTicket();
        Run("tap 10.71 0.6");
        GameObject largest = Pile()[0];
        Drag(largest.transform.position, Find("1Note").transform.position);
        // A note dropped on the wrong slot snaps back to (7, 0.8) and keeps its first place in the
        // pile.
        Assert.Equal(new Vector3(7, 0.8f, 0), largest.transform.position);
        Assert.Equal(largest, Pile()[0]);
    }

    /// <summary>The counter's one customer served to the hand-over of the stamped ticket.</summary>
    static void HandOverTheStampedTicket()
    {
        Counter();
        TypeIdCard();
        Scan();
        TypeTicket();
        Run("tap 10.71 0.6");
        Pay();
        Drag(Clone("TicketOnTable").transform.position, Clone("Customer0").transform.position);
    }

    [Fact]
    public void TheStampedTicketHandedOverPaysCoinsAndTheLastCustomerWinsTheLevel()
    {
        HandOverTheStampedTicket();
        Run("wait 3");
        Assert.Equal("50", Text("CoinsCounterText"));
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        // After 16.5 s more the only customer has gone, so the level is won with three stars and
        // Level1 saved as 1.
        Run("wait 16.5");
        Assert.Equal("1 / 1", MainScript.instance.customerCounterText.text);
        Assert.Equal(GameState.Win, GamePlay.instance.GameStates);
        Assert.Equal("Coins : 50", Text("TotalCoinsText"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(Color.white, Find("Star (2)").GetComponent<Image>().color);
    }

    [Fact]
    public void TimeRunningOutWhileTheLastCustomerLeavesLosesTheLevel()
    {
        HandOverTheStampedTicket();
        // With 2 s left the clock runs out before the customer has gone, so the same 19.5 s ends
        // in a loss.
        Find("TimeBarBg").GetComponent<TimeManager>().timeRemaining = 2;
        Run("wait 19.5");
        Assert.Equal(GameState.Lose, GamePlay.instance.GameStates);
        Assert.False(MainScript.instance.winningPage.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void StarsFollowTheTimeLeftAndOnlyABetterResultIsSaved()
    {
        Arrival(1, 7, 100);
        Run("click StartButton");
        // Rows are seconds left at the win, stars shown and stars saved; 29 s shows two stars yet
        // the saved three stay.
        foreach (var (left, stars, saved) in new[] { (14f, 1, 1), (15f, 2, 2), (30f, 3, 3), (29f, 2, 3) })
        {
            MainScript.instance.UIBarContainer.SetActive(true);
            // Every image but the first found is blackened, so only this round's win can paint
            // stars white.
            foreach (Image star in MainScript.instance.winningPage.GetComponentsInChildren<Image>().Skip(1)) star.color = Color.black;
            Find("TimeBarBg").GetComponent<TimeManager>().timeRemaining = left;
            GamePlay.instance.GameStates = GameState.Win;
            Run("wait 2.5");
            Assert.Equal(stars, MainScript.instance.winningPage.GetComponentsInChildren<Image>().Count(i => i.name.StartsWith("Star") && i.color == Color.white));
            Assert.Equal(saved, PlayerPrefs.GetInt("Level7Stars"));
        }
    }

    [Fact]
    public void TypingTakesOnlyTheRightKeyCapitalisesWordsAndMovesOnOnlyOnAnExactMatch()
    {
        Counter();
        TableToComputer();
        string name = Text("IDName");
        Text typed = Find("TypedText").GetComponent<Text>();
        // A wrong key shows a red error message instead of typed text.
        Run("click 0");
        Assert.Equal(("Wrong Text Entered..", Color.red), (typed.text, typed.color));
        // A right key and 0.3 s clear the message and colour but leave the field empty, so the
        // name is typed from its start.
        Run("click " + name.Substring(0, 1), "wait 0.3");
        Assert.Equal((string.Empty, Color.black), (typed.text, typed.color));

        // Keys are clicked by upper-case names and Space, yet the typed text must match the name's
        // own case.
        foreach (char c in name.Substring(0, name.Length - 1)) Run("click " + (c == ' ' ? "Space" : c.ToString().ToUpper()));
        Assert.Equal(name.Substring(0, name.Length - 1), typed.text);
        // Enter on a name one letter short does not move on; Backspace then leaves the name less
        // its last two letters.
        Run("click Enter", "click Backspace");
        Assert.Equal("Type the name", Text("InstructionText"));
        Assert.Equal(name.Substring(0, name.Length - 2), typed.text);
        Type(name.Substring(name.Length - 2));
        Assert.Equal("Type the account number", Text("InstructionText"));
        Assert.Equal(string.Empty, typed.text);
    }

    [Fact]
    public void TheInGameMenuPausesResumesTogglesMusicAndSettingsAndLeaves()
    {
        PlayerPrefs.SetInt("MusicStatus", 1);
        Arrival(1, 1, 60);
        Run("click StartButton", "click PauseButton");
        Assert.Equal(0, Time.timeScale);
        string time = Text("TimeText");
        Run("wait 1");
        Assert.Equal(time, Text("TimeText"));
        Run("click ResumeButton");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("PauseButton"));
        Assert.False(Active("PausePage"));

        Run("click MusicButton");
        // Each click flips volume, the saved MusicStatus and the off mark together.
        Assert.Equal((0f, 0, true), (AudioListener.volume, PlayerPrefs.GetInt("MusicStatus"), Active("MusicOffMark")));
        Run("click MusicButton");
        Assert.Equal((1f, 1, false), (AudioListener.volume, PlayerPrefs.GetInt("MusicStatus"), Active("MusicOffMark")));

        Animator settings = Find("SettingsMenu").GetComponent<Animator>();
        Run("click SettingsButton");
        // The settings button alternates its two animations and enables the menu's Image only
        // while open.
        Assert.Equal(("SettingButtonOnAnimation", true), (settings.state, settings.GetComponent<Image>().enabled));
        Run("click SettingsButton");
        Assert.Equal(("SettingButtonOffAnimation", false), (settings.state, settings.GetComponent<Image>().enabled));

        foreach (var (button, scene) in new[] { ("HomeButton", "1.MainScene"), ("LevelsButton", "2.SelectionScene"), ("RetryButton", "3.ArrivalScene") })
        {
            // Each way out starts from a fresh level and must bring timeScale back from 0 to 1.
            Arrival(1, 1, 60);
            Run("click StartButton", "click PauseButton", "click " + button);
            Assert.Equal((scene, 1f), (Scene, Time.timeScale));
        }
        // Retry reopened the arrival scene, so its Start and Pause are clicked again before Quit.
        Run("wait 0.2", "click StartButton", "click PauseButton", "click QuitButton");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheShopKeepsTheGameStateBuysWithCoinsAndTogglesABoughtLook()
    {
        PlayerPrefs.SetInt("Coins", 150);
        Counter();
        Run("click ShopButton");
        Assert.Equal(GameState.Pause, GamePlay.instance.GameStates);
        Run("click StampItem");
        // All 150 coins buy the stamp and hide its price, but the plain stamp stays in use until
        // the item is clicked again.
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("StampItem")));
        Assert.False(Find("StampItem").transform.Find("PriceText").gameObject.activeSelf);
        Assert.Equal("Stamp", SpriteOf("Stamp").name);
        Run("click StampItem");
        // Clicks on an owned item toggle it: gold stamp with a greyed item, then the plain stamp
        // and white item.
        Assert.Equal(("GoldStamp", Color.grey), (SpriteOf("Stamp").name, Find("StampItem").GetComponent<Image>().color));
        Run("click StampItem");
        Assert.Equal(("Stamp", Color.white), (SpriteOf("Stamp").name, Find("StampItem").GetComponent<Image>().color));

        Run("click ShopCloseButton");
        Assert.Equal(GameState.Playing, GamePlay.instance.GameStates);
        Assert.Equal("0", Text("CoinsCounterText"));
    }

    [Fact]
    public void TheShopRefusesTooFewCoinsKeepsOneScreenColourAndSavedLooksApplyAtStart()
    {
        PlayerPrefs.SetInt("Coins", 90);
        PlayerPrefs.SetInt("BlueScreenItem", 1);
        PlayerPrefs.SetInt("PinkScreenItem", 1);
        Counter();
        Image monitor = Find("Monitor").GetComponent<Image>();
        Run("click ShopButton", "click SofaItem");
        Assert.Equal((90, 0), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("SofaItem")));

        Run("click BlueScreenItem");
        Assert.Equal("BlueMonitor", monitor.sprite.name);
        Run("click PinkScreenItem");
        // Owned screens apply at once; choosing pink switches blue off and whites its item, so one
        // screen colour is active.
        Assert.Equal("PinkMonitor", monitor.sprite.name);
        Assert.Equal((0, Color.white), (PlayerPrefs.GetInt("BlueScreenItemActive"), Find("BlueScreenItem").GetComponent<Image>().color));

        PlayerPrefs.SetInt("StampItemActive", 1);
        PlayerPrefs.SetInt("FireExtensionItemActive", 1);
        Counter();
        Assert.Equal(("PinkMonitor", "GoldStamp", true), (Find("Monitor").GetComponent<Image>().sprite.name, SpriteOf("Stamp").name, Active("FireExtinguisher")));
    }
}
