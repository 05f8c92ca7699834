/*
 * A spinning obstacle that ends the run when the player touches it: it stops the player, swaps its
 * model for the fire effect and tells the Gamemanager. It removes itself once it leaves the x
 * range -7 to 7, or two seconds after the player passes it.
 */
using UnityEngine;
using System.Collections;

public class bomb : MonoBehaviour
{

AudioSource hit_sound;
 public GameObject fire;
 public GameObject bombe;
Transform playerB;
Gamemanager gamemanager;
playerControler playerControler;
bool collision;
	void Start ()
	{
		hit_sound = GetComponent<AudioSource> ();
		gamemanager = GameObject.Find ("Game manager").GetComponent<Gamemanager> ();
		playerB = GameObject.Find ("player").transform;
		playerControler = GameObject.Find ("player").GetComponent<playerControler> ();
	}
	
	void Update ()
	{
		transform.Rotate (0, 5, 0);
		if (transform.position.x > 7 || transform.position.x < -7)
			Destroy (gameObject);
		// This holds on every frame after the player passes, so a new coroutine starts each frame,
		// and the first one to finish destroys the bomb.
		if (transform.position.z < playerB.position.z)
			StartCoroutine (DestoryBomb (2));
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" && !playerControler.gamecompleat) 
				
		{
			playerControler.collisionBomb ();
			fire.SetActive (true);
			bombe.SetActive (false);
			playerControler.accaratorDn = false;
			playerControler.speed = 0;
			playerControler.gameover = true;
			// collision lets the sound and the score call happen only once, even if the trigger
			// fires again, but gameover is still called on every entry.
			if (!collision) {
				collision = true;
				hit_sound.Play ();
				gamemanager.scorAdd ();
				print ("ya lo janab....");
			}
			gamemanager.gameover ();
		}
	}
	IEnumerator DestoryBomb (float sec)
	{
		yield return new WaitForSeconds (sec);
		Destroy (this.gameObject);
	}
		

		

}
