using System;
using UnityEngine;

/// <summary>
/// The game launch reply: the URL of the game to open.
/// </summary>
[Serializable]
public class GameLuncher
{
    public string gameUrl;

    public static GameLuncher CreateFromJSON(string jsonString)
    {
        return JsonUtility.FromJson<GameLuncher>(jsonString);
    }
}
