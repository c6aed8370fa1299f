/*
 * Turns a world-space point into normalized scroll positions that bring it to the viewport centre,
 * and either returns them or applies them to a scroll rect. The Component, ScrollRect and
 * LoopScrollRect overloads only pull out content and viewport, then defer to the RectTransform
 * overload. LocateScrollViewWithWorldPoint repeats that math inline. Canvas lookup and a UI-touch
 * test complete the helpers.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
[Hotfix(HotfixFlag.Stateless)]
public class UGUIUtils
{
    public static Vector2 ComputeScrollViewWithWorldPoint(Component scrollRect, Vector3 worldPoint, Camera camera)
    {
        // content
        RectTransform content = null;
        // viewport
        RectTransform viewport = null;

        ScrollRect scroll = scrollRect as ScrollRect;
        if (scroll)
        {
            content = scroll.content;
            viewport = scroll.viewport;
        }
        LoopScrollRect loopScroll = scrollRect as LoopScrollRect;
        if (loopScroll)
        {
            content = loopScroll.content;
            viewport = loopScroll.viewport;
        }

        return ComputeScrollViewWithWorldPoint(content, viewport, worldPoint, camera);
    }

    public static Vector2 ComputeScrollViewWithWorldPoint(ScrollRect scrollRect, Vector3 worldPoint, Camera camera)
    {
        return ComputeScrollViewWithWorldPoint(scrollRect.content, scrollRect.viewport, worldPoint, camera);
    }

    public static Vector2 ComputeScrollViewWithWorldPoint(LoopScrollRect scrollRect, Vector3 worldPoint, Camera camera)
    {
        return ComputeScrollViewWithWorldPoint(scrollRect.content, scrollRect.viewport, worldPoint, camera);
    }

    public static Vector2 ComputeScrollViewWithWorldPoint(RectTransform content, RectTransform viewport, Vector3 worldPoint, Camera camera)
    {
        Vector2 pos = Vector2.zero;
        // The world point becomes a screen point, stored back with z of zero, and the same camera
        // then maps it into the viewport's local space; if that mapping fails, Vector2.zero is
        // returned.
        worldPoint = RectTransformUtility.WorldToScreenPoint(camera, worldPoint);
        Vector2 localPoint;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(viewport, worldPoint, camera, out localPoint))
        {
            Vector3 viewportCenter = viewport.rect.center;
            // Subtracting the point's offset from the viewport centre from the content position
            // gives the content position that would centre the point.
            Vector3 direction = localPoint;

            // direction - viewportCenter
            direction = direction - viewportCenter;

            // targetPos
            direction = content.localPosition - direction;

            // left edge
            direction.x = direction.x > 0 ? 0 : direction.x;
            // Worked x: content at -100 with the point 50 right of centre gives -150, so 150 /
            // (800 - 500) = 0.5. Positive x is clamped to 0, the left edge; content no wider than
            // the viewport stays at 0.
            var distanceX = content.rect.width - viewport.rect.width;
            direction.x = Mathf.Abs(direction.x);
            var xProgress = distanceX > 0 ? direction.x / distanceX : 0;

            // Y runs the other way, so a negative target is clamped to 0, the top. Worked y:
            // content at 200 with the point 50 below centre gives 250, so 250 / (1000 - 500) =
            // 0.5.
            direction.y = direction.y < 0 ? 0 : direction.y;
            var distanceY = content.rect.height - viewport.rect.height;
            var yProgress = distanceY > 0 ? direction.y / distanceY : 0;

            // The vertical value is inverted because a vertical normalized position of 1 is the
            // top in ScrollRect; neither axis is capped at 1.
            pos = new Vector2(xProgress, (1f - yProgress));
        }

        return pos;
    }

    /// <summary>
    /// Same computation as the RectTransform overload, but it assigns the horizontal and then the
    /// vertical normalized position; if the point cannot be mapped, the scroll rect is left as it
    /// was.
    /// </summary>
    public static void LocateScrollViewWithWorldPoint(ScrollRect scrollRect, Vector3 worldPoint, Camera camera)
    {
        worldPoint = RectTransformUtility.WorldToScreenPoint(camera, worldPoint);
        Vector2 localPoint;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(scrollRect.viewport, worldPoint, camera, out localPoint))
        {
            Vector3 viewportCenter = scrollRect.viewport.rect.center;
            Vector3 direction = localPoint;

            // direction - viewportCenter
            direction = direction - viewportCenter;

            // targetPos
            direction = scrollRect.content.localPosition - direction;

            // left edge
            direction.x = direction.x > 0 ? 0 : direction.x;
            var distanceX = scrollRect.content.rect.width - scrollRect.viewport.rect.width;
            direction.x = Mathf.Abs(direction.x);
            var xProgress = distanceX > 0 ? direction.x / distanceX : 0;
            scrollRect.horizontalNormalizedPosition = xProgress;

            direction.y = direction.y < 0 ? 0 : direction.y;
            var distanceY = scrollRect.content.rect.height - scrollRect.viewport.rect.height;
            var yProgress = distanceY > 0 ? direction.y / distanceY : 0;
            scrollRect.verticalNormalizedPosition = 1f - yProgress;
        }
    }

    /// <summary>
    /// Walks from the transform up its parents and returns the first Canvas, the transform's own
    /// included, or null once past the root.
    /// </summary>
    public static Canvas GetGameObjectCanvas(Transform transform)
    {
        if (transform == null)
        {
            return null;
        }
        Canvas canvas = transform.GetComponent<Canvas>();
        if (canvas)
        {
            return canvas;
        }
        return GetGameObjectCanvas(transform.parent);
    }

    /// <summary>
    /// 点击是否在UI上
    /// 区分UI和 Collider区域
    /// </summary>
    /// <returns></returns>
    public static bool IsTouchUI()
    {
        // True only when the pointer is over an EventSystem object and something is also selected,
        // so a hover that selects nothing counts as not on UI.
        return UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject() && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null;
    }
}
