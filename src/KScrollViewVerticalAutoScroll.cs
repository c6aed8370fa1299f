/*
 * Turns vertical scrolling on only when the ScrollRect's content is taller than the ScrollRect
 * itself. A coroutine checks a moment after enable, once layout has sized the content. Update then
 * compares the content height with the stored height and reruns the check on any change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("KEngine/KScrollViewVerticalAutoScroll")]
public class KScrollViewVerticalAutoScroll : MonoBehaviour
{
    WaitForSeconds wait = new WaitForSeconds(0.02f);
    ScrollRect scrollRect;
    RectTransform scrollRectTransform;

    float height;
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
            // isUpdate is false until the coroutine has stored the new height, so Update cannot
            // start overlapping checks.
            StartCoroutine(AutoScroll());
        }
    }

    IEnumerator AutoScroll()
    {
        yield return wait;
        if (scrollRect.content.rect.height > scrollRectTransform.rect.height)
        {
            scrollRect.vertical = true;
        }
        else if (scrollRect.content.rect.height <= scrollRectTransform.rect.height)
        {
            scrollRect.vertical = false;
        }
        // Stored so that Update can detect any later resize of the content.
        height = scrollRect.content.rect.height;
        isUpdate = true;
    }
    /// <summary>
    /// 是否支持滑动
    /// 因为ContentSizeFitter在Awake的时候会设置大小
    /// </summary>
    public bool GetIsEnableScroll()
    {
        return scrollRect != null && scrollRect.vertical;
    }

    void Update()
    {
        if (!isUpdate)
            return;
        // float.Epsilon is the smallest positive float, so almost any height change calls OnEnable
        // to run the check again.
        if (scrollRect.content.rect.height - height < -float.Epsilon || scrollRect.content.rect.height - height > float.Epsilon)
        {
            OnEnable();
        }
    }
}
