// Stand-in for UnityEngine.EventSystems (UIBehaviour, BaseEventData, EventSystem with its current selection).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
    }

    public class BaseEventData
    {
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> enabledSystems = new List<EventSystem>();
        [SerializeField] GameObject m_FirstSelected;
        GameObject m_CurrentSelected;
        bool moduleActive;

        // The most recently enabled EventSystem that is still enabled.
        public static EventSystem current
        {
            get
            {
                // The latest enabled system wins here; Unity's current is the one enabled first
                // that is still enabled.
                for (int i = enabledSystems.Count - 1; i >= 0; i--)
                    if (enabledSystems[i] != null && enabledSystems[i].isActiveAndEnabled) return enabledSystems[i];
                return null;
            }
        }
        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, null); }
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // Only the field is set; Unity also sends deselect to the old selection and select to
            // the new one.
            m_CurrentSelected = selected;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            enabledSystems.RemoveAll(s => s == null || ReferenceEquals(s, this));
            enabledSystems.Add(this);
        }
        protected override void OnDisable()
        {
            enabledSystems.RemoveAll(s => ReferenceEquals(s, this));
            base.OnDisable();
        }
        // The engine's input module selects firstSelectedGameObject when it activates (first frame) if nothing is selected.
        void Update()
        {
            if (moduleActive || current != this) return;
            moduleActive = true;
            if (m_CurrentSelected == null) SetSelectedGameObject(m_FirstSelected);
        }
    }
}
