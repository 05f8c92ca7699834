/*
 * Relays the in-game canvas buttons to the player object that Start finds by the name "player".
 * Each press and release pair sets or clears one playerControler flag, and the player reads those
 * flags every frame. Choosing tilt or touch sets the control mode and a starting speed of 8, then
 * closes the selection panel. Two camera toggles swap which camera and which button are active.
 * The help panel shows only at level 1 or below.
 */
using UnityEngine.UI;
using UnityEngine;

public class InGameOnclickCanves : MonoBehaviour {
    playerControler player;
    Text ScoreText;
    public GameObject playerBody,playerCanvesBody;
    public Animator playerAnimator;
    Transform maincamera;
    private RectTransform Carbody;
    private float carBodyPosition;
    public Gamemanager gm;
    public GameObject touchpanal, selectControlpanal, acclarationbtn, breakbtn,camreaHead,camreaEye,btnHead,btnEye,help_panel;

    // Use this for initialization
    void Start () {

        // Every button handler uses this field, so no handler may run before Start.
        player = GameObject.Find("player").GetComponent<playerControler>();
        print("sound"+PlayerPrefs.GetFloat("musicvolume"));
        // An unset "musicvolume" key reads 0, which leaves this audio silent.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("musicvolume");
        // An unset "level" key reads 0, so the help panel stays visible on a first play.
        if (PlayerPrefs.GetInt("level") > 1)
        {
            help_panel.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        
        if (playerAnimator == null && player.gameover)
        {

            if (camreaEye.transform.eulerAngles.z < 90)
            {
                
            }
            if (camreaHead.transform.eulerAngles.z < 90)
            {
                
            }
        }
    }

    public void btnleftDn()
    {
        // The flag stays true until btnleftUp clears it; the other Dn/Up pairs follow the same
        // pattern.
        player.leftTurn = true;
    }

    public void btnleftUp()
    {
        player.leftTurn = false;
    }

    public void btnRightDn()
    {
        player.rightTurn = true;
    }

    public void btnRightUp()
    {
        player.rightTurn = false;
    }

    public void btnacclratorDn()
    {
        player.accaratorDn = true;
    }

    public void btnacclratorUp()
    {
        player.accaratorDn = false;
    }



    public void btnBreakDn()
    {
        player.breakDn = true;
    }


    public void btnBreakUP()
    {
        player.breakDn = false;
    }

    public void tild()
    {
        player.tild = true;
        selectControlpanal.SetActive(false);
        // playerControler spawns traffic only when speed is above 8, so none appears until the car
        // accelerates.
        player.speed = 8;
    }

    public void touch()
    {
        player.tild = false;
        // Touch mode shows the steering panel but hides the accelerator and brake buttons.
        touchpanal.SetActive(true);
        acclarationbtn.SetActive(false);
        breakbtn.SetActive(false);
        player.speed = 8;
        selectControlpanal.SetActive(false);
    }

    public void changeCamera()
    {
        // This acts only while the head camera is active, so pressing it again does not toggle
        // back; changeCameraHead is the inverse.
        if (camreaHead.activeSelf)
        {
            btnEye.SetActive(true);
            btnHead.SetActive(false);
            camreaHead.SetActive(false);
            camreaEye.SetActive(true);
        }
        
    }
    public void changeCameraHead()
    {
        if (camreaEye.activeSelf)
        {
            btnEye.SetActive(false);
            btnHead.SetActive(true);
            camreaHead.SetActive(true);
            camreaEye.SetActive(false);
        }
            
    }

    public void ok()
    {
        help_panel.SetActive(false);
    }
}
