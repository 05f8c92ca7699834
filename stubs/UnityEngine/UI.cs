// Stand-in for the engine's UI widgets (UnityEngine.UI): state only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>A value kept within minValue..maxValue.</summary>
    public class Slider : Behaviour
    {
        float current;
        public float minValue, maxValue = 1;

        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }
}
