using UnityEngine;

/// <summary>
/// Base of the card roulette table's logic (CRGameLogic); the Android link refers to the table by it.
/// </summary>
public abstract class CRGameManager : MonoBehaviour
{
}
