/*
 * Deals a card on click. OnClick clones one of two card prefabs chosen at random, then a coroutine
 * slides the clone from the deck position to the player area over five seconds. Start must run
 * before any click, because it fills the list that the pick draws from.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawCards : MonoBehaviour
{
    public GameObject card1;
    public GameObject card2;
    public GameObject suffleArea;
    public GameObject playerArea;
    public GameObject deckPosition;
    private List<GameObject> cards = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        cards.Add(card1);
        cards.Add(card2);
    }

    public void OnClick()
    {
        Debug.Log("on click called");
        for (int i = 0; i < 1; i++)
        {
            // Random.Range with int bounds leaves out the upper bound, so with two cards the index
            // is 0 or 1. The clone is created at the origin, but StartCoroutine runs the coroutine
            // up to its first yield at once, so the clone is moved to the deck before it is drawn.
            GameObject cardInstance = Instantiate(cards[Random.Range(0, cards.Count)], new Vector3(0, 0, 0), Quaternion.identity);
            StartCoroutine(LerpPosition(cardInstance.transform, playerArea.transform.position, 5));
        }



    }

    IEnumerator LerpPosition(Transform card, Vector2 targetPosition, float duration)
    {
        float time = 0;
        Vector2 startPos = deckPosition.transform.position;
        // The third Lerp argument is a fraction; it grows from 0 toward 1 as time approaches duration.
        while (time < duration)
        {
            // Positions pass through Vector2, so z becomes 0. At time 2.5 of a 5 second duration,
            // the card sits halfway between deck and player area.
            card.position = Vector2.Lerp(startPos, targetPosition, time / duration);
            time += Time.deltaTime;
            yield return null;
        }
        card.position = targetPosition;
    }
    /// <summary>
    /// Lerps this object's own rotation toward endValue over duration seconds, starting from CAR's
    /// current rotation.
    /// </summary>
    IEnumerator LerpFunction(Quaternion endValue, float duration, GameObject CAR)
    {
        float time = 0;
        Quaternion startValue = CAR.transform.rotation;
        while (time < duration)
        {
            transform.rotation = Quaternion.Lerp(startValue, endValue, time / duration);
            time += Time.deltaTime;
            yield return null;
        }
        transform.rotation = endValue; //without this, the value will end at something like 0.9992367
    }
}
