/*
 * On a button press, writes both dropdowns' selected indices into the text label. If the
 * placeholder dropdown still reads -1, meaning nothing has been chosen, it shows an error line
 * instead.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class DropdownSample : MonoBehaviour
{
    #region Private Variables
    [SerializeField]
    private TextMeshProUGUI text = null;
    [SerializeField]
    private TMP_Dropdown dropdownWithoutPlaceholder = null;
    [SerializeField]
    private TMP_Dropdown dropdownWithPlaceholder = null;
    #endregion

    #region Public Methods
    public void OnButtonClick()
    {
            text.text = dropdownWithPlaceholder.value > -1 ? "Selected values:\n"
                + dropdownWithoutPlaceholder.value + " - " + dropdownWithPlaceholder.value : "Error: Please make a selection";
    }
    #endregion
}
