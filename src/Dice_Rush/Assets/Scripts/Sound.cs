using UnityEngine;

/// <summary>
/// Plays sound clips
/// </summary>
public class Sound : Singleton<Sound>
{
    public static void Play(AudioClip clip, float volume)
    {
        Instance.GetComponent<AudioSource>().PlayOneShot(clip, volume);
    }
}
