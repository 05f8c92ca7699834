/*
 * Moves the wreck left behind by a destroyed enemy. It starts at the player's current speed and
 * loses 2.5 every frame, moving forward only while the speed is positive. The speed is forced to
 * zero after 2 s. The wreck is destroyed once it is more than 25 units behind the player along z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class demagecar : MonoBehaviour
{
    private Transform playerBody;
    private float traficSpeed;
    // Start is called before the first frame update
    void Start()
    {
        playerBody = GameObject.Find("player").transform;
        traficSpeed = GameObject.Find("player").GetComponent<playerControler>().speed;
        StartCoroutine(speedlow(2));

    }

    // Update is called once per frame
    void Update()
    {
        if (traficSpeed > 0f)
        {
            // A start speed of 100 reaches 0 after 40 frames; speedlow stops higher speeds or low
            // frame rates at 2 s.
            traficSpeed -= 2.5f;
            transform.Translate(0, 0, traficSpeed * Time.deltaTime);
        }
        if (transform.position.z < (playerBody.position.z - 25))
        {
            Destroy(gameObject);
        }
    }

    IEnumerator DestoryCar(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(gameObject);
    }

    IEnumerator speedlow(float sec)
    {
        yield return new WaitForSeconds(sec);
        traficSpeed = 0;

    }
}
