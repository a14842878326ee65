/*
 * Fetches an asset bundle when the scene starts, or reuses Unity's cached copy, logs progress
 * every frame until it finishes, then instantiates the FullScene prefab it holds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadBundlesScene : MonoBehaviour {
    
    private WWW www;

    // Use this for initialization
    void Start () {
        StartCoroutine(Load());
	}
    List<LoadAssetFromBundle> assetsToLoad = new List<LoadAssetFromBundle>();

    bool isDownloaded = true;

    private string baseURL = "http://bundles.example/unity3d/";
    private string filePrefix = "file://";

    private IEnumerator Load()
    {
        // Version 1 goes with the URL as the cache key, so a copy cached under that version is
        // reused instead of downloaded.
        www = WWW.LoadFromCacheOrDownload(baseURL, 1);
        while (!www.isDone)
        {
            Debug.Log(www.progress);
            yield return null;
        }
        Debug.Log("Finish");
        yield return www;
        Instantiate(www.assetBundle.LoadAsset<GameObject>("FullScene"));

    }
}
