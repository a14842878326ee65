using UnityEngine;
using UnityEngine.UI;

public class UiElement : MonoBehaviour
{
    void Awake()
    {
        // Registers with the view on the game logic object (tag GameController), under this object's name.
        GameObject.FindWithTag("GameController").GetComponent<UiView>().RegisterElement(this);
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public void SetText(string text)
    {
        GetComponent<Text>().text = text;
    }

    public void SetSprite(Sprite sprite)
    {
        GetComponent<Image>().sprite = sprite;
    }

    public void SetButtonEnabled(bool enabled)
    {
        GetComponent<Button>().interactable = enabled;
    }

    /// <summary>
    /// A button can be pressed while it is shown and interactable.
    /// </summary>
    public bool IsButtonEnabled()
    {
        return gameObject.activeInHierarchy && GetComponent<Button>().interactable;
    }
}
