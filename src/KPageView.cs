/*
 * Turns a horizontal ScrollRect into a pager that snaps to whole pages. Init reuses the content's
 * existing children as page slots, cloning the first child when more are needed. A coroutine then
 * works out a normalized snap position for each page and jumps to the requested page. A drag is
 * tracked from OnBeginDrag; OnEndDrag picks the nearest snap point, pushed further by sensitivity,
 * and LateUpdate lerps the scroll position toward it. When isPageScale is set, OnDrag shrinks
 * pages by their distance from the view, and LateUpdate calls it on every glide frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("KEngine/KPageView")]
public class KPageView : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    #region 变量
    /// <summary>
    /// Fetched by _Awake on the first Init rather than in Awake, so it stays null until Init has
    /// run once.
    /// </summary>
    private ScrollRect rect;
    /// <summary>
    /// 设置滑动位置列表
    /// </summary>
    private List<float> posList = new List<float>();
    /// <summary>
    /// 目标位置
    /// </summary>
    private float targethorizontal = 0;
    /// <summary>
    /// 是否拖拽中
    /// </summary>
    private bool isDrag = false;
    /// <summary>
    /// 当前页码(从0开始计数)
    /// </summary>
    private int currentPageIndex = -1;
    /// <summary>
    /// 停止自动滑动
    /// </summary>
    private bool stopMove = true;

    /// <summary>
    /// 滚动速度
    /// </summary> 
    public float smooting = 4f;
    /// <summary>
    /// Raised by SetPageIndex each time a page is chosen, by PageTo or at drag end, even when the
    /// index has not changed.
    /// </summary>
    public UnityAction<int> OnPageChanged;
    /// <summary>
    /// Raised once per InitPos with the page count, after the short wait and before the first
    /// PageTo, so listeners can build their markers before the first OnPageChanged.
    /// </summary>
    public UnityAction<int> OnInit;
    /// <summary>
    /// 对应的页签(idx从0开始)
    /// </summary>
    protected List<GameObject> usedList = new List<GameObject>();

    /// <summary>
    /// 拖动的灵敏度,数值越大，拖动的过程中页面滚动的越快
    /// </summary>
    public float sensitivity = 1.2f;
    /// <summary>
    /// 页面缩放值
    /// </summary>
    public float pageScale = 0.8f;
    /// <summary>
    /// 显示中页面相邻的页面偏移，默认是1
    /// </summary>
    private float interval = 1;
    /// <summary>
    /// Seconds since the current glide began; SetPageIndex resets it to 0 and LateUpdate multiplies
    /// it by smooting to get the lerp factor.
    /// </summary>
    private float startTime;
    /// <summary>
    /// 拖动的起始点
    /// </summary>
    private float startDragHorizontal;
    /// <summary>
    /// 页签数量
    /// </summary>
    private int pageCount;
    /// <summary>
    /// First child of the content; PopPage clones it when free slots run out, and InitPos reads its
    /// width as the width of every page.
    /// </summary>
    protected GameObject oringinGo;
    /// <summary>
    /// Count of unused slots at the end of the content's child list; PopPage takes them in order
    /// starting at childCount - freePageCount.
    /// </summary>
    private int freePageCount;

    /// <summary>
    /// 当前页
    /// </summary>	
    public int CurrentPageIndex
    {
        get { return currentPageIndex; }
    }

    /// <summary>
    /// Turns on the distance scaling in OnDrag and makes PopPage start each new page at pageScale.
    /// </summary>
    public bool isPageScale = false;
    /// <summary>
    /// Radians per normalized unit, chosen so that one page step maps to π/2, where cos reaches 0
    /// and the scale bottoms out at pageScale. Example: interval 0.5 gives scaleLerp ≈ 3.14.
    /// </summary>
    private float scaleLerp;

    private bool isInit = false;
    #endregion

    #region 页签
    /// <summary>
    /// Caches the ScrollRect and the template page, then hides every content child so each starts
    /// as a free slot; runs only on the first Init.
    /// </summary>
    private void _Awake()
    {
        rect = transform.GetComponent<ScrollRect>();
        oringinGo = rect.content.transform.GetChild(0).gameObject;
        for (int i = 0; i < rect.content.transform.childCount; i++)
        {
            rect.content.transform.GetChild(i).gameObject.SetActive(false);
        }
        freePageCount = rect.content.childCount;

    }
    /// <summary>
    /// Delay in InitPos between computing snap positions and firing OnInit and the first jump.
    /// </summary>
    WaitForSeconds wait = new WaitForSeconds(0.01f);
	/// <summary>
	/// Page asked for by the last Init and not yet laid out; -1 means nothing is pending. OnEnable
	/// replays it when Init ran while the object was inactive.
	/// </summary>
	private int _page = -1;
    /// <summary>
    /// Hides the pages from the previous call, marks every content child free again and claims
    /// count slots in order. When count &lt;= 0 nothing is shown and InitPos never runs, so posList
    /// stays empty and PageTo only logs a warning.
    /// </summary>
    public virtual void Init(int count, int page = 0)
    {
        if (!isInit)
        {
            isInit = true;
            _Awake();
        }

        pageCount = count;
        foreach (var go in usedList)
        {
            go.SetActive(false);
        }
        usedList.Clear();
        // With every child free again, PopPage reuses existing children from index 0 before it
        // clones any new ones.
        freePageCount = rect.content.childCount;
        posList.Clear();

        if (count <= 0)
        {
            return;
        }

        for (int i = 0; i < pageCount; i++)
        {
			PopPage(i);
        }
		// 记录索引，如果OnEnable时再初始化，这个索引为-1
		_page = page;
        // Unity cannot start a coroutine on an inactive object, so in that case the layout pass
        // waits for OnEnable through _page.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(InitPos(_page));
        }
    }

    void OnEnable()
    {
        if (_page != -1)
        {
            StartCoroutine(InitPos(_page));
        }
    }

    /// <summary>
    /// h is the scrollable overflow width. Example: page 600 wide, spacing 20, 3 pages, viewport
    /// 600 gives h = 1800 + 40 - 600 = 1240, so posList = [0, 620/1240 = 0.5, 1]: a page step is its width plus spacing.
    /// </summary>
    IEnumerator InitPos(int page)
    {
		// Cleared first so that a later OnEnable does not run this pass again.
		_page = -1;
        // Brings the target page to full size before the jump, since PopPage left it at pageScale
        // when isPageScale is set.
        usedList[page].transform.localScale = new Vector3(1f, 1f, 1f);
        //要滚动的长度
        float h = oringinGo.GetComponent<RectTransform>().rect.width * usedList.Count
            + rect.content.GetComponent<HorizontalLayoutGroup>().spacing * (usedList.Count - 1)
            - GetComponent<RectTransform>().rect.width;

        posList.Add(0);
        // Covers interior pages only; the first and last pages are pinned to exactly 0 and 1.
        for (int i = 1; i < pageCount - 1; i++)
        {
            //数组记录的是滚动条的位置数值
            posList.Add((oringinGo.GetComponent<RectTransform>().rect.width + rect.content.GetComponent<HorizontalLayoutGroup>().spacing) * i / h);
        }
        // With a single page, posList stays [0].
        if (pageCount > 1)
        {
            posList.Add(1);
        }

        // Normalized distance between neighbouring pages; with one page it defaults to 1.
        interval = posList.Count > 1 ? posList[1] : 1;
        scaleLerp = halfPi / interval;

        //默认初始页
        targethorizontal = 0;
        if (isPageScale && usedList.Count == 1)
        {
            usedList[0].transform.localScale = new Vector3(1f, 1f, 1f);
        }

        yield return wait;
        OnInit?.Invoke(pageCount);
        // Jumps without animation: sets the scroll position directly and fires OnPageChanged.
        PageTo(page, false);
    }

    /// <summary>
    /// Takes the next free child or clones the template, parents it under the content, zeroes its
    /// local z, sets its starting scale and records its page index in a KPageData component.
    /// </summary>
    private GameObject PopPage(int index)
    {
        GameObject go = null;
        if (freePageCount > 0)
        {
            go = rect.content.GetChild(rect.content.childCount - freePageCount).gameObject;
            freePageCount--;
        }
        else
        {
            go = GameObject.Instantiate(oringinGo);
        }
        usedList.Add(go);
        go.SetActive(true);
        go.transform.parent = rect.content.transform;
        Vector3 vct = go.transform.localPosition;
        vct.z = 0;
        go.transform.localPosition = vct;
        if (isPageScale)
        {
            go.transform.localScale = new Vector3(pageScale, pageScale, 1f);
        }
        else
        {
            go.transform.localScale = new Vector3(1, 1, 1f);
        }
        //page index
        KPageData data = go.GetComponent<KPageData>();
        if (data == null)
        {
            data = go.AddComponent<KPageData>();
        }
        data.index = index;
        return go;
    }
    #endregion
    #region 滑动表现
    /// <summary>
    /// Glides toward targethorizontal after a drag or an animated PageTo. t = elapsed × smooting
    /// lerps from the current position, so the motion slows as it nears the target. With smooting 4
    /// it lands exactly at 0.25 s, when stopMove ends the glide.
    /// </summary>
    void LateUpdate()
    {
        if (!isDrag && !stopMove)
        {
            //计算自动滑动的插值量
            startTime += Time.deltaTime;
            float t = startTime * smooting;
            if (t >= 1)
            {
                t = 1;
                stopMove = true;
            }
            rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targethorizontal, t);
            // Updates page scaling every frame; skipped until InitPos fills posList, because
            // GetIndex reads posList[0].
            if (posList.Count > 0)
                OnDrag(null);
        }
    }
    #endregion
    #region 外部调用
    /// <summary>
    /// With isProgress true the view glides there through LateUpdate; with false the position is
    /// set at once. An out-of-range index, including any index before InitPos has run, only logs a
    /// warning.
    /// </summary>
    public void PageTo(int index, bool isProgress = true)
    {
        if (index >= 0 && index < posList.Count)
        {
            targethorizontal = posList[index];
            if (!isProgress)
            {
                rect.horizontalNormalizedPosition = targethorizontal;
            }
            SetPageIndex(index, isProgress);
        }
        else
        {
            Debug.LogWarning("页码不存在");
        }
    }

    /// <summary>
    /// With isProgress false a glide already running is not stopped; it simply heads for the new
    /// target.
    /// </summary>
    private void SetPageIndex(int index, bool isProgress = true)
    {
        currentPageIndex = index;
        if (OnPageChanged != null)
        {
            OnPageChanged(index);
        }
        if (isProgress)
        {
            // OnEndDrag relies on this line to clear isDrag, since it never clears it itself.
            isDrag = false;
            startTime = 0;
            stopMove = false;
        }
    }
    #endregion
    #region 接口调用
    /// <summary>
    /// Pauses the glide in LateUpdate and records the starting position that GetIndex compares
    /// against.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;//开始拖拽
        startDragHorizontal = rect.horizontalNormalizedPosition;
    }

    /// <summary>
    /// Snaps to the nearest page, judged with sensitivity, and starts a glide. posList must already
    /// be filled by InitPos.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        int index = GetIndex();
        SetPageIndex(index);
        targethorizontal = posList[index];

    }

	/// <summary>
	/// Scales the current page and its neighbours by pageScale + cos(d × scaleLerp) × (1 -
	/// pageScale), with d clamped to ±interval. With pageScale 0.8: d = 0 gives 1, d = interval/2
	/// gives 0.941, d ≥ interval gives 0.8. LateUpdate also calls this with null during glides,
	/// which pick the nearest page with no drag to amplify.
	/// </summary>
	public void OnDrag(PointerEventData eventData) {
		if (!isPageScale || usedList.Count <= 1) {
			return;
		}

		if (eventData == null) {
			startDragHorizontal = rect.horizontalNormalizedPosition;
		}
		int index = GetIndex();
		
		var curPage = usedList[index];
		var prevPage = index > 0 ? usedList[index - 1] : null;
		var nextPage = index < usedList.Count - 1 ? usedList[index + 1] : null;

		float curPos = posList[index];
		// -1 marks a missing neighbour; the value is never used because that neighbour's page is
		// null.
		float prevPos = index > 0 ? posList[index - 1] : -1f;
		float nextPos = index < posList.Count - 1 ? posList[index + 1] : -1f;

		float curHorizontal = rect.horizontalNormalizedPosition;
		curPos -= curHorizontal;
		var dir = curPos > 0 ? 1 : -1;
		// Clamping keeps the cos argument within ±π/2, so the scale never drops below pageScale.
		curPos = Mathf.Abs(curPos) > interval ? dir * interval : curPos;
		var s = Mathf.Cos(curPos * scaleLerp);
		s = pageScale + s * (1 - pageScale);
		curPage.transform.localScale = new Vector3(s, s, 1);

		if (prevPage) {
			prevPos -= curHorizontal;
			dir = prevPos > 0 ? 1 : -1;
			prevPos = Mathf.Abs(prevPos) > interval ? dir * interval : prevPos;
			s = Mathf.Cos(prevPos * scaleLerp);
			s = pageScale + s * (1 - pageScale);
			prevPage.transform.localScale = new Vector3(s, s, 1);
		}

		if (nextPage) {
			nextPos -= curHorizontal;
			dir = nextPos > 0 ? 1 : -1;
			nextPos = Mathf.Abs(nextPos) > interval ? dir * interval : nextPos;
			s = Mathf.Cos(nextPos * scaleLerp);
			s = pageScale + s * (1 - pageScale);
			nextPage.transform.localScale = new Vector3(s, s, 1);
		}
	}
	/// <summary>
	/// Declared after it is used, but field initializers run before InitPos, so scaleLerp always
	/// sees π/2.
	/// </summary>
	float halfPi = Mathf.PI / 2;

    /// <summary>
    /// 获取当前页码(下标)
    /// </summary>
    /// <returns></returns>
    private int GetIndex()
    {
        float tempHorizontal = rect.horizontalNormalizedPosition;
        //通过监听的滑动位置百分比，通过该百分比与设计的滑动百分比位置计算(页码位置)
        tempHorizontal += (tempHorizontal - startDragHorizontal) * sensitivity;
        tempHorizontal = tempHorizontal < 1 ? tempHorizontal : 1;
        tempHorizontal = tempHorizontal > 0 ? tempHorizontal : 0;
        int index = 0;
        float offset = Mathf.Abs(posList[index] - tempHorizontal);

        // On a tie the lower index wins, because only a strictly smaller distance replaces it.
        for (int i = 1; i < posList.Count; i++)
        {
            float temp = Mathf.Abs(posList[i] - tempHorizontal);
            if (temp < offset)
            {
                index = i;
                offset = temp;
            }
        }
        return index;
    }
    #endregion
    /// <summary>
    /// Returns the live list, which Init clears and refills.
    /// </summary>
    public List<GameObject> GetPages()
    {
        return usedList;
    }
    public GameObject GetPage(int index)
    {
        return usedList[index];
    }

    /// <summary>
    /// 添加页签切换监听
    /// </summary>
    public void AddPageChangedEvent(UnityAction<int> onPageChanged)
    {
        OnPageChanged += onPageChanged;
    }

    /// <summary>
    /// 移除页签切换监听
    /// </summary>
    public void RemovePageChangedEvent(UnityAction<int> onPageChanged)
    {
        OnPageChanged -= onPageChanged;
    }

    /// <summary>
    /// Marker component that PopPage puts on every page to hold its page index.
    /// </summary>
    public class KPageData : MonoBehaviour
    {
        public int index;
    }
}
