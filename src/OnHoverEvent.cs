/*
 * Relays a hover change to one static event per number group, picked by the numTypes set on each
 * object. A listener to a group's event therefore hears about every object of that group.
 */
using UnityEngine;

public class OnHoverEvent : MonoBehaviour
{
    public enum NumType { EVEN, ODD, BLACK, RED, ZERO}
        
    public delegate void OnEvenHover(bool isOver);
    public static event OnEvenHover evenMouseHover;
    public delegate void OnOddHover(bool isOver);
    public static event OnOddHover oddMouseHover;
    public delegate void OnRedHover(bool isOver);
    public static event OnRedHover redNumMouseHover;
    public delegate void OnBlackHover(bool isOver);
    public static event OnBlackHover blackMouseHover;
    public delegate void OnZeroHover(bool isOver);
    public static event OnZeroHover zeroMouseHover;

    public NumType numTypes;
    /// <summary>
    /// Each event is raised directly, so the event for this object's group needs at least one
    /// subscriber, or the call throws NullReferenceException.
    /// </summary>
    private void OnHover(bool isOver)
    {
        switch (numTypes)
        {
            case NumType.EVEN: evenMouseHover(isOver); break;
            case NumType.ODD: oddMouseHover(isOver); break;
            case NumType.RED: redNumMouseHover(isOver); break;
            case NumType.BLACK: blackMouseHover(isOver); break;
            case NumType.ZERO: zeroMouseHover(isOver); break;

        }
    }
}
