using UnityEngine;

/// <summary>
/// Spins the object 50 degrees about its z axis every frame, tied to frame rate.
/// </summary>
public class fainRoutation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0 ,0 ,50);
    }
}
