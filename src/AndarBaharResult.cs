/*
 * Holds serialized references to a card image and an Andar-or-Bahar tag image.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndarBaharResult : MonoBehaviour
{
    [SerializeField]private Image CardImage;
    [SerializeField] private Image AndarOrBaharTag;

}
