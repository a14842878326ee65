/*
 * Holds a global mute flag saved in PlayerPrefs under "isMuted" and announces it through the
 * static sysAudioBrodcaster event so that subscribers can follow it. Start restores the saved flag
 * and broadcasts it once. TurnAudioOnOrOff flips it, broadcasts, updates the button sprite and
 * menu music, and saves it. The sound panel's open and close animations are toggled separately.
 */
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine;
using UnityEngine.UI;

public class LobbySfxManager : MonoBehaviour
{
    [SerializeField] private GameObject panel;
    [SerializeField] private Image Btn;
    [SerializeField] private Sprite muteSprite;
    [SerializeField] private Sprite UnmuteSprite;
    [SerializeField] private AudioSource maineMenuAudioSource;

    [HideInInspector]
    public static bool isMutedForAll;
    /// <summary>
    /// Starts false, so the first call plays the open animation.
    /// </summary>
    private bool isOpened = false;
    private RectTransform currentRectTransform;
    private RectTransform updateRectTransform;
    [SerializeField] private Animator panelAnimator;
    
    public delegate void TurnOffOrOnWholeSysAudio(bool isMutedForAll);
    public static event TurnOffOrOnWholeSysAudio sysAudioBrodcaster;
    private NetworkManager netWork;
    void Start()
    {
        netWork = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();

        if(PlayerPrefs.GetInt("isMuted") == 1)
        {
            isMutedForAll = true;
            sysAudioBrodcaster?.Invoke(isMutedForAll);
        }           
        else
        {
            isMutedForAll = false;
            sysAudioBrodcaster?.Invoke(isMutedForAll);
        }           

        SwapSprite();
    }
    private void OnEnable()
    {
    }

    public void OpenAndClosedPanel()
    {
       if(!this.isOpened)
        {
            panelAnimator.Play("SoundPanelScrollanim");
            isOpened = true;
        }
        else
        {
            panelAnimator.Play("SoundPanelCloseScrollAnim");
            isOpened = false;
        }
    }

    /// <summary>
    /// Order: set the flag, notify subscribers, update sprite and music, then save it as 1 for
    /// muted or 0 for unmuted.
    /// </summary>
    public void TurnAudioOnOrOff()
    {
        if (!isMutedForAll)
        {
            isMutedForAll = true;
            sysAudioBrodcaster?.Invoke(isMutedForAll);
            SwapSprite();
            PlayerPrefs.SetInt("isMuted",1);
        }
        else
        {
            isMutedForAll = false;
            sysAudioBrodcaster?.Invoke(isMutedForAll);
            SwapSprite();
            PlayerPrefs.SetInt("isMuted", 0);
        }
    }

    /// <summary>
    /// Picks the sprite from the flag and stops or starts the main menu music to match it.
    /// </summary>
    void SwapSprite()
    {
        Btn.sprite = isMutedForAll ? muteSprite : UnmuteSprite;
        if(isMutedForAll)
        {
            maineMenuAudioSource.Stop();
        }
        else
        {
            maineMenuAudioSource.Play();
        }
    }
}
