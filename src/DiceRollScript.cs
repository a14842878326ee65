using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Rolls the dice in twister game
/// </summary>
public class DiceRollScript : MonoBehaviour {
    /// <summary>
    /// speed of rotation
    /// </summary>
    [Range(0.0f, 1.0f)] public float rollSpeed = 1;
    /// <summary>
    /// game object rotates in this direction
    /// </summary>
    private Vector3 pan;
    /// <summary>
    /// game object rotates in this direction
    /// </summary>
    private Vector3 tilt;
    /// <summary>
    /// dice result
    /// </summary>
    public int Result { get; set; }
    /// <summary>
    /// initial rotation
    /// </summary>
    private Quaternion initialRotation;
    /// <summary>
    /// true if game object is rolling
    /// </summary>
    private bool isRolling;
    /// <summary>
    /// game logic
    /// </summary>
    private BetRegionGameLogic gamelogic;

    // Use this for initialization
    void Start () {
        gamelogic = GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
        initialRotation = transform.rotation;
    }
	
    /// <summary>
    /// rotates the dice in multiple direcitons towards result
    /// </summary>
    void Update()
    {
        if (isRolling)
        {
            // Rotation scales with frame time, so the spin speed is the same at any frame rate;
            // rollSpeed in 0..1 slows it.
            transform.Rotate(pan * Time.deltaTime * 1000f *rollSpeed, relativeTo: Space.World);
            transform.Rotate(tilt * Time.deltaTime * 1000f *rollSpeed, relativeTo: Space.World);
        }
    }

    /// <summary>
    /// Starts rolling the dice
    /// </summary>
    public void StartRolling()
    {
        isRolling = true;
        // Each roll picks a random left or right pan and an up or down tilt, so consecutive rolls
        // spin differently.
        pan = UnityEngine.Random.Range(0, 100) % 2 == 0 ? Vector3.right : Vector3.left;
        tilt = UnityEngine.Random.Range(0, 100) % 2 == 0 ? Vector3.up : Vector3.down;
        StartCoroutine(Roll());
    }

    /// <summary>
    /// Stops rolling the dice
    /// </summary>
    IEnumerator Roll()
    {
        // The dice spin for a fixed two seconds whatever the result; Result must be set before
        // this wait ends.
        yield return new WaitForSeconds(2);
        isRolling = false;
        // Faces 2 and 5 are reached by turning about the X axis, all others about Y, with the
        // angle from GetDicePosition.
        transform.rotation = Quaternion.AngleAxis(GetDicePosition(Result), ((Result.Equals(5) || Result.Equals(2)) ? Vector3.right : Vector3.up));
        // Reported once per die, so the game logic hears one call for each die rolled.
        gamelogic.CheckOnStopRotation();
    }

    /// <summary>
    /// Gets final position of dice
    /// based on the result
    /// </summary>
    float GetDicePosition(int res)
    {
        // Values 2 and 3 share 90 and 4 and 5 share 270; the axis chosen in Roll tells them apart.
        // Any other value, 6 included, gives 0.
        float angle = 0;
        switch (res)
        {
            case 1:
				angle = 180;
                break;
            case 2:
				angle = 90;
                break;
            case 3:
				angle = 90;
                break;
            case 4:
				angle = 270;
                break;
            case 5:
				angle = 270;
                break;
            default:
                angle = 0;
                break;
        }

        return angle;
    }

}
