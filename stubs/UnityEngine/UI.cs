// Stands in for the Unity engine's UI components, as the scripts in src/ call them. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue, maxValue = 1;

        /// <summary>Kept within minValue..maxValue.</summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }

        public float normalizedValue => maxValue == minValue ? 0 : (current - minValue) / (maxValue - minValue);
    }
}
