/*
 * Lays down road for an endless run. Each frame it measures how far this object is from startPos.
 * When that distance passes a threshold, it places a random segment for the saved "enviroment" at
 * zpos and raises the threshold. The threshold starts at 297 and grows by 400 each time. zpos
 * starts at 685 and grows by 585.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class road_new : MonoBehaviour
{
    public Transform[] road;
    public Transform[] road_beach;
    public Transform[] road_desert;
    public Transform[] road_night;
    public Transform target_road;
    public Transform startPos;
    private float distance;
    private int i;
    float newDistance = 297;
    private float zpos = 685;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(target_road == null)
        {
            print("kuch to ha");
        }
            //makes you able to drive for infinite time
            distance = Vector3.Distance(startPos.position, transform.position);
            // Thresholds run 297, 697, 1097 and so on, and at most one segment is added per frame.
            if (distance > newDistance)
            {
                newDistance = newDistance + 400;
                newRoad();
            }
    }

    public void newRoad()
    {
        // An unset or unmatched environment spawns no segment, but zpos still advances.
        if(PlayerPrefs.GetString("enviroment") == "city")
        {
            i = Random.Range(0, road.Length);
            Instantiate(road[i], new Vector3(0, 0, zpos), Quaternion.identity);
        }
        if(PlayerPrefs.GetString("enviroment") == "beach")
        {
            i = Random.Range(0,road_beach.Length);
            Instantiate(road_beach[i],new Vector3(0,0,zpos),Quaternion.identity);
        }
        if (PlayerPrefs.GetString("enviroment") == "desert")
        {
            i = Random.Range(0, road_desert.Length);
            Instantiate(road_desert[i], new Vector3(0, 0, zpos), Quaternion.identity);
        }
        if (PlayerPrefs.GetString("enviroment") == "night")
        {
            i = Random.Range(0, road_night.Length);
            Instantiate(road_night[i], new Vector3(0, 0, zpos), Quaternion.identity);
        }

        // Placement positions run 685, 1270, 1855 and so on.
        zpos = zpos + 585;
    }
    IEnumerator newCoin(float sec)
    {
        yield return new WaitForSeconds(sec);
    }
}
