using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A Blackjack card: flies from the deal point to its place in a hand, turns face up, and flies
/// off to the discard point when the hand is over.
/// </summary>
public class BJCardScript : MonoBehaviour
{
    // Seconds a card takes to fly.
    float moveTime = 0.3f;

    public void PlayCardAnimation(BJDeckRegion deck, Vector3 from, Vector3 to, Sprite card, Vector3 scale)
    {
        GetComponent<Image>().sprite = card;
        transform.localScale = scale;
        StartCoroutine(Move(from, to, () => deck.OnCardAnimationComplete()));
    }

    public void FlipCard(Sprite card)
    {
        GetComponent<Image>().sprite = card;
    }

    /// <summary>
    /// The card leaves the table: it flies to dest with the given face and scale, then is destroyed.
    /// </summary>
    public void ResetCard(Vector3 dest, Sprite card, Vector3 scale)
    {
        GetComponent<Image>().sprite = card;
        transform.localScale = scale;
        StartCoroutine(Move(transform.position, dest, () => Destroy(gameObject)));
    }

    IEnumerator Move(Vector3 from, Vector3 to, System.Action done)
    {
        float t = 0;
        while (t < moveTime)
        {
            transform.position = Vector3.Lerp(from, to, t / moveTime);
            t += Time.deltaTime;
            yield return null;
        }
        transform.position = to;
        done();
    }
}
