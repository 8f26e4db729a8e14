// The splash, the main menu, its ads and buttons, the loading screen and the level picker.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Counts literal occurrences of a printed line in everything the game wrote since the test
    /// began; Regex.Escape keeps characters such as '.' from acting as pattern syntax.
    /// </summary>
    int Count(string line) => Regex.Matches(Output, Regex.Escape(line)).Count;

    [Fact]
    public void SplashEnablesTheLogoThenLoadsBuildIndexOne()
    {
        Load("0.SplashScene");
        // Timeline after load: the logo's Animator is on by 0.1 s, the splash is still active at
        // 2.4 s and the main scene is active by 2.6 s.
        Run("wait 0.1");
        Assert.True(Find("CompanyLogo").GetComponent<Animator>().enabled);
        Run("wait 2.3");
        Assert.Equal("0.SplashScene", Scene);
        Run("wait 0.2");
        Assert.Equal("1.MainScene", Scene);
    }

    [Fact]
    public void MainMenuAnimatesTheTrainAndKeepsOneMusicWithTheSavedSetting()
    {
        Load("1.MainScene");
        // With fresh prefs, MusicStatus reads 1 and the listener volume is 1 after the train's 2.1
        // s move.
        Run("wait 2.1");
        Assert.Equal(new Vector3(2.03f, 2.26f, 0f), Find("Train").transform.localPosition);
        Assert.Equal(0.9157446f, Find("Train").transform.localScale.x);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicStatus"));
        Assert.Equal(1, AudioListener.volume);

        // Saving MusicStatus 0 and visiting the selection scene shows that the music object keeps
        // playing across the load. Returning to the main scene leaves exactly one bgMusic and
        // mutes the listener to match the saved 0.
        PlayerPrefs.SetInt("MusicStatus", 0);
        Load("2.SelectionScene");
        Assert.True(Find("bgMusic").GetComponent<AudioSource>().isPlaying);
        Load("1.MainScene");
        Run("wait 0.1");
        Assert.Single(Object.FindObjectsOfType<GameObject>(), o => o.name == "bgMusic");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void EscapeOpensTheExitPopUpNoRestoresTheMenuYesQuits()
    {
        Load("1.MainScene");
        // The 0.1 s wait lets the menu scripts start, since they begin on the frame after the
        // load, before Escape is read.
        Run("wait 0.1", "key Escape");
        Assert.NotNull(Find("ExitPopBg"));
        Assert.Null(Find("PlayButton"));
        Assert.Null(Find("RateButton"));

        // No hides the pop-up and brings back both buttons without quitting. Yes quits on a second
        // Escape.
        Run("click NoButton");
        Assert.Null(Find("ExitPopBg"));
        Assert.NotNull(Find("PlayButton"));
        Assert.NotNull(Find("RateButton"));
        Assert.False(Engine.quit);

        Run("key Escape", "click YesButton");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheStorePages()
    {
        Load("1.MainScene");
        Run("wait 0.1", "click RateButton", "click MoreGamesButton");
        Assert.Contains("Open URL market://details?id=com.example.checkin", Output);
        Assert.Contains("Open URL market://search?q=pub:JalvaNex", Output);
    }

    [Fact]
    public void AdsAreSetUpOnceForEveryNetwork()
    {
        Load("1.MainScene");
        // Loading the main scene twice still prints the banner line once, because the ads set-up
        // runs only once per test after the constructor resets FirstTimeFlag.
        Run("wait 0.1");
        Load("1.MainScene");
        Run("wait 0.1");
        Assert.Equal(1, Count("AdMob: banner shown at Bottom"));

        // Each show call prints exactly one line for its own network.
        TsAdsManager.ShowAdmobInterstitial();
        TsAdsManager.ShowUnityAd();
        TsAdsManager.ShowChartboost();
        Assert.Equal(1, Count("AdMob: interstitial shown"));
        Assert.Equal(1, Count("Unity Ads: video shown"));
        Assert.Equal(1, Count("Chartboost: interstitial shown at Default"));
    }

    [Fact]
    public void AUnityAdThatIsNotReadyFallsBackToTheAdmobInterstitial()
    {
        Load("1.MainScene");
        // The ID is cleared before the 0.1 s wait, so before the manager starts, which leaves
        // Unity Ads not ready. The call then prints nothing from Unity Ads and one AdMob
        // interstitial.
        Find("TsAdsManager").GetComponent<TsAdsManager>().PSUnityID = string.Empty;
        Run("wait 0.1");
        TsAdsManager.ShowUnityAd();
        Assert.Equal(0, Count("Unity Ads"));
        Assert.Equal(1, Count("AdMob: interstitial shown"));
    }

    [Fact]
    public void ASceneButtonPlaysItsHitFadesOutThenGoesThroughTheLoadingScreen()
    {
        Load("1.MainScene");
        // Timeline: the hit particles play at once. At 0.5 s the fade is still under way in the
        // main scene, by 0.9 s the loading screen is active, and 2 s later the selection scene is.
        // No interstitial appears because showVideoAd stays false.
        Run("wait 1.5", "click PlayButton");
        Assert.True(Find("PlayButtonHit").GetComponent<ParticleSystem>().isPlaying);
        Run("wait 0.5");
        Assert.True(GUI.color.a > 0.3f);
        Assert.Equal("1.MainScene", Scene);
        Run("wait 0.4");
        Assert.Equal("LoadingScene", Scene);
        Run("wait 2");
        Assert.Equal("2.SelectionScene", Scene);
        Assert.Equal(0, Count("interstitial"));
    }

    [Fact]
    public void LoadingFillsTheBarShowsOneAskedAdThenLoadsTheScene()
    {
        // No main scene is loaded here, so the interstitial is initialized directly. Level 1 with
        // the flag set picks AdMob.
        TsAdsManager.InitializeAdmobInterstitial();
        SelectionScene.selectedLevelNumber = 1;
        LoadingScene.showVideoAd = true;
        LoadingScene.LoadScene(2);
        Run("wait 0.3");
        Image bar = Find("LoadingBar").GetComponent<Image>();
        // At 0.3 s the bar is 10–20% full. The label rounds fillAmount×100 with "f0", so 0.153
        // gives "Loading: 15%".
        Assert.InRange(bar.fillAmount, 0.1f, 0.2f);
        Assert.Equal("Loading: " + (bar.fillAmount * 100).ToString("f0") + "%", Text("PercentageText"));
        Assert.Equal(0, Count("AdMob: interstitial shown"));
        // The ad appears between 0.3 s and 0.5 s and never repeats. LoadScene(2) ends in
        // 3.ArrivalScene.
        Run("wait 0.2");
        Assert.Equal(1, Count("AdMob: interstitial shown"));
        Run("wait 1.5");
        Assert.Equal("3.ArrivalScene", Scene);
        Assert.Equal(1, Count("AdMob: interstitial shown"));
    }

    [Fact]
    public void TheLoadingAdFollowsTheLevelNumberOnlyWhenAskedAndAnUnknownSceneLoadsNothing()
    {
        Load("1.MainScene");
        Run("wait 0.1");
        // Level picks the network: 2 picks Unity, 5 picks Chartboost and 3 picks AdMob. Level 4
        // does not set the flag, so it expects no ad, which relies on the earlier load leaving
        // showVideoAd false.
        foreach (var (level, ad) in new[] { (2, "Unity Ads: video shown"), (5, "Chartboost: interstitial shown"), (3, "AdMob: interstitial shown"), (4, null) })
        {
            // Lines printed before this round are skipped, so each round sees only its own "shown"
            // lines.
            int before = Regex.Matches(Output, "shown").Count;
            SelectionScene.selectedLevelNumber = level;
            if (ad != null) LoadingScene.showVideoAd = true;
            // Index 4 loads no scene, so the loading screen stays active after 2.5 s.
            LoadingScene.LoadScene(4);
            Run("wait 2.5");
            string[] shown = Regex.Matches(Output, "^.*shown.*$", RegexOptions.Multiline).Skip(before).Select(m => m.Value.Trim()).ToArray();
            Assert.Equal(ad == null ? new string[0] : new[] { ad + (level == 5 ? " at Default" : "") }, shown);
            Assert.Equal("LoadingScene", Scene);
        }
    }

    [Fact]
    public void TheBackKeyLoadsTheNamedScene()
    {
        Load("2.SelectionScene");
        Run("wait 0.1", "key Escape");
        Assert.Equal("1.MainScene", Scene);
    }

    [Fact]
    public void LevelPickerShowsLocksAndStarsAndStartsAClickedLevel()
    {
        // Level 1 is cleared with 2 stars, so its first two stars show, Level 2 is unlocked and
        // Level 3 stays locked.
        PlayerPrefs.SetInt("Level1", 1);
        PlayerPrefs.SetInt("Level1Stars", 2);
        Load("2.SelectionScene");
        Run("wait 0.1");
        Transform stars = Find("Level1").transform.Find("Unlocked");
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(s => stars.Find("Star (" + s + ")").gameObject.activeSelf));
        Assert.False(Find("Level2").transform.Find("Lock").gameObject.activeSelf);
        Assert.Equal("2", Find("Level2").transform.Find("Unlocked").Find("LevelText").GetComponent<Text>().text);
        Assert.True(Find("Level3").transform.Find("Lock").gameObject.activeSelf);

        Button level2 = Find("Level2").GetComponent<Button>();
        // Clicking an unlocked level disables its button and sets level 2, 2 customers and 150
        // seconds before the loading screen.
        Run("click Level2");
        Assert.False(level2.interactable);
        Assert.Equal((2, 2, 150), (SelectionScene.selectedLevelNumber, SelectionScene.numberOfCharacterApears, SelectionScene.selectedTimeForThisLevel));
        Assert.Equal("LoadingScene", Scene);
    }

    [Fact]
    public void ALockedLevelIgnoresItsClick()
    {
        // -1 exposes any write: Level 2 is locked with fresh prefs, so its click must change
        // nothing and leave the scene in place.
        SelectionScene.selectedLevelNumber = -1;
        Load("2.SelectionScene");
        Run("wait 0.1", "click Level2", "wait 0.5");
        Assert.Equal(-1, SelectionScene.selectedLevelNumber);
        Assert.Equal("2.SelectionScene", Scene);
    }
}
