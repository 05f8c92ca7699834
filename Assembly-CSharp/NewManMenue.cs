/*
 * Main-menu controller that moves the player through a chain of UI panels and saves each choice to
 * PlayerPrefs. The main panel leads to the mode panel, then the setting panel, then the level
 * panel in career mode; other modes start loading gameplay right after the setting is picked.
 * Loading shows a panel and loads scene index 2 five seconds later. back_btn walks the chain in
 * reverse and is also bound to Escape. Start shows the saved score and restores the saved volumes,
 * and the sliders write changes back to PlayerPrefs and the audio sources.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
public class NewManMenue : MonoBehaviour {
    public GameObject Videobtn;

    public GameObject man_panel;

    public GameObject grage_panel;

    public GameObject mode_panel;

    public GameObject enviroment_panel;

    public GameObject level_panel;

    public GameObject setting_panel;

    public GameObject more_panel;

    public GameObject rate_panel;

    public GameObject quit_panel;

    public GameObject panel_privacy;

    public GameObject setting_text;

    public GameObject panel_loading;

    public GameObject panel_header;
    public Text ScoreText;
    public Text ScoreText2;

    public AudioClip buttonSound;

    public AudioClip musicSound;

    public AudioSource sound;
    public AudioSource musicAudioSource;

    /// <summary>
    /// Last chosen mode and setting, kept in memory for the lock checks; btn_mode and
    /// btn_inviroment also save them to PlayerPrefs.
    /// </summary>
    string mode;
    string enviroment;
    public Button lock_image;

    

    /// <summary>
    /// Lock overlays for the level buttons, where entry i-1 covers button i; check_lock_level reads
    /// entries 0 to 9, so at least ten are needed.
    /// </summary>
    public GameObject[] level_lock;

    public Slider musicSlider;

    public Slider soundSlider;
	RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// Initializes ads first, then shows the saved total score in both labels; a missing score key
	/// reads as 0.
	/// </summary>
	void Start () {
        AdsManager.Instance.InitializeAds();
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
        ScoreText2.text = PlayerPrefs.GetInt("totalScore").ToString();




        // Both volume keys are seeded together on first run, so checking only the music key is
        // enough; each defaults to 0.3.
        if (!PlayerPrefs.HasKey("musicvolume"))
        {
            PlayerPrefs.SetFloat("soundVolume", 0.3f);
            PlayerPrefs.SetFloat("musicvolume", 0.3f);
        }
        musicSlider.value = PlayerPrefs.GetFloat("musicvolume");
        soundSlider.value = PlayerPrefs.GetFloat("soundVolume");
        
        musicAudioSource.volume = PlayerPrefs.GetFloat("musicvolume");
        sound.volume = PlayerPrefs.GetFloat("soundVolume");

	}

	// Update is called once per frame
	void Update () {
          // Escape behaves like the on-screen Back button.
          if (Input.GetKeyDown(KeyCode.Escape))
        {
            back_btn();
        }

        // The video button is hidden whenever the level panel is active in the hierarchy and shown
        // otherwise, re-evaluated every frame.
        if(level_panel.activeInHierarchy)
        {
            Videobtn.SetActive(false);
        }
        else
        {
            Videobtn.SetActive(true);
        }
        
	}
 
    public void btn_play()
    {
        mode_panel.SetActive(true);
        man_panel.SetActive(false);
        sound.PlayOneShot(buttonSound);
        panel_header.SetActive(true);
    }
    public void btn_grage()
    {
        grage_panel.SetActive(true);
        man_panel.SetActive(false);
         sound.PlayOneShot(buttonSound);
    }
    public void btn_setting()
    {
        setting_panel.SetActive(true);
        man_panel.SetActive(false);
         sound.PlayOneShot(buttonSound);
    }
    public void btn_more() {
        more_panel.SetActive(true);
        man_panel.SetActive(false);
         sound.PlayOneShot(buttonSound);

    }

    public void btn_rate()
    {
        rate_panel.SetActive(true);
        man_panel.SetActive(false);
         sound.PlayOneShot(buttonSound);
    }

    public void btn_rate_yes()
    {
       
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solsanix.Police.Chase.in.Highway");
         sound.PlayOneShot(buttonSound);
    }

    public void btn_more_yes()
    {
     Application.OpenURL("https://play.google.com/store/apps/developer?id=Brivenix");
    }

    public void quit_yes()
    {
        Application.Quit();
         sound.PlayOneShot(buttonSound);

    }
    /// <summary>
    /// The mode field must be set before check_lock_Enviroment runs, because that method reads the
    /// field rather than PlayerPrefs.
    /// </summary>
    public void btn_mode(string name)
    {
        
        mode = name;
        PlayerPrefs.SetString("mode",name);
        check_lock_Enviroment();
        enviroment_panel.SetActive(true);
        mode_panel.SetActive(false);
         sound.PlayOneShot(buttonSound);

    }

    public void btn_inviroment(string name)
    {
        
          sound.PlayOneShot(buttonSound);
        enviroment = name;
        PlayerPrefs.SetString("enviroment",name);
        // This branch reads the saved mode, not the field; only the exact string "career" leads to
        // level selection.
        if (PlayerPrefs.GetString("mode") == "career")
        {
            
            level_panel.SetActive(true);
            enviroment_panel.SetActive(false);
            check_lock_level();
        }
        else
        {
            
          panel_loading.SetActive(true);
            // openGameplay is called by name, so renaming that method without updating this string
            // stops the load.
            Invoke("openGameplay",5);
        }

    }

    /// <summary>
    /// Saves the chosen level, shows the loading panel, schedules the scene load in five seconds
    /// and shows an ad meanwhile.
    /// </summary>
    public void btn_level(int level)
    {
        
        
        PlayerPrefs.SetInt("level", level);

        panel_loading.SetActive(true);
        Invoke("openGameplay",5);
        AdsManager.Instance.ShowUnityAds();
          sound.PlayOneShot(buttonSound);


    }

   

    public void play_level()
    {
    }
    /// <summary>
    /// Loads scene index 2, the scene used for gameplay.
    /// </summary>
    void openGameplay() {
        Application.LoadLevel(2);
    }

    public void back_btn()
    {

        sound.PlayOneShot(buttonSound);
        // The checks run in order, and only the first active panel found is closed, so one press
        // goes back a single step.
        if (mode_panel.activeSelf)
        {
            man_panel.SetActive(true);
            mode_panel.SetActive(false);
            panel_header.SetActive(false);

        }
        else if (enviroment_panel.activeSelf) {
            mode_panel.SetActive(true);
            enviroment_panel.SetActive(false);
        }
        else if (level_panel.activeSelf)
        {
            enviroment_panel.SetActive(true);
            level_panel.SetActive(false);
        }
        else if (grage_panel.activeSelf || more_panel.activeSelf || rate_panel.activeSelf || setting_panel.activeSelf || quit_panel.activeSelf)
        {
            // The quit panel is in this group, so pressing Back while it is open closes it and
            // returns to the main menu.
            grage_panel.SetActive(false);
            more_panel.SetActive(false);
            rate_panel.SetActive(false);
            setting_panel.SetActive(false);
            quit_panel.SetActive(false);
            man_panel.SetActive(true);
        }
        else if (panel_privacy.activeSelf)
        {
            panel_privacy.SetActive(false);
            man_panel.SetActive(true);
        }
        else
        {
            // Reached only when no sub-panel is open, meaning the player is on the main menu.
            quit_panel.SetActive(true);
        }
    }

    public void check_lock_level()
    {

        print(PlayerPrefs.GetInt("level") + "     dfaaadddddd");
        Button[] buttons = level_panel.transform.GetChild(0).gameObject.transform.GetComponentsInChildren<Button>();

        print(buttons.Length + "...........");
        // Covers level buttons 1 to 10; it only hides locks and never shows them again, and any
        // setting other than the four listed unlocks nothing.
        for (int i = 1; i < 11; i++)
        {


            print("kia hal h ju");
            // City unlocks button i when i < un_lock, the saved progress. For 4, buttons 1 to 3 are
            // unlocked.
            if (enviroment == "city" && i < PlayerPrefs.GetInt("un_lock"))
            {
                level_lock[i-1].SetActive(false);
            }
            // The offsets 10, 20 and 30 shift the global level into each setting. For progress 14 in
            // desert, 14 - 10 = 4, so buttons 1 to 3 are unlocked.
            if (enviroment == "desert" && PlayerPrefs.GetInt("un_lock") - 10 > i)
            {
                level_lock[i - 1].SetActive(false);

            }
            if (enviroment == "beach" && PlayerPrefs.GetInt("un_lock") - 20 > i)
            {
                level_lock[i - 1].SetActive(false);

            }
            if(enviroment == "night" && PlayerPrefs.GetInt("un_lock") - 30 > i)
            {
                level_lock[i - 1].SetActive(false);

            }
        }

    }
        public void check_lock_Enviroment()
    {


        Button[] buttons = enviroment_panel.transform.GetChild(0).gameObject.transform.GetComponentsInChildren<Button>();

        // Career only disables setting buttons and never re-enables them, so the panel needs at
        // least four buttons; index 0 is never changed.
        if (mode == "career")
        {
            // Thresholds 11, 21 and 31 gate buttons 1, 2 and 3. With progress 15, buttons 2 and 3 are
            // disabled.
            if (PlayerPrefs.GetInt("un_lock") < 11)
            {
                buttons[1].interactable = false;

            }
            if (PlayerPrefs.GetInt("un_lock") < 21)
            {
                buttons[2].interactable = false;

            }
            if (PlayerPrefs.GetInt("un_lock") < 31)
            {
                
                buttons[3].interactable = false;
            }
            
        }
        else if(mode == "Infinite" || mode == "free")
        {
            // Starts at 1, leaving the first setting button as it is, and re-enables every other
            // one; modes other than these strings leave all buttons unchanged.
            for (int i = 1; i < buttons.Length; i++)
            {
                buttons[i].interactable = true;
            }

        }


    }



    /// <summary>
    /// Called by the music slider; saves its value, then applies the saved value to the music
    /// source.
    /// </summary>
    public void musicVolume()
    {
        PlayerPrefs.SetFloat("musicvolume", musicSlider.value);
        musicAudioSource.volume = PlayerPrefs.GetFloat("musicvolume");
    }

    /// <summary>
    /// Same as musicVolume, but for the effects source used for button clicks.
    /// </summary>
    public void soundVolume()
    {
        PlayerPrefs.SetFloat("soundVolume", soundSlider.value);
        sound.volume = PlayerPrefs.GetFloat("soundVolume");
    }

    /// <summary>
    /// When a rewarded video is ready, shows it and adds 100 to the saved total, so 250 becomes
    /// 350, then refreshes both labels; if none is ready nothing happens.
    /// </summary>
    public void wachVedioAdd()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            AdsManager.Instance.ShowUnityRewardedVideo();
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + 100);
            ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
            ScoreText2.text = PlayerPrefs.GetInt("totalScore").ToString();
        }
        else
        {
        }        
    }

    public void privacy_btn()
    {
        // The main panel stays as it is; back_btn closes this panel only when none of the earlier
        // panels in its chain are open.
        panel_privacy.SetActive(true);
    }

    public void btn_settingpanel()
    {
        // Switches from the privacy panel to the settings text.
        setting_text.SetActive(true);
        panel_privacy.SetActive(false);
    }

    public void readmore()
    {
        Application.OpenURL("https://sites.google.com/view/brivenixprivacy-policy");

    }
}
