[global::System.Serializable]
public partial class WaveBobber : global::UnityEngine.MonoBehaviour
{
    public WaveBobber()
    {
    }

    public void Update()
    {
        int i = 0;
        while (i < scale.Length)
        {
            scale[i] = amplitude * global::UnityEngine.Mathf.Sin(global::UnityEngine.Time.time * 10 + 1);
            i++;
        }
        // One cycle takes about 0.63 seconds; height stays within 3.4 ± amplitude.
        yPos = amplitude * global::UnityEngine.Mathf.Sin(global::UnityEngine.Time.time * 10 + 1);
        // Vector3 is a struct, so copy it, change y, then assign it back.
        global::UnityEngine.Vector3 pos = this.transform.localPosition;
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
