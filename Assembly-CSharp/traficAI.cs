/*
 * Drives one traffic car forward at a speed tied to the player's. The car is removed when it
 * leaves the lanes, falls more than 10 units behind the player, or gets more than 300 ahead.
 * Hitting another traffic car removes it. Bullets and rockets each add a fire effect and a hit
 * count, and each kind has its own threshold. The first time a threshold is reached, the car
 * reports to Gamemanager, spawns an explosion and a wreck, then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class traficAI : MonoBehaviour {
    // Use this for initialization
    playerControler player;
    /// <summary>
    /// Hidden from the Inspector because Start always overwrites it with the "player" transform.
    /// </summary>
    [HideInInspector]
    public Transform playerBody;
    public Transform explosion;
    public Transform fireefect;
    public Transform target,effectedCar;
    private Gamemanager gamemanager;
    public float traficSpeed;
    
    bool  speedtest;
    int hit;
    bool destry;
    int rockecount;
	void Start () {
        // These scene lookups by name must succeed, because Update and the hit handlers use the
        // results.
        player = GameObject.Find("player").GetComponent<playerControler>();
        playerBody = GameObject.Find("player").transform;
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
    }
	
	// Update is called once per frame
	void Update () {
        // The move uses last frame's traficSpeed, since it is recalculated just below.
        transform.Translate(0, 0, traficSpeed * Time.deltaTime);
        if (player.speed > 41)
        {
            // Example: a player speed of 100 gives 70. At 41 or below the car holds a fixed 40.
            traficSpeed = player.speed * 0.7f;
        }
        else
            traficSpeed = 40;
        if (!speedtest)
        {    
            speedtest = true;
        }
        // The lane bounds are 7.6 on the right and -7.5 on the left.
        if(transform.position.x > 7.6f || transform.position.x < -7.5f)
        {
            Destroy(gameObject);
        }
        // The car is kept only while it is between 10 units behind and 300 units ahead of the
        // player.
        if (transform.position.z < playerBody.position.z - 10)
        {
            Destroy(gameObject);
        }
        if (transform.position.z > playerBody.position.z + 300)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator DestoryTrafuic(float sec)
    {
        yield return new WaitForSeconds(sec);
        
    }

    IEnumerator SpeedOfTrafic(float sec)
    {

        yield return new WaitForSeconds(sec);

            // After the delay, this picks 25 when player speed is below 51 and 30 otherwise, then
            // clears speedtest.
            if (player.speed < 51)
            {
                traficSpeed = 25;
            }
            else if (player.speed > 50)
            {
                traficSpeed = 30;
            }
            else if (player.speed > 100)
            {
                traficSpeed = 30;
            }
        speedtest = false;
    }
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "side_block")
        {
            print("mar dia ha aag");
        }
        if (other.gameObject.tag == "trafic")
        {
            // Both traffic cars run this handler, so a traffic-to-traffic crash removes both.
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "enemy")
        {
            
        }
        // Each bullet is consumed on impact and counts one hit.
        if(other.gameObject.tag == "bullet"){
             print("goli mari ha");
                HitCount();
                Destroy(other.gameObject);

		}
		//if it is hitted with the rocket
        if(other.gameObject.tag == "rocket" ){
            // Setting hit to 11 means the next bullet pushes hit past 10 and destroys the car. A
            // rocket alone destroys it only on the second rocket.
            hit = 11;
            print("rocket mara ha");
            HitRocket();
                Destroy(other.gameObject);
        }
    }
	//Hit by bullet
    void HitCount()
    {
        Transform fire = Instantiate(fireefect, new Vector3(target.position.x, target.position.y, target.position.z), Quaternion.identity);
        // Parenting the fire effect keeps it moving with the car, and it goes when the car is
        // destroyed.
        fire.transform.parent = transform;
        hit++;
        // The eleventh bullet makes hit 11. The destry flag stops traficDestroied from being
        // reported twice.
        if (hit > 10 && !destry)
        {
            gamemanager.traficDestroied();
            destry = true;
            Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            Instantiate(effectedCar, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            // Removal waits 0.01 seconds in a coroutine rather than happening inside the collision
            // call.
            StartCoroutine(destorytrafic(0.01f));
        }
    }
    IEnumerator destorytrafic(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(gameObject);
    }
	//Hit by rocket
    void HitRocket()
    {
        Transform fire = Instantiate(fireefect, new Vector3(target.position.x, target.position.y, target.position.z), Quaternion.identity);
        fire.transform.parent = transform;
        rockecount++;
        if (!destry && rockecount > 1)
        {
            gamemanager.traficDestroied();
            destry = true;
            Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            Instantiate(effectedCar, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            StartCoroutine(destorytrafic(0.01f));
        }
    }
}
