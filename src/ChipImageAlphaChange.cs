using UnityEngine;
using UnityEngine.UI;

public class ChipImageAlphaChange : MonoBehaviour
{

	ChipImageAlphaChange instance;

	//By making this serializefiled,no more code required for the assigning images
	//remove code if this script used for another image to assign it in puzzlenew object
	[SerializeField]
	private Image imgAlpha;

	/// <summary>
	/// This static is shared by every instance, and Start on any instance sets it back to false.
	/// </summary>
	public static bool isClicked = false;

	//the following usage of static and serialefiled are to make a single object for image alpha changes//
	//not sure this is the best method to follow//

	void Start ()
	{

		isClicked = false;//initial status is false
		imgAlpha.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);//to chnage the color of the alpha values as zero.
	}

	//call the below to make the refreshed button clicked
	public void ChangeAlphaValue ()
	{
		// This only sets the flag. The image changes when isClickedButton runs.
		isClicked = true;
	}

	//call this method in the below to change the image alpha to 1 if the refresh button is clioicked
	public void isClickedButton ()
	{

		// Alpha 1 when the flag is set, 0 otherwise.
		if (isClicked == true) {
			imgAlpha.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if (isClicked == false) {
			imgAlpha.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);

		}
	}
}
