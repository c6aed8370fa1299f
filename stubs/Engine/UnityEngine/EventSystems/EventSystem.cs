// Stand-in for UnityEngine.EventSystems.EventSystem and UIBehaviour: selection, raycasts and the input module each frame.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();

        [SerializeField] GameObject m_FirstSelected;
        [SerializeField] bool m_sendNavigationEvents = true;
        [SerializeField] int m_DragThreshold = 10;
        GameObject m_CurrentSelected;
        bool m_SelectionGuard;

        // The first enabled event system, as in Unity.
        public static EventSystem current { get { return s_Systems.Count > 0 ? s_Systems[0] : null; } }

        public bool sendNavigationEvents { get { return m_sendNavigationEvents; } set { m_sendNavigationEvents = value; } }
        public int pixelDragThreshold { get { return m_DragThreshold; } set { m_DragThreshold = value; } }
        public GameObject firstSelectedGameObject { get { return m_FirstSelected; } set { m_FirstSelected = value; } }
        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
        public BaseInputModule currentInputModule { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, new BaseEventData(this)); }

        // Sends deselect to the old selection and select to the new one.
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            if (selected == m_CurrentSelected) return;
            m_SelectionGuard = true;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        // Every enabled raycaster's hits, the topmost first (higher sorting order, then later in the hierarchy).
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (BaseRaycaster r in BaseRaycaster.s_Raycasters.ToArray())
                if (r != null && r.IsActive()) r.Raycast(eventData, raycastResults);
            raycastResults.Sort((a, b) => a.sortingOrder != b.sortingOrder ? b.sortingOrder.CompareTo(a.sortingOrder) : b.depth.CompareTo(a.depth));
        }

        // Whether the mouse is over a raycast target of some UI.
        public bool IsPointerOverGameObject()
        {
            // Unity answers this through the current input module's own check and gives false when
            // there is none. This stub instead raycasts afresh from Input.mousePosition, so it
            // works without any module.
            var results = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
            return results.Count > 0;
        }

        protected override void OnEnable() { s_Systems.Add(this); }
        protected override void OnDisable() { s_Systems.Remove(this); }

        // Ticks the modules on this object; the first enabled one that wants to runs its Process.
        protected virtual void Update()
        {
            if (current != this) return;
            BaseInputModule module = null;
            foreach (Component c in m_GameObject.m_Components.ToArray())
                if (c is BaseInputModule m && m.isActiveAndEnabled)
                {
                    m.UpdateModule();
                    if (module == null && m.ShouldActivateModule()) module = m;
                }
            // Unity keeps the current module when no module asks to activate, or falls back to the
            // first supported one, and it skips Process on a frame where it switches. This stub
            // drops to null in that case and processes in the same frame.
            if (module != currentInputModule)
            {
                if (currentInputModule != null) currentInputModule.DeactivateModule();
                currentInputModule = module;
                if (module != null) module.ActivateModule();
            }
            if (currentInputModule != null) currentInputModule.Process();
        }
    }
}
