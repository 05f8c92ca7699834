public partial class WaveBobber
{
    /// <summary>
    /// The gameplay scene sets this to 0.5 on the helicopter.
    /// </summary>
    public float amplitude;

    public float[] scale = new float[3];

    public float yPos;
}
