/*
 * Orbits the camera around the player while mouse button 0 is held. Horizontal mouse motion turns
 * it about the world up axis and vertical motion about the world right axis. When the button is
 * released, f_difX and f_difY ease toward 0.5 and are zeroed after 500 idle frames. Update and
 * FixedUpdate both call LookAt so the player stays in view. FixedUpdate also moves the camera
 * right at 1 unit/s, so it slowly circles on its own.
 */
using UnityEngine;

public class camra_routation : MonoBehaviour
{
     public Transform player;
     private Vector3 offset;
    private float f_lastX;
    public float turnSpeed = 1.0f;
    private float f_difX = 0.5f;
    private float f_lastY;
    private float f_difY = 0.5f;
    private int i_direction = 1;
    private float f_steps;
     private int steps;

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // On the frame of the press, the horizontal delta is cleared.
            f_difX = 0;
        }
        else if (Input.GetMouseButton(0))
        {

            //_____________left right rotation__________________
            f_difX = Mathf.Abs(f_lastX - Input.GetAxis("Mouse X"));
            if (f_lastX < Input.GetAxis("Mouse X"))
            {
                i_direction = -1;
                transform.RotateAround(player.position, Vector3.up, f_difX);
            }
            if (f_lastX > Input.GetAxis("Mouse X"))
            {
                i_direction = 1;
                transform.RotateAround(player.position, Vector3.up, -f_difX);
            }
            steps = 0;
            // The axis value is stored negated: a reading of 0.2 is kept as -0.2, so the same
            // reading next frame gives a difference of 0.4 and turns the camera 0.4° about up.
            f_lastX = -Input.GetAxis("Mouse X");
            //________________up down Routation_______________
            f_difY = Mathf.Abs(f_lastY - Input.GetAxis("Mouse Y"));
            if (f_lastY > Input.GetAxis("Mouse Y"))
            {
                i_direction = 1;
                transform.RotateAround(player.position, Vector3.right, -f_difY);
            }
            if (f_lastY < Input.GetAxis("Mouse Y"))
            {
                i_direction = -1;
                transform.RotateAround(player.position, Vector3.right, f_difY);
            }
            steps = 0;
            f_lastY = -Input.GetAxis("Mouse Y");

        }

        else
        {

            // While idle, each value steps by 0.05 toward 0.5, so it settles in a small band
            // around 0.5.
            if (f_difX > 0.5f)
            {
                f_difX -= 0.05f;
            }
            if (f_difX < 0.5f)
            {
                f_difX += 0.05f;
            }
            if (f_difY > 0.5f)
            {
                f_difY -= 0.05f;
            }
            if (f_difY < 0.5f)
            {
                f_difY += 0.05f;
            }

            // steps counts idle frames and is reset during a drag; at 500 both values are forced
            // to 0, and the next idle frame steps them back up.
            if (steps >= 500)
            {
                f_difX = 0;
                f_difY = 0;
            }
            steps++;
        }


        transform.LookAt(player);
    }

    void FixedUpdate()
    {
         transform.LookAt(player);
         // Inside FixedUpdate, Time.deltaTime returns the fixed timestep; LookAt runs first, so
         // "right" is relative to the facing toward the player.
         transform.Translate (Vector3.right * 1 * Time.deltaTime);
    }
}
