// The game's four scenes, built in code as the engine's scene files would hold them. An object a script
// wires is named after the field it fills; art is a plain empty object and prefabs are inactive objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Frame runs these builders after destroying the previous scene's unkept objects; as
/// Host.Behaviours follows creation order, the tap command reaches the earliest-made behaviour
/// having the method.
/// </summary>
public static class Scenes
{
    /// <summary>The handler each scene wires to a slider, by the slider's name.</summary>
    public static readonly Dictionary<string, Action> SliderHandlers = new Dictionary<string, Action>();

    /// <summary>Registers the builders by build index and gives the ads manager its ids.</summary>
    public static void Setup()
    {
        // Main loads index 0 first; Engine.Frame looks each pending level up in Host.Scenes, so
        // every index that gets loaded needs an entry here.
        Host.Scenes[0] = StartUp;
        Host.Scenes[1] = Menu;
        Host.Scenes[2] = Gameplay;
        Host.Scenes[3] = () => Add<restart>(Make("restart"));
        AdsManager ads = AdsManager.Instance;
        ads.HeyzapPublisherID = "heyzap-publisher";
        ads.AdmobAppID = "admob-app";
        ads.AdmobBannerID1 = "admob-banner-1";
        ads.AdmobBannerID2 = "admob-banner-2";
        ads.AdmobRectBannerID = "admob-rect-banner";
        ads.AdmobIntersID = "admob-interstitial";
        ads.UnityGameID = "unity-game";
    }

