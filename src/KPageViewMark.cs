/*
 * Shows a row of toggle dots that follow a KPageView. Start takes the first child as the dot
 * template and hooks the pager's OnInit and OnPageChanged. Each pager Init rebuilds the dots, and
 * each page change turns one dot on. Dots reuse existing children before the template is cloned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[AddComponentMenu("KEngine/KPageViewMark")]
public class KPageViewMark : MonoBehaviour
{
    public KPageView pageView;
    /// <summary>
    /// 对应的页签(idx从0开始)
    /// </summary>
    private List<Toggle> usedList = new List<Toggle>();

    /// <summary>
    /// First child; cloned once the existing children run out.
    /// </summary>
    private Toggle togglePrefab;
    /// <summary>
    /// 页签总数
    /// </summary>
    private int totalCount = 1;
    /// <summary>
    /// 空闲页签
    /// </summary>
    private int freeCount;
    #region 标记表现
    /// <summary>
    /// Only turns the chosen dot on; the other dots are not changed here. The index must be below
    /// the dot count built by Init.
    /// </summary>
    private void OnScrollPageChanged(int currentPageIndex)
    {
        if (currentPageIndex >= 0)
        {
            usedList[currentPageIndex].isOn = true;
        }
    }
    #endregion
    void Start()
    {
        togglePrefab = transform.GetChild(0).GetComponent<Toggle>();
        // Plain assignment, so this replaces any other OnInit handler on the pager. The this !=
        // null check skips the call after this component is destroyed, because the lambda stays on
        // the pager.
        pageView.OnInit = (count) =>
        {
            if (this != null)
                Init(count);
        };
        //配置页签变换
        pageView.AddPageChangedEvent(OnScrollPageChanged);
    }

    public void Init(int count)
    {
        totalCount = count;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        usedList.Clear();
        // Every child becomes free again, so PopDot reuses them from index 0 onward.
        freeCount = transform.childCount;

        if (count <= 0)
        {
            return;
        }

        for (int i = 0; i < count; i++)
        {
            PopDot();
        }
        //通过切换该组件状态刷新组件位置
        transform.GetComponent<HorizontalLayoutGroup>().enabled = false;
        transform.GetComponent<HorizontalLayoutGroup>().enabled = true;
    }

    private Toggle PopDot()
    {
        Toggle toggle = null;
        if (freeCount > 0)
        {
            toggle = transform.GetChild(transform.childCount - freeCount).GetComponent<Toggle>();
            freeCount--;
        }
        else
        {
            toggle = GameObject.Instantiate(togglePrefab.gameObject).GetComponent<Toggle>();
			toggle.transform.SetParent(transform, false);
        }
        usedList.Add(toggle);
		toggle.gameObject.SetActive(true);
		toggle.transform.localScale = Vector3.one;
		toggle.transform.localPosition = Vector3.zero;
		
        toggle.isOn = false;
        return toggle;
    }
    void Update()
    {

    }
    /// <summary>
    /// Only the page-change listener is removed; the OnInit lambda stays on the pager, guarded by
    /// its this != null check.
    /// </summary>
    void OnDestroy()
    {
        //移除事件监听
        pageView.RemovePageChangedEvent(OnScrollPageChanged);
    }


}
