/*
 * Forwards clicks to the BetRegionGameLogic on the GameController-tagged object and lets callers
 * reach registered UiElement components by enum value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UiView : MonoBehaviour
{
    protected readonly Dictionary<string, UiElement> elements = new Dictionary<string, UiElement>();

    private BetRegionGameLogic gameLogic;
    void Start()
    {
        // If no active object has the tag, FindWithTag returns null and this line throws; until
        // Start has run, OnClicked has no gameLogic to call.
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
    }

    public void OnClicked(string elementid)
    {
        gameLogic.OnButtonClicked(elementid);
    }

    public void RegisterElement(UiElement e)
    {
        // Elements are keyed by GameObject name, which must equal the enum member's name.
        elements[e.name] = e;
    }

    public void SetElementActive(Enum elementId, bool active)
    {
        // An id whose name was never registered makes the indexer throw KeyNotFoundException, here
        // and in the methods below.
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

    public void SetElementSprite(Enum elementId, Sprite sprite)
    {
        elements[elementId.ToString()].SetSprite(sprite);
    }

    public void SetElementText(Enum elementId, string text)
    {
        elements[elementId.ToString()].SetText(text);
    }
}
