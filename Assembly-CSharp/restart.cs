using UnityEngine;


/// <summary>
/// Loads scene index 2 as soon as it starts; restart_level loads the same scene.
/// </summary>
public class restart : MonoBehaviour {
   
	// Use this for initialization
	void Start () {
        Application.LoadLevel(2);
	}

    void restart_level() 
    {
        Application.LoadLevel(2);
    }
}
