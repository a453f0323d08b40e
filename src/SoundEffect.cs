using UnityEngine;

/// <summary>
/// Plays a sound effect once, by clip name, while sound is on.
/// </summary>
public static class SoundEffect
{
    static AudioSource source;

    public static void PlayEffect(string name, float volume = 1, float pitch = 1)
    {
        if (!GameData.isSoundOn)
        {
            return;
        }
        if (!source)
        {
            source = new GameObject("SoundEffect").AddComponent<AudioSource>();
        }
        source.pitch = pitch;
        source.PlayOneShot(Resources.Load<AudioClip>(name), volume);
    }
}
