/*
 * Drives levels through the same text commands as the combat tests and checks what a player meets:
 * level targets and help, environment and skybox, speed, steering and camera, traffic and coins,
 * saved progress, the ways a game ends, pausing with ads, rewarded skips and road pieces. Play
 * sets the level in preferences before tapping through the menu, so each test starts at the level
 * it names.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// Levels 1 and 9 show twice their number as the target, level 10 shows 10, and only level 1
    /// shows help.
    /// </summary>
    [Theory]
    [InlineData(1, "2", true)]
    [InlineData(9, "18", false)]
    [InlineData(10, "10", false)]
    public void ALevelSetsItsEnemyTargetAndShowsHelpOnlyOnLevelOne(int level, string enemies, bool help)
    {
        Play(level: level);
        Assert.Equal(enemies, Get<Text>("enemyText").text);
        Assert.Equal(help, Obj("help_panel") != null);
    }

    /// <summary>
    /// Before the first tap the car stands at speed 0 with the control choice panel open; beach
    /// expects skybox index 2.
    /// </summary>
    [Fact]
    public void ALevelShowsTheChosenCarEnvironmentAndSkybox()
    {
        Play(environment: "beach", level: 21);
        Assert.NotNull(Obj("beach"));
        Assert.Null(Obj("city"));
        Assert.Same(Manager.skybox[2], RenderSettings.skybox);
        Assert.True(Manager.truckBody[0].activeSelf);
        Assert.NotNull(Obj("selectControlpanal"));
        Assert.Equal(0, Player.speed);
    }

    /// <summary>
    /// Level 1 is the default, so the missing help panel and the absence of any enemy within 10
    /// seconds, past career's 8, come from free mode.
    /// </summary>
    [Fact]
    public void FreeModeHidesTheEnemyCountAndSendsNoEnemy()
    {
        Play("free");
        Assert.Null(Obj("Enemyleft_img"));
        Assert.Null(Obj("help_panel"));
        Do("tap tild", "wait 10");
        Assert.Null(GameObject.FindGameObjectWithTag("enemy"));
    }

    [Fact]
    public void TheCarAcceleratesBrakesAndPullsTheCameraBack()
    {
        Play();
        Do("tap tild");
        Assert.Equal(8, Player.speed);
        Assert.Null(Obj("selectControlpanal"));
        // The camera is expected 2 × 61 / 60 ≈ 2.03 units further back after the hold, and the
        // speed gain 38.5 − 8 = 30.5 is 0.5 over those same 61 steps.
        float pulled = Obj("mancamer").transform.localPosition.z - 2 * 61 / 60f;
        Do("tap btnacclratorDn", "wait 1");
        Assert.Equal(38.5f, Player.speed);
        Assert.Equal("38", Get<Text>("speedText").text);
        Assert.Equal(1.305, Manager.GetComponent<AudioSource>().pitch, 0.001);
        Assert.Equal(pulled, Obj("mancamer").transform.localPosition.z, 0.01);
        Assert.True(Get<Camera>("mancamer").fieldOfView > 62);
        // Braking takes speed from 38.5 to 22.5 within 0.1 seconds; 0.3 seconds later it reads
        // 8.5, with the pitch back to 1.
        Do("tap btnacclratorUp", "tap btnBreakDn", "wait 0.1");
        Assert.Equal(22.5f, Player.speed);
        Do("wait 0.3");
        Assert.Equal(8.5f, Player.speed);
        Assert.Equal(1, Manager.GetComponent<AudioSource>().pitch);
    }

    [Fact]
    public void TiltSteersWithinTheLaneLimits()
    {
        Play();
        // A 0.4 tilt reaches x ≈ 4 and a 10-degree body yaw in 0.2 seconds, then holds at the ±6.5
        // lane limit.
        Do("tap tild", "tilt 0.4", "wait 0.2");
        Assert.Equal(4, Player.transform.position.x, 0.1);
        Assert.Equal(10, Obj("playerbody").transform.eulerAngles.y, 0.1);
        Do("wait 1");
        Assert.Equal(6.5, Player.transform.position.x, 0.4);
        Do("tilt -0.4", "wait 2");
        Assert.Equal(-6.5, Player.transform.position.x, 0.4);
    }

    [Fact]
    public void TouchModeTurnsByButtonsAndKeys()
    {
        Play();
        Do("tap touch");
        Assert.Null(Obj("acclarationbtn"));
        Assert.NotNull(Obj("touchpanal"));
        Do("tap btnleftDn", "wait 1", "tap btnleftUp");
        Assert.Equal(-1, Player.transform.position.x, 0.05);
        float x = Player.transform.position.x, z = Player.transform.position.z;
        Do("key S");
        Assert.Equal(x + 1 / 60f, Player.transform.position.x, 0.001);
        Assert.True(Player.transform.position.z > z);
        z = Player.transform.position.z;
        // Holding left for seven seconds pins x at −6.5 while z grows by about 8 × 7 = 56, as at a
        // steady speed of 8.
        Do("tap btnleftDn", "wait 7");
        Assert.InRange(Player.transform.position.x, -6.52f, -6.5f);
        Assert.Equal(z + 8 * 7, Player.transform.position.z, 0.5);
        Do("tap btnleftUp", "tap btnRightDn", "wait 1");
        Assert.Equal(-5.5, Player.transform.position.x, 0.05);
    }

    [Fact]
    public void TheFinishLineIsPlacedNearMaxDistance()
    {
        Play();
        Player.MaxDistance = 400;
        Do("tap tild", "tap btnacclratorDn", "wait 1");
        Assert.Null(Obj("finishLine"));
        Do("wait 5");
        Assert.InRange(Obj("finishLine").transform.position.z, 380, 400);
    }

    [Fact]
    public void TrafficSpawnsKeepsItsPaceAndIsRemovedBehind()
    {
        Play();
        Do("tap tild", "tap btnacclratorDn");
        for (int i = 0; i < 20; i++)
        {
            Do("wait 0.5");
            GameObject[] traffic = GameObject.FindGameObjectsWithTag("trafic");
            Assert.InRange(traffic.Length, 1, 15);
            Assert.All(traffic, t => Assert.InRange(t.transform.position.z - Player.transform.position.z, -10.1f, 300.1f));
            // Traffic speed is 0.7 of the player's above 41 and 40 otherwise: at 60 that is 42, at
            // 41 exactly 40.
            Assert.All(traffic, t => Assert.Equal(Player.speed > 41 ? Player.speed * 0.7f : 40, t.GetComponent<traficAI>().traficSpeed, 0.01));
        }
    }

    /// <summary>
    /// Rows: at speed 50, level 1 gives 4 seconds and level 3 gives 3; at 80, 3 and 2; at 81 level
    /// 1 also gives 2, so level 3 reaches 2 by 80 and level 1 only above it.
    /// </summary>
    [Theory]
    [InlineData(1, 50, 4)]
    [InlineData(3, 50, 3)]
    [InlineData(1, 80, 3)]
    [InlineData(3, 80, 2)]
    [InlineData(1, 81, 2)]
    public void TrafficComesFasterWithSpeedWithEdgesByLevel(int level, float speed, float seconds)
    {
        Play(level: level);
        Player.speed = speed;
        typeof(playerControler).GetMethod("traficFrequency", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Player, null);
        Assert.Equal(seconds, (float)typeof(playerControler).GetField("sec", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Player));
    }

    [Fact]
    public void CoinsAddToTheScoreAndTheSavedTotal()
    {
        Play();
        Do("tap tild", "tap btnacclratorDn");
        for (int i = 0; i < 20; i++)
        {
            Do("wait 0.5");
            Assert.InRange(GameObject.FindGameObjectsWithTag("coins").Length, 0, 6);
        }
        int score = int.Parse(Get<Text>("ScoreText").text);
        // Preferences start empty in each test, so totalScore matching the on-screen score means
        // the saved total holds this run only.
        Assert.Equal(score, PlayerPrefs.GetInt("totalScore"));
        // A coin placed 10 ahead at x 0 must add exactly one to both within half a second.
        Spawn(Player.coin[0], 0, 10);
        Do("wait 0.5");
        Assert.Equal((score + 1).ToString(), Get<Text>("ScoreText").text);
        Assert.Equal(score + 1, PlayerPrefs.GetInt("totalScore"));
    }

    [Fact]
    public void KillingTheTargetCompletesTheLevelAndSavesProgress()
    {
        Play(level: 1);
        Do("tap tild");
        // Three rockets wreck an enemy and level 1 targets two, so two kills empty the count.
        for (int kill = 1; kill <= 2; kill++) Shoot(Spawn(Player.EnemyCar[0]), true, 3);
        Assert.Equal("0", Manager.enemyText.text);
        Assert.NotNull(Obj("panal_compleate"));
        Assert.Equal((2, 2), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("un_lock")));
        Do("tap next_btn", "wait 4.1");
        Assert.Equal("4", Get<Text>("enemyText").text);
        Do("tap Restart", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(Obj("selectControlpanal"));
        Do("tap menue", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        // Replaying an earlier level keeps the progress the menu unlocks by.
        Do("tap btn_play", "tap btn_mode career", "tap btn_inviroment city", "tap btn_level 1", "wait 5.1", "tap menue", "wait 0.1");
        Do("tap btn_play", "tap btn_mode career", "tap btn_inviroment city");
        Assert.Null(Obj("level_lock1"));
        Assert.NotNull(Obj("level_lock2"));
    }

    [Fact]
    public void InfiniteCountsKillsUpWithoutEnding()
    {
        // Three kills pass the level-1 target of two, yet the count rises to 3 with no completion
        // panel.
        Play("Infinite");
        Do("tap tild");
        for (int kill = 1; kill <= 3; kill++) Shoot(Spawn(Player.EnemyCar[0]), true, 3);
        Assert.Equal("3", Manager.enemyText.text);
        Assert.Null(Obj("panal_compleate"));
    }

    /// <summary>
    /// The rows sit either side of 45, with the traffic spawned level with the player; a crash must
    /// also print the ad line after the level log line in the captured console.
    /// </summary>
    [Theory]
    [InlineData(45.5f, true)]
    [InlineData(44.5f, false)]
    public void HittingTrafficAboveFortyFiveEndsTheGame(float speed, bool crash)
    {
        Play();
        Do("tap tild", "tap btnacclratorDn");
        Player.speed = speed;
        Spawn(Player.trafic[0], 0, 0);
        Do("wait 2.1");
        Assert.Equal(crash, Player.gameover);
        Assert.Equal(crash, Obj("Panal_levelfaild") != null);
        Assert.Equal(crash ? 0 : 1, Time.timeScale);
        Assert.Equal(crash, Output.ToString().Contains("[ad] Unity Ads video shown", System.StringComparison.Ordinal)
            && Output.ToString().LastIndexOf("[ad]") > Output.ToString().IndexOf("level....1"));
    }

    [Fact]
    public void TheEnemyDropsBombsThatEndTheGame()
    {
        Play();
        Do("tap tild", "wait 8.1");
        GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
        // Ten seconds on, the enemy is over 400 ahead; moving the player onto a bomb then ends the
        // game within 0.1 seconds.
        Do("wait 10");
        Assert.True(enemy.transform.position.z - Player.transform.position.z > 400);
        GameObject bomb = Obj("bomb");
        Player.transform.position = bomb.transform.position;
        Do("wait 0.1");
        Assert.True(Player.gameover);
        Assert.NotNull(Obj("fire"));
        Assert.Null(Obj("bombe"));
        Do("wait 2");
        Assert.NotNull(Obj("Panal_levelfaild"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesTheGameShowsAnAdAndResumeKeepsTheSpeed()
    {
        Play();
        Do("tap tild", "tap btnacclratorDn", "wait 1");
        // Clearing the captured output ties the ad line below to this pause alone.
        Output.GetStringBuilder().Clear();
        Do("key Escape");
        Assert.Contains("[ad] Unity Ads video shown", Output.ToString());
        Assert.NotNull(Obj("panal_pause"));
        Assert.NotNull(Obj("info_panel"));
        Assert.Equal(0, Time.timeScale);
        float z = Player.transform.position.z;
        Do("wait 1");
        Assert.Equal(z, Player.transform.position.z);
        Do("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Obj("panal_pause"));
        float speed = Player.speed;
        // The pause button sets speed to 0.5, and Resume adds 0.5 to the speed from before it.
        Do("tap pause");
        Assert.Equal(0.5f, Player.speed);
        Do("tap Resume");
        Assert.Equal(speed + 0.5f, Player.speed);
    }

    /// <summary>
    /// From play or from the pause panel, the skip lands on the menu after 4.1 seconds with level
    /// and un_lock raised from 4 to 5.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ARewardedVideoSkipsTheLevel(bool paused)
    {
        Play(level: 4);
        if (paused) Do("key Escape");
        Do("tap wachVedioAdd");
        Assert.NotNull(Obj("loading_img"));
        Do("wait 4.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal((5, 5), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("un_lock")));
    }

    [Fact]
    public void TheRoadGrowsAheadForTheEnvironmentAndIsRemovedBehind()
    {
        Play("Infinite", "desert");
        Do("tap tild", "tap btnacclratorDn", "wait 6");
        float[] pieces = GameObject.FindGameObjectsWithTag("road").Select(r => r.transform.position.z).ToArray();
        Assert.All(GameObject.FindGameObjectsWithTag("road"), r => Assert.Equal("road_desert", r.name));
        float travelled = Player.transform.position.z;
        // Pieces start at 685 and repeat every 585; (travelled + 103) / 400, truncated, sets how
        // many, and those more than 300 behind are dropped. At travelled 1100 that gives 685, 1270
        // and 1855, leaving 1270 and 1855, in the tag lookup's order.
        Assert.Equal(Enumerable.Range(0, (int)((travelled + 103) / 400)).Select(i => 685f + 585 * i).Where(z => z > travelled - 300), pieces);
    }
}
