using System.Collections;
using UnityEngine;

/// <summary>
/// Slides its object from one point to another, as a split hand's cards and chips move aside.
/// </summary>
public class MoveAnimationScript : MonoBehaviour
{
    // Seconds the slide takes.
    float moveTime = 0.5f;

    public void PlayAnimation(Vector3 from, Vector3 to)
    {
        StopAllCoroutines();
        StartCoroutine(Move(from, to));
    }

    IEnumerator Move(Vector3 from, Vector3 to)
    {
        float t = 0;
        while (t < moveTime)
        {
            transform.position = Vector3.Lerp(from, to, t / moveTime);
            t += Time.deltaTime;
            yield return null;
        }
        transform.position = to;
    }
}
