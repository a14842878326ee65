using System;

/// <summary>
/// One rule video entry: the game's scene name and the URL of its video.
/// </summary>
[Serializable]
public class Game
{
    public string gameName;
    public string videoUrl;
}
