/*
 * Destroying this component also requests destruction of its GameObject.
 */
using UnityEngine;

public class DestroyCard : MonoBehaviour
{
    void OnDestroy()
    {
        Destroy(gameObject);
    }
}
