using UnityEngine;

/// <summary>
/// Game state kept across scenes: the logged-in user's data, the last game scene joined, and the
/// pop-up open/close tweens the panels share. Lives on the persistent socket root.
/// </summary>
public class GS : MonoBehaviour
{
    public static GS Inst;
    public UserData _userData = new UserData();
    public string LastScene_name = "";
    public bool Print_V = false;

    void Awake()
    {
        Inst = this;
    }

    // Shows a panel by scaling it up from nothing.
    public void iTwin_Open(GameObject panel)
    {
        panel.SetActive(true);
        panel.transform.localScale = Vector3.zero;
        iTween.ScaleTo(panel, Vector3.one, 0.3f);
    }

    // Scales a panel down to nothing over the given time, then hides it.
    public void iTwin_Close(GameObject panel, float time)
    {
        iTween.ScaleTo(panel, Vector3.zero, time);
        StartCoroutine(HideAfter(panel, time));
    }

    System.Collections.IEnumerator HideAfter(GameObject panel, float time)
    {
        yield return new WaitForSeconds(time);
        panel.SetActive(false);
    }
}
