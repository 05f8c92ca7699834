/*
 * Moves a helicopter along z after the object tagged "enemy" and aims its light at the object
 * tagged "pointer". It speeds up while behind the enemy, then matches that car's traficSpeed, and
 * it stops when there is no enemy. Its audio pauses when the player's game is over or complete,
 * when the player is stopped, or when the helicopter itself is stopped.
 */
using UnityEngine;

public class heliAI : MonoBehaviour
{
    private EnemyCar enemycarAI;
    private float heliSpeed;
    public GameObject light;
    private bool right;
    private AudioSource sound;
    private Gamemanager Gm;
    private bool left = true;
    private float movement = 1;
    private playerControler playerSControl;
    private GameObject enemy;
	// Use this for initialization
	void Start () {
        Gm = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        playerSControl = GameObject.Find("player").GetComponent<playerControler>();
        sound = GetComponent<AudioSource>();
        sound_check();
    }
    public void sound_check()
    {
        // An unset "game_sount" key also reads 0 and mutes the sound.
        if(PlayerPrefs.GetInt("game_sount") == 0)
        {
            sound.mute = true;
        }
    }
	// Update is called once per frame
	void Update () {
        enemy = GameObject.FindGameObjectWithTag("enemy");
        // The move uses the speed set on the previous frame, because heliSpeed is updated below.
        transform.Translate(0, 0, heliSpeed * Time.deltaTime);
        if (enemy != null)
        {
            enemycarAI = GameObject.FindGameObjectWithTag("enemy").GetComponent<EnemyCar>();
            light.transform.LookAt(GameObject.FindGameObjectWithTag("pointer").transform);
            if (transform.position.z < enemy.transform.position.z)
            {
                // This adds 1 per frame, so how fast it catches up depends on frame rate.
                heliSpeed = heliSpeed + 1;
            }
            else
            heliSpeed = enemycarAI.traficSpeed;
        }
        else
        {
            // A speed of 0 also makes the check below pause the audio.
            heliSpeed = 0;
        }
        if (playerSControl.gameover || playerSControl.gamecompleat || playerSControl.speed == 0 || heliSpeed == 0)
        {
            sound.Pause();
        }
        else
        {
            if (!sound.isPlaying)
                sound.Play();
        }   
	}

    void OnCollisionEnter(Collision other) {

    }
}
