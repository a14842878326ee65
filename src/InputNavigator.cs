/*
 * Lets Tab move the UI selection to the selectable below the current one, and Shift+Tab to the one
 * above, through the current EventSystem.
 */
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputNavigator : MonoBehaviour {

    EventSystem system;
    private NetworkManager networkManager;

    void Start()
    {
        system = EventSystem.current;
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            Selectable next = null;
            if (system.currentSelectedGameObject != null){
                // Uses the navigation neighbours of the selected Selectable; with nothing
                // selected, next stays null.
                next = (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                            ? system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnUp()
                            : system.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnDown();
            }

            if (next != null)
            {
                InputField inputfield = next.GetComponent<InputField>();
                // Clicking an input field also places its text caret, not just the selection.
                if (inputfield != null)
                    inputfield.OnPointerClick(new PointerEventData(system));  //if it's an input field, also set the text caret
                system.SetSelectedGameObject(next.gameObject, new BaseEventData(system));
            }
            else
            {
                // When no neighbour is found, the selection falls back to the first entry of
                // Selectable.allSelectables.
                foreach (Selectable selectable in Selectable.allSelectables)
                {
                    next = Selectable.allSelectables[0];
                }
                system.SetSelectedGameObject(next.gameObject, new BaseEventData(system));
            }
        }
    }
}
