using UnityEngine;
using UnityEngine.UI;

public class TestCode : MonoBehaviour
{
    public RuntimeAnimatorController[] animControllerArray;
    SpriteRenderer ren;
    Image img;
    Animator anim;
    int index = 0;
    Sprite oldSprite;
    bool isAnimate;

    // Use this for initialization
    void Start()
    {
        ren = GetComponent<SpriteRenderer>();
        img = GetComponent<Image>();
        anim = GetComponent<Animator>();
        oldSprite = img.sprite;
        isAnimate = false;
    }

    /// <summary>
    /// LateUpdate runs after Unity's Animator update, so the copied sprite is the frame already
    /// chosen for this frame.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetKeyUp(KeyCode.Y))
        {
            isAnimate = !isAnimate;
        }

        if (Input.GetKeyUp(KeyCode.I))
        {
            img.sprite = oldSprite;
        }
        if (!ren || !img || animControllerArray.Length == 0 || !isAnimate)
        {
            return;
        }

        if (Input.GetKeyUp(KeyCode.U))
        {
            anim.runtimeAnimatorController = animControllerArray[index];
            index++;
            // With three controllers, index goes 0, 1, 2 and then wraps to 0.
            if (index > animControllerArray.Length - 1)
            {
                index = 0;
            }
        }

        img.sprite = ren.sprite;
    }
}
