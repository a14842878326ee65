/*
 * Swaps the attached Image between two sprites and sets a button's interactability, depending on
 * isActiveSprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GreyEffect : MonoBehaviour
{
    public bool isActiveSprite;
    [SerializeField] private Sprite ChangedSprite;
    [SerializeField] private Sprite NormalSprite;
    [SerializeField] private Button ButtontoDisable;
    private void Awake()
    {
        isActiveSprite = false;
    }

    public void ChangeInSprite()
    {
        // isActiveSprite starts false in Awake and is only read here; true shows ChangedSprite and
        // disables the button.
        if (isActiveSprite)
        {
            GetComponent<Image>().sprite = ChangedSprite;
            ButtontoDisable.interactable = false;
        }
        else
        {
            GetComponent<Image>().sprite = NormalSprite;
            ButtontoDisable.interactable = true;
        }
    }

}
