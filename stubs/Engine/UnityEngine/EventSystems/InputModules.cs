// Stand-in for UnityEngine.EventSystems' BaseInputModule, PointerInputModule and BaseRaycaster.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        EventSystem m_EventSystem;
        BaseEventData m_BaseEventData;

        protected EventSystem eventSystem { get { return m_EventSystem != null ? m_EventSystem : (m_EventSystem = GetComponent<EventSystem>()); } }

        public abstract void Process();
        public virtual void UpdateModule() { }
        public virtual bool ShouldActivateModule() { return enabled && gameObject.activeInHierarchy; }
        public virtual void ActivateModule() { }
        public virtual void DeactivateModule() { }

        protected virtual BaseEventData GetBaseEventData()
        {
            // Returns the shared instance without resetting it, unlike Unity, which calls Reset on
            // each call so the used flag starts false.
            if (m_BaseEventData == null) m_BaseEventData = new BaseEventData(eventSystem);
            return m_BaseEventData;
        }
    }

    public abstract class PointerInputModule : BaseInputModule
    {
        readonly List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();
        PointerEventData m_MouseData;

        // The left mouse button's data for this frame: position, movement and the topmost object hit.
        protected PointerEventData GetMousePointerEventData()
        {
            // Only the left button is read and a PointerEventData is returned, unlike Unity, whose
            // version returns a MouseState with left, right and middle button data.
            if (m_MouseData == null) m_MouseData = new PointerEventData(eventSystem);
            Vector2 pos = Input.mousePosition;
            m_MouseData.delta = pos - m_MouseData.position;
            m_MouseData.position = pos;
            m_MouseData.button = PointerEventData.InputButton.Left;
            eventSystem.RaycastAll(m_MouseData, m_RaycastResultCache);
            m_MouseData.pointerCurrentRaycast = m_RaycastResultCache.Count > 0 ? m_RaycastResultCache[0] : new RaycastResult();
            m_RaycastResultCache.Clear();
            return m_MouseData;
        }

        // Press, drag, release and click of the left button, sent to the objects under the pointer.
        protected void ProcessMousePress(PointerEventData data)
        {
            GameObject over = data.pointerCurrentRaycast.gameObject;
            if (Input.GetMouseButtonDown(0))
            {
                data.pressPosition = data.position;
                data.pointerPressRaycast = data.pointerCurrentRaycast;
                if (ExecuteEvents.GetEventHandler<ISelectHandler>(over) != eventSystem.currentSelectedGameObject)
                    eventSystem.SetSelectedGameObject(null, data);
                GameObject press = ExecuteEvents.ExecuteHierarchy(over, data, ExecuteEvents.pointerDownHandler);
                data.pointerPress = press != null ? press : ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
                data.rawPointerPress = over;
                data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(over);
                data.dragging = false;
                if (data.pointerDrag != null) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
            }
            else if (Input.GetKey(KeyCode.Mouse0) && data.pointerDrag != null)
            {
                float threshold = eventSystem.pixelDragThreshold;
                if (!data.dragging && Vector2.SqrMagnitude(data.position - data.pressPosition) >= threshold * threshold)
                {
                    ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                    data.dragging = true;
                }
                if (data.dragging) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            }
            if (Input.GetMouseButtonUp(0))
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                if (data.pointerPress != null && data.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(over))
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
                // Unity sends a drop event to the object under the pointer just before endDrag;
                // this stub sends none.
                if (data.dragging) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
                data.pointerPress = null;
                data.rawPointerPress = null;
                data.pointerDrag = null;
                data.dragging = false;
            }
        }

        protected bool SendUpdateEventToSelectedObject()
        {
            // Returns the result of ExecuteEvents.Execute, where Unity returns whether a handler
            // marked the event used; the move, submit and cancel senders below differ the same
            // way.
            return ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, GetBaseEventData(), ExecuteEvents.updateSelectedHandler);
        }

        protected bool SendMoveEventToSelectedObject(MoveDirection dir)
        {
            var axis = new AxisEventData(eventSystem) { moveDir = dir };
            return ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, axis, ExecuteEvents.moveHandler);
        }

        protected bool SendSubmitEventToSelectedObject()
        {
            return ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, GetBaseEventData(), ExecuteEvents.submitHandler);
        }

        protected bool SendCancelEventToSelectedObject()
        {
            return ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, GetBaseEventData(), ExecuteEvents.cancelHandler);
        }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> s_Raycasters = new List<BaseRaycaster>();

        public abstract Camera eventCamera { get; }
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        protected override void OnEnable() { s_Raycasters.Add(this); }
        protected override void OnDisable() { s_Raycasters.Remove(this); }
    }
}
