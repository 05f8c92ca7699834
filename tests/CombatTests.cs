/*
 * Checks weapons and enemies in level 1 of career in the city: bullet and rocket timing, the
 * rocket bar, the hits needed to wreck a car, the civilian-wreck limit, and the arriving enemy
 * with its helicopter. Time passes only through Do commands. Shoot drops projectiles straight onto
 * a target instead of aiming them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : GameTest
{
    /// <summary>
    /// Ten bullets are expected in the first second of firing and none 2.6 seconds after firing
    /// stops; the 5.1-second wait outlasts the five seconds in which the next test sees rockets.
    /// </summary>
    [Fact]
    public void TwinGunsFireAtMostFiveVolleysASecond()
    {
        Play();
        Do("tap tild", "wait 5.1", "tap fireON", "wait 1");
        Assert.Equal(10, GameObject.FindGameObjectsWithTag("bullet").Length);
        Assert.Empty(GameObject.FindGameObjectsWithTag("rocket"));
        Do("tap fireOf", "wait 2.6");
        Assert.Empty(GameObject.FindGameObjectsWithTag("bullet"));
    }

    [Fact]
    public void RocketsFireFirstWhileTheBarDrainsThenItHides()
    {
        Play();
        Do("tap tild", "tap fireON", "wait 0.1");
        Assert.Single(GameObject.FindGameObjectsWithTag("rocket"));
        Assert.InRange(Get<Slider>("loadingBar").value, 0.9f, 1);
        Do("wait 4.9");
        Assert.Null(Obj("slider"));
        Assert.Equal(0, Get<blutfire>("player").loadingBar.value);
        Do("wait 0.5");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("bullet"));
        blutfire guns = Get<blutfire>("player");
        Do("tap fireOf", "wait 0.3");
        // Setting both flags by hand re-arms rockets, which should bring the slider back and clear
        // rocket again within five seconds.
        guns.rocket = guns.rocketlife = true;
        Do("tap fireON", "wait 0.1");
        Assert.NotNull(Obj("slider"));
        Do("wait 5");
        Assert.False(guns.rocket);
        Assert.Null(Obj("slider"));
    }

    /// <summary>
    /// Rows: a civilian car takes 11 bullets or 2 rockets, an enemy 21 bullets or 3 rockets. Level
    /// 1 starts the target at 2, so an enemy wreck shows 1 and a civilian one leaves 2.
    /// </summary>
    [Theory]
    [InlineData(false, false, 11)]
    [InlineData(false, true, 2)]
    [InlineData(true, false, 21)]
    [InlineData(true, true, 3)]
    public void ShotsWreckACarAtTheirCount(bool enemy, bool rockets, int shots)
    {
        Play();
        GameObject car = Spawn(enemy ? Player.EnemyCar[0] : Player.trafic[0], 1.8f);
        Shoot(car, rockets, shots - 1);
        Assert.True(car);
        Assert.Null(Obj("wreck"));
        Shoot(car, rockets, 1);
        Assert.False(car);
        Assert.NotNull(Obj("wreck"));
        Assert.NotNull(Obj("explosion"));
        Assert.Equal(enemy ? "1" : "2", Get<Text>("enemyText").text);
    }

    /// <summary>
    /// Two rockets wreck a civilian car, so each pass wrecks one; the tenth wreck, not the ninth,
    /// ends the game.
    /// </summary>
    [Fact]
    public void TheTenthWreckedCivilianCarEndsTheGame()
    {
        Play();
        for (int i = 0; i < 9; i++) Shoot(Spawn(Player.trafic[0], 1.8f), true, 2);
        Assert.False(Player.gameover);
        Shoot(Spawn(Player.trafic[0], 1.8f), true, 2);
        Assert.True(Player.gameover);
        Assert.NotNull(Obj("tomanycivilindestory"));
        Do("wait 2");
        Assert.Equal("10", Get<Text>("distanceShow").text);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AnEnemyComesEightSecondsInAndTheHelicopterFollowsIt()
    {
        Play();
        Do("tap tild", "wait 7.7");
        Assert.Null(GameObject.FindGameObjectWithTag("enemy"));
        Do("wait 0.4");
        GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
        Assert.InRange(enemy.transform.position.z - Player.transform.position.z, 400, 415);
        Transform heli = Obj("helicopter").transform, light = Obj("light").transform;
        Do("wait 3");
        Assert.True(heli.position.z > 100);
        Assert.True(Obj("helicopter").GetComponent<AudioSource>().isPlaying);
        Vector3 toPointer = (GameObject.FindGameObjectWithTag("pointer").transform.position - light.position).normalized;
        // A dot product within 0.001 of 1 keeps the light's forward within about 2.6 degrees of
        // the pointer.
        Assert.Equal(1, Vector3.Dot(light.TransformDirection(Vector3.forward), toPointer), 0.001);
    }

    [Fact]
    public void AnEnemyTouchingTrafficSteersAwayFromIt()
    {
        Play();
        GameObject enemy = Spawn(Player.EnemyCar[0]);
        Do("wait 0.1");
        float x = enemy.transform.position.x;
        Spawn(Player.trafic[0], x + 1.5f, enemy.transform.position.z - Player.transform.position.z);
        Do("wait 0.1");
        Assert.True(enemy.transform.position.x < x - 2);
    }

    /// <summary>
    /// One bullet is far short of the 21 that wreck an enemy, so the car is still there to be
    /// watched.
    /// </summary>
    [Fact]
    public void AnEnemyPastTheRoadEdgeHeadsBack()
    {
        Play();
        GameObject enemy = Spawn(Player.EnemyCar[0], 6.3f);
        Shoot(enemy, false, 1);
        Do("wait 1");
        Assert.True(enemy.transform.position.x < 6.3f);
    }
}
