/*
 * Spins its object about the z axis each frame while rotateBaseCircle is set, at innerCircleSpeed
 * degrees per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class Rotate : MonoBehaviour
{
    public float innerCircleSpeed=300f;
    private Vector3 angle;
    public bool rotateBaseCircle;
    Transform scale;


    // Start is called before the first frame update
    void Start()
    {
        angle = this.transform.eulerAngles;
        // Zeroes the inspector speed, so no spin happens until something sets innerCircleSpeed
        // again.
        innerCircleSpeed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (rotateBaseCircle)
        {
            // At speed 300 and 0.02 s per frame, the angle drops 6 degrees per frame.
            angle -= new Vector3(0, 0, Time.deltaTime * innerCircleSpeed);
            this.transform.eulerAngles = angle;
        }

    }

    IEnumerator RotateBaseCircle()
    {
        yield return new WaitForSeconds(1f);
        scale.DOScale(new Vector3(0.6f,0.6f,0.5f),1.5f);
    }

}
