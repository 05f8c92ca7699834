/*
 * Covers the scene flow from the consent screen at level 0 to the menu at level 1 and the game at
 * level 2. It also covers the menu's panel navigation, career unlocking, volume settings and
 * rewarded coins. Host.Load starts a scene, and PlayerPrefs set beforehand seeds the saved state
 * that screen reads. Output collects everything logged, so opened links and shown ads are checked
 * as text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchAsksConsentAndOpensTheMenuFourSecondsAfterAccepting()
    {
        Host.Load(0);
        Assert.NotNull(Obj("panel_privacy"));
        // The menu loads four seconds after accepting: at 3.9 seconds level 0 is still loaded, and
        // after 0.2 more, 4.1 in total, level 1 is.
        Do("tap accept", "wait 3.9");
        Assert.Equal(0, Application.loadedLevel);
        Do("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("privacy"));
    }

    [Fact]
    public void ReadingThePolicyPrintsItsAddressAndCountsAsConsent()
    {
        Host.Load(0);
        // Opening the policy also stores the privacy flag, so the consent panel does not come
        // back.
        Do("tap readmore", "wait 4.1");
        Assert.Contains("OpenURL https://privacy.example/policy", Output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("privacy"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ALaterLaunchSkipsThePrivacyPanel()
    {
        // With the flag already saved, the loading text shows at once and the same four-second
        // delay still applies.
        PlayerPrefs.SetInt("privacy", 1);
        Host.Load(0);
        Assert.Null(Obj("panel_privacy"));
        Assert.NotNull(Obj("loading_text"));
        Do("wait 4.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BackAndEscapeWalkBackInOrderThenOfferToQuit()
    {
        ToMenu();
        Do("tap btn_play", "tap btn_mode career", "tap btn_inviroment city", "wait 0.1");
        Assert.NotNull(Obj("level_panel"));
        // The video button stays hidden while the level panel is open and returns with the
        // environment panel.
        Assert.Null(Obj("Videobtn"));
        Do("key Escape");
        Assert.NotNull(Obj("enviroment_panel"));
        Assert.NotNull(Obj("Videobtn"));
        // back_btn and Escape step back one panel each, from environment to mode to main. Escape
        // on the main panel opens the quit prompt.
        Do("tap back_btn");
        Assert.NotNull(Obj("mode_panel"));
        Do("key Escape");
        Assert.NotNull(Obj("man_panel"));
        Assert.Null(Obj("panel_header"));
        Do("key Escape");
        Assert.NotNull(Obj("quit_panel"));
        Do("tap quit_yes");
        // The yes button asks the host to quit, and the test reads that request from
        // QuitRequested.
        Assert.True(Host.QuitRequested);
    }

    /// <summary>
    /// Each side panel replaces the main panel, and a single Escape restores it.
    /// </summary>
    [Theory]
    [InlineData("btn_grage", "grage_panel")]
    [InlineData("btn_setting", "setting_panel")]
    [InlineData("btn_more", "more_panel")]
    [InlineData("btn_rate", "rate_panel")]
    public void SidePanelsOpenFromTheMainPanelAndBackReturnsToIt(string button, string panel)
    {
        ToMenu();
        Do("tap " + button);
        Assert.NotNull(Obj(panel));
        Assert.Null(Obj("man_panel"));
        Do("key Escape");
        Assert.Null(Obj(panel));
        Assert.NotNull(Obj("man_panel"));
    }

    [Fact]
    public void RateAndMorePrintTheStoreAddresses()
    {
        ToMenu();
        Do("tap btn_rate", "tap btn_rate_yes", "key Escape", "tap btn_more", "tap btn_more_yes");
        // Only the store path prefixes are checked, so the app and developer identifiers can vary.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Output.ToString());
    }

    /// <summary>
    /// Environments open every ten saved levels: 11 opens desert, 21 beach and 31 night, while city
    /// is open at each level tested.
    /// </summary>
    [Theory]
    [InlineData(1, false, false, false)]
    [InlineData(11, true, false, false)]
    [InlineData(21, true, true, false)]
    [InlineData(31, true, true, true)]
    public void CareerOpensEnvironmentsByTheSavedLevel(int level, bool desert, bool beach, bool night)
    {
        ToMenu();
        PlayerPrefs.SetInt("un_lock", level);
        Do("tap btn_play", "tap btn_mode career");
        Assert.Equal(new[] { true, desert, beach, night }, new[] { "city", "desert", "beach", "night" }.Select(n => Get<Button>(n).interactable));
    }

    /// <summary>
    /// The unlocked count is the saved level minus the environment's first level. City starts at 1,
    /// so level 4 opens 3, and beach starts at 21, so 25 opens 4. Night at 31 opens none, and a
    /// level_lock object remains for each locked level.
    /// </summary>
    [Theory]
    [InlineData("city", 4, 3)]
    [InlineData("desert", 14, 3)]
    [InlineData("beach", 25, 4)]
    [InlineData("night", 31, 0)]
    public void CareerLevelsUnlockUpToTheSavedLevel(string environment, int level, int unlocked)
    {
        ToMenu();
        PlayerPrefs.SetInt("un_lock", level);
        Do("tap btn_play", "tap btn_mode career", "tap btn_inviroment " + environment);
        Assert.Equal(Enumerable.Range(1, 10).Select(i => i > unlocked), Enumerable.Range(1, 10).Select(i => Obj("level_lock" + i) != null));
    }

    [Fact]
    public void ALevelLoadsTheGameFiveSecondsLaterAfterAnAd()
    {
        ToMenu();
        // Picking level 3 shows the loading panel and a video ad at once. The game scene follows
        // five seconds later, with mode, environment and level saved for it.
        Do("tap btn_play", "tap btn_mode career", "tap btn_inviroment city", "tap btn_level 3");
        Assert.NotNull(Obj("panel_loading"));
        Assert.Contains("[ad] Unity Ads video shown", Output.ToString());
        Do("wait 4.9");
        Assert.Equal(1, Application.loadedLevel);
        Do("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(("career", "city", 3), (PlayerPrefs.GetString("mode"), PlayerPrefs.GetString("enviroment"), PlayerPrefs.GetInt("level")));
    }

    [Fact]
    public void InfiniteOpensEveryEnvironmentAndSkipsLevels()
    {
        ToMenu();
        // Escape returns to the mode panel. Infinite then opens night with no saved level and goes
        // straight to loading without a level panel.
        Do("tap btn_play", "tap btn_mode career", "key Escape", "tap btn_mode Infinite");
        Assert.True(Get<Button>("night").interactable);
        Do("tap btn_inviroment night");
        Assert.Null(Obj("level_panel"));
        Assert.NotNull(Obj("panel_loading"));
        Do("wait 5.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(Obj("night"));
    }

    [Fact]
    public void VolumesStartAtAThirdAndSlidersSaveAndApplyThem()
    {
        ToMenu();
        NewManMenue menu = Get<NewManMenue>("Menu");
        // Both volumes default to 0.3 when nothing is saved.
        Assert.Equal((0.3f, 0.3f), (menu.musicSlider.value, menu.soundSlider.value));
        Do("tap btn_setting", "slide musicSlider 0.8", "slide soundSlider 0.1");
        Assert.Equal((0.8f, 0.1f), (PlayerPrefs.GetFloat("musicvolume"), PlayerPrefs.GetFloat("soundVolume")));
        Assert.Equal((0.8f, 0.1f), (menu.musicAudioSource.volume, menu.sound.volume));
        // Reloading the menu reads the saved music volume back into its slider.
        Host.Load(1);
        Assert.Equal(0.8f, Get<NewManMenue>("Menu").musicSlider.value);
    }

    [Fact]
    public void ARewardedVideoGivesAHundredCoins()
    {
        PlayerPrefs.SetInt("totalScore", 20);
        ToMenu();
        // The rewarded video adds 100 coins, so 20 saved becomes 120 in the prefs and both score
        // texts.
        Do("tap wachVedioAdd");
        Assert.Contains("[ad] Unity Ads rewardedVideo shown", Output.ToString());
        Assert.Equal(120, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(("120", "120"), (Get<Text>("ScoreText").text, Get<NewManMenue>("Menu").ScoreText2.text));
    }
}
