/*
 * Bobs the object vertically on a time-driven sine wave each frame, and writes the same sine value
 * into every scale entry.
 */
using UnityEngine;

[System.Serializable]
public partial class WaveBobber : MonoBehaviour
{
    public WaveBobber()
    {
    }

    public void Update()
    {
        int i = 0;
        while (i < scale.Length)
        {
            scale[i] = amplitude * Mathf.Sin(Time.time * 10 + 1);
            i++;
        }
        yPos = amplitude * Mathf.Sin(Time.time * 10 + 1);
        Vector3 pos = this.transform.localPosition;
        // Height swings around 3.4 by up to amplitude either way.
        pos.y = yPos + 3.4f;
        this.transform.localPosition = pos;
    }

    public void Start()
    {
    }

    public void Main()
    {
    }
}
