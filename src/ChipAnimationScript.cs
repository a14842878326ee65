using UnityEngine;

//This is an animation for the chip.
//Only for Add chips...not for clearAll Chips
public class ChipAnimationScript : MonoBehaviour
{

	//Lerp for animation..
	float lerpMoving = 1f;

	//sorce of the animation 
	Vector3 src;

	//destination of the chip
	Vector3 dest;

	//-----To destroy the object from its own script.For the reuse of animation with new position without instantiating ----..
	bool destroy = false;

	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		// destroy is set only by ResetChip. The chip is removed once lerpMoving passes 0.5, which
		// is when it reaches dest.
		if (lerpMoving > 0.5f && destroy) {
			//deactivate the animation once it reach the destination
			Destroy (gameObject);
		}
	}

	void LateUpdate ()
	{
		//play animation only when lerp is less than one...
		if (lerpMoving < 1f) {
			lerpMoving += Time.deltaTime;//lerp increase for animation
			// The step is twice the full distance times lerpMoving. At 0.25 the chip is halfway,
			// and at 0.5 it is at dest.
			transform.position = Vector3.MoveTowards (src, dest, Vector3.Distance (src, dest) * 2f * lerpMoving);
		}
	}

	public void playChipAnimation (Vector3 _src, Vector3 _dest)
	{
		
	}


	//reset chip once its reached the destination
	public void ResetChip (Vector3 _src, Vector3 _dest)
	{
		// lerpMoving starts at 1, so the chip does not move until this sets it to 0.
		lerpMoving = 0f;//reset lerpMoving to zero
		destroy = true;//destroy the prefab
		src = _src;//src passed by the calling script
		dest = _dest;//Dest passed by the calling script
	}
}
