/*
 * Drives the garage screen through the shared GameTest helpers: ToMenu reaches the menu, Do
 * replays a list of taps, waits, keys and drags, and Obj and Get look up scene objects by name.
 * The tests read a null Obj result as the object not being shown. Together they check car cycling,
 * buying against saved coins, the chosen car carrying into a level, and the orbiting garage
 * camera.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
    /// <summary>
    /// Exactly one of car0 to car3 must be found, because Single throws if none or several are
    /// shown. Each call therefore also checks that the garage shows a single car.
    /// </summary>
    static string ShownCar() => Enumerable.Range(0, 4).Select(i => "car" + i).Single(n => Obj(n) != null);

    [Fact]
    public void NextAndPreviousWrapAroundAndShowEachCarsStatsAndPrice()
    {
        ToMenu();
        // Previous from the first car wraps to the last, car3, whose sliders and price are then
        // checked.
        Do("tap btn_grage", "tap preTruck");
        Assert.Equal("car3", ShownCar());
        Assert.Equal((30f, 24f, 21f), (Get<Slider>("Speed").value, Get<Slider>("Damage").value, Get<Slider>("Accuracy").value));
        Assert.Equal("Price:3000", Get<Text>("priz").text);
        Assert.NotNull(Obj("Buy"));
        // Next from car3 wraps back to car0.
        Do("tap nextTruck");
        Assert.Equal("car0", ShownCar());
        // car0 is owned from the start, so it shows the select button in place of Buy.
        Assert.Null(Obj("Buy"));
        Assert.NotNull(Obj("selectbtn"));
    }

    [Theory]
    [InlineData(999, false)]
    [InlineData(1000, false)]
    [InlineData(1001, true)]
    public void BuyingNeedsMoreCoinsThanThePrice(int coins, bool bought)
    {
        PlayerPrefs.SetInt("totalScore", coins);
        ToMenu();
        // One next tap reaches the car priced at 1000. A purchase needs strictly more coins than
        // the price, so 1000 coins leaves it locked, while 1001 coins buys it with 1 coin left.
        Do("tap btn_grage", "wait 0.1", "tap nextTruck", "tap btnBuy");
        Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("01"));
        Assert.Equal(bought ? coins - 1000 : coins, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(bought, Obj("selectbtn") != null);
    }

    [Fact]
    public void TheSelectedCarIsTheOneTheLevelShows()
    {
        PlayerPrefs.SetInt("totalScore", 5000);
        ToMenu();
        // Two next taps reach car2, which is bought and selected before Escape leaves the garage.
        // The level's truckBody list should then have only index 2 active.
        Do("tap btn_grage", "wait 0.1", "tap nextTruck", "tap nextTruck", "tap btnBuy", "tap select", "key Escape");
        Do("tap btn_play", "tap btn_mode free", "tap btn_inviroment city", "wait 5.1");
        Assert.Equal(new[] { false, false, true, false }, Manager.truckBody.Select(t => t.activeSelf));
    }

    [Fact]
    public void TheGarageCameraCirclesTheCarAndFollowsADrag()
    {
        ToMenu();
        Do("tap btn_grage", "wait 0.1");
        Transform camera = Obj("garageCamera").transform, car = Obj("Garage").transform;
        float before = camera.eulerAngles.y;
        Do("wait 1");
        // The camera orbits at 20 degrees a second, so one second of waiting adds 20 to its y
        // angle.
        Assert.Equal(20, camera.eulerAngles.y - before, 0.1);
        float orbited = camera.eulerAngles.y;
        // A drag of 10 by -5 sets the pitch to 10 and adds 10.33 to the yaw past the orbit, while
        // the camera stays 10 units from the car.
        Do("drag 10 -5");
        Assert.Equal(10, camera.eulerAngles.x, 0.1);
        Assert.Equal(orbited + 10.33, camera.eulerAngles.y, 0.1);
        Assert.Equal(10, Vector3.Distance(camera.position, car.position), 0.01);
    }
}
