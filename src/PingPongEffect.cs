/*
 * Makes an object pulse between minScale and maxScale and spin about its z axis every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PingPongEffect : MonoBehaviour {
    public float rotSpeed=0;
    public float speed = 1.0f;
    public float minScale = 1.0f;
    public float maxScale = 1.0f;
    private Image img = null;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // PingPong runs from 0 to 1 and back every 2/speed seconds, so min 1, max 1.2 and speed 1
        // give 1.1 at half a second. With the default equal scales the size stays at 1.
        float x = minScale + Mathf.PingPong(Time.time * speed, 1.0f) * (maxScale- minScale);
        transform.localScale = new Vector3(x, x, x);
        transform.Rotate(0f,0f, rotSpeed * Time.deltaTime);
    }
}
