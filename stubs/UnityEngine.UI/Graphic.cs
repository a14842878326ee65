// Stand-in for Unity's UnityEngine.UI graphics (Graphic, MaskableGraphic, Image, RawImage, Text): only the members the scripts call, written for this project.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultGraphicMaterial;

        public static Material defaultGraphicMaterial
        {
            get { return s_DefaultGraphicMaterial ??= new Material(Shader.Find("UI/Default")); }
        }

        private Color m_Color = Color.white;

        /// <summary>
        /// The setter only stores the colour here, while Unity's Graphic also marks its vertices
        /// dirty so the mesh is rebuilt in the new colour.
        /// </summary>
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }

        public bool raycastTarget { get; set; } = true;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        private float m_FillAmount = 1f;

        public Sprite sprite { get; set; }

        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

        public float alphaHitTestMinimumThreshold { get; set; }
    }

    public class RawImage : MaskableGraphic { }

    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }

        public int fontSize { get; set; } = 14;

        public bool resizeTextForBestFit { get; set; }

        public int resizeTextMaxSize { get; set; } = 40;
    }
}
