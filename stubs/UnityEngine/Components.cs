// Stands in for the Unity engine: its animator, audio and 2D physics components, as the scripts in src/ call them.
// No sound device and no physics engine: an audio source records whether it plays, a body moves at once, and
// contacts come from the host (Engine.Contact).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Stores its parameters so that they can be read back.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object value) ? (float)value : 0;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position => transform.position;

        public void MovePosition(Vector2 position) => transform.position = position;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other) => gameObject = other;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>The scripts only name this namespace.</summary>
    public class AudioMixer { }
}
