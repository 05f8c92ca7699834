using UnityEngine;

/// <summary>
/// Removes road segments that enter this trigger.
/// </summary>
public class destoryroad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "road")
        {
            Destroy(other.gameObject);
        }
    }
}
