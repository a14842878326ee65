// Stand-in for TextMesh Pro (TMPro): only the members the scripts call, written for this project.
using UnityEngine.UI;

namespace TMPro
{
    // Not abstract here (unlike TMP) so a scene placeholder can be made for a TMP_Text field.
    public class TMP_Text : MaskableGraphic
    {
        private string m_Text = string.Empty;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        private string m_Text = string.Empty;

        public string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        public bool readOnly { get; set; }
    }

    public class TMP_Dropdown : Selectable
    {
        public int value { get; set; }
    }
}
