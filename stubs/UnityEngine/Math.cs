// Stands in for the Unity engine: its vectors, Mathf, colours and gradients, as the scripts in src/ call them.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public float sqrMagnitude => x * x + y * y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    /// <summary>
    /// Holds only r, g and b; Unity's Color also has an alpha a, which its three-argument
    /// constructor sets to 1.
    /// </summary>
    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color color, float time)
        {
            this.color = color;
            this.time = time;
        }
    }

    public class Gradient
    {
        /// <summary>Keys in rising time order.</summary>
        public GradientColorKey[] colorKeys;

        /// <summary>Blends the two keys around time; before the first or after the last key, that key's colour.</summary>
        public Color Evaluate(float time)
        {
            GradientColorKey before = colorKeys[0];
            foreach (GradientColorKey key in colorKeys)
            {
                if (key.time >= time)
                {
                    float t = key.time == before.time ? 0 : (time - before.time) / (key.time - before.time);
                    Color a = before.color, b = key.color;
                    return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t);
                }
                before = key;
            }
            return before.color;
        }
    }
}
