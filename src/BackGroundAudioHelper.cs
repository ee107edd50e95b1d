using UnityEngine;

/// <summary>
/// AddComponent also adds the AudioSource that Start fetches.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class BackGroundAudioHelper : MonoBehaviour
{
    public AudioClip _PlayOnStart;

    void Start()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = _PlayOnStart;
        source.Play();
    }
}
