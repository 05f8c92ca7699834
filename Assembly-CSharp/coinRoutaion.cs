/*
 * Spins the coin 5° per frame. Once the player has passed it along z, the coin is destroyed after
 * 1 s. It is removed at once when its x goes beyond ±7 or when it enters a "side_block" trigger.
 * Touching the player calls Gamemanager.scorAdd once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class coinRoutaion : MonoBehaviour
{
    private AudioSource hit_sound;
    private Transform truckB;
    private AudioSource sound;
    private Gamemanager gamemanager;
    private bool collision;
    // Start is called before the first frame update
    void Start()
    {
        hit_sound = GetComponent<AudioSource>();
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        truckB = GameObject.Find("player").transform;
        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 5, 0);
        if (transform.position.z < truckB.position.z)
        {
            // A new delayed destroy starts on every frame after the player passes; the first one
            // to finish removes the coin.
            StartCoroutine(DestoryCoin(1));
        }
        if (transform.position.x > 7)
        {
            Destroy(gameObject);
        }

        if (transform.position.x < -7)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // collision keeps repeated trigger entries from scoring more than once; the coin itself
        // stays until the delayed destroy or a bounds check removes it.
        if (other.gameObject.tag == "Player" && !collision)
        {
            collision = true;
            gamemanager.scorAdd();

        }
        if (other.gameObject.tag == "side_block")
        {
            Destroy(gameObject);
        }
    }
    IEnumerator DestoryCoin(float sec)
    {
        yield return new WaitForSeconds(sec);

        Destroy(gameObject);
    }
}