    /// <summary>
    /// A null parent makes a root; an object that is inactive itself, or under an inactive parent,
    /// gets no frames or contacts until activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    static GameObject At(this GameObject g, float x, float y, float z)
    {
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component, new() => g.AddComponent<T>();

    /// <summary>
    /// Returns the only component of a new child named name under parent, e.g. for Text and
    /// ScoreText it gives the Text on panel's new child ScoreText.
    /// </summary>
    static T Ui<T>(string name, GameObject parent) where T : Component, new() => Add<T>(Make(name, parent));

    /// <summary>
    /// Sizes are full widths: two boxes touch when, on every axis, their centres are closer than
    /// half the summed sizes, so the player's 1.2 x 1.5 x 4 box and a 1 x 1 x 1 coin touch within
    /// 1.1, 1.25 and 2.5 units.
    /// </summary>
    static Collider Box(GameObject g, float x, float y, float z, bool trigger = false)
    {
        Collider c = Add<Collider>(g);
        c.size = new Vector3(x, y, z);
        // If either box of a touching pair is a trigger, both objects get OnTriggerEnter;
        // otherwise both get OnCollisionEnter.
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>Gives each unset public object field of a behaviour a plain object named after the field.</summary>
    static T Fill<T>(T behaviour, GameObject parent) where T : MonoBehaviour
    {
        // Only fields declared on T are visited, so inherited fields stay unset, as do fields of
        // any other type, arrays included.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            // A field already holding an object is skipped, which is why each builder wires fields
            // by hand before calling Fill.
            if (f.GetValue(behaviour) is UnityEngine.Object o && o) continue;
            Type t = f.FieldType;
            // Each made object is named after the field and placed under parent, e.g. a mode_panel
            // field becomes the canvas's child mode_panel; clips and materials get bare instances
            // with no object.
            if (t == typeof(GameObject)) f.SetValue(behaviour, Make(f.Name, parent));
            else if (t == typeof(Transform)) f.SetValue(behaviour, Make(f.Name, parent).transform);
            else if (t == typeof(AudioClip) || t == typeof(Material)) f.SetValue(behaviour, Activator.CreateInstance(t));
            else if (t == typeof(Text) || t == typeof(Slider) || t == typeof(Button) || t == typeof(AudioSource) || t == typeof(Camera))
                f.SetValue(behaviour, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(Make(f.Name, parent), null));
        }
        return behaviour;
    }

    /// <summary>
    /// Every argument must be non-null, so only fields set by hand or by Fill are passed; this
    /// closes panels that Fill made active.
    /// </summary>
    static void Hide(params GameObject[] objects)
    {
        foreach (GameObject g in objects) g.SetActive(false);
    }

    static void StartUp()
    {
        GameObject canvas = Make("Canvas");
        LoadingBar bar = Fill(Add<LoadingBar>(Make("Loading")), canvas);
        bar.loading_text.SetActive(false);
    }

    static void Menu()
    {
        // The canvas must be named Canvas, since Program's show command finds it with
        // GameObject.Find.
        GameObject canvas = Make("Canvas"), menuObject = Make("Menu");
        NewManMenue menu = Add<NewManMenue>(menuObject);
        menu.sound = Add<AudioSource>(menuObject);
        menu.musicAudioSource = Add<AudioSource>(menuObject);
        menu.man_panel = Make("man_panel", canvas);
        menu.ScoreText = Ui<Text>("ScoreText", menu.man_panel);
        menu.panel_header = Make("panel_header", canvas);
        menu.ScoreText2 = Ui<Text>("ScoreText2", menu.panel_header);
        menu.enviroment_panel = Make("enviroment_panel", canvas);
        GameObject environments = Make("environments", menu.enviroment_panel);
        foreach (string name in new[] { "city", "desert", "beach", "night" }) Ui<Button>(name, environments);
        menu.level_panel = Make("level_panel", canvas);
        GameObject levels = Make("levels", menu.level_panel);
        // For i = 1 this makes button level1 under levels with a child level_lock1, stored at
        // level_lock[0].
        menu.level_lock = Enumerable.Range(1, 10).Select(i => Make("level_lock" + i, Ui<Button>("level" + i, levels).gameObject)).ToArray();
        menu.setting_panel = Make("setting_panel", canvas);
        menu.musicSlider = Ui<Slider>("musicSlider", menu.setting_panel);
        menu.soundSlider = Ui<Slider>("soundSlider", menu.setting_panel);
        // Program's slide command sets the value of the slider with this name and then calls the
        // entry; each Menu build replaces both entries with its own menu's methods.
        SliderHandlers["musicSlider"] = menu.musicVolume;
        SliderHandlers["soundSlider"] = menu.soundVolume;
        menu.grage_panel = Make("grage_panel", canvas);
        Garage(menu.grage_panel);
        // Runs after the hand wiring so it adds only what is unset; the Hide below relies on
        // panels it adds, such as mode_panel and quit_panel.
        Fill(menu, canvas);
        Hide(menu.panel_header, menu.enviroment_panel, menu.level_panel, menu.setting_panel, menu.grage_panel, menu.mode_panel,
            menu.more_panel, menu.rate_panel, menu.quit_panel, menu.panel_privacy, menu.setting_text, menu.panel_loading);
    }

    static void Garage(GameObject panel)
    {
        // The garage sits 50 units ahead of the panel; its camera, placed at z 40, is 10 units
        // short of it, with the garage as its target.
        GameObject garage = Make("Garage", panel).At(0, 0, 50);
        Car_selection shop = Add<Car_selection>(garage);
        shop.Cars = Enumerable.Range(0, 4).Select(i => Make("car" + i, garage, i == 0)).ToArray();
        shop.Speed = Ui<Slider>("Speed", panel);
        shop.Damage = Ui<Slider>("Damage", panel);
        shop.Accuracy = Ui<Slider>("Accuracy", panel);
        foreach (Slider s in new[] { shop.Speed, shop.Damage, shop.Accuracy }) s.maxValue = 100;
        Fill(shop, panel);
        Hide(shop.Buy, shop.LockBtn);
        GameObject camera = Make("garageCamera", panel).At(0, 2, 40);
        Add<Camera>(camera);
        Add<RotateAroundCar>(camera).target = garage.transform;
    }

    /// <summary>
    /// Each behaviour is wired by hand and then filled, and the order between behaviours matters:
    /// control.boster exists only after Fill(control, player), and canves.help_panel reuses gm's
    /// help_panal object.
    /// </summary>
    static void Gameplay()
    {
        GameObject canvas = Make("Canvas");
        InGameOnclickCanves canves = Add<InGameOnclickCanves>(canvas);
        Add<AudioSource>(canvas);
        GameObject managerObject = Make("Game manager");
        Add<AudioSource>(managerObject);
        Gamemanager gm = Add<Gamemanager>(managerObject);
        gm.wakitaki_sound = Ui<AudioSource>("wakitaki_sound", managerObject);

        GameObject player = Make("player", tag: "Player").At(0, 0.614f, 0);
        playerControler control = Add<playerControler>(player);
        blutfire guns = Add<blutfire>(player);
        road_new road = Add<road_new>(player);
        Add<AudioSource>(player);
        // The player's box is solid, and because three behaviours share the player object, every
        // contact message goes to all three.
        Box(player, 1.2f, 1.5f, 4);
        control.speed = 0;
        control.MaxDistance = 3000;
        GameObject body = Make("playerbody", player);
        gm.truckBody = Enumerable.Range(0, 4).Select(i => Make("truck" + i, body, false)).ToArray();
        // As children of the player, both cameras move with it: the chase camera 3 up and 8
        // behind, the inactive eye camera 1 up and 1 ahead.
        GameObject chase = Make("mancamer", player, tag: "MainCamera").At(0, 3, -8);
        Add<Camera>(chase);
        GameObject eye = Make("camreaEye", player, false).At(0, 1, 1);
        Add<Camera>(eye);
        guns.blutPosition = Make("blutPosition", player).At(-0.8f, 0, 2.5f);
        guns.blutPosition2 = Make("blutPosition2", player).At(0.8f, 0, 2.5f);
        // Select's index names the targets: x -5 becomes target1, -1.8 target2, 1.8 target3 and 5
        // target4, all 120 units ahead of the player.
        control.target = new[] { -5f, -1.8f, 1.8f, 5f }.Select((x, i) => Make("target" + (i + 1), player).At(x, 0, 120).transform).ToArray();
        // As the player's child, this trigger stays 300 units behind it; a 1 x 1 x 1 road piece
        // touches it within 10.5, 5.5 and 5.5 units on x, y and z.
        Box(Add<destoryroad>(Make("destoryroad", player).At(0, 0, -300)).gameObject, 20, 10, 10, true);
        road.startPos = Make("startPos").transform;

        // These inactive roots are shared: traffic and enemy below point at the same explosion,
        // fire and wreck objects.
        GameObject fire = Make("fire", active: false), explosion = Make("explosion", active: false), finish = Make("finishLine", active: false);
        GameObject wreck = Make("wreck", active: false);
        Add<demagecar>(wreck);
        GameObject bombObject = Make("bomb", active: false);
        bomb bombScript = Add<bomb>(bombObject);
        bombScript.fire = Make("fire", bombObject, false);
        bombScript.bombe = Make("bombe", bombObject);
        Add<AudioSource>(bombObject);
        Box(bombObject, 1.5f, 1.5f, 1.5f, true);

        GameObject traffic = Make("trafic", active: false, tag: "trafic");
        traficAI trafficScript = Add<traficAI>(traffic);
        trafficScript.explosion = explosion.transform;
        trafficScript.fireefect = fire.transform;
        trafficScript.target = Make("firePoint", traffic).At(0, 1, 0).transform;
        trafficScript.effectedCar = wreck.transform;
        // Traffic and enemy boxes are solid like the player's, so a touch with the player sends
        // OnCollisionEnter to both; coins, bombs and road pieces are triggers instead.
        Box(traffic, 2.2f, 1.5f, 4);

        GameObject coin = Make("coin", active: false, tag: "coins");
        Add<coinRoutaion>(coin);
        Add<AudioSource>(coin);
        Box(coin, 1, 1, 1, true);

        GameObject enemy = Make("enemy", active: false, tag: "enemy");
        EnemyCar enemyScript = Add<EnemyCar>(enemy);
        enemyScript.explosion = explosion;
        enemyScript.bomb = bombObject.transform;
        enemyScript.traficSpeed = 60;
        enemyScript.fireefect = fire.transform;
        enemyScript.effectedCar = wreck.transform;
        Make("pointer", enemy, tag: "pointer").At(0, 1, 0);
        Box(enemy, 2, 1.5f, 4);

        guns.blut = Shot("bullet");
        guns.rocketLuncher = Shot("rocket");
        guns.slider = Make("slider", canvas);
        guns.loadingBar = Ui<Slider>("loadingBar", guns.slider);
        guns.loadingBar.value = 1;
        guns.rocket = guns.rocketlife = true;

        control.trafic = new[] { traffic.transform };
        control.coin = new[] { coin.transform };
        control.EnemyCar = new[] { enemy.transform };
        control.finishLine = finish.transform;
        control.playerBody = body;
        control.mancamer = chase.transform;
        control.maincamera = chase.GetComponent<Camera>();
        // Fill runs only after the arrays and cameras are set, so it adds just the plain objects
        // still missing, boster among them, which the next line hides.
        Fill(control, player);
        control.boster.SetActive(false);
        Fill(road, player);
        foreach (string environment in new[] { "city", "desert", "beach", "night" })
        {
            GameObject piece = Make("road_" + environment, active: false, tag: "road");
            Box(piece, 1, 1, 1, true);
            // Reflection picks the field by name: city fills road, the others road_desert,
            // road_beach and road_night, each with a one-piece array; GetField must find that
            // field.
            typeof(road_new).GetField(environment == "city" ? "road" : "road_" + environment).SetValue(road, new[] { piece.transform });
        }
        Fill(guns, player);

        gm.player = player;
        gm.playerbody = body;
        gm.canves = canves;
        gm.manCamere = chase;
        gm.city = Make("city", active: false);
        gm.desert = Make("desert", active: false);
        gm.beach = Make("beach", active: false);
        gm.night = Make("night", active: false);
        gm.skybox = new[] { "city", "desert", "beach", "night" }.Select(n => new Material { name = "skybox_" + n }).ToArray();
        gm.gamPlay_panal = Make("gamPlay_panal", canvas);
        gm.speedText = Ui<Text>("speedText", gm.gamPlay_panal);
        gm.ScoreText = Ui<Text>("ScoreText", gm.gamPlay_panal);
        gm.ScoreText.text = "0";
        gm.Enemyleft_img = Make("Enemyleft_img", gm.gamPlay_panal);
        gm.enemyText = Ui<Text>("enemyText", gm.Enemyleft_img);
        canves.acclarationbtn = Make("acclarationbtn", gm.gamPlay_panal);
        canves.breakbtn = Make("breakbtn", gm.gamPlay_panal);
        gm.info_panel = Make("info_panel", canvas, false);
        gm.enemyShow = Ui<Text>("enemyShow", gm.info_panel);
        gm.distanceShow = Ui<Text>("distanceShow", gm.info_panel);
        gm.coinShow = Ui<Text>("coinShow", gm.info_panel);
        gm.loading_bar = Make("loading_bar", canvas, false);
        gm.loadingBar = Ui<Slider>("loadingBar", gm.loading_bar);
        gm.help_panal = Make("help_panel", canvas);
        gm.light = Make("light", player, false);
        gm.plane = Make("plane", player);
        Fill(gm, canvas);
        Hide(gm.Panal_levelfaild, gm.tomanycivilindestory, gm.panal_compleate, gm.panal_pause, gm.winning_panel, gm.broken_glass,
            gm.soundOFF, gm.healp_panel, gm.progbar.gameObject, gm.percent.gameObject);

        canves.playerBody = body;
        canves.gm = gm;
        canves.camreaHead = chase;
        canves.camreaEye = eye;
        canves.help_panel = gm.help_panal;
        Fill(canves, canvas);
        Hide(canves.touchpanal, canves.btnEye, canves.playerCanvesBody);

        GameObject heli = Make("helicopter").At(0, 3.4f, -20);
        heliAI heliScript = Add<heliAI>(heli);
        Add<AudioSource>(heli);
        Add<WaveBobber>(heli).amplitude = 0.5f;
        Fill(heliScript, heli);
        Add<fainRoutation>(Make("rotor", heli).At(0, 1, 0));
        Add<fallowPlayer>(Make("fallowPlayer").At(0, 10, -20)).player = player;
        GameObject orbit = Make("orbitCamera").At(0, 5, -15);
        Add<Camera>(orbit);
        Add<camra_routation>(orbit).player = player.transform;
    }

    static GameObject Shot(string tag)
    {
        // The tag doubles as the name; the shot and its spark start inactive, and the shot gets a
        // solid 0.3 x 0.3 x 1 box.
        GameObject shot = Make(tag, active: false, tag: tag);
        Add<bullet>(shot).spark = Make("spark", shot, false);
        Add<AudioSource>(shot);
        Box(shot, 0.3f, 0.3f, 1);
        return shot;
    }
}
