/*
 * Runs one chip-value selector button: a click broadcasts its object name through
 * Roullate_0_EventSystem, and every enabled selector receives it. The one whose name matches
 * becomes selected, writes its MyValue into the manager's Selected_Bet_Amount and moves the
 * "SelectionRing" object onto itself, while the others clear Selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Roullate_0_Bet_Selection : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public static Roullate_0_Bet_Selection Inst;
    public string MyBetSelected;
    public bool Selected = false;
    [SerializeField]
    int MyValue;
     void Start()
    {
        Inst = this;
        GetComponent<Button>().onClick.AddListener(ON_Box_Click);
         MyBetSelected = name;
        // The selector whose value is 1 becomes the default choice at startup, with no sound
        // played.
        if (MyValue.Equals(1))
        {
            Selected = true;
            Roullate_0_Manager.Inst.Selected_Bet_Amount = MyValue;
            GameObject.Find("SelectionRing").transform.localPosition = transform.localPosition;
        }
    }

    public void ON_Box_Click()
    {
        Roullate_0_EventSystem.SelectedBET_Roullate0(MyBetSelected);
    }

    private void OnEnable()
    {
        // Subscribing only while enabled keeps disabled selectors from reacting and removes the
        // handler before the object goes away.
        Roullate_0_EventSystem.BetSelect_Roullate0 += IM_SELECTED;
    }

    private void OnDisable()
    {
        Roullate_0_EventSystem.BetSelect_Roullate0 -= IM_SELECTED;
    }

    public void IM_SELECTED(string name)
    {
        if (name.Equals(MyBetSelected))
        {
            Roullate_0_SoundManager.Inst.PlaySFX(0);
            Selected = true;
            GameObject.Find("SelectionRing").transform.localPosition = transform.localPosition;
            Roullate_0_Manager.Inst.Selected_Bet_Amount = MyValue;
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            Selected = false;
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    public void IM_NOT_SELECTED(string action)
    {
        Selected = false;
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1, "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
    }
    /// <summary>
    /// The selected chip keeps its hover enlargement, and any other chip shrinks back to normal
    /// size over one second.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!Selected)
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
        }
    }
}
