/*
 * Switches a rebet control between two looks from the isActiveRebet flag: the active state shows
 * ChangedSprite, makes the linked button interactable and turns on a rebet effect, and the
 * inactive state undoes all three.
 */
using UnityEngine;
using UnityEngine.UI;

public class RebetSpriteChange : MonoBehaviour
{
    public bool isActiveRebet;

    [SerializeField] Sprite ChangedSprite;
    [SerializeField] Sprite NormalSprite;
    [SerializeField] Button ButtontoDisable;

    SingleChanceLogic LogicScript;

    SingleChanceTimerLogic LogicTimerScript;

    [HideInInspector]public bool isTimer;

    void Awake()
    {
        isActiveRebet = false;
        LogicScript = FindObjectOfType<SingleChanceLogic>();
        LogicTimerScript = FindObjectOfType<SingleChanceTimerLogic>();
    }

    public void ChangeInSprite()
    {
        if(isActiveRebet == true)
        {
            GetComponent<Image>().sprite = ChangedSprite;
            ButtontoDisable.interactable = true;
            // isTimer picks which logic object owns the effect; both are looked up once in Awake,
            // so the chosen one has to exist in the scene.
            if (isTimer == false)
                LogicScript.EffectForRebet.SetActive(true);
            else
                LogicTimerScript.EffectForRebet1.SetActive(true);
        }
        else
        {
            GetComponent<Image>().sprite = NormalSprite;
            ButtontoDisable.interactable = false;
            if (isTimer == false)
                LogicScript.EffectForRebet.SetActive(false);
            else
                LogicTimerScript.EffectForRebet1.SetActive(false);
        }
    }
}
