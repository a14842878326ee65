using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Labels for one table entry's id, count and stake. OnClick only writes a log line.
/// </summary>
public class TableIds : MonoBehaviour
{
    public UnityEngine.UI.Text tableid;
    public UnityEngine.UI.Text count;
    public UnityEngine.UI.Text stake;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnClick()
    {
        Debug.Log("onclick pressed");
    }
}
