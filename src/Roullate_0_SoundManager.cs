using UnityEngine;

/// <summary>
/// Sounds of the single-zero roulette table: button and chip effects, the spoken result number,
/// the countdown tick and the win jingle.
/// </summary>
public class Roullate_0_SoundManager : MonoBehaviour
{
    public static Roullate_0_SoundManager Inst;
    [SerializeField] private AudioSource SFX_Source, Number_Source;
    /// <summary>
    /// Loops the countdown tick; Roullate_0_TimerHendler starts it and the spin stops it.
    /// </summary>
    public AudioSource TicTic_Source;
    /// <summary>
    /// Effects by index: 0 click, 2 "black", 3 "red", 4 "green", 8 chip placed.
    /// </summary>
    [SerializeField] private AudioClip[] SFX_Clips = new AudioClip[9];
    /// <summary>
    /// The spoken numbers 0 to 36, indexed by number.
    /// </summary>
    [SerializeField] private AudioClip[] Number_Clips = new AudioClip[37];
    [SerializeField] private AudioClip WinClip;

    void Awake()
    {
        Inst = this;
    }

    public void PlaySFX(int index)
    {
        SFX_Source.PlayOneShot(SFX_Clips[index]);
    }

    public void PlaySFX_NO(int number)
    {
        Number_Source.PlayOneShot(Number_Clips[number]);
    }

    public void StopTicTicSound()
    {
        TicTic_Source.Stop();
    }

    public void WinSoundPlay()
    {
        SFX_Source.PlayOneShot(WinClip);
    }
}
