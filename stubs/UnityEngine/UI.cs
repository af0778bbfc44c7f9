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
        public float maxValue = 1;

        /// <summary>Kept within 0..maxValue.</summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0, maxValue);
        }

        public float normalizedValue => maxValue == 0 ? 0 : current / maxValue;
    }
}
