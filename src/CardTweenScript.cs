/*
 * Moves the attached object's local position toward a target by a fixed step each frame, in a
 * coroutine started by TweenBegin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardTweenScript : MonoBehaviour
{
    public void TweenBegin(Vector2 targetPosition, float Zspeed)
    {
        StartCoroutine(StartTween(targetPosition, Zspeed));
    }

    IEnumerator StartTween(Vector2 targetPosition, float speed)
    {
        // The speed is a distance per frame, not per second, and the loop ends within 0.01 units
        // of the target.
        while (Vector3.Distance(transform.localPosition, targetPosition) >= 0.01)
        {
            transform.localPosition = Vector2.MoveTowards(transform.localPosition, targetPosition, speed);
            yield return null;
        }
    }
}
