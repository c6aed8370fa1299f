/*
 * Turns horizontal scrolling on only when the ScrollRect's content is wider than the ScrollRect
 * itself. The check runs in a coroutine a moment after enable, once layout has sized the content.
 * Update then watches the content width and reruns the check whenever it changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("KEngine/KScrollViewHorizontalAutoScroll")]
public class KScrollViewHorizontalAutoScroll : MonoBehaviour
{
    WaitForSeconds wait = new WaitForSeconds(0.02f);
    ScrollRect scrollRect;
    RectTransform scrollRectTransform;

    float width;
    /// <summary>
    /// 是否每帧判断边界
    /// </summary>
    bool isUpdate;

    void Awake()
    {
        scrollRect = transform.GetComponent<ScrollRect>();
        scrollRectTransform = scrollRect.GetComponent<RectTransform>();
    }

    public void OnEnable()
    {


        if (scrollRect != null)
        {
            isUpdate = false;
            // isUpdate stays false until the coroutine stores the new width, so Update does not
            // restart the check in the meantime.
            StartCoroutine(AutoScroll());
        }
    }

    IEnumerator AutoScroll()
    {
        yield return wait;
        if (scrollRect.content.rect.width > scrollRectTransform.rect.width)
        {
            scrollRect.horizontal = true;
        }
        else if (scrollRect.content.rect.width <= scrollRectTransform.rect.width)
        {
            scrollRect.horizontal = false;
        }
        // Baseline that Update compares against to spot any later change in width.
        width = scrollRect.content.rect.width;
        isUpdate = true;
    }
    /// <summary>
    /// 是否支持滑动
    /// 因为ContentSizeFitter在Awake的时候会设置大小
    /// </summary>
    public bool GetIsEnableScroll()
    {
        return scrollRect != null && scrollRect.horizontal;
    }

    void Update()
    {
        if (!isUpdate)
            return;
        // float.Epsilon is the smallest positive float, so practically any width change triggers a
        // fresh check through OnEnable.
        if (scrollRect.content.rect.width - width < -float.Epsilon || scrollRect.content.rect.width - width > float.Epsilon)
        {
            OnEnable();
        }
    }
}
