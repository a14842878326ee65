/*
 * Keeps one AudioSource player alive across scene loads and plays clips through it on request.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    public static AudioManager instance;
    AudioSource audioPlayer;

    void Awake () {
        audioPlayer = GetComponent<AudioSource>();

        //if an audiomanager already exists
        if (instance != null) {
            Destroy(this.gameObject);
        } else {
            instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
    }

    public void PlaySound(AudioClip soundToPlay) {
        // Setting a new clip and calling Play stops whatever this source was already playing.
        audioPlayer.clip = soundToPlay;
        audioPlayer.Play();
    }
}
