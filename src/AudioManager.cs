using UnityEngine;

/// <summary>
/// Static sound calls so any script can play a sound without a reference; current is the last
/// instance to run Awake.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager current;
    public AudioSource walkAudio;
    public AudioSource jumpAudio;
    public AudioSource bloodAudio;
    public AudioSource harmAudio;
    public AudioSource dieAudio;
    public AudioSource explosionAudio;
    public AudioSource stubAudio;
    void Awake()
    {
        current = this;
    }
    public static void Walk(bool walking)
    {
        if (!walking)
        {
            current.walkAudio.Stop();
        }
        else if (!current.walkAudio.isPlaying)
        {
            current.walkAudio.Play();
        }
    }
    public static void jumpVoice()
    {
        current.jumpAudio.Play();
    }
    public static void Blood()
    {
        current.bloodAudio.Play();
    }
    public static void harmVoice()
    {
        current.harmAudio.Play();
    }
    public static void dieVoice()
    {
        current.dieAudio.Play();
    }
    public static void Explosion()
    {
        current.explosionAudio.Play();
    }
    public static void Stub()
    {
        current.stubAudio.Play();
    }
}
