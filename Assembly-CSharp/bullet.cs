/*
 * A projectile that, on Start, asks Gamemanager to play the fire sound and takes a speed 100 above
 * the player's current speed. It then flies along its local z axis. It destroys itself when it
 * hits anything not tagged "Player", or after 2.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bullet : MonoBehaviour
{
    private playerControler player;
    private float speedblut;
    private AudioSource sound;
    public GameObject spark;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Destoryblut(2.5f));
        player = GameObject.Find("player").GetComponent<playerControler>();
        sound = GetComponent<AudioSource>();
      // The speed is fixed at spawn, so later changes to the player's speed do not affect this
      // bullet.
      speedblut = player.speed+100;
         GameObject.Find("Game manager").GetComponent<Gamemanager>().fire_sound();
    }

    // Update is called once per frame
    void Update()
    {


        transform.Translate(0, 0,speedblut * Time.deltaTime);
        
    }

    private void OnCollisionEnter(Collision other)
    {
         if (other.gameObject.tag == "trafic")
        {
            
            // On a traffic hit, the spark object is switched on before the bullet is removed.
            spark.SetActive(true);
             Destroy(gameObject);
         }
        
         else 

         if (other.gameObject.tag != "Player") 
        {
            Destroy(gameObject);
        }
    }
    IEnumerator Destoryblut(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(gameObject);
    }

}
