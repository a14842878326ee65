using UnityEngine;
using UnityEngine.UI;

public class SicboUiElement : MonoBehaviour
{
    void Awake()
    {
        // Registers with the view on the game logic object (tag GameController), under this object's name.
        GameObject.FindWithTag("GameController").GetComponent<SicboUiView>().RegisterElement(this);
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public void SetText(string text)
    {
        GetComponent<Text>().text = text;
    }

    public void SetTextColor(Color color)
    {
        GetComponent<Text>().color = color;
    }

    public void SetSprite(Sprite sprite)
    {
        GetComponent<Image>().sprite = sprite;
    }

    /// <summary>
    /// Takes the sprite of that name from the game logic's SpriteAtlas.
    /// </summary>
    public void SetSpriteName(string spriteName)
    {
        SetSprite(GameObject.FindWithTag("GameController").GetComponent<SpriteAtlas>().GetSpriteOfName(spriteName));
    }

    public void SetSpriteColor(Color color)
    {
        GetComponent<Image>().color = color;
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
