using UnityEngine;

/// <summary>
/// Plays the sound effects once each on one source, and one looping sound (walking, conveyor belt,
/// printer) at a time on another.
/// </summary>
public class SoundManager : MonoBehaviour
{

    public static SoundManager instance;

    #region Unity Editor
    [Header("Sources")]
    public AudioSource effectSource;
    public AudioSource loopSource;

    [Header("Sounds")]
    public AudioClip buttonClick;
    public AudioClip hitPSEffect;
    public AudioClip[] arrayOfCheerUps = new AudioClip[0];
    #endregion

    # region C# Monobehaviour
    void Awake()
    {
        instance = this;
    }
    #endregion

    #region Custom Methods
    public void PlayEffect(AudioClip clip)
    {
        effectSource.PlayOneShot(clip);
    }

    public void PlayLoop(AudioClip clip)
    {
        loopSource.clip = clip;
        loopSource.loop = true;
        loopSource.Play();
    }

    public void StopLoop()
    {
        loopSource.Stop();
    }
    #endregion
}
