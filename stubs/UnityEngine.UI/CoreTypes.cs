// Stand-in for the UnityEngine value types that only the UI uses (Vector2Int, RectOffset, UIVertex): only the members the scripts call, written for this project.
using System;

namespace UnityEngine
{
    public struct Vector2Int
    {
        public int x;
        public int y;

        public Vector2Int(int x, int y) { this.x = x; this.y = y; }
    }

    [Serializable]
    public class RectOffset
    {
        public int left;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}
