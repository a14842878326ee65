/*
 * Gives components a lookup of the scene's CasinoWarApplication.
 */
using UnityEngine;

public class CasinoWarElement : MonoBehaviour
{
    public CasinoWarApplication app
    {
        get
        {
            return FindObjectOfType<CasinoWarApplication>();
        }
    }
}
