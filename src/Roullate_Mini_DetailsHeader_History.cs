/*
 * Holds Inspector-assigned Text references for the serial number, hand id, play, win, result and
 * status fields of a history display.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_DetailsHeader_History : MonoBehaviour
{
    [SerializeField] internal Text sNo;
    [SerializeField] internal Text handId;
    [SerializeField] internal Text play;
    [SerializeField] internal Text win;
    [SerializeField] internal Text result;
    [SerializeField] internal Text status;
}
