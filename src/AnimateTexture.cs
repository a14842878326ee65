using UnityEngine;

/// <summary>
/// Texture animation on the Bingo table; BingoGameLogic only holds a reference to it.
/// </summary>
public class AnimateTexture : MonoBehaviour
{
}
