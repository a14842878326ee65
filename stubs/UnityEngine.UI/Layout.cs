// Stand-in for Unity's UnityEngine.UI layout and masking components (LayoutGroup, GridLayoutGroup, VerticalLayoutGroup, LayoutElement, ScrollRect, RectMask2D): only the members the scripts call, written for this project.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }

    public class GridLayoutGroup : LayoutGroup
    {
        private int m_ConstraintCount = 2;

        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);

        public Vector2 spacing { get; set; } = Vector2.zero;

        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); } }
    }

    public class VerticalLayoutGroup : LayoutGroup { }

    public class LayoutElement : UIBehaviour { }

    public class ScrollRect : UIBehaviour { }

    public class RectMask2D : UIBehaviour
    {
        private Vector2Int m_Softness;

        public Vector2Int softness
        {
            get { return m_Softness; }
            set { m_Softness = new Vector2Int(Mathf.Max(0, value.x), Mathf.Max(0, value.y)); }
        }
    }
}
