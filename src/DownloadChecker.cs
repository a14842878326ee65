/*
 * Downloads a game's asset bundle at the version listed for it in a remote lobby XML file, then
 * instantiates its content. loadThis resets the progress bar and label and starts
 * DownloadAndCache. That coroutine fetches the XML, and getGameVersion picks the version whose
 * "game" name matches AssetName. The bundle is then loaded through Unity's cache under that
 * version. Update mirrors download progress onto the bar and label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;

public class DownloadChecker : MonoBehaviour
{

    public string BundleURL;
    public string AssetName;

    bool loadingFlag;
    WWW www ;
    GameObject greenBar;
    GameObject lable;

    string xmlFileNamePath = @"http://lobby.example/unity3d/lobbyDetails.xml";
    string xmlText;
    public int version;

    void Start()
    {
        Debug.Log("Hi");
        loadingFlag = true;
    }

    public void loadThis()
    {
        Debug.Log("In LoadThis with "+BundleURL);
        greenBar = GameObject.Find("greenBar");
        greenBar.GetComponent<Image>().fillAmount = 0f;
        lable = GameObject.Find("percent");
        lable.GetComponent<Text>().text = "";
        StartCoroutine(DownloadAndCache());
    }

    /// <summary>
    /// Scans the XML for the first "game" element whose name attribute equals AssetName, ignoring
    /// case, and stores its version attribute as an int. Reading stops at the first match. A null
    /// xmlText from a failed fetch, a missing attribute or a non-numeric version all end in the
    /// catch and return false.
    /// </summary>
    bool getGameVersion()
    {
        bool result = false;
        try
        {
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xmlText)))
            {

                while (reader.Read() && !result)
                {
                    if (reader.IsStartElement())
                    {
                        //return only when you have START tag  
                        if (reader.Name == "game")
                        {

                            Debug.Log("Start <game> element.");
                            string name = reader["name"];
                            string gameVersion = reader["version"];

                            if (name != null)
                            {
                                Debug.Log("  Has attribute name: " + name);
                            }

                            if (gameVersion != null)
                            {
                                Debug.Log("  Has attribute name: " + gameVersion);
                            }

                            if (name.Equals(AssetName, System.StringComparison.OrdinalIgnoreCase))
                            {
                                Debug.Log("********************\nmatched: and its version is" + gameVersion);
                                version = int.Parse(gameVersion);
                                result = true;
                            }

                        }
                    }

                }


            }
        }
        catch (System.Exception ex)
        {
            Debug.Log("Excception ............."+ex);
            result = false;
        }
        
        return result;
    }
    
    /// <summary>
    /// The cache check uses the version as the key, so the same URL with a new version number
    /// downloads again, while a matching cached version loads from disk.
    /// </summary>
    IEnumerator DownloadAndCache()
    {
        Debug.Log("Caching.maximumAvailableDiskSpace" + Caching.maximumAvailableDiskSpace);
        Debug.Log("Caching.expirationDelay" + Caching.expirationDelay);
        Debug.Log("Caching.spaceFree" + Caching.spaceFree);
        Debug.Log("Caching.spaceOccupied" + Caching.spaceOccupied);
        Debug.Log("IsVersionCached:1>" + Caching.IsVersionCached(BundleURL, 1));
        Debug.Log("IsVersionCached:2>" + Caching.IsVersionCached(BundleURL, 2));
        Debug.Log("IsVersionCached:3>" + Caching.IsVersionCached(BundleURL, 3));
        Debug.Log("IsVersionCached:4>" + Caching.IsVersionCached(BundleURL, 4));
        Debug.Log("IsVersionCached:5>" + Caching.IsVersionCached(BundleURL, 5));

        Debug.Log("Caching Ready:" + Caching.ready);

        WWW xmlWww = new WWW(xmlFileNamePath);
        yield return xmlWww;
        // A failed fetch leaves xmlText null, which makes getGameVersion report no version.
        xmlText = xmlWww.error == null ? xmlWww.text : null;
        xmlWww.Dispose();
        
        if (getGameVersion())
        {
            // Waits frame by frame until Unity's cache system can be used.
            while (!Caching.ready)
                yield return null;
            Debug.Log("Here Version::"+version);
            using (www = WWW.LoadFromCacheOrDownload(BundleURL, version))
            {
                
                yield return www;
                if (www.error != null)
                    throw new System.Exception("WWW download had an error:" + www.error);
                AssetBundle bundle = www.assetBundle;
                // An empty AssetName instantiates the bundle's main asset; otherwise the asset
                // with that name is loaded.
                if (AssetName == "")
                    Instantiate(bundle.mainAsset);
                else
                    Instantiate(bundle.LoadAsset(AssetName));

                // Unload the AssetBundles compressed contents to conserve memory
                bundle.Unload(false);
               
                loadingFlag = true;
                
            } // memory is freed from the web stream (www.Dispose() gets called implicitly)
        }
        else
        {
            Debug.Log("Game Version not found..");
            lable.GetComponent<Text>().text = "Game Version not found at Server";
        }
        
    }
    
    /// <summary>
    /// Shows progress as a percentage rounded to 2 decimals, for example 0.4567 shows "45.67 %",
    /// and as the bar's fill.
    /// </summary>
    void Update()
    {
        if (!loadingFlag)
        {
            lable.GetComponent<Text>().text = (System.Math.Round((www.progress * 100),2))+" %";
            greenBar.GetComponent<Image>().fillAmount = www.progress;
        }
    }
}
