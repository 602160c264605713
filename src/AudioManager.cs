/*
 * Keeps a single audio object alive across scene loads and gives each configured Sound its own
 * AudioSource, so other scripts can start or stop clips by name.
 */
using System;
using UnityEngine;


public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;
    public static AudioManager instance;

    void Awake()
    {
        // A second copy destroys its own object and returns before adding any sources, so the
        // sounds are set up only on the first instance.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        foreach (Sound sound in sounds)
        {
            sound.source = gameObject.AddComponent<AudioSource>();
            sound.source.clip = sound.clip;
            sound.source.volume = sound.volume;
            sound.source.loop = sound.loop;
        }
    }

    public void Play(string name)
    {
        // Array.Find returns the first Sound whose name matches, or null; an unknown name only
        // logs a warning.
        Sound s = Array.Find(sounds, (Sound sound) =>
        {
            return sound.name == name;
        });
        if (s == null)
        {
            Debug.LogWarning("Sound: "+name+" not found!");
            return;
        }
        s.source.Play();
    }
    public void Stop(string name)
    {
        Sound s = Array.Find(sounds, (Sound sound) =>
        {
            return sound.name == name;
        });
        if (s == null)
        {
            Debug.LogWarning("Sound: "+name+" not found!");
            return;
        }
        s.source.Stop();
    }
}
