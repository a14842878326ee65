using UnityEngine;

public class HingeForce : MonoBehaviour {

    public float forceAmt = 500.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter(Collision col)
    {
        
    }

    void OnTriggerEnter(Collider col)
    {
        
    }
}
