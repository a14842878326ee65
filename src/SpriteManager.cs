/*
 * Scene-wide texture store. Awake registers the component as Instance and files the chip and card
 * textures by name, and GetSpriteOfName builds a centred Sprite from a stored texture on each
 * request.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
    private static SpriteManager _instance;
    [SerializeField]
    private Texture2D[] chipsSprite;
    [SerializeField]
    private Texture2D[] cardsSprite;
    Dictionary<string, Texture2D> SpritesDict;

    public static SpriteManager Instance
    {
        get
        {
            if (_instance == null) { Debug.LogError(""); }
            return _instance;
        }
    }

    void Awake()
    {
        // The most recent Awake wins, so a second SpriteManager in the scene replaces the first as
        // Instance.
        _instance = this;
        
        SpritesDict = new Dictionary<string, Texture2D>();

        // An array is loaded only when its first slot is set. A texture name that appears twice
        // across both arrays makes Add throw.
        if ( chipsSprite.Length > 0  && chipsSprite[0] != null)
        {
            for (int i = 0; i < chipsSprite.Length; i++)
                SpritesDict.Add(chipsSprite[i].name, chipsSprite[i]);
        }

       

        if (cardsSprite != null && cardsSprite.Length > 0 && cardsSprite[0] != null)
        {
            for (int i = 0; i < cardsSprite.Length; i++)
                SpritesDict.Add(cardsSprite[i].name, cardsSprite[i]);
        }

    }

    public Sprite GetSpriteOfName(string name)
    {
        try
        {
            if (SpritesDict.ContainsKey(name))
            {
                Texture2D texture = SpritesDict[name];
                Rect rec = new Rect(0, 0, texture.width, texture.height);
                // A new Sprite covering the whole texture, with a centre pivot, is created on
                // every call, so callers get separate objects.
                return Sprite.Create(texture, rec, new Vector2(0.5f, 0.5f));
            }
            return null;
        }
        catch (System.Exception e)
        {
            // Any exception is logged with the requested name, and the method returns null instead
            // of passing it on.
            Debug.Log("exception is" + e + "  cardName " + name);
            return null;
        }
    }
}
