/*
 * On each collision with a non-kinematic rigidbody, computes the unit direction from the first
 * contact point back toward this object.
 */
using UnityEngine;

public class ERCollisionExplanation : MonoBehaviour {


	void OnCollisionEnter (Collision collision)
	{
		if(collision.collider.GetComponent<Rigidbody>() != null && !collision.collider.GetComponent<Rigidbody>().isKinematic){
			Vector3 dir = collision.contacts[0].point - transform.position;
			dir = -dir.normalized;
		}
	}
}
