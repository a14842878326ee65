// Stand-in for Unity's UnityEngine.UI selectables (Selectable, ColorBlock, Button, Toggle, InputField, Slider, Scrollbar): only the members the scripts call, written for this project.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        // Every enabled Selectable, in the order they were enabled.
        public static List<Selectable> allSelectables { get; } = new List<Selectable>();

        private bool m_Interactable = true;
        private ColorBlock m_Colors = new ColorBlock { normalColor = Color.white };
        private Graphic m_TargetGraphic;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        public ColorBlock colors { get { return m_Colors; } set { m_Colors = value; } }

        // As in Unity, the target graphic defaults to the Graphic on the same GameObject.
        public Image image
        {
            get
            {
                if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>();
                return m_TargetGraphic as Image;
            }
        }

        // Interactable when this is and no enabled CanvasGroup on it or above it blocks interaction.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            // Every ancestor is checked, whereas Unity stops climbing at a CanvasGroup whose
            // ignoreParentGroups is set, and this stub's CanvasGroup has no such flag.
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled && !g.interactable) return false;
            }
            return true;
        }

        public virtual void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }

        public Selectable FindSelectableOnUp() { return FindSelectable(Vector3.up); }

        public Selectable FindSelectableOnDown() { return FindSelectable(Vector3.down); }

        // Automatic navigation: the active, interactable Selectable lying most directly and closely in dir.
        private Selectable FindSelectable(Vector3 dir)
        {
            Vector3 from = transform.position;
            Selectable best = null;
            float bestScore = 0f;
            foreach (Selectable s in allSelectables)
            {
                if (s == this || !s.IsInteractable()) continue;
                // Distances are measured between transform positions, whereas Unity measures from
                // the point on this rect's edge in dir to the other rect's centre and also skips
                // Selectables whose navigation mode is None.
                Vector3 v = s.transform.position - from;
                float dot = Vector3.Dot(dir, v);
                if (dot <= 0f) continue;
                float score = dot / v.sqrMagnitude;
                if (score > bestScore) { bestScore = score; best = s; }
            }
            return best;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            allSelectables.Add(this);
        }

        protected override void OnDisable()
        {
            allSelectables.Remove(this);
            base.OnDisable();
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        private UnityEvent m_OnClick = new UnityEvent();

        public UnityEvent onClick { get { return m_OnClick; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        private bool m_IsOn;
        private UnityEvent<bool> m_OnValueChanged = new UnityEvent<bool>();

        public UnityEvent<bool> onValueChanged { get { return m_OnValueChanged; } }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                m_OnValueChanged.Invoke(value);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    public class InputField : Selectable, IPointerClickHandler
    {
        private string m_Text = string.Empty;
        private UnityEvent<string> m_OnValueChanged = new UnityEvent<string>();

        public UnityEvent<string> onValueChanged { get { return m_OnValueChanged; } }

        public string text
        {
            get { return m_Text; }
            set
            {
                // Unity's setter also applies the character limit and content-type validation,
                // whereas here any non-null string is stored as given.
                value ??= string.Empty;
                if (m_Text == value) return;
                m_Text = value;
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        // A left click focuses the field, which here means selecting it.
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!IsActive() || !IsInteractable()) return;
            Select();
        }
    }

    public class Slider : Selectable { }

    public class Scrollbar : Selectable
    {
        private float m_Value;

        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
    }
}
