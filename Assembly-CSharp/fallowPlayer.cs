/*
 * Keeps this object at the offset from the player that it had at Start. LateUpdate applies it
 * after the player has moved that frame; only the position follows, not the rotation.
 */
using UnityEngine;

public class fallowPlayer : MonoBehaviour
{
    public GameObject player;
   public playerControler pc;

    private Vector3 offset;

    // Use this for initialization
    void Start()
    {

        offset = transform.position - player.transform.position;
        pc = player.GetComponent<playerControler>();
    }

    void LateUpdate()
    {


        transform.position = player.transform.position + offset;
       


    }
}
