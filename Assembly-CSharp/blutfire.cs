/*
 * Spawns the player's shots while fireON has set fireOn and until fireOf clears it. The rocket
 * flag chooses between twin bullets and a single rocket. Firing stops once the playerControler on
 * the same object reports gameover or gamecompleat. A slider shows the rocket time that remains.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class blutfire : MonoBehaviour
{
public GameObject blut;
public GameObject rocketLuncher;
public GameObject blutPosition;
public GameObject blutPosition2;
playerControler player;
private bool fireOn;
private bool canFire = true;
public bool rocket;

public Transform roketgun;

public float loadingTime = 5f;
public bool rocketlife;
public GameObject slider;

public Slider loadingBar; 
bool newrocket = true;


	void Start () 
	{
	 // The playerControler must sit on this same GameObject, because Update reads its gameover and
	 // gamecompleat flags every frame.
	 player = GetComponent <playerControler>();
	}
	
	void Update ()
	{
		//  adding loadingBar
		if(loadingBar.value >=0)
		{
			// The bar loses 1/loadingTime per second, so with loadingTime 5 a full bar of 1
			// empties in 5 seconds.
			loadingBar.value -= 1f/loadingTime*Time.deltaTime;
		}
		if(loadingBar.value==0)
		{
			slider.SetActive(false);   
		}
		// Setting rocketlife refills the bar and starts rockettimer, which clears rocket after
		// loadingTime seconds, as the bar empties.
		if(rocketlife)
		{
			rocketlife =false;
			StartCoroutine(rockettimer(loadingTime));
			slider.SetActive(true);
			loadingBar.value = 1;
		}
	
		// canFire is the fire-rate gate: firetimer reopens it after 0.2 s, allowing at most 5
		// twin-gun volleys per second, and rockets wait 0.4 s.
		if(fireOn && canFire && !player.gameover &&!rocket&&!player.gamecompleat)
		{
			canFire = false;
			fire();
			StartCoroutine(firetimer(0.2f));
		}
		else if( fireOn && rocket && !player.gameover && canFire && !player.gamecompleat)
		{
			canFire= false;
			fireRocke();
			StartCoroutine(firerockettimer(0.4f));
			if(rocketlife)
			{
				rocketlife =false;
			}
		}
		
	if(newrocket)
	{
		newrocket = false;
		StartCoroutine(newrockettime(13));
	}
	
	}
   public void fire()
	{
	 Instantiate(blut,new Vector3(blutPosition.transform.position.x,blutPosition.transform.position.y,blutPosition.transform.position.z),Quaternion.identity);
	 // The second bullet takes only its x from blutPosition2, while y and z come from
	 // blutPosition, so both bullets start at the same height and depth.
	 Instantiate(blut,new Vector3(blutPosition2.transform.position.x,blutPosition.transform.position.y,blutPosition.transform.position.z),Quaternion.identity);
	}
	  public void fireRocke()
	{
	 // The rocket spawns 0.788 units to the right of blutPosition2, at blutPosition's height and
	 // depth.
	 Instantiate(rocketLuncher,new Vector3(blutPosition2.transform.position.x+0.788f,blutPosition.transform.position.y,blutPosition.transform.position.z),Quaternion.identity);
	}
	
	IEnumerator firetimer(float sec)
	{
		yield return new WaitForSeconds(sec);
		canFire = true;
	}
	IEnumerator firerockettimer(float sec)
	{
		yield return new WaitForSeconds(sec);
		canFire = true;
	}
	IEnumerator rockettimer(float sec)
	{
		yield return new WaitForSeconds(sec);
		rocket = false;
	}
   public void fireON()
   {
   fireOn =true;
   }
	 public void fireOf()
   {
   fireOn =false;
   }
	   IEnumerator newrockettime(int delytime)
	{
		yield return new WaitForSeconds(delytime);
	}
}
