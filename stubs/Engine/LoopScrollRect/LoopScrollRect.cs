// Stand-in for the LoopScrollRect package: LoopScrollRect with its data source, LoopPageView and ScrollIndexCallback.
// The cells are the content's children (no pooling); positions are normalised like ScrollRect's.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class LoopScrollDataSource
    {
        // Called for each cell the list fills, with the cell and its index.
        public Action<Transform, int> GetCellCallback;
        // Called once the list is filled.
        public Action InitCallback;
    }

    public class LoopScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public LoopScrollDataSource dataSource = new LoopScrollDataSource();
        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] bool m_Horizontal;
        [SerializeField] bool m_Vertical = true;
        Vector2 m_PointerStartLocalCursor;
        Vector2 m_ContentStartPosition;
        Vector2 m_ScrollTarget;
        float m_ScrollSpeed;
        bool m_Dragging;
        bool m_Scrolling;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public float horizontalNormalizedPosition { get { return ScrollMath.Get(m_Content, viewRect, 0); } set { ScrollMath.Set(m_Content, viewRect, 0, value); } }
        public float verticalNormalizedPosition { get { return ScrollMath.Get(m_Content, viewRect, 1); } set { ScrollMath.Set(m_Content, viewRect, 1, value); } }

        RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; } }


        // Brings the cell with that index to the viewport's top (vertical) or left edge, gliding at
        // speed units a second when animate is set, else at once; it stops at the content's ends.
        public void ScrollToCell(int index, float speed, bool animate)
        {
            Transform cell = index >= 0 && index < m_Content.childCount ? m_Content.GetChild(index) : null;
            if (cell == null) return;
            Rect c = ScrollMath.InView((RectTransform)cell, viewRect), v = viewRect.rect;
            Vector2 delta = m_Vertical ? new Vector2(0f, v.yMax - c.yMax) : new Vector2(v.xMin - c.xMin, 0f);
            m_ScrollTarget = m_Content.anchoredPosition + delta;
            m_ScrollSpeed = animate ? speed : float.PositiveInfinity;
            m_Scrolling = true;
            StepScroll(0f);
        }

        void StepScroll(float dt)
        {
            Vector2 p = m_Content.anchoredPosition, d = m_ScrollTarget - p;
            float dist = Mathf.Sqrt(Vector2.SqrMagnitude(d)), step = m_ScrollSpeed * dt;
            Vector2 next = float.IsInfinity(m_ScrollSpeed) || step >= dist ? m_ScrollTarget : new Vector2(p.x + d.x / dist * step, p.y + d.y / dist * step);
            bool moved = ScrollMath.Follow(m_Content, viewRect, !m_Vertical, m_Vertical, next);
            if (next.x == m_ScrollTarget.x && next.y == m_ScrollTarget.y || (dt > 0f && !moved)) m_Scrolling = false;
        }

        protected virtual void LateUpdate()
        {
            if (m_Scrolling && !m_Dragging) StepScroll(Time.deltaTime);
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
            m_Scrolling = false;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out Vector2 localCursor);
            ScrollMath.Follow(m_Content, viewRect, m_Horizontal, m_Vertical, m_ContentStartPosition + (localCursor - m_PointerStartLocalCursor));
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) m_Dragging = false;
        }
    }
}

// Keeps the index its list gave this cell.
public class ScrollIndexCallback : MonoBehaviour
{
    public int index;
}

// Pages a LoopScrollRect on the same object one cell at a time.
public class LoopPageView : MonoBehaviour
{
    public void CellTo(int index, bool isProgress, int speed)
    {
        GetComponent<LoopScrollRect>().ScrollToCell(index, speed, isProgress);
    }
}
