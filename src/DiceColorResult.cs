/*
 * Shows a round's dice colors by activating three dice objects and tinting their Image components.
 * One overload takes three explicit colors; the other copies the colors from another result.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds dice result after every chance
/// </summary>
public class DiceColorResult : MonoBehaviour
{

    [SerializeField]
    private GameObject dice1;
    [SerializeField]
    private GameObject dice2;
    [SerializeField]
    private GameObject dice3;

    public void SetResult(Color color1, Color color2, Color color3)
    {
        this.dice1.gameObject.SetActive(true);
        this.dice1.GetComponent<Image>().color = color1;
        this.dice2.gameObject.SetActive(true);
        this.dice2.GetComponent<Image>().color = color2;
        this.dice3.gameObject.SetActive(true);
        this.dice3.GetComponent<Image>().color = color3;
    }

    /// <summary>
    /// Copies each die's current Image color from the other result, so prevResult's dice must
    /// already carry Image components.
    /// </summary>
    public void SetResult(DiceColorResult prevResult)
    {
        this.dice1.gameObject.SetActive(true);
        this.dice1.GetComponent<Image>().color = prevResult.dice1.GetComponent<Image>().color;
        this.dice2.gameObject.SetActive(true);
        this.dice2.GetComponent<Image>().color = prevResult.dice2.GetComponent<Image>().color;
        this.dice3.gameObject.SetActive(true);
        this.dice3.GetComponent<Image>().color = prevResult.dice3.GetComponent<Image>().color;
    }
}
