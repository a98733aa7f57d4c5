using UnityEngine;

/// <summary>
/// Every sound of the game: music, effects and the engine. Its object also holds the
/// AudioListener.
/// </summary>
public class GameAudioControler : MonoBehaviour
{
    public static GameAudioControler instance;

    public AudioSource BackGroundMusic;
    /// <summary>
    /// Clip 0 is the menu music, clip 1 the run music.
    /// </summary>
    public AudioClip[] BackGroundAudioClip;

    public AudioSource GlideAudio;
    public AudioSource JumpAudio;
    public AudioSource HitGoldAudio;
    public AudioSource HitPropAudio;
    public AudioSource DeadAudio;
    public AudioSource AttackAudio;
    public AudioSource PublicAudio;
    public AudioSource EnginAudio;

    /// <summary>
    /// Pickup sounds by prop: 0 the magnet, 1 the rocket.
    /// </summary>
    public AudioClip[] PropAudioClips;

    void Awake()
    {
        instance = this;
    }

    public void PlayEngin()
    {
        EnginAudio.Play();
    }

    public void PauseEngin()
    {
        EnginAudio.Pause();
    }

    public void PlayHitPropSound(int i)
    {
        HitPropAudio.clip = PropAudioClips[i];
        HitPropAudio.Play();
    }
}
