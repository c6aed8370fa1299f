/*
 * Animates a ScrollRect or LoopScrollRect, whichever is present, toward a normalized target on
 * either axis. The ScrollTo methods store a clamped target and set that axis's flag; Update then
 * eases each flagged axis every frame. A user drag clears both flags. The JumpTo methods set the
 * position at once, and IndexScrollTo passes the request to LoopScrollRect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 在ScrollRect/LoopScrollRect上面挂上这个。然后调用相关范围内的方法。
/// 比如说HorizontalScrollTo(0)，HorizontalScrollTo(0.5f),VerticalScrollTo(0.9f)
/// </summary>
[AddComponentMenu("KEngine/KScrollViewLocate")]
public class KScrollViewLocate : MonoBehaviour, IDragHandler
{
    public float smothing = 4f;
    ScrollRect scrollRect;
    LoopScrollRect lpscrollRect;
    private int index = -1;

    float horizontal = 0;
    bool isHorizontal;

    float vertical = 0;
    bool isVertical;

    /// <summary>
    /// Reads the ScrollRect first, then the LoopScrollRect, else 0; writes go to both when both
    /// exist.
    /// </summary>
    private float horizontalNormalizedPosition
    {
        get 
        {
            return scrollRect ? scrollRect.horizontalNormalizedPosition : (lpscrollRect ? lpscrollRect.horizontalNormalizedPosition : 0f);
        }
        set
        {
            if (scrollRect)
            {
                scrollRect.horizontalNormalizedPosition = value;
            }
            if (lpscrollRect)
            {
                lpscrollRect.horizontalNormalizedPosition = value;
            }
        }
    }

    private float verticalNormalizedPosition
    {
        get
        {
            return scrollRect ? scrollRect.verticalNormalizedPosition : (lpscrollRect ? lpscrollRect.verticalNormalizedPosition : 0f);
        }
        set
        {
            if (scrollRect)
            {
                scrollRect.verticalNormalizedPosition = value;
            }
            if (lpscrollRect)
            {
                lpscrollRect.verticalNormalizedPosition = value;
            }
        }
    }

    /// <summary>
    /// Both lookups happen in Start, so a position set before then reaches no scroll view.
    /// </summary>
    void Start()
    {
        scrollRect = transform.GetComponent<ScrollRect>();
        lpscrollRect = transform.GetComponent<LoopScrollRect>();
    }

    void Update()
    {
        if (isHorizontal)
        {
            // Each frame closes Time.deltaTime × smothing of the remaining gap; at 60 fps with
            // smothing 4 that is about 6.7% per frame. The flag stays set after arrival, so the
            // view is held at the target until OnDrag clears it.
            horizontalNormalizedPosition = Mathf.Lerp(horizontalNormalizedPosition, horizontal, Time.deltaTime * smothing);
        }

        if (isVertical)
        {
            verticalNormalizedPosition = Mathf.Lerp(verticalNormalizedPosition, vertical, Time.deltaTime * smothing);
        }
    }

    public void HorizontalScrollTo(float horizontal)
    {
        horizontal = horizontal > 1 ? 1 : horizontal < 0 ? 0 : horizontal;
        this.horizontal = horizontal;
        isHorizontal = true;
    }

    public void VerticalScrollTo(float vertical)
    {
        vertical = vertical > 1 ? 1 : vertical < 0 ? 0 : vertical;
        this.vertical = vertical;
        isVertical = true;
    }

    public void HorizontalJumpTo(float horizontal)
    {
        // Leaves any ScrollTo flag set, so Update keeps easing back toward the earlier target.
        horizontalNormalizedPosition = horizontal;
    }

    public void VerticalJumpTo(float vertical)
    {
        verticalNormalizedPosition = vertical;
    }

    public void IndexScrollTo(int index)
    {
        if (lpscrollRect)
        {
            // Does nothing when only a plain ScrollRect is present.
            lpscrollRect.ScrollToCell(index, 1000, true);
        }
    }

    /// <summary>
    /// Passes the drag on to the scroll views, then cancels both animated scrolls so they stop
    /// pulling against the user.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (scrollRect)
        {
            scrollRect.OnDrag(eventData);
        }
        if (lpscrollRect)
        {
            lpscrollRect.OnDrag(eventData);
        }
        isHorizontal = false;
        isVertical = false;
    }
}
