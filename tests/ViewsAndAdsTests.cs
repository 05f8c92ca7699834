/*
 * Plays the game scene to check the bobbing helicopter, camera switching and following, rotor spin
 * and siren buttons. It then checks the menu's ad setup and each ad call through the lines the ad
 * layer logs to Output. Play enters the game, and Host.Frame advances a single frame.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ViewsAndAdsTests : GameTest
{
    [Fact]
    public void TheBobbingObjectStaysWithinItsAmplitude()
    {
        Play();
        Transform heli = Obj("helicopter").transform;
        // low starts above and high below any expected height, so the first frame sets both. Each
        // Clamp then keeps the running minimum or maximum, bounded to -10 to 10.
        float low = 10, high = 0;
        for (int i = 0; i < 60; i++)
        {
            Host.Frame();
            low = Mathf.Clamp(heli.position.y, -10, low);
            high = Mathf.Clamp(heli.position.y, high, 10);
        }
        // Over 60 frames the height should swing between about 2.9 and 3.9.
        Assert.InRange(low, 2.9f, 3.0f);
        Assert.InRange(high, 3.8f, 3.9f);
    }

    [Fact]
    public void HeadAndEyeCamerasSwap()
    {
        Play();
        Do("tap changeCamera");
        Assert.Null(Obj("mancamer"));
        Assert.NotNull(Obj("camreaEye"));
        Assert.NotNull(Obj("btnEye"));
        // With the eye camera active, no camera tagged as main is enabled, so Camera.main is null.
        Assert.Null(Camera.main);
        Do("tap changeCameraHead");
        Assert.NotNull(Obj("mancamer"));
        Assert.Null(Obj("camreaEye"));
        Assert.NotNull(Obj("btnHead"));
    }

    [Fact]
    public void CamerasAndTheRotorFollowThePlayer()
    {
        Play();
        Do("tap tild", "tap btnacclratorDn", "wait 2");
        Vector3 offset = Obj("fallowPlayer").transform.position - Player.transform.position;
        // The follow camera keeps a fixed offset from the player of 0 across, 10 - 0.614 up and 20
        // behind.
        Assert.Equal(0, Vector3.Distance(new Vector3(0, 10 - 0.614f, -20), offset), 0.001);
        Transform orbit = Obj("orbitCamera").transform;
        Vector3 toPlayer = (Player.transform.position - orbit.position).normalized;
        // A dot product of 1 between the orbit camera's forward and the unit vector to the player
        // means it points straight at the player.
        Assert.Equal(1, Vector3.Dot(orbit.TransformDirection(Vector3.forward), toPlayer), 0.001);
        float spin = Obj("rotor").transform.eulerAngles.z;
        Host.Frame();
        // The rotor turns 50 degrees per frame. Adding 360 before the modulo keeps the difference
        // positive across the wrap, so going from 340 to 30 gives 30 - 340 + 360 = 50.
        Assert.Equal(50, (Obj("rotor").transform.eulerAngles.z - spin + 360) % 360, 0.01);
    }

    [Fact]
    public void TheSirenButtonsSwitchTheLight()
    {
        Play();
        // The ring button turns the light on and swaps the sound icons, and the off button swaps
        // them back.
        Do("tap btnRing");
        Assert.NotNull(Obj("light"));
        Assert.NotNull(Obj("soundOFF"));
        Assert.Null(Obj("soundon"));
        Do("tap btnRingOFF");
        Assert.Null(Obj("soundOFF"));
        Assert.NotNull(Obj("soundon"));
    }

    [Fact]
    public void TheMenuStartsEveryAdNetworkOnce()
    {
        ToMenu();
        Do("tap btn_setting", "key Escape");
        Host.Load(1);
        string output = Output.ToString();
        // Opening settings and reloading the menu must not start the ads again, so the init line
        // appears exactly once.
        Assert.Single(Regex.Matches(output, "Initializing ads"));
        Assert.Contains("[ad] Heyzap started for heyzap-publisher", output);
        Assert.Contains("[ad] AdMob initialized for admob-app", output);
        Assert.True(UnityEngine.Monetization.Monetization.isInitialized);
    }

    [Fact]
    public void WithoutUnityAdsTheAdMobInterstitialShowsThenHeyzapsOnceFetched()
    {
        // An empty game ID makes Unity Ads fail to start, and the level tap falls back to the
        // AdMob interstitial.
        AdsManager.Instance.UnityGameID = "";
        ToMenu();
        Do("tap btn_level 2");
        Assert.Contains("Failed to initialize Unity Ads", Output.ToString());
        Assert.Contains("[ad] AdMob interstitial admob-interstitial shown", Output.ToString());
        // The first destroy-and-show pass logs no Heyzap interstitial. Only the second pass does,
        // after which the Heyzap ad is hidden.
        Do("tap DestroyAdmobInterstitial", "tap ShowAdmobInterstitial");
        Assert.DoesNotContain("Heyzap interstitial shown", Output.ToString());
        Do("tap DestroyAdmobInterstitial", "tap ShowAdmobInterstitial");
        Assert.Contains("[ad] Heyzap interstitial shown", Output.ToString());
        Assert.Contains("HZInterstitialAd hide", Output.ToString());
        Do("tap wachVedioAdd");
        // With Unity Ads down, the rewarded video grants nothing, leaving zero coins.
        Assert.Equal(0, PlayerPrefs.GetInt("totalScore"));
    }

    [Fact]
    public void BannersVideosRewardsAndTheTestSuiteShow()
    {
        ToMenu();
        // Each button logs its own line, so one output snapshot checks all six calls. Banners log
        // their unit, size and position.
        Do("tap ShowAdmobBannerTopLeft", "tap ShowAdmobRectBanner", "tap ShowHeyzapVideoAd", "tap ShowHeyzapRewardedVideoAd", "tap ShowUnityRewardedVideo", "tap ShowMediationTestSuite");
        string output = Output.ToString();
        Assert.Contains("[ad] AdMob banner admob-banner-1 320x50 shown at BottomLeft", output);
        Assert.Contains("[ad] AdMob banner admob-rect-banner 300x250 shown at TopRight", output);
        Assert.Contains("[ad] Heyzap video shown", output);
        Assert.Contains("[ad] Heyzap rewarded video shown", output);
        Assert.Contains("Video completed - Offer a reward to the player", output);
        Assert.Contains("[ad] Heyzap mediation test suite shown", output);
    }
}
