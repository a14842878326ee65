/*
 * Plays a game's rule video in a RawImage shown over a backdrop. A JSON config of game names and
 * video URLs is downloaded, and the entry whose gameName equals a scene name supplies videoURL. On
 * Start the active scene is matched and the player is only prepared, with the screen hidden;
 * playMenuRule matches the given name and also starts playback. While the screen is visible,
 * Escape closes it and a click or Space toggles pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class GlobalRulePlayer : MonoBehaviour
{
    public VideoPlayer videoPlayer;
    public RawImage videoRenderScreen;
    public Image backdrop;
    [SerializeField] private SpAmGameLogicTimer spmLogic;
    public static GlobalRulePlayer instance;
    private string videoURL;
    private bool isVideoPlaying;

    private void Start()
    {
        instance = this;
        StartCoroutine(this.getJsonFromTheWeb());
    }

    public void playMenuRule(string sceneName)
    {
        StartCoroutine(this.getJsonFromTheWebAndPlayVideo(sceneName));
    }

    IEnumerator getJsonFromTheWebAndPlayVideo(string sceneName)
    {
        using (UnityWebRequest www = UnityWebRequest.Get("http://zaltato.example/ruleVideoConfigUrl.json"))
		{
            yield return www.SendWebRequest();

            if (www.result == UnityWebRequest.Result.ConnectionError ||
               www.result == UnityWebRequest.Result.ProtocolError)
                Debug.Log(www.error);
            else
            {
				// If no entry matches, videoURL keeps its previous value, and that value is then
				// prepared and played.
				Root _rvcm = JsonUtility.FromJson<Root>(www.downloadHandler.text);
                Debug.Log(_rvcm.games.Count);
                foreach (Game a in _rvcm.games)
                {
                    Debug.LogError(sceneName + " " + a.gameName);
					if (sceneName == a.gameName)
					{
						videoURL = a.videoUrl;
                        Debug.Log(a.videoUrl);
                        break;
                    }
                }
                // Preparing hides the screen and the backdrop, and startRuleVideo shows them again
                // straight after.
                prepareVideoPlayer();
                startRuleVideo();
            }
        }
    }

    /// <summary>
    /// Same download and matching as above, but keyed on the active scene and without starting
    /// playback.
    /// </summary>
    IEnumerator getJsonFromTheWeb()
    {
        using (UnityWebRequest www = UnityWebRequest.Get("http://zaltato.example/ruleVideoConfigUrl.json"))
        {
            yield return www.SendWebRequest();

            if (www.result == UnityWebRequest.Result.ConnectionError ||
               www.result == UnityWebRequest.Result.ProtocolError)
                Debug.Log(www.error);
            else
            {
                Root _rvcm = JsonUtility.FromJson<Root>(www.downloadHandler.text);
                Scene currentScene = SceneManager.GetActiveScene();
                string sceneName = currentScene.name;
                Debug.Log(_rvcm.games.Count);
                foreach (Game a in _rvcm.games)
                {
                    Debug.Log(sceneName + " " + a.gameName );
                    if (sceneName == a.gameName)
                    {
                        videoURL = a.videoUrl;
                        Debug.Log(a.videoUrl);
                        break;
                    }
                }
                prepareVideoPlayer();
            }
        }
    }

    public void prepareVideoPlayer()
    {
        videoPlayer.url = videoURL;
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;

        videoPlayer.EnableAudioTrack(0, true);
        videoRenderScreen.gameObject.SetActive(false);
        backdrop.gameObject.SetActive(false);
    }
    public void startRuleVideo()
    {
        // Stopping first makes a clip that was already played start again from the beginning.
        videoPlayer.Stop();
        videoRenderScreen.gameObject.SetActive(true);
        backdrop.gameObject.SetActive(true);
        videoPlayer.Prepare();
        videoPlayer.Play();
        isVideoPlaying = true;

        // Tells the timer logic that a window is open, when a reference is assigned.
        if (spmLogic != null)
        {
            spmLogic.isWindowopend = true;
        }
    }
    public void stopRuleVideo()
    {
        // Pausing keeps the position for the toggle in Update, but the next startRuleVideo stops
        // and replays from the start.
        videoPlayer.Pause();
        videoRenderScreen.gameObject.SetActive(false);
        backdrop.gameObject.SetActive(false);
        Debug.Log(videoRenderScreen.gameObject.activeSelf);
        isVideoPlaying = false;

    }

    private void Update()
    {
        // Input is ignored while the video screen is hidden, so these keys act only while a rule
        // video is shown.
        if (!videoRenderScreen.gameObject.activeSelf)
            return;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            stopRuleVideo();
        }
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            // isVideoPlaying tracks the toggle state instead of asking the player.
            if (isVideoPlaying)
            {
                videoPlayer.Pause();
                isVideoPlaying = false;
            }
            else if (!isVideoPlaying)
            {
                videoPlayer.Play();
                isVideoPlaying = true;
            }
        }
    }
}
