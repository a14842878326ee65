using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;


/**
 * this is the script for the close up for the spin mode 
 * Used to wheel rotate with time.
 * */
public class CloseCamera : MonoBehaviour
{
    public GameObject parentObject;

    //base of the wheel
    [SerializeField]
    private Transform wheelImage;

    [SerializeField] private TextMeshProUGUI resultText;

    [SerializeField] private Image CurrentImage;

    [SerializeField] private Sprite[] imageTochange;

    //this is the result number which comes from extension response...The backend processed value
    private int resultNumber;

    //this is the ball transform but no rotation
    [HideInInspector]
    public int NumberToStop = 0;
    
    private void OnEnable()
    {
        // Subscribes to the static colour event only while enabled.
        SpAmShowResultsTimer.resultTextColor += SetResultTextColor;
    }

    private void OnDisable()
    {
        SpAmShowResultsTimer.resultTextColor -= SetResultTextColor;
    }


    //-----------Result text Color Change -------//
    private void SetResultTextColor(Color col)
    {
        resultText.color = col;
       
    }


    /**
 *this function will assign the result value (ball value) for this function.
 * It is called in BingogameScript , Extensiontype 5 (result for close up will come with spin result)**/
    public void SetNumberToStop(int number)
    {
        this.NumberToStop = number;
        // EnableDisable reads resultNumber, so this must run before EnableDisable(true).
        this.resultNumber = NumberToStop;
    }

    public void EnableDisable(bool enable)
    {
        wheelImage.gameObject.SetActive(enable);
        
        
        if (enable == false)
        {
            //deactivate the wheel by hiding it
            resultText.text = "";
        }
        else
        {
            // Result 37 is shown as "00"; every other number is shown as its digits.
            if (resultNumber == 37)
            {
                resultText.text = "00";
            }
            else
            {
                resultText.text = resultNumber + "";
            }
            // parentObject needs a child named "currentImage". The sprite index is the result, so
            // a result of 37 needs at least 38 sprites.
            var currImg = parentObject.transform.Find("currentImage").GetComponent<Image>();
            currImg.sprite =  imageTochange[resultNumber];
        }
    }
}
