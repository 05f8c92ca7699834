/*
 * Shows a privacy panel until the player accepts or opens the policy page, and either choice saves
 * "privacy" as 1. Both choices, and every later launch, show the loading text and load scene index
 * 1 after 4 seconds.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour {

	// Use this for initialization
    public GameObject panel_privacy,loading_text;
	void Start () {
        if(PlayerPrefs.GetInt("privacy") == 1)
        {
            panel_privacy.SetActive(false);
            loading_text.SetActive(true);
            Invoke("load_menue", 4);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void accept()
    {
        panel_privacy.SetActive(false);
        Invoke("load_menue", 4);
        loading_text.SetActive(true);
        PlayerPrefs.SetInt("privacy", 1);
    }

    public void readmore()
    {
        Application.OpenURL("https://privacy.example/policy");
        panel_privacy.SetActive(false);
        loading_text.SetActive(true);
        Invoke("load_menue", 4);
        PlayerPrefs.SetInt("privacy", 1);
    }
    void load_menue()
    {
        Application.LoadLevel(1);
    }
}
