/*
 * Builds a name-to-sprite lookup from the sprites assigned in the inspector when Start runs. It
 * then returns sprites by name, or copies a sprite's pixels into a new standalone texture.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cards : MonoBehaviour
{
    #region "Cards_Atlas"
    //To make sprite classification easier in inspector create common array
    [SerializeField] private Sprite[] cardSprites;
    //For lookup purposes create a map
    Dictionary<string, Sprite> CardDictionary = new Dictionary<string, Sprite>();

    private void Start()
    {
        for (int i = 0; i < cardSprites.Length; i++)
        {
            // Dictionary.Add throws on a duplicate key, so every sprite name in the array must be
            // unique.
            CardDictionary.Add(cardSprites[i].name, cardSprites[i]);
        }
    }

    public Sprite GetSpriteOfName(string name)
    {
        if (CardDictionary.ContainsKey(name))
        {
            return CardDictionary[name];
        }
        // An unknown name returns null rather than throwing.
        return null;
    }

    public Texture2D GetTextureOfName(string name)
    {
        Sprite spritee = GetSpriteOfName(name);
        // GetSpriteOfName returns null for an unknown name, so this line then fails. GetPixels
        // also needs the source texture to be readable, and it reads only the sprite's region of
        // that texture.
        Texture2D tex = new Texture2D((int)spritee.rect.width, (int)spritee.rect.height);
        Color[] pixels = spritee.texture.GetPixels((int)spritee.textureRect.x,
                                                (int)spritee.textureRect.y,
                                                (int)spritee.textureRect.width,
                                                (int)spritee.textureRect.height);
        tex.SetPixels(pixels);
        tex.Apply();
        return tex;
    }

    #endregion
}
