/*
 * Controls game audio and a sound-settings panel. Start reads a stored mute choice and applies it
 * by toggling the main camera's AudioListener and the global volume, while the panel is scaled
 * open and shut with iTween and slid away with DOTween. OnEnable runs before Start, so the
 * listener is found before the stored choice is applied.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SfXManager : MonoBehaviour
{
    AudioListener audioListener;

    [HideInInspector]
    public bool isMuted;       //Turned on and off by button

    public bool isMutedForAll;      //Turned on and Off by Player based on his choice

    /// <summary>
    /// Tracks panel state for OpenAndClosedPanel, starting closed.
    /// </summary>
    bool isOpened;

    [SerializeField] GameObject panel;
    [SerializeField] GameObject panelBg;
    [SerializeField] Transform panelStartPos;
    [SerializeField] Transform panelEndPos;
    [SerializeField] GameObject baseImage;
    [SerializeField] Image Btn;
    [SerializeField] Sprite muteSprite;
    [SerializeField] Sprite UnmuteSprite;

    private void Awake()
    {
        
    }

    private void Start()
    {
        isMutedForAll = NetworkManager.CheckForAudioValue();
        TurnAudioOnOrOff();
    }
    private void OnEnable()
    {
        // Needs a camera tagged MainCamera that carries an AudioListener; otherwise this lookup
        // throws.
        audioListener = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioListener>();
    }

    public void OnDisable()
    {
        
    }

    /// <summary>
    /// Opening activates the panel and grows it to full size while shrinking baseImage to half;
    /// closing reverses both scales over 0.5 s but leaves the panel active.
    /// </summary>
    public void OpenAndClosedPanel()
    {
        if(!isOpened)
        {
            panel.SetActive(true);
            iTween.ScaleTo(panel, new Vector3(1, 1, 1), 0.5f);
            iTween.ScaleTo(baseImage, new Vector3(0.5f, 0.5f, 1), 0.5f);
            isOpened = true;
        }
        else
        {
            iTween.ScaleTo(panel, new Vector3(0, 0, 0), 0.5f);
            iTween.ScaleTo(baseImage, new Vector3(1, 1, 0), 0.5f);
            isOpened = false;
        }
    }

    public void TurnAudioOnOrOff()
    {
        // Disabling the listener and setting AudioListener.volume to zero together silence all
        // audio, and isMuted mirrors the result.
        if(isMutedForAll)
        {
            audioListener.enabled = false;
            AudioListener.volume = 0f;
            isMuted = true;
        }
        else
        {
            audioListener.enabled = true;
            AudioListener.volume = 1f;
            isMuted = false;
        }
    }

    void SwapSprite()
    {
        // Shows muteSprite while isMuted is true and UnmuteSprite otherwise.
        Btn.sprite = isMuted ? muteSprite : UnmuteSprite;
    }

    public void KeepAudioOn()
    {
        audioListener.enabled = true;
        isMuted = true;
        ClosePanel();
    }

    public void KeepAudioOff()
    {
        audioListener.enabled = false;
        isMuted = true;
        ClosePanel();
    }

    void ClosePanel()
    {
        panel.transform.DOMove(panelEndPos.position, 0.5f).SetEase(Ease.Linear);
        // The background is hidden 0.2 s later, before the 0.5 s slide ends; Invoke finds the
        // method by name, so the string must match TurnOffPanel.
        Invoke("TurnOffPanel", 0.2f);
    }

    void TurnOffPanel()
    {
        panelBg.gameObject.SetActive(false);
    }
}
