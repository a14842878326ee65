/*
 * On Start, scales the wheel and sets its height from the main camera's aspect ratio, one band for
 * each common screen shape. Wider screens get a larger scale and a lower y position. Only y is
 * changed, and x and z are kept.
 */
using UnityEngine;

public class WheelScaleScript : MonoBehaviour
{
    float[] scaleOffset;
    float[] posOffset;

    Transform thisTransform;

    void Start()
    {
        thisTransform = this.transform;
        // The two arrays are parallel: entry i of scaleOffset goes with entry i of posOffset.
        // Index 0 is for the narrowest band and index 4 for the widest.
        scaleOffset = new float[5];
        posOffset = new float[5];
        scaleOffset[0] = 0.94f;
        scaleOffset[1] = 1.12f;
        scaleOffset[2] = 1.12f;
        scaleOffset[3] = 1.2f;
        scaleOffset[4] = 1.3f;

        posOffset[0] = -2.8f;
        posOffset[1] = -3.75f;
        posOffset[2] = -3.65f;
        posOffset[3] = -4.15f;
        posOffset[4] = -4.73f;
        PositionRoulette();
    }

    void PositionRoulette()
    {
        // Requires an object tagged MainCamera that has a Camera component.
        float cameraAspectRatio = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().aspect;

        // 16:9 (about 1.78) gives scale 1.3 and y −4.73.
        if (cameraAspectRatio >= 1.7f)
        {
            thisTransform.localScale = new Vector3(scaleOffset[4], scaleOffset[4], scaleOffset[4]);
            thisTransform.position = new Vector3(thisTransform.position.x, posOffset[4], thisTransform.position.z);
        }
        else if (cameraAspectRatio >= 1.6f && cameraAspectRatio < 1.7f)
        {
            thisTransform.localScale = new Vector3(scaleOffset[3], scaleOffset[3], scaleOffset[3]);
            thisTransform.position = new Vector3(thisTransform.position.x, posOffset[3], thisTransform.position.z);
        }
        else if (cameraAspectRatio >= 1.5f && cameraAspectRatio < 1.6f)
        {
            thisTransform.localScale = new Vector3(scaleOffset[2], scaleOffset[2], scaleOffset[2]);
            thisTransform.position = new Vector3(thisTransform.position.x, posOffset[2], thisTransform.position.z);
        }
        else if (cameraAspectRatio >= 1.33f && cameraAspectRatio < 1.5f)
        {
            // 4:3 (about 1.333) falls here, giving scale 1.12 and y −3.75.
            thisTransform.localScale = new Vector3(scaleOffset[1], scaleOffset[1], scaleOffset[1]);
            thisTransform.position = new Vector3(thisTransform.position.x, posOffset[1], thisTransform.position.z);
        }
        else if (cameraAspectRatio >= 1.25f && cameraAspectRatio < 1.33f)
        {
            // 5:4 (1.25) gives scale 0.94 and y −2.8.
            thisTransform.localScale = new Vector3(scaleOffset[0], scaleOffset[0], scaleOffset[0]);
            thisTransform.position = new Vector3(thisTransform.position.x, posOffset[0], thisTransform.position.z);
        }
        else
        {
            // Below 1.25 the scale is reset to 1 and the position is left as it is.
            thisTransform.localScale = new Vector3(1, 1, 1);
        }
    }
}
