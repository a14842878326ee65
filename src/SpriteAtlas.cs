/*
 * Looks up sprites from an Inspector list by name. Awake builds a name-to-sprite dictionary that
 * GetSpriteOfName reads.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteAtlas : MonoBehaviour 
{
    [SerializeField]
    private Sprite[] sprites;
    private Dictionary<string, Sprite> dictAtlas;

    private void Awake()
    {
        dictAtlas = new Dictionary<string, Sprite>();
        if (sprites != null)
        {
            for (int i = 0; i < sprites.Length; i++)
                dictAtlas.Add(sprites[i].name, sprites[i]);
        }
    }

    /// <summary>
    /// Returns null for an unknown name; calls made before Awake find no dictionary.
    /// </summary>
    public Sprite GetSpriteOfName(string spriteName)
    {
        if (dictAtlas.ContainsKey(spriteName))
            return dictAtlas[spriteName];

        return null;
    }

}
