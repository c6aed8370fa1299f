// Stand-in for UnityEngine.UI.ScrollRect (normalised positions from the content and viewport rects, drags) and the layout groups as plain holders.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Scroll maths shared with LoopScrollRect. axis 0 is x, 1 is y; 0 is left/bottom and 1 right/top.
    internal static class ScrollMath
    {
        // A rect's extent in the viewport's space.
        internal static Rect InView(RectTransform rt, RectTransform view)
        {
            Rect r = rt.rect;
            Vector3 a = view.InverseTransformPoint(rt.TransformPoint(new Vector3(r.xMin, r.yMin, 0f)));
            Vector3 b = view.InverseTransformPoint(rt.TransformPoint(new Vector3(r.xMax, r.yMax, 0f)));
            return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
        }

        static void Extents(RectTransform content, RectTransform view, int axis, out float contentMin, out float viewMin, out float hidden)
        {
            Rect c = InView(content, view), v = view.rect;
            contentMin = axis == 0 ? c.xMin : c.yMin;
            viewMin = axis == 0 ? v.xMin : v.yMin;
            hidden = axis == 0 ? c.width - v.width : c.height - v.height;
        }

        internal static float Hidden(RectTransform content, RectTransform view, int axis)
        {
            Extents(content, view, axis, out _, out _, out float hidden);
            return hidden;
        }

        // Content no larger than the viewport reads 0 or 1, as in Unity.
        internal static float Get(RectTransform content, RectTransform view, int axis)
        {
            if (content == null) return 0f;
            Extents(content, view, axis, out float contentMin, out float viewMin, out float hidden);
            if (hidden <= 0f) return viewMin > contentMin ? 1f : 0f;
            return (viewMin - contentMin) / hidden;
        }

        // Moves the content so that the axis reads value; false when it is already there.
        internal static bool Set(RectTransform content, RectTransform view, int axis, float value)
        {
            if (content == null) return false;
            Extents(content, view, axis, out float contentMin, out float viewMin, out float hidden);
            float delta = viewMin - value * hidden - contentMin;
            if (Mathf.Abs(delta) <= 0.01f) return false;
            Vector2 p = content.anchoredPosition;
            if (axis == 0) p.x += delta;
            else p.y += delta;
            content.anchoredPosition = p;
            return true;
        }

        // Puts the content at target on the enabled axes that have something to scroll, clamped to
        // the ends; false when it did not move.
        internal static bool Follow(RectTransform content, RectTransform view, bool horizontal, bool vertical, Vector2 target)
        {
            Vector2 old = content.anchoredPosition;
            bool moveX = horizontal && Hidden(content, view, 0) > 0f, moveY = vertical && Hidden(content, view, 1) > 0f;
            content.anchoredPosition = new Vector2(moveX ? target.x : old.x, moveY ? target.y : old.y);
            if (moveX) Set(content, view, 0, Mathf.Clamp01(Get(content, view, 0)));
            if (moveY) Set(content, view, 1, Mathf.Clamp01(Get(content, view, 1)));
            return Vector2.SqrMagnitude(content.anchoredPosition - old) > 0f;
        }
    }

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] RectTransform m_Content;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_PointerStartLocalCursor;
        Vector2 m_ContentStartPosition;
        bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition { get { return ScrollMath.Get(m_Content, viewRect, 0); } set { SetNormalizedPosition(value, 0); } }
        public float verticalNormalizedPosition { get { return ScrollMath.Get(m_Content, viewRect, 1); } set { SetNormalizedPosition(value, 1); } }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            // Here onValueChanged fires at once on each real move. Unity's ScrollRect instead
            // invokes it from LateUpdate, when the content position or bounds differ from the last
            // frame.
            if (ScrollMath.Set(m_Content, viewRect, axis, value))
                m_OnValueChanged.Invoke(normalizedPosition);
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out Vector2 localCursor);
            // The drag target is clamped to the ends of the content, with no elastic overshoot and
            // no inertia after release, unlike Unity's default Elastic movement type. An axis with
            // nothing hidden does not move at all.
            if (ScrollMath.Follow(m_Content, viewRect, m_Horizontal, m_Vertical, m_ContentStartPosition + (localCursor - m_PointerStartLocalCursor)))
                m_OnValueChanged.Invoke(normalizedPosition);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) m_Dragging = false;
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        /// <summary>
        /// Spacing is only stored. These layout groups never position their children, unlike
        /// Unity's, which lay them out in a row or column.
        /// </summary>
        [SerializeField] float m_Spacing;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
