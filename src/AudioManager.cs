/*
 * Gives each configured Sound its own AudioSource on this object at Awake, copying clip, volume,
 * pitch and loop into it. Play and Stop then look a sound up by name.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;


    private void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;

            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;

        }
    }
    public void Play(string name)
    {
        // Array.Find returns the first Sound whose name matches, or null when none does.
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        s.source.Play();

    }
    public void Stop(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        s.source.Stop();

    }
}
