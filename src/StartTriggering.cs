/*
 * While an object tagged Ticket is inside this trigger, it is moved to local position (0, 0, -80)
 * with no rotation. When it leaves, its earlier local position and rotation are restored.
 */
using UnityEngine;

public class StartTriggering : MonoBehaviour {

	/// <summary>
	/// Only one pose is saved, so a second Ticket that enters before the first leaves overwrites
	/// it, and both are then restored to that one pose.
	/// </summary>
	private Vector3 initialPos;
	private Quaternion initialRot;

	void Start ()
    {
    }

    void Update ()
    {
    }

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Ticket") {
            initialPos = col.gameObject.transform.localPosition;
            initialRot = col.gameObject.transform.localRotation;

            Vector3 pos = new Vector3(0, 0, -80.0f);

            Quaternion rot = Quaternion.Euler(0f, 0f, 0f);
			
			print ("I scored : " + col.gameObject.name);
			col.gameObject.transform.localPosition =pos;
			col.gameObject.transform.localRotation =rot;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Ticket") {
			print ("Let it go : " + col.gameObject.name);
			col.gameObject.transform.localPosition =initialPos;
			col.gameObject.transform.localRotation =initialRot;
		}
	}
}
