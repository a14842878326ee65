/*
 * Looks up sprites by name through a dictionary. The dictionary is filled from the serialized
 * Textures in Awake, or rebuilt from a passed array by AssignData. GetSpriteOfName returns null
 * for a name that is not present.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using SimpleJSON;
using UnityEngine;

public class BingoAtlas : MonoBehaviour
{
    [SerializeField]
    private Sprite[] Textures;

    private Dictionary<string, Sprite> atlasDictionary = new Dictionary<string, Sprite>();

	// Use this for initialization
    void Awake()
    {
        Debug.LogError("Awake in Bingo Atlas ");
        this.atlasDictionary = new Dictionary<string, Sprite>();
        this.atlasDictionary.Clear();
        if (this.Textures != null)
        {
            for (int i = 0; i < this.Textures.Length; i++)
            {
                // Add throws on a duplicate name, so sprite names must be unique.
                atlasDictionary.Add(Textures[i].name, Textures[i]);
            }
        }
      
    }

    public void AssignData(Sprite[] allSprites)
    {
        // Replaces the whole map, so sprites loaded in Awake are dropped.
        this.atlasDictionary = new Dictionary<string, Sprite>();
        Debug.Log("..allSprites . 1 "+ atlasDictionary.Count.ToString());
        if (atlasDictionary.Count > 0)
        {
            Debug.Log("..." + atlasDictionary.Count.ToString());
            this.atlasDictionary.Clear();
        }
       
        Debug.Log("..allSprites . 2 :" + allSprites.Length.ToString());
        if (allSprites != null)
        {
            for (int i = 0; i < allSprites.Length; i++)
            {
                atlasDictionary.Add(allSprites[i].name, allSprites[i]);
            }

            Debug.Log("..allSprites . 3 " + atlasDictionary.Count.ToString());
        }
    }

    public Sprite GetSpriteOfName(string textureName)
    {
        // The lookup is case-sensitive and returns null when the name is missing.
        if (atlasDictionary.ContainsKey(textureName))
        {
            return atlasDictionary[textureName];
        }
        return null;
    }
}
