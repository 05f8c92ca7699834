/*
 * Runs one gameplay scene. Start reads "level", "truckSelected", "enviroment" and "mode" from
 * PlayerPrefs to enable the chosen truck body, environment and skybox, and to set the enemy
 * target. Each frame it links the engine sound's pitch to the accelerator, toggles pause with
 * Escape and shows the speed. Enemies, traffic and coins report back through enemyDestroied,
 * traficDestroied and scorAdd. These lead either to completion through
 * playerControler.gameCompleat or to one of two failure paths, which show result panels, freeze
 * time and show ads through AdsManager. Completion and level skip write "level" and "un_lock"
 * before a scene is reloaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class Gamemanager : MonoBehaviour
{

    public GameObject help_panal;
    public GameObject Enemyleft_img;
    public GameObject gamPlay_panal;
    public GameObject Panal_levelfaild;
    public GameObject tomanycivilindestory;
    public GameObject panal_compleate;
    public GameObject panal_pause;
    public GameObject loading_img;
    public GameObject player;
    public Text ScoreText;
    public Text speedText;
    public Text enemyText;
    public AudioClip button_sound ;
    public AudioClip crashSound;
    public AudioClip breaksound;
    public AudioClip fireSound;
    public AudioClip coinSound;
    private AudioSource hit_sound;
    private bool music = true;


    public GameObject playerbody;
    private playerControler playerSControl;
    private AsyncOperation ao;
    public GameObject broken_glass;
    public Slider progbar;
    private bool game_compleat;
    public int level_loaded;
    public GameObject city;
    public GameObject beach;
    public GameObject desert;
    public GameObject night;
    private RewardBasedVideoAd rewardBasedVideo;

    public GameObject[] truckBody;
    public AudioSource wakitaki_sound;
    public float loadingTime;
    public Slider loadingBar;
    public GameObject loading_bar;
    public GameObject plane;
    public Text percent;
    private float time1;
    public Text enemyShow;
    public Text distanceShow;
    public Text coinShow;
    private Transform firstpos;
    private bool escape;
    private bool game_over;

    private int level_count;
    private bool adnative;
    private bool adrand;
    private bool nextadd;
    private bool next_level;

    private bool restart_levelboo;
    public InGameOnclickCanves canves;
    public GameObject manCamere;
    private bool soundCrash;
    private bool onceAds;

    public GameObject winning_panel;
    private float speed_1;
    [HideInInspector]
    public int steringActive;
    public GameObject[] Steering;
    public Material[] skybox;
    private int enemyLeft;
    private bool acclerator_dwn_press;
    private bool volume_1;
    private int scorepoint;
    public AudioClip ringSound;
    public GameObject soundon;
    public GameObject soundOFF;
    public GameObject light;
    private int enemyDestroiedCount;
    private int traficDestroiedCount;
    public GameObject info_panel;
    public GameObject healp_panel;
    // Use this for initialization
    void Start()
    {

        // playerSControl must be assigned before truckActive, which sets its DB field.
        playerSControl = GameObject.Find("player").GetComponent<playerControler>();
        // Transform is a reference type, so firstpos follows the player rather than keeping the
        // starting position.
        firstpos = GameObject.Find("player").GetComponent<Transform>();
        // level_loaded must be read before open_level, which derives the enemy target from it.
        level_loaded = PlayerPrefs.GetInt("level");
        print("level...." + level_loaded);
        truckActive();

        open_level();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        loading_img.SetActive(false);
        hit_sound = GetComponent<AudioSource>();
        // pause and gameover1 leave timeScale at 0 and the scene loads do not reset it, so each
        // scene start restores it here.
        Time.timeScale = 1;


        // Free mode hides the help panel and the enemy counter.
        if (PlayerPrefs.GetString("mode") == "free")
        {
            help_panal.SetActive(false);
            Enemyleft_img.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Both sources follow the stored "soundVolume" at half strength, reapplied every frame.
        hit_sound.volume = PlayerPrefs.GetFloat("soundVolume") * .5f;
        wakitaki_sound.volume = PlayerPrefs.GetFloat("soundVolume") * .5f;


        // Escape toggles pause only while the loading bar is inactive and neither the completion
        // panel nor the failure panel is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && loadingBar.isActiveAndEnabled == false && panal_compleate.activeSelf == false && Panal_levelfaild.activeSelf == false)
        {
            if (escape == false)
            {

                pause();
                escape = true;
            }
            else
            {

                Resume();
                escape = false;
            }
        }


        if (playerSControl.accaratorDn == true && game_over == false && game_compleat == false)
        {
            // While the accelerator is held, pitch rises by 0.005 per frame. volume() resets it to
            // 1 after 3 s, and volume_1 keeps only one reset pending. At 60 fps the pitch climbs
            // to about 1.9 before dropping back.
            hit_sound.pitch = hit_sound.pitch + .005f;
            if (volume_1 == false)
            {
                StartCoroutine(volume());
                volume_1 = true;
            }

        }

        // Releasing the accelerator puts the pitch back to 1 every frame.
        if (playerSControl.accaratorDn == false && game_over == false && game_compleat == false)
        {
            acclerator_up();

        }

        speedText.text = Mathf.RoundToInt(playerSControl.speed).ToString();

        // After game over the player rises 1 unit/s and the body tilts 50°/s; both are scaled by
        // deltaTime, so they stop when gameover1 sets timeScale to 0.
        if (game_over == true)
        {
            player.transform.Translate(0f, 1 * Time.deltaTime, 0);
            playerbody.transform.Rotate(50 * Time.deltaTime, 0, 0);
            canves.changeCameraHead();
        }
    }

    public void gameover()
    {
        wakitaki_sound.Pause();
        hit_sound.Pause();
        soundOFF.SetActive(false);
        GameObject.Find("player").GetComponent<blutfire>().fireOf();
        // Once the level is complete, a later crash shows no failure screen; soundCrash makes the
        // crash clip play only once.
        if (game_compleat == false)
        {
            if (soundCrash == false)
            {
                soundCrash = true;
                hit_sound.PlayOneShot(crashSound);
            }
            broken_glass.SetActive(true);
            game_over = true;
            print("game over");
            gamPlay_panal.SetActive(false);
            StartCoroutine(gameover1());
        }

    }

    private IEnumerator gameover1()
    {
        // This wait uses scaled time, so it runs only while timeScale is above 0.
        yield return new WaitForSeconds(2);
        showInfo();
        Panal_levelfaild.SetActive(true);
        hit_sound.volume = 0;
        acclerator_dwn_press = false;
        playerSControl.enabled = false;
        hit_sound.enabled = false;
         Time.timeScale = 0;
      // The failure screen freezes time and then shows an ad.
      AdsManager.Instance.ShowUnityAds();
    }

    public void levelCompleat()
    {

        showInfo();

        hit_sound.enabled = false;
        gamPlay_panal.SetActive(false);

        StartCoroutine(winning_panelACT());

        game_compleat = true;
        wakitaki_sound.Pause();
        hit_sound.Pause();

        // "un_lock" only moves forward: with it at 5, finishing level 3 leaves it at 5, while
        // finishing level 5 sets it to 6.
        int unlock = PlayerPrefs.GetInt("un_lock");
        if (level_loaded >= unlock)
        {
            PlayerPrefs.SetInt("un_lock", level_loaded + 1);

        }

        gamPlay_panal.SetActive(false);
        StartCoroutine(gamfinish());
    }

    private IEnumerator winning_panelACT()
    {
        yield return new WaitForSeconds(0);
        winning_panel.SetActive(true);
    }
    private IEnumerator gamfinish()
    {


        // "level" is read again from PlayerPrefs and raised before any yield, so the reload
        // started by next_btn opens the following level.
        level_count = PlayerPrefs.GetInt("level");
        PlayerPrefs.SetInt("level", level_count + 1);

        yield return new WaitForSeconds(0);
        playerSControl.enabled = false;


        winning_panel.SetActive(false);
        panal_compleate.SetActive(true);
        hit_sound.volume = 0;
        playerSControl.offSound();
        soundOFF.SetActive(false);
        hit_sound.Pause();


    }

    public void next_btn()
    {
        nextadd = true;
        hit_sound.PlayOneShot(button_sound);
        // Invoke runs on scaled time, so timeScale must be 1 for the 4 s delay to elapse.
        Time.timeScale = 1;
        loading_img.SetActive(true);
        next_level = true;


        hit_sound.enabled = false;




        Invoke("nettlevelload", 4f);

    }

    private void nettlevelload()
    {

        // The same scene is reloaded; Start then picks up the "level" value that gamfinish raised.
        Application.LoadLevel(Application.loadedLevel);

        AdsManager.Instance.ShowUnityAds();
    }

    public void menue()
    {
        Time.timeScale = 1;
        hit_sound.PlayOneShot(button_sound);
        // Scene index 1 is loaded here, while Restart loads index 3; Start in this scene resets
        // timeScale after a restart.
        Application.LoadLevel(1);
    }

    public void Restart()
    {
        Application.LoadLevel(3);


    }

    private void restart_level()
    {
        

    }



    public void pause()
    {
        AdsManager.Instance.ShowUnityAds();
        wakitaki_sound.Pause();
        hit_sound.mute = true;
        // The player's speed is saved and zeroed; Resume restores it from speed_1.
        speed_1 = playerSControl.speed;
        playerSControl.speed = 0;

        hit_sound.PlayOneShot(button_sound);
        gamPlay_panal.SetActive(false);
        panal_pause.SetActive(true);
        wakitaki_sound.Pause();
        showInfo();
        // timeScale is set to 0 last, after the panels and sounds are switched.
        Time.timeScale = 0;

    
    }

    public void Resume()
    {
        Time.timeScale = 1;
        hit_sound.PlayOneShot(button_sound);
        wakitaki_sound.Play();
        hit_sound.mute = false;
       info_panel.SetActive(false);
        gamPlay_panal.SetActive(true);
        panal_pause.SetActive(false);
        playerSControl.speed = speed_1;
        
         }


    private void truckActive()
    {
        // Indexes truckBody with the value Car_selection.select stored; a missing key reads as 0,
        // and a value outside the array throws.
        int i = PlayerPrefs.GetInt("truckSelected");
        truckBody[i].SetActive(true);

        truckBody[i].SetActive(true);
        playerSControl.DB = 0;
       
        // Each environment string enables one world object and a skybox index from 0 to 3 in the
        // order city, desert, beach, night; any other string enables none of them.
        if (PlayerPrefs.GetString("enviroment") == "city")
        {
            city.gameObject.SetActive(true);
            RenderSettings.skybox = skybox[0];
        }
        if (PlayerPrefs.GetString("enviroment") == "desert")
        {
            desert.gameObject.SetActive(true);
            RenderSettings.skybox = skybox[1];
        }
        if (PlayerPrefs.GetString("enviroment") == "beach")
        {
            beach.gameObject.SetActive(true);
            RenderSettings.skybox = skybox[2];
        }
        if (PlayerPrefs.GetString("enviroment") == "night")
        {
            night.gameObject.SetActive(true); RenderSettings.skybox = skybox[3];
        }

    }

    public void open_level()
    {
        // Below level 10 the target is twice the level, and from 10 up it equals the level: level
        // 4 needs 8 kills, level 12 needs 12.
        if (level_loaded < 10)
        {
            enemyText.text = (level_loaded * 2).ToString();
            enemyLeft = level_loaded * 2;
        }
        else
        {
            enemyText.text = level_loaded.ToString();
            enemyLeft = level_loaded;
        }
    }

    public void acclerator_dwn()
    {
        print("downnnn");
        acclerator_dwn_press = true;
    }

    public void acclerator_up()
    {
        acclerator_dwn_press = false;
        hit_sound.pitch = 1f;

    }

    public void Break_dwn()
    {

    }

    public void Break_up()
    {
    }

    private IEnumerator volume()
    {
        yield return new WaitForSeconds(3);
        hit_sound.pitch = 1f;
        hit_sound.volume = .5f;
        volume_1 = false;
    }

    public void scorAdd()
    {
        scorepoint = scorepoint + 1;
        ScoreText.text = scorepoint.ToString();
        hit_sound.PlayOneShot(coinSound);
        PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + 1);
    }

    public void btnRing()
    {
        soundon.SetActive(false);
        soundOFF.SetActive(true);
        light.SetActive(true);
    }

    public void btnRingOFF()
    {
        soundon.SetActive(true);
        soundOFF.SetActive(false);
        light.SetActive(false);
    }

    public void  enemyDestroied()
    {
        // Career mode counts down and completes at exactly 0. Infinite mode only counts up, and
        // any other mode string, such as "free", changes nothing. The matches are case-sensitive.
        if (PlayerPrefs.GetString("mode") == "career")
        {
            enemyDestroiedCount++;
            enemyLeft = enemyLeft - 1;
            enemyText.text = enemyLeft.ToString();
            if (enemyLeft == 0)
            {
                playerSControl.gameCompleat();
            }
        }
        if (PlayerPrefs.GetString("mode") == "Infinite")
        {
            enemyDestroiedCount++;            
            enemyText.text = enemyDestroiedCount.ToString();

        }

    }

    public void traficDestroied()
    {
        print("trafic ko damaka huwa ha");
        traficDestroiedCount++;
        // The tenth destroyed traffic car (count above 9) ends the game through the civilian
        // failure path.
        if (traficDestroiedCount > 9)
        {
            playerSControl.gameover = true;
            gameoverCivilin();
        }
    }

    /// <summary>
    /// Follows the same gameover1 sequence as gameover, but hides the truck body and shows the
    /// civilian panel instead of the crash effects; no crash clip is played.
    /// </summary>
    public void gameoverCivilin()
    {
        truckBody[PlayerPrefs.GetInt("truckSelected")].SetActive(false);
        if (game_compleat == false)
        {
            if (soundCrash == false)
            {
                soundCrash = true;
                
            }
            tomanycivilindestory.SetActive(true);
            game_over = true;
            print("game over");
            gamPlay_panal.SetActive(false);
            StartCoroutine(gameover1());
        }
    }

    public void fire_sound()
    {
        hit_sound.PlayOneShot(fireSound);
    }

    private void showInfo()
    {
        info_panel.SetActive(true);
        // distanceShow is filled with the count of destroyed traffic cars.
        distanceShow.text = traficDestroiedCount.ToString();
        coinShow.text = scorepoint.ToString();
        enemyShow.text = enemyDestroiedCount.ToString();

        




    }

    public void wachVedioAdd()
    {
        // The level is skipped only if a rewarded video is ready; the skip follows four seconds
        // later regardless of how the ad ends. Time scale is restored first so Invoke fires from
        // the pause and failure panels.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            AdsManager.Instance.ShowUnityRewardedVideo();
            loading_img.SetActive(true);
            Time.timeScale = 1;
            Invoke("skipLevel", 4);
        }

    }

    private void skipLevel()
    {
        Time.timeScale = 1;
        // The level is read before it is raised, so "un_lock" becomes level + 1 only when the old
        // level was at or beyond it, matching levelCompleat.
        level_count = PlayerPrefs.GetInt("level");
        PlayerPrefs.SetInt("level", level_count + 1);
        if (level_count >= PlayerPrefs.GetInt("un_lock"))
        {
            PlayerPrefs.SetInt("un_lock", level_count + 1);
        }
        // Unlike next_btn, this leaves to scene index 1 instead of reloading the current scene.
        Application.LoadLevel(1);


    }


}
