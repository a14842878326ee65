using UnityEngine;

public class ERShowResults : MonoBehaviour {
  public Transform ERSpinResults;
  public string previewsResult = "";

  private void Start () {
  }

  private void Update () {
  }

  //while clicking on the spin
  public void Spin (string num)
  {
    int res = int.Parse (num);
    if ((res >= 0) && (res < 17))
    {
      // Highlight the previous number rolled
      GameObject.Find("ERSpinResults(Clone)/Result/Number1/Background").GetComponent<ERHighlightNumber>().StopFlashing();
    }
    else
    {
      // Decrement the uniform random draw from [0,35] -> [-1,34]
      res--;

      // We are concerned with only numbers like 0, 00, or 1-34
      if ((res > -1) && (res < 35))
      {
        // Highlight the previous number rolled
        GameObject.Find("ERSpinResults(Clone)/Result/Number1/Background").GetComponent<ERHighlightNumber>().StopFlashing();
      }
    }

    // Highlight the result rolled
    GameObject.Find("ERSpinResults(Clone)/Result/"+ res+"/Background").GetComponent<ERHighlightNumber>().setMaterial();
    GameObject.Find("ERSpinResults(Clone)/Result/"+ res+"/Background/Light").GetComponent<ERHighlightNumber>().FlashSelected();
  }

  // Called by the wheel when it stops: the result rolled, kept for the previous-results column.
  public void ShowNumber (int num, string spaces, int wheelNumber)
  {
    previewsResult = num + "\n";
    Spin (num.ToString ());
  }

  //when rebetting..
  public void ClearBet ()
  {
  }
}
