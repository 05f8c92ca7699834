using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playerControler : MonoBehaviour {
    public GameObject playerBody;						//player body
    private GameObject playerLiveBody;
    public GameObject[] playerDeathBody;                //Array for storing the dead body of player one for every level
    private Gamemanager gamemanager;
    private InGameOnclickCanves canves;
    public Transform mancamer;							//Camera which follows the player

    public GameObject boster;							//effect for fire from exhaust pipe
    public int sA;
    public Camera maincamera;							//main camera
    public bool leftTurn, rightTurn, accaratorDn, breakDn;                 //flags of the functions
    public float speed = 50, Maxspeed = 200, Minspeed = 10, Turnspeed = 1;	//speed attribute
    public bool gameover, tild = true;                      //flag for game over and for mode of controls
    private Animator playerAnimator;
    private float sec = 3;							    //delay between traffic cars in seconds
    private float distanceTravelled;					//variable for calculation of the distance travelled
    private Vector3 lastPosition;						//previous position of the player
    public float MaxDistance;							//maximum distance of the particular level
    [HideInInspector]
    public bool lastLevel;								//if it is the last level of the game
    public Slider distance_slider;						//slider for the distance of the player in the upper most of the screen
    private AudioSource hit_sound;						//sound of the player
    public float max_left = -6.5f, max_right = 6.5f;	//max limite of map

    private float sterrRoutation = 1;					//variable for routation speed
    public int DB;										//database of the level
    public GameObject[] steeting;						//steeting wheel
    RaycastHit hit;
    public Vector3 tempPos;
    bool finishline;									//flag for finish line
    public Transform finishLine;                        //checkered flage
    private float _rollAngle;
    public GameObject[] steering;
    private bool playeractive=true;
    public Transform[] target, trafic, coin, EnemyCar;	//target positions
    bool newtrafic;										//flag for the new trafice
    [HideInInspector]
    public bool gamecompleat;							//flag for game compleat
    bool coininstance, bombinstance;					//flags for the coin and bomb instancation on the track
    // Use this for initialization
    float secondPosition, difference, firstPosition;
    void Start () {
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        hit_sound = GetComponent<AudioSource>();
        lastPosition = transform.position;
        // Enemy cars appear in every mode except "free"; an unset mode reads as empty and still
        // gets enemies.
        if (PlayerPrefs.GetString("mode") != "free")
        {
            newEnemy();
        }
        
    }
    public void sound_check()
    {
        // Muting here needs the value 2; 0, 1 or an unset key leave the sound on.
        if (PlayerPrefs.GetInt("bg_music")==2)
        {
            hit_sound.mute = true;
        }
    }
    // Update is called once per frame
    void Update () {

        // Both steering modes move the car only while speed is above 0, so a stopped car does not
        // drift.
        if (tild && speed > 0)
        {
            //Tild control
            if (playerBody.transform.position.x < max_left)
            {
                tempPos.x = max_left;
                // The car is pushed back to the lane edge at a fixed height of 0.614.
                transform.position = new Vector3(tempPos.x, 0.614f, transform.position.z);
                if (playerBody.transform.localRotation.z < 0.2f)
                {
                    if (playerBody.transform.localRotation.z > -0.2f)
                    {
                        playerBody.transform.Rotate(0f, 0.2f, 0);
                    }
                }
            }
			//out of border of map middle
            if (playerBody.transform.position.x > max_right)
            {
                tempPos.x = max_right;
                transform.position = new Vector3(tempPos.x, 0.614f, transform.position.z);
                if (playerBody.transform.localRotation.z > -0.3f)
                {
                    if (playerBody.transform.localRotation.z < 0.2f)
                    {
                        playerBody.transform.Rotate(0f, -0.2f, 0, Space.World);
                    }
                }
            }
            turningTilt();
        }
        //Button control
        if (!tild && speed > 0)
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                leftTurn = true;
            }
            if (Input.GetKeyUp(KeyCode.A))
            {
                leftTurn = false;
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                rightTurn = true;
            }
            if (Input.GetKeyUp(KeyCode.S))
            {
                rightTurn = false;
            }
            turning();
        }
        routationOftayers();
        // After the level is done, speed drops 0.1 per frame until it reaches 0, with no input.
        if (gamecompleat && speed > 0)//for slowdown in the end of the level
        {
            speed= speed - 0.1f;
        }
        //Game completed or not
        if (!gamecompleat)
       {
            //Acclarator pressed(forward)
            if (accaratorDn && Maxspeed > speed)
            {
                boster.SetActive(true);
                speed = speed + 0.5f;
                if (mancamer.localPosition.z > -30)
                {
                    mancamer.Translate(Vector3.back * 2 * Time.deltaTime, Space.Self);
                    if (Camera.main != null && Camera.main.fieldOfView < 63)
                        Camera.main.fieldOfView = Camera.main.fieldOfView + 0.3f;
                }
            }
            if (!accaratorDn)
            {
                boster.SetActive(false);
                if (mancamer.localPosition.z < -2)
                {
                    mancamer.Translate(Vector3.forward * 3 * Time.deltaTime, Space.Self);
                    if (Camera.main != null && Camera.main.fieldOfView > 60)
                        Camera.main.fieldOfView = Camera.main.fieldOfView - 0.5f;
                }
                // With no pedal pressed the car loses 2 per frame down toward Minspeed; holding
                // brake stops this branch so it is not taken off twice.
                if (Minspeed < speed && !breakDn)
                {
                    speed = speed - 2;
                }

            }
            //breaks
            if (breakDn && Minspeed < speed)
            {
                speed = speed - 2;
                if (mancamer.localPosition.z < -3)
                {
                    mancamer.Translate(Vector3.forward * 3 * Time.deltaTime, Space.Self);
                }
                print("break");
            }
        }
        //Instantiating new traffic car on the track and bomb 
        if (!newtrafic && !gameover && speed > 8)
        {
            GameObject[] trafic_array = GameObject.FindGameObjectsWithTag("trafic");
            // A cap of 15 traffic cars and 6 coins keeps the number alive in the scene bounded.
            if (trafic_array.Length < 15)
            {
                traficFrequency();
                trafic_instanshhate();

            }
            //instanciating new coin
            if (!coininstance && !gameover)
            {
                GameObject[] coin_array = GameObject.FindGameObjectsWithTag("coins");
                if (coin_array.Length < 6)
                {
                    newCoin();
                }
            }
            //instanciating new bomb
            if (!bombinstance && !gameover)
            {
                GameObject[] bomb_array = GameObject.FindGameObjectsWithTag("bomb");
                if (bomb_array.Length < 10)
                {
                }
            }    

        }
        distanceTravelled += Vector3.Distance(transform.position, lastPosition);
        lastPosition = transform.position;
        //placing finish line on the track to finsh the level
        if (distanceTravelled + 200 > MaxDistance && !lastLevel && !finishline)
        {
            print("at finish point point");
            finishline = true;
            Instantiate(finishLine,new Vector3(0, 0, transform.position.z + 190), Quaternion.identity);
            
        }
    }
    
    private void turningTilt()//tild control
    {
        // Tilt maps straight to yaw: an acceleration.x of 0.4 gives a 10 degree body turn and 20
        // units per second sideways.
        playerBody.transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.x, Input.acceleration.x * 25, transform.rotation.z));
        if (Input.acceleration.x < 0)
        {
            transform.Translate(Input.acceleration.x * 50 * Time.deltaTime, 0, speed * Time.deltaTime); // to player
        }
        else if (Input.acceleration.x > 0)
        {
            transform.Translate(Input.acceleration.x * 50 * Time.deltaTime, 0, speed * Time.deltaTime); // to player
        }
        else
            transform.Translate(0, 0, speed * Time.deltaTime);
    }

    private void turning()//for button control
    {
        if (leftTurn && playerBody.transform.position.x >= max_left)
        {
            transform.Translate(Turnspeed * -Time.deltaTime, 0, speed * Time.deltaTime); // to player

            if (playerBody.transform.localRotation.z > -0.3f)
            {
                if (playerBody.transform.localRotation.z < 0.2f)
                {
                    playerBody.transform.Rotate(0f, -0.2f, 0, Space.World);
                }
            }
        }//if pressed left button then left turn
        if (rightTurn && playerBody && playerBody.transform.position.x <= 7)
        {
            transform.Translate(Turnspeed * Time.deltaTime, 0, speed * Time.deltaTime); // to player
            if (playerBody.transform.localRotation.z < 0.2f)
            {
                if (playerBody.transform.localRotation.z > -0.2f)
                {
                    playerBody.transform.Rotate(0f, 0.2f, 0);
                }
            }
        } //if pressed right button then right turn
        // With no turn held, or a turn held past its own side limit, the car only goes forward and
        // the body yaw eases back to 0 by 1 degree per frame.
        if (!leftTurn && !rightTurn || rightTurn && playerBody.transform.position.x > 7 || leftTurn && playerBody.transform.position.x < max_left)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed * Time.deltaTime);
            if (playerBody.transform.localRotation.y > 0)
            {
                playerBody.transform.Rotate(0f, -1f, 0);
            }
            if (playerBody.transform.localRotation.y < 0)
            {
                playerBody.transform.Rotate(0f, 1f, 0);
            }
            playerBody.transform.Rotate(0, 0, 0);
        }
    }
    void routationOftayers()//rotation of wheels
    {
    }
    void traficFrequency()//traffic frequency according to speed
    {
        // The two branches differ only at the edges: here a speed of exactly 50 gets 4 seconds,
        // while the other branch leaves sec unchanged at exactly 50.
        if (gamemanager.level_loaded < 3)//change the number with the level number where you want to incrase the speed
        {
            if (speed < 50.001f)
                sec = 4;
            if (speed > 50 && speed < 80)
                sec = 3.5f;
            if (speed > 80)
                sec = 2;
        }
        else
        {
            print(gamemanager.level_loaded);
            if (speed < 50)
                sec = 4;
            if (speed > 50 && speed < 80)
                sec = 3.5f;
            if (speed > 79.99f)
                sec = 2;
        }
    }
    public void trafic_instanshhate()//new traffic car
    {
        // The traffic, target and coin arrays must not be empty or the indexing throws.
        int i = Random.Range(0, trafic.Length);
        int j = Random.Range(0, target.Length);
        Instantiate(trafic[i], new Vector3(target[j].position.x, 0, target[j].position.z), Quaternion.identity);//instantiate new traffic car on the particular position
        newtrafic = true;
        StartCoroutine(trafic_time(sec));
    }
    /// <summary>
    /// Clears newtrafic after the delay so the next car can spawn.
    /// </summary>
    IEnumerator trafic_time(float sec)
    {
        yield return new WaitForSeconds(sec);
        newtrafic = false;
    }

    //game completed
    public void gameCompleat()
    {
        GameObject.Find("player").GetComponent<blutfire>().fireOf();
        speed = speed - Time.deltaTime;

        if(speed <50)
        {

        }
        // The completion call runs once, however often this method is called.
        if (!gamecompleat)
        {
            gamecompleat = true;
            gamemanager.levelCompleat();
        }

    }

    void OnCollisionEnter(Collision other)
    {

        // Hitting traffic at 45 or less does not end the game.
        if (other.gameObject.tag == "trafic" && !gamecompleat && speed>45)
        {
            print(speed);
            print("collision wit trafic");
            GameObject.Find("player").GetComponent<blutfire>().fireOf();
            gameover = true;
            boster.SetActive(false);
            gamemanager.gameover();
        }
    }

    //instanciating of new coin on the track
    public void newCoin()
    {
        int i = Random.Range(0, coin.Length);
        int j = Random.Range(0, target.Length);
        Instantiate(coin[i], new Vector3(target[j].position.x+2, 0.5f, target[j].position.z), Quaternion.identity);
        coininstance = true;
        StartCoroutine(coin_time());
    }
    IEnumerator coin_time()
    {
        yield return new WaitForSeconds(2);
        coininstance = false;
    }


    //instanciating of new enemy car
    public void newEnemy()
    {
        StartCoroutine(newenemytime());
    }
    /// <summary>
    /// One enemy car appears 8 seconds after start, 400 ahead of the player.
    /// </summary>
    IEnumerator newenemytime()
    {
        yield return new WaitForSeconds(8);
        print("new enemy");
        int j = Random.Range(0, EnemyCar.Length);
        Instantiate(EnemyCar[j], new Vector3(0, 0, transform.position.z + 400), Quaternion.identity);
        bombinstance = true;


    }
    IEnumerator bomb_time()
    {
        yield return new WaitForSeconds(10);
        bombinstance = false;
    }

    //if collision happens..player is dead
    public void collisionBomb()
    {
        gameover = true;
        print("mar dia ha aag");
        gamemanager.gameover();

    }
    void steringRoutation() //routation of steering wheel
    {
        // A tilt change smaller than 0.005 between frames leaves the wheel unchanged, which
        // filters out jitter.
        secondPosition = Input.acceleration.x;
        difference = secondPosition - firstPosition;
        firstPosition = secondPosition;
        if (difference > 0.005f)
        {
            steering[DB].transform.rotation = transform.rotation * Quaternion.Euler(0, 0, -Input.acceleration.x * 70);
        }        
        if (difference < -0.005f)
        {
            steering[DB].transform.rotation = transform.rotation * Quaternion.Euler(0, 0, -Input.acceleration.x * 70);
        }
    }
    public void offSound()
    {
    }
}
