/*
 * Orbits the camera around target at a fixed distance, keeping yaw in x and pitch in y. While the
 * mouse button is held, moved touches change both angles. Otherwise the camera circles at 20
 * degrees per second, and x follows so the next drag continues from there.
 */
using UnityEngine;
public class RotateAroundCar : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f;
    public float xSpeed = 50;
    public float ySpeed = 20.0f;
    private float x, xsign=1, y;
    void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        Quaternion rotation = Quaternion.Euler(y, x, 0);
        // Rotating (0,0,-distance) puts the camera distance units behind its own forward axis,
        // facing the target. For example, yaw 0 and pitch 0 with distance 10 place it 10 units
        // back along -z.
        Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
        transform.rotation = rotation;
        transform.position = position;
    }
    void LateUpdate()
    {
        Vector3 camarup = transform.TransformDirection(Vector3.up);
        Vector3 circleup=target.transform.TransformDirection(Vector3.up);
        // A negative dot product means the two up vectors are more than 90 degrees apart, and
        // horizontal drag is then reversed.
        if (Vector3.Dot(camarup, circleup) < 0)
        {
            xsign = -1;
        }
        else
        {
            xsign = 1;
        }
        // While touching, only moved touches rotate the view; otherwise it circles the target at
        // 20 degrees per second, and the stored yaw follows so a drag goes on from there.
        if (Input.GetMouseButton(0))
        {
            foreach(Touch t in Input.touches)
            {
                if(t.phase == TouchPhase.Moved)
                {
                    // Example: a 3-pixel drag times xSpeed 50 times 0.02 gives 3 degrees, so the
                    // default is one degree per pixel.
                    x += (float)(xsign*t.deltaPosition.x * xSpeed * 0.02);
                    y -= (float)(t.deltaPosition.y * ySpeed * 0.02);

                    y = ClampAngle(y, 10, 60);

                    Quaternion rotation = Quaternion.Euler(y, x, 0);
                    Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

                    transform.rotation = rotation;
                    transform.position = position;
                }
            }
           
        }
         else
         {
            transform.RotateAround(target.position, Vector3.up, 20 * Time.deltaTime);
            x += 20 * Time.deltaTime;
         }
    }


    private static float ClampAngle(float angle, float min, float max)
    {
        // Wraps the angle only once by 360, then clamps it. For example, 370 becomes 10 and stays
        // 10.
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
