/*
 * Spins one die while rolling, then after two seconds snaps it to a fixed rotation for Result and
 * notifies the game logic through CheckOnStopRotation.
 */
using UnityEngine;
using System.Collections;

public class SicboDiceRollScript : MonoBehaviour {
	
	private SicboBetRegionGameLogic gamelogic;
	[Range(0.0f, 1.0f)]
	public float rollSpeed = 1f;
	private Vector3 pan, tilt;
	private Quaternion initialRotation;
	private bool isRolling;
	public int Result
	{
		get;
		set;
	}

	void Start () {
        gamelogic = GameObject.FindWithTag("GameController").GetComponent<SicboBetRegionGameLogic>();
        initialRotation = transform.rotation;
	}

	void Update () {
		if (isRolling) {
			// The ±x and ±y axes picked in StartRolling turn at 1000 degrees per second, scaled by
			// rollSpeed.
			transform.Rotate (pan * Time.deltaTime * 1000 * rollSpeed, Space.World);
			transform.Rotate (tilt * Time.deltaTime * 1000 * rollSpeed, Space.World);
		}
	}
	
	public void StartRolling()
	{
		isRolling = true;
		pan = Random.Range(0, 100)%2 == 0?Vector3.right:Vector3.left;
		tilt = Random.Range(0, 100)%2 == 0?Vector3.up:Vector3.down;
		StartCoroutine(Roll());
	}
	

	
	IEnumerator Roll()
	{
		yield return new WaitForSeconds (2);
		isRolling= false;
		// Faces 2 and 5 turn about x and the others about y; e.g. 4 gives 270° about up, and any
		// value outside 1 to 5 gives no rotation.
		transform.rotation = Quaternion.AngleAxis (GetDicePosition(Result), Result.Equals(5)|| Result.Equals(2)? Vector3.right : Vector3.up);
		gamelogic.CheckOnStopRotation();
	}

	float GetDicePosition (int res)
	{
		float rot;
		switch(res)
		{ 
			case 1: rot = 180;
				break;
			case 2: rot = 90;
				break;
			case 3: rot = 90;
				break;
			case 4: rot = 270;
				break;
			case 5: rot = 270;
				break;
			default: rot = 0;
				break;
		}
		return rot;
	}
	
}
