/*
 * Routes updates to named UI elements: each SicboUiElement registers under its GameObject name,
 * and callers address it by an enum member whose name must equal that key. Clicks are forwarded to
 * the game controller's OnButtonClicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SicboUiView : MonoBehaviour
{
    protected readonly Dictionary<string, SicboUiElement> elements = new Dictionary<string, SicboUiElement>();

    public int ElementsCount
    {
        get { return elements.Count; }
    }
    private SicboBetRegionGameLogic gameLogic;
    void Start()
    {
        // The controller is found in Start, so a click that arrives before Start runs has no
        // target.
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<SicboBetRegionGameLogic>();

    }

    void Update()
    {
    }

    public void OnClicked(string elementid)
    {
        gameLogic.OnButtonClicked(elementid);
    }

    public void RegisterElement(SicboUiElement e)
    {
        // A later element with the same name replaces the earlier one.
        elements[e.name] = e;
    }

    public SicboUiElement GetUiElement(Enum elementId)
    {
        // An enum member with no registered element makes the indexer throw KeyNotFoundException;
        // every setter below follows the same rule.
        return elements[elementId.ToString()];
    }

    public void SetElementActive(Enum elementId, bool active)
    {
        elements[elementId.ToString()].SetActive(active);
    }

    public void SetElementButtonEnabled(Enum elementId, bool enabled)
    {
        elements[elementId.ToString()].SetButtonEnabled(enabled);
    }

    public bool IsElementButtonEnabled(Enum elementId)
    {
        return elements[elementId.ToString()].IsButtonEnabled();
    }

    public void SetElementSpriteName(Enum elementId, string spriteName)
    {
        elements[elementId.ToString()].SetSpriteName(spriteName);
    }

    public void SetElementSprite(Enum elementId, Sprite sprite)
    {
        elements[elementId.ToString()].SetSprite(sprite);
    }

    public void SetElementSpriteColor(Enum elementId, Color color)
    {
        elements[elementId.ToString()].SetSpriteColor(color);
    }

    public void SetElementText(Enum elementId, string text)
    {
        elements[elementId.ToString()].SetText(text);
    }

    public void SetElementTextColor(Enum elementId, Color color)
    {
        elements[elementId.ToString()].SetTextColor(color);
    }
}
