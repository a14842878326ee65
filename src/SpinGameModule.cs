/*
 * A component with an empty constructor body and no other members.
 */
using UnityEngine;


	public class SpinGameModule : MonoBehaviour
	{
		
		public SpinGameModule(bool isStopButton)
		{
		}

	}
