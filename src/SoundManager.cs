/*
 * Shared audio player that survives scene loads; clips play as one-shots at a fixed point, whether
 * given directly, by index into AudioClips or by name.
 */
using System.Linq;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public bool Mute;

    public AudioClip[] AudioClips;

    private Vector3 point;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            point = new Vector3(0, 0, -10);
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // Destroys only this duplicate component, not its game object.
            DestroyImmediate(this);
        }
    }

    public void Play(AudioClip audio)
    {
        // A null clip, such as the result of a failed name lookup, or Mute set to true plays
        // nothing.
        if (audio != null && !this.Mute)
        {
            AudioSource.PlayClipAtPoint(audio, this.point);
        }
    }

    public AudioClip FindAudioClip(string name)
    {
        if (AudioClips != null && AudioClips.Length > 0)
             return AudioClips.FirstOrDefault(audioClip => audioClip != null && audioClip.name.Equals(name));

       return null;
    }
    
    public void FindAndPlay(string name)
    {
        Play(FindAudioClip(name));
    }

    public void PlayAt(int index)
    {
        if (index < 0)
            return;

        if (AudioClips[index] == null)
            return;

        Play(AudioClips[index]);
    }

}
