/*
 * Drives an enemy vehicle forward along z at traficSpeed. While inside the lane bounds it also
 * drifts sideways by turn. Its speed is set from its distance to the player so that it overtakes,
 * keeps pace or eases off. Once it is more than 400 ahead, slowSpeed is set and it drops a bomb
 * prefab every 10 seconds. Bullet hits and rocket hits are counted separately. When either count
 * passes its limit, the car reports to Gamemanager and playerControler, spawns an explosion and a
 * wreck, and destroys itself. Start finds the player and the game manager by object name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyCar : MonoBehaviour
{
    private playerControler player;
    private Gamemanager gamemanager;
    [HideInInspector]
    public Transform playerBody;
    public GameObject explosion;
    public Transform bomb;
    public float traficSpeed;
    private float turn;
    private bool speedtest;
    private float distanceTravelled;
    public Transform fireefect;
    private bool player_collide;
    private float difference;
    private bool slowSpeed;
    private RaycastHit hit;
    private bool nextbomb;
    private bool move;
    private int blutcount;
    private bool destry;
    public Transform effectedCar;
    private int rockecount;
    private void Start()
    {
        player = GameObject.Find("player").GetComponent<playerControler>();
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        playerBody = GameObject.Find("player").transform;

    }

    void Update()
    {


        // Forward motion is scaled by Time.deltaTime; the sideways translate below applies turn
        // once per frame with no time scaling.
        transform.Translate(0, 0, (traficSpeed) * Time.deltaTime);

        if (transform.position.x < 7.5f)
        {
            if (transform.position.x > -7.5f)
            {
                transform.Translate(turn, 0, 0);
            }
        }

        // Positive when this car is ahead of the player, negative when it is behind.
        float distanceCar = transform.position.z - playerBody.position.z;

        // A speed of -1 or lower skips all of the speed logic below.
        if (traficSpeed > -1)
        {


            // Within 15 m, or anywhere behind the player, the speed becomes the player's speed
            // plus 25, so the car pulls ahead.
            if (distanceCar < 15)//this condition if distance of trafic car is less 15m from player then trafic speed coationus exceeed the player
            {
                slowSpeed = false;
                difference = traficSpeed;
                traficSpeed = player.speed + 25;
            }
            else if (distanceCar < 30 && player.accaratorDn == true) //this condition fail when player acclerator is up
            {
                slowSpeed = false;
                difference = traficSpeed;
                traficSpeed = player.speed;
            }
            else if (distanceCar < 400 && traficSpeed > 60) //this condition it lower the speed from other cars
            {
                traficSpeed = traficSpeed - .2f;
            }


            // slowSpeed is cleared only by the two closer branches above, so after passing 400 m
            // it stays set until the car is within 30 m again; while set, any speed above 50 drops
            // by 1 per frame.
            if (distanceCar > 400)//this condition it fail when trafic distance is behide  player so next time it can be agin chase player
            {
                slowSpeed = true;

            }
            if (slowSpeed)
            {
                if (traficSpeed > 50)
                {
                    traficSpeed -= 1;
                }

            }
        }

        StartCoroutine(turning(2f));

        // nextbomb allows only one pending newbomb coroutine; it is cleared when the bomb spawns,
        // so bombs fall about every 10 s while slowSpeed holds.
        if (!nextbomb && slowSpeed)
        {
            nextbomb = true;
            StartCoroutine(newbomb(10));
        }

        // Outside x from -6 to 6.4 the drift direction flips; beyond ±7.5 the guard above stops
        // the sideways translate altogether.
        if (transform.position.x > 6.4f || transform.position.x < -6)
        {
            turn = -turn;

        }






    }


    IEnumerator turning(float sec)
    {
        yield return new WaitForSeconds(sec);
        if (speedtest)
        {
            speedtest = true;
        }
        else
        {
            speedtest = true;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "bullet")
        {
            print("goli mari ha");
            HitCount();

            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "rocket")
        {
            // A rocket hit sets the bullet counter to 6, so 15 further bullet hits push it past
            // 20.
            blutcount = 6;
            print("rocket");
            HitRocket();

            Destroy(other.gameObject);
        }

        // A collision with traffic inside the lane bounds steers away from the other car at 0.5
        // per frame; the return skips the side check below.
        if (other.gameObject.tag == "trafic")
        {
            if (transform.position.x < 6.3f)
            {
                if (transform.position.x > -6)
                {
                    if (other.transform.position.x < transform.position.x)
                    {
                        turn = .5f;

                    }
                    else
                    {
                        turn = -.5f;
                    }
                    return;

                }
            }
        }

        // Every other collision, bullets and rockets included, sets a slow drift: "side1" steers
        // toward negative x and anything else toward positive x.
        if (other.gameObject.tag == "side1")
        {
            turn = -.03f;
        }
        else
        {
            turn = .03f;
        }



    }

    /// <summary>
    /// Each bullet hit attaches a fire effect as a child, 1 unit above and 1 ahead; the 21st hit
    /// destroys the car. destry makes sure the kill is reported only once.
    /// </summary>
    void HitCount()
    {
        print("enemy ko mara ha");
        Instantiate(fireefect, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + 1), Quaternion.identity).transform.parent = transform;

        blutcount += 1;
        if (blutcount > 20 && destry == false)
        {
            print("EnemyCar mar ghia");
            gamemanager.enemyDestroied();
            player.newEnemy();
            destry = true;
            Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            Instantiate(effectedCar, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

            // The object is removed through a 0.01 s coroutine, not destroyed directly here.
            StartCoroutine(destorytrafic(0.01f));

        }
    }

    IEnumerator destorytrafic(float sec)
    {
        yield return new WaitForSeconds(sec);

        Destroy(gameObject);
    }

    IEnumerator newbomb(int delytime)
    {
        // After the delay the bomb is spawned 1 unit above the car's position at that moment, not
        // where it was when the coroutine started.
        yield return new WaitForSeconds(delytime);
        nextbomb = false;


        Instantiate(bomb, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.identity);


    }

    /// <summary>
    /// Rocket hits use their own counter, and the third one destroys the car; destry is shared with
    /// HitCount, so each car is reported at most once.
    /// </summary>
    private void HitRocket()
    {
        Instantiate(fireefect, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + 1), Quaternion.identity).transform.parent = transform;

        rockecount += 1;
        if (destry == false && rockecount > 2)

        {
            print("EnemyCar mar ghia");
            gamemanager.enemyDestroied();
            player.newEnemy();
            destry = true;
            Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            Instantiate(effectedCar, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

            StartCoroutine(destorytrafic(0.01f));

        }
    }



}
