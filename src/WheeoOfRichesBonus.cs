/*
 * Empty component: its Start and Update methods do nothing.
 */
using UnityEngine;

public class WheeoOfRichesBonus : MonoBehaviour
{
    void Start()
    {
    }

	void Update ()
    {		
	}
}
