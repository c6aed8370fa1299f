/*
 * Gives a UI window gamepad and keyboard navigation. It gathers the window's Selectables into
 * CacheData entries, computes explicit up, down, left and right neighbours from their on-screen
 * rectangles, and moves a highlight over whatever is selected. Each scroll view found under the
 * window gets its own nested JoystickControlUI whose parent is the window's controller, so a root
 * and its nested controllers hand focus back and forth. The manager's Current decides which
 * instance runs the periodic refresh and receives move events. CollectionDirty starts frame
 * counters that FixedUpdate uses to recount and relink later, and highlight requests are queued in
 * static fields and applied in LateUpdate a few frames later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Sirenix.OdinInspector;
using XLua;

/// <summary>
/// A root controller sits on a window; nested controllers are added at runtime on scroll views and
/// point back to it through parent. History of selected objects lives per instance in selectStack,
/// while the history of controllers is kept only on the root in joystickControlUIStack.
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class JoystickControlUI : MonoBehaviour
{
    #region 操作窗口沿用老窗口ScrollView判断的代码
    /// <summary>
    /// Per-Selectable snapshot stored as a struct, so copies in dic and in Refresh's working array
    /// are independent values, though their ratio field still refers to the same float array.
    /// </summary>
    public struct CacheData
    {
        public Selectable selectable;
        public RectTransform rectTransform;
        public CustomNavigation customNavigation;

        /// <summary>
        /// Large starting value so that the first eligible candidate found in Refresh, with any
        /// smaller squared distance, replaces the placeholder.
        /// </summary>
        public float distance;
        /// <summary>
        /// Filled by Ratio with the overlap shares of a candidate against the current element; see
        /// Ratio for the meaning of the three slots.
        /// </summary>
        public float[] ratio;
        public string type;

        /// <summary>
        /// Refresh calls this with two nulls to build empty per-direction slots; in that case
        /// customNavigation is null and type stays empty, so such a slot is never active.
        /// </summary>
        public CacheData(Selectable selectable, RectTransform rectTransform)
        {
            this.selectable = selectable;
            this.rectTransform = rectTransform;
            customNavigation = rectTransform?.GetComponent<CustomNavigation>();
            distance = 1000000f;
            ratio = new float[3];
            type = "";

            if (rectTransform)
            {
                // ScrollRect is tried first and LoopScrollRect only when it is absent, so one
                // Component variable covers both kinds of scroll view.
                Component scrollRect = rectTransform.GetComponent<ScrollRect>();

                if (scrollRect == null) scrollRect = rectTransform.GetComponent<LoopScrollRect>();

                // The checks run in a fixed order and the first match wins, so an object carrying
                // both a Button and a ScrollRect is typed "Button".
                if (rectTransform.GetComponent<Button>()) type = "Button";
                else if (rectTransform.GetComponent<Slider>()) type = "Slider";
                else if (rectTransform.GetComponent<Toggle>()) type = "Toggle";
                else if (rectTransform.GetComponent<Dropdown>()) type = "Dropdown";
                else if (rectTransform.GetComponent<InputField>()) type = "InputField";
                else if (scrollRect) type = "ScrollRect";
            }
        }

        /// <summary>
        /// True only for the six known types, when the object is active in the hierarchy and the
        /// component is enabled; Slider and Toggle must also be interactable while the other types
        /// count even when not interactable, and an attached CustomNavigation must have
        /// isNavigation set. An empty type always yields false.
        /// </summary>
        public bool IsActive()
        {
            if (type == "Button" || type == "Dropdown" || type == "Toggle" || type == "Slider" || type == "ScrollRect" || type == "InputField")
                if (selectable.gameObject.activeInHierarchy && selectable.enabled)
                    if (type != "Slider" || selectable.interactable)
                        if (type != "Toggle" || selectable.interactable)
                            if (customNavigation == null || customNavigation.isNavigation)
                                return true;
            return false;
        }

        /// <summary>
        /// Returns the CustomNavigation target for one direction, but only when that direction's
        /// cached entry (cdup, cddown, cdleft, cdright) reports IsActive; otherwise, and when there
        /// is no CustomNavigation, it returns null so Refresh falls back to geometric search.
        /// </summary>
        public Selectable GetCustomNavigation(MoveDirection dir)
        {
            if (customNavigation == null) return null;
            Selectable s = null;
            switch (dir)
            {
                case MoveDirection.Up:
                    s = customNavigation.cdup.IsActive() ? customNavigation.up : null;
                    break;
                case MoveDirection.Down:
                    s = customNavigation.cddown.IsActive() ? customNavigation.down : null;
                    break;
                case MoveDirection.Left:
                    s = customNavigation.cdleft.IsActive() ? customNavigation.left : null;
                    break;
                case MoveDirection.Right:
                    s = customNavigation.cdright.IsActive() ? customNavigation.right : null;
                    break;
            }
            return s;
        }
    }

    /// <summary>
    /// Set to "ScrollRect" on controllers that AddSelectable creates for scroll views; a root
    /// controller keeps the empty string.
    /// </summary>
    private string type = "";
    /// <summary>
    /// Every collected Selectable keyed by its Transform. Entries are never dropped when objects
    /// deactivate; IsActive filters them instead, and only destroyed keys (pruned in Refresh) or
    /// _DestoryFromParent remove them.
    /// </summary>
    private Dictionary<Transform, CacheData> dic = new Dictionary<Transform, CacheData>();

    [SerializeField]
    [ShowInInspector]
    private List<GameObject> firstSelectable = new List<GameObject>();

    private List<CacheData> firstSelectableCD = new List<CacheData>();
    /// <summary>
    /// Filled on the controller that collects a scroll view, mapping that scroll view object to its
    /// nested controller; GetJoystickControllUI and FixedUpdate walk it.
    /// </summary>
    public Dictionary<GameObject, JoystickControlUI> insideControllUI = new Dictionary<GameObject, JoystickControlUI>();
    [ShowInInspector]
    [SerializeField]
    private bool selectUIMask = true;

    /// <summary>
    /// When assigned in the inspector, Awake skips collection and InitParentWindow later swaps this
    /// for the scene object named "UI" plus its name.
    /// </summary>
    public GameObject parentWindow;
    /// <summary>
    /// Null for a root controller. Nested controllers get it in AddSelectable, and windows with
    /// parentWindow get it in InitParentWindow; most methods forward to or compare against it.
    /// </summary>
    private JoystickControlUI parent = null;

    [ShowInInspector]
    private GameObject m_currentSelectGameObject = null;
    public GameObject lastSelectGameObject = null;

    /// <summary>
    /// Most-recent-last history of selected objects, capped at 10 by PushSelectStack, used to
    /// recover a selection when the stored one becomes inactive.
    /// </summary>
    private List<GameObject> selectStack = new List<GameObject>();

    /// <summary>
    /// This controller's own instance of the highlight prefab, created in Start and parented under
    /// this window or its scroll viewport.
    /// </summary>
    private GameObject selectUI = null;
    /// <summary>
    /// Static list of every controller's highlight so YieldEnableSelectUI can hide all of them
    /// before showing one.
    /// </summary>
    private static List<GameObject> selectUIList = new List<GameObject>();
    private bool firstEnableWindow = false;
    private bool isPlayAnimation = false;
    private int oldCount = 0;
    /// <summary>
    /// These statics remember the highlight last shown, whether it was enabled and its target, so
    /// repeated requests for the same pair return early and OnEnable can restore the state after an
    /// animation.
    /// </summary>
    private static GameObject curSelectUI = null;
    private static bool curSelectUIEnable = false;
    private static GameObject curGo = null;
    private Coroutine coroutine = null;
    private RectTransform selectUIPosRt = null;

    /// <summary>
    /// Shared across all controllers: MoveEvent's Began sets it and MouseDown clears it, and while
    /// it is false SetSelectedGameObject only clears a Dropdown selection.
    /// </summary>
    private static bool IsKeyMove { get; set; }
    private EventSystem eventSystem => JoystickControlUIManager.Instance.EventSystem;

    public GameObject currentSelectGameObject
    {
        get
        {
            // The stored object is returned as is when it is null, or active and not itself a
            // controller; otherwise the stack is scanned from newest to oldest for the first
            // active non-controller entry. If none matches, the loop leaves go at the oldest
            // entry, or null when the stack is empty.
            if (!m_currentSelectGameObject || (m_currentSelectGameObject.activeInHierarchy && !m_currentSelectGameObject.GetComponent<JoystickControlUI>())) return m_currentSelectGameObject;
            else
            {
                GameObject go = null;
                for (int i = selectStack.Count - 1; i >= 0; i--)
                {
                    go = selectStack[i];
                    if (go && go.activeInHierarchy && !go.GetComponent<JoystickControlUI>())
                    {
                        break;
                    }
                }
                m_currentSelectGameObject = go != null ? go : null;
            }
            return m_currentSelectGameObject;
        }
        set
        {
            // Every assignment, including null from OnDisable, is pushed so the history tracks the
            // selection.
            m_currentSelectGameObject = value;
            PushSelectStack(value);
        }
    }

    public GameObject LastSelectGameObject
    {
        get
        {
            // Reading currentSelectGameObject first can rewrite the backing field from the stack,
            // so current is resolved before the scan looks for the newest non-null entry that
            // differs from it.
            GameObject current = currentSelectGameObject;
            GameObject select = null;
            for (int i = selectStack.Count - 1; i >= 0; i--)
            {
                select = selectStack[i];
                if (select != null && select != current)
                {
                    return select;
                }
            }
            return null;
        }
    }

    private void PushSelectStack(GameObject go)
    {
        // The oldest entry is dropped before the duplicate test, so with 10 entries pushing the
        // same object as the top leaves 9; a different object leaves 10. Consecutive duplicates
        // are never stored, but null is stored like any other value.
        if (selectStack.Count >= 10) selectStack.RemoveAt(0);
        if (selectStack.Count == 0 || selectStack[selectStack.Count - 1] != go)
        {
            selectStack.Add(go);
        }
    }

    /// <summary>
    /// Removes the top entry and sets the backing field directly to the new top, bypassing the
    /// setter so nothing is pushed again.
    /// </summary>
    private void PopSelectStack()
    {
        if (selectStack.Count > 0)
        {
            selectStack.RemoveAt(selectStack.Count - 1);
            m_currentSelectGameObject = (selectStack.Count == 0 ? null : selectStack[selectStack.Count - 1]);
        }
    }

    /// <summary>
    /// Nested controllers forward to their parent, so controller history exists only on the root;
    /// it keeps the same cap of 10 and the same rule against consecutive duplicates.
    /// </summary>
    public void PushSelectStack(JoystickControlUI ui)
    {
        if (parent)
        {
            parent.PushSelectStack(ui);
            return;
        }
        if (joystickControlUIStack.Count >= 10) joystickControlUIStack.RemoveAt(0);
        if (joystickControlUIStack.Count == 0 || joystickControlUIStack[joystickControlUIStack.Count - 1] != ui)
        {
            joystickControlUIStack.Add(ui);
        }
    }

    private List<JoystickControlUI> joystickControlUIStack = new List<JoystickControlUI>();

    /// <summary>
    /// Walks joystickControlUIStack downward from index and returns the first controller that is
    /// active in the hierarchy and either is a root or has active selectables. Index 0 or below
    /// always means this root rather than the stack's first element, and the search ends there. The
    /// index is left at the slot where the match was found.
    /// </summary>
    private JoystickControlUI LastJoystickControlUIIndex(ref int index)
    {
        // Example: stack [A, B, C], C inactive and B active with three active selectables. Index 2
        // fails on C, index 1 returns B and leaves index at 1.
        JoystickControlUI jc = index <= 0 ? this : joystickControlUIStack[index];

        if (jc.gameObject.activeInHierarchy)
        {
            if (jc.parent == null || jc.selectableActiveCount > 0)
            {
                return jc;
            }
        }

        if (index <= 0) { return this; }
        index -= 1;
        return LastJoystickControlUIIndex(ref index);
    }

    public JoystickControlUI LastJoystickControlUI(bool isRemove = true)
    {
        if (parent) { return parent.LastJoystickControlUI(isRemove); }

        // An empty stack starts at 0, which resolves straight to this root.
        int index = joystickControlUIStack.Count == 0 ? 0 : joystickControlUIStack.Count - 1;
        JoystickControlUI lastJoystickUI = LastJoystickControlUIIndex(ref index);
        // Everything from the found slot upward is removed, including the returned controller; in
        // the [A, B, C] example RemoveRange(1, 2) drops both B and C and keeps A.
        if (isRemove && joystickControlUIStack.Count > 0) joystickControlUIStack.RemoveRange(index, joystickControlUIStack.Count - index);
        return lastJoystickUI;
    }

    /// <summary>
    /// The lookup and registration run only once, while parent is unset: this window's subtree is
    /// added to the found parent's dic through InitSelectable. Every call, including later ones,
    /// then makes the parent the manager's Current.
    /// </summary>
    public void InitParentWindow()
    {
        if (parent == null)
        {
            parentWindow = GameObject.Find("UI" + parentWindow.name);
            parent = parentWindow.GetComponent<JoystickControlUI>();
            parent.InitSelectable(transform);
        }
        JoystickControlUIManager.Instance.Current = parent;
    }

    /// <summary>
    /// Only a window with neither parent nor parentWindow can hold the first-enable flag; for the
    /// others the getter and setter both force it to false.
    /// </summary>
    private bool FirstEnableWindow
    {
        get
        {
            if (parent != null || parentWindow != null)
            {
                firstEnableWindow = false;
            }
            return firstEnableWindow;
        }
        set
        {
            if (parent != null || parentWindow != null)
            {
                firstEnableWindow = false;
                return;
            }
            firstEnableWindow = value;
        }
    }

    /// <summary>
    /// Marks the window as freshly shown and schedules a recount and refresh. With an Animator, the
    /// refresh is delayed until the opening animation ends. isPlayAnimation keeps the highlight
    /// hidden meanwhile, and the last highlight state is then restored and repositioned.
    /// </summary>
    public void OnEnable()
    {
        FirstEnableWindow = true;
        CollectionDirty();

        Animator ani = GetComponent<Animator>();
        if (ani != null)
        {
            isPlayAnimation = true;
            StartCoroutine(YieldAniFinish
            (
                ani,
                new UnityEngine.Events.UnityAction(() =>
                {
                    Refresh();
                    isPlayAnimation = false;
                    if (curSelectUI != null)
                    {
                        curSelectUI.SetActive(curSelectUIEnable);
                        UpdateSelectUIPos();
                    }
                })
            ));
        }
    }

    /// <summary>
    /// The first yield skips a frame so the animator has entered its new state before layer 0's
    /// normalizedTime is read. The action runs once that value passes 1, after the first full play
    /// of the state; if it never passes 1, the action never runs.
    /// </summary>
    public IEnumerator YieldAniFinish(Animator ani, UnityEngine.Events.UnityAction action)
    {
        yield return null;
        yield return new WaitUntil(() => ani.GetCurrentAnimatorStateInfo(0).normalizedTime > 1);
        action.Invoke();
    }

    public void OnDisable()
    {
        // Clearing through the property pushes null onto selectStack, and the zero count makes the
        // parent's Refresh skip this controller as a navigation target.
        currentSelectGameObject = null;
        lastSelectGameObject = null;
        selectableActiveCount = 0;
        if (!JoystickControlUIManager.Instance.IsActiveJoystickControl) return;
        // 修改手感 关闭上层操作窗口时 焦点直接转到下层
        if (parent && parent.gameObject.activeInHierarchy)
        {
            // The parent is relinked first so that the controller found next, and its selection,
            // use neighbours that no longer include this one.
            parent.Refresh();
            JoystickControlUIManager.Instance.Current = LastJoystickControlUI();
            JoystickControlUIManager.Instance.Current.SetSelectedGameObject();
        }
    }

    /// <summary>
    /// Recursively removes the given transform and all its descendants from dic, so a destroyed
    /// nested subtree leaves no entries in its parent.
    /// </summary>
    private void _DestoryFromParent(Transform trans)
    {
        if (dic.ContainsKey(trans)) dic.Remove(trans);
        for (int i = 0; i < trans.childCount; i++) _DestoryFromParent(trans.GetChild(i));
    }

    /// <summary>
    /// Removes this controller's highlight from the static list and unregisters it and its subtree
    /// from the parent.
    /// </summary>
    private void OnDestroy()
    {
        selectUIList.Remove(selectUI);
        if (parent)
        {
            if (parent.insideControllUI.ContainsKey(gameObject)) parent.insideControllUI.Remove(gameObject);
            parent._DestoryFromParent(transform);
        }
    }

    /// <summary>
    /// Windows that name a parentWindow do not collect their own Selectables; InitParentWindow adds
    /// them to the parent instead. dic is cleared before a root collects its own subtree.
    /// </summary>
    private void Awake()
    {
        if (parentWindow) return;
        dic.Clear();
        InitSelectable(transform);
    }

    private ScrollViewLocate locate = new ScrollViewLocate();

    /// <summary>
    /// locate reads scroll components from this object, which for a nested controller is the scroll
    /// view itself. The highlight prefab is instantiated once per controller with a Canvas whose
    /// overrideSorting lets its sortingOrder lift it above the target.
    /// </summary>
    private void Start()
    {
        locate.Init(transform);
        if (selectUI == null)
        {
            selectUI = AssetBundles.AssetBundleManager.Instance.LoadAsset("ui/prefabs/selectui/SelectUI.prefab", typeof(GameObject)) as GameObject;
            selectUI = Instantiate(selectUI);
            if (selectUI.GetComponent<Canvas>() == null) { selectUI.AddComponent<Canvas>().overrideSorting = true; }
            selectUI.transform.SetParent(transform, false);
            selectUI.SetActive(false);
            selectUIList.Add(selectUI);
        }
        if (locate.lpscrollRect)
        {
            // Loop scroll views reuse cell objects, so each time a cell is filled the event
            // triggers inside it are re-run through their OnEnable.
            locate.lpscrollRect.dataSource.GetCellCallback += (trans, index) =>
            {
                foreach (var trigger in trans.GetComponentsInChildren<JoystickControlEventTriggr>())
                {
                    trigger.OnEnable();
                }
            };
            // A full data reinitialisation changes which cells exist, so the window is marked for
            // another recount and relink.
            locate.lpscrollRect.dataSource.InitCallback += () =>
            {
                CollectionDirty();
            };
        }
    }

    /// <summary>
    /// Dead zone as a fraction of the source element's size: a candidate counts as above or below
    /// only if its centre is more than 10% of the source's height away, for example more than 5
    /// units for a height of 50.
    /// </summary>
    private const float rate = 0.1f;

    /// <summary>
    /// Registers one transform unless it is this controller's own or already known. A scroll view
    /// not directly under a Dropdown gets a Selectable and a nested controller, and returns true so
    /// InitSelectable does not descend into its content. A Dropdown's scroll view only gets a
    /// KScrollViewLocate and returns false, so its items are collected here.
    /// </summary>
    private bool AddSelectable(Transform trans)
    {
        if (trans != transform && !dic.ContainsKey(trans))
        {
            Component scrollRect = trans.GetComponent<ScrollRect>();
            if (scrollRect == null) scrollRect = trans.GetComponent<LoopScrollRect>();

            if (scrollRect)
            {
                if (trans.parent.GetComponent<Dropdown>() == null)
                {
                    STUtils.AddSingleComponent<Selectable>(scrollRect.gameObject);
                }
                STUtils.AddSingleComponent<KScrollViewLocate>(scrollRect.gameObject);
            }

            var selectable = trans.GetComponent<Selectable>();
            if (selectable != null)
            {
                // The scroll view's Selectable, added just above, is registered too, so the scroll
                // view itself becomes a navigation target in this controller's graph.
                CacheData cd = new CacheData(selectable, trans as RectTransform);
                dic[trans] = cd;

                if (firstSelectable.Contains(cd.rectTransform.gameObject) && !firstSelectableCD.Contains(cd))
                {
                    // The insertion index is clamped to the current length to keep relative order
                    // without gaps. Example: with firstSelectable [X, Y, Z] discovered as Z, X, Y,
                    // the inserts at 0, 0 and 1 give [X, Y, Z].
                    int index = firstSelectable.IndexOf(cd.rectTransform.gameObject);
                    index = index >= firstSelectableCD.Count ? firstSelectableCD.Count : index;
                    firstSelectableCD.Insert(index, cd);
                }

                // The trigger receives this entry and controller and routes submit and select
                // events back to OnSubmitDelegate and OnSelectDelegate.
                var evTriggr = STUtils.AddSingleComponent<JoystickControlEventTriggr>(selectable.gameObject);
                evTriggr.cacheData = cd;
                evTriggr.joystickControllUI = this;
                evTriggr.OnSubmitDelegate = OnSubmitDelegate;
                evTriggr.OnSelectDelegate = OnSelectDelegate;
            }

            if (scrollRect != null && trans.parent.GetComponent<Dropdown>() == null)
            {
                insideControllUI[scrollRect.gameObject] = STUtils.AddSingleComponent<JoystickControlUI>(scrollRect.gameObject);
                insideControllUI[scrollRect.gameObject].type = "ScrollRect";
                insideControllUI[scrollRect.gameObject].parent = this;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Depth-first walk that stops below any node for which AddSelectable created a nested
    /// controller.
    /// </summary>
    private void InitSelectable(Transform trans)
    {
        if (AddSelectable(trans)) return;
        for (int i = 0; i < trans.childCount; i++)
        {
            InitSelectable(trans.GetChild(i));
        }
    }

    /// <summary>
    /// Linear scan over dic comparing each entry's Selectable object.
    /// </summary>
    private bool IsSelectable(GameObject go)
    {
        foreach (var item in dic)
        {
            if (go == item.Value.selectable.gameObject)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Walks up from t toward this controller. It returns this on reaching its own transform when
    /// this is a root or has active selectables, and returns null when it meets any other
    /// controller first or runs out of ancestors. A nested controller with no active selectables is
    /// treated as a boundary.
    /// </summary>
    private JoystickControlUI _GetJoystickControllUI(Transform t)
    {
        if (t == null) return null;
        if (t == transform)
        {
            if (parent == null || selectableActiveCount > 0)
            {
                return this;
            }
        }
        if (t.GetComponent<JoystickControlUI>()) return null;
        else return _GetJoystickControllUI(t.parent);
    }

    private JoystickControlUI GetJoystickControllUI(GameObject go)
    {
        // Without a target object, the current controller is kept.
        if (go == null) return JoystickControlUIManager.Instance.Current;

        JoystickControlUI jc = this;
        // The search always starts from the root: nested controllers are tried before the root,
        // because walking up from an object inside a scroll view stops at the nested controller
        // and would fail for the root.
        Dictionary<GameObject, JoystickControlUI> ic = insideControllUI;
        if (parent != null)
        {
            ic = parent.insideControllUI;
            jc = parent;
        }

        foreach (var ctrlUI in ic)
        {
            if (ctrlUI.Value._GetJoystickControllUI(go.transform)) return ctrlUI.Value;
        }

        if (jc._GetJoystickControllUI(go.transform)) return jc;

        return JoystickControlUIManager.Instance.Current;
    }

    /// <summary>
    /// -1 means idle; CollectionDirty sets 0, and FixedUpdate counts up from there before acting.
    /// </summary>
    private int upTime = -1;
    private int computeSelectableCountTime = -1;

    public void CollectionDirty()
    {
        upTime = 0;
        computeSelectableCountTime = 0;
    }

    private bool ComputeSelectableCount()
    {
        // Root controllers report no change, which also guarantees parent is non-null wherever
        // FixedUpdate acts on a true result.
        if (parent == null) { return false; }

        oldCount = selectableActiveCount;
        selectableActiveCount = 0;
        foreach (var item in dic)
        {
            if (item.Value.IsActive())
            {
                selectableActiveCount++;
            }
        }

        // True only when the active count differs from the previous count, so an unchanged window
        // does not trigger a parent relink.
        return oldCount == selectableActiveCount ? false : true;
    }

    /// <summary>
    /// 是否为顶层操作窗口
    /// </summary>
    /// <returns></returns>
    public bool IsTopWindow(JoystickControlUI jc)
    {
        if (jc.parent != null)
        {
            return IsTopWindow(jc.parent);
        }
        return JoystickControlUIManager.Instance.IsTopWindow(jc);
    }

    private void FixedUpdate()
    {
        if (!JoystickControlUIManager.Instance.IsActiveJoystickControl) return;

        if (computeSelectableCountTime >= 0)
        {
            // The post-increment compares the old value, so starting from 0 the recount runs on
            // the twelfth FixedUpdate, when the counter reads 11. This part runs on every
            // controller, not only the current one.
            if (computeSelectableCountTime++ > 10)
            {
                computeSelectableCountTime = -1;
                if (ComputeSelectableCount())
                {
                    parent.Refresh();
                    // When a nested view has just become empty while its root window is on top,
                    // focus moves to the newest live controller in the root's history and a
                    // selection is restored there.
                    if (selectableActiveCount == 0 && IsTopWindow(LastJoystickControlUI(false)))
                    {
                        JoystickControlUIManager.Instance.Current = LastJoystickControlUI();
                        JoystickControlUIManager.Instance.Current.SetSelectedGameObject();
                    }
                }
            }
        }

        // From here on only the manager's Current controller does anything.
        if (JoystickControlUIManager.Instance.Current != this) return;

        if (upTime >= 0)
        {
            if (upTime++ > 10)
            {
                upTime = -1;
                // Nested views are relinked before the owning window so their own neighbours are
                // set before selection is restored below.
                foreach (var item in insideControllUI)
                {
                    if (item.Value.gameObject.activeInHierarchy)
                    {
                        item.Value.Refresh();
                    }
                }
                Refresh();
                // Passes whether the event system already has a selection, which decides whether
                // SetSelectedGameObject actively selects a fallback.
                SetSelectedGameObject(eventSystem.currentSelectedGameObject != null);
            }
        }
    }

    private BaseEventData GetBaseEventData()
    {
        // Event data whose selectedObject is the resolved current selection, used when the event
        // system is told to select something new.
        return new BaseEventData(eventSystem) { selectedObject = currentSelectGameObject };
    }

    /// <summary>
    /// The pending highlight request is static, so only the latest EnableSelectUI call from any
    /// controller is applied.
    /// </summary>
    private static bool isEnableSelectUI = false;
    private static bool pendingEnable;
    private static GameObject pendingGo = null;
    private GameObject selectGo = null;
    /// <summary>
    /// Incremented by every active controller's LateUpdate, so with several controllers the
    /// three-frame delay elapses sooner in frames.
    /// </summary>
    private static int frame = 0;
    private int selectableActiveCount = 0;

    /// <summary>
    /// Only queues the request and resets the delay; LateUpdate applies it. The controller whose
    /// LateUpdate pushes frame past 2 carries it out with its own highlight and scroll data.
    /// </summary>
    public void EnableSelectUI(bool enable, GameObject go = null)
    {
        isEnableSelectUI = true;
        pendingEnable = enable;
        pendingGo = go;
        frame = 0;
    }

    public void YieldEnableSelectUI(bool enable, GameObject go = null)
    {
        // A disable request forgets the cached pair so a later enable is never skipped as a
        // repeat.
        if (!enable)
        {
            curSelectUI = null;
            curGo = null;
        }
        // Repeating the same highlight and target does nothing, which avoids re-parenting and
        // repositioning every frame.
        if (curSelectUI == selectUI && curGo == go) { return; }

        foreach (var item in selectUIList)
        {
            item.SetActive(false);
        }

        selectUIPosRt = null;

        if (go != null)
        {
            curSelectUIEnable = enable;
            if (selectUI != null && selectUI.activeSelf != enable)
            {
                // During an opening animation the highlight stays hidden, but curSelectUIEnable
                // records the request so OnEnable's callback can show it afterwards. Inside a
                // located scroll view overrideSorting is turned off.
                selectUI.SetActive(enable && !isPlayAnimation);
                if (locate.scrollViewLocate) { selectUI.GetComponent<Canvas>().overrideSorting = false; }
            }
            RectTransform parent = transform as RectTransform;
            selectUIPosRt = go.transform as RectTransform;
            // With selectUIMask set, the highlight is parented to the scroll viewport so the
            // viewport's clipping applies to it like the items; the local named parent shadows the
            // field.
            if (locate.scrollViewLocate && selectUIMask) { parent = locate.scrollViewport; }
            selectUI.transform.SetParent(parent, false);
            selectUI.transform.localScale = Vector3.one;
            Rect r = selectUIPosRt.WorldRect();
            // The highlight is centred on the target's world rectangle, then its local z is zeroed
            // so parent depth does not offset it.
            selectUI.transform.position = new Vector3(r.center.x, r.center.y, 0);
            selectUI.transform.localPosition = new Vector3(selectUI.transform.localPosition.x, selectUI.transform.localPosition.y, 0);
            // The highlight renders five sorting orders above the Canvas holding the target.
            selectUI.GetComponent<Canvas>().sortingOrder = UGUIUtils.GetGameObjectCanvas(go.transform).sortingOrder + 5;
        }
        else
        {
            // With no target, the highlight is hidden only if nothing is selected, and an empty
            // firstSelectedGameObject is seeded from the current selection.
            if (eventSystem.currentSelectedGameObject == null && selectUI != null && selectUI.activeSelf)
            {
                selectUI.SetActive(false);
            }
            if (!eventSystem.firstSelectedGameObject)
            {
                eventSystem.firstSelectedGameObject = currentSelectGameObject;
            }
        }

        curSelectUI = selectUI;
        curGo = go;
    }

    /// <summary>
    /// Keeps the highlight on its target while content scrolls; only the current controller moves
    /// its highlight.
    /// </summary>
    private void UpdateSelectUIPos()
    {
        if (selectUIPosRt == null || JoystickControlUIManager.Instance.Current != this) { return; }
        Rect r = selectUIPosRt.WorldRect();
        selectUI.transform.position = new Vector3(r.center.x, r.center.y, 0);
        selectUI.transform.localPosition = new Vector3(selectUI.transform.localPosition.x, selectUI.transform.localPosition.y, 0);
    }

    private void LateUpdate()
    {
        if (isEnableSelectUI)
        {
            if (++frame > 2)
            {
                // Runs after frame exceeds 2, so with one controller the request is applied on the
                // third LateUpdate after EnableSelectUI.
                YieldEnableSelectUI(pendingEnable, pendingGo);
                isEnableSelectUI = false;
                pendingGo = null;
            }
        }

        // Only controllers inside a scroll view need to follow a moving target each frame.
        if (locate.scrollViewLocate == null) { return; }
        UpdateSelectUIPos();
    }

    /// <summary>
    /// Submitting a non-interactable Button that is the current selection hands it back to the
    /// event system as selected.
    /// </summary>
    private void OnSubmitDelegate(GameObject go)
    {
        if (go.GetComponent<Button>() && !go.GetComponent<Button>().interactable && currentSelectGameObject == go)
        {
            eventSystem.SetSelectedGameObject(go);
        }
    }

    private void OnSelectDelegate(GameObject go)
    {
        // Any mouse button pressed or released this frame cancels the handler, so mouse clicks
        // neither show the highlight nor scroll the view.
        if (!JoystickControlUIManager.Instance.IsActive || !JoystickControlUIManager.Instance.IsActiveJoystickControl || Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2) || Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2)) return;
        EnableSelectUI(true, go);
        locate.LocateTo(go);
        // The previous selection is kept in selectGo for MoveEvent's exit logic before the event
        // system's selection becomes current.
        selectGo = currentSelectGameObject;
        currentSelectGameObject = eventSystem.currentSelectedGameObject;
    }

    /// <summary>
    /// Leaves key mode, exits joystick control through the manager and queues hiding the highlight.
    /// </summary>
    public void MouseDown()
    {
        IsKeyMove = false;
        JoystickControlUIManager.Instance.ExitControlUI();
        EnableSelectUI(false, null);
    }

    /// <summary>
    /// Returns the nearest object carrying a Selectable from t upward, stopping with null at this
    /// controller's own transform or above the root.
    /// </summary>
    private GameObject GetOwnSelectable(Transform t)
    {
        if (t == null || t == transform) { return null; }
        if (t.GetComponent<Selectable>()) { return t.gameObject; }
        return GetOwnSelectable(t.parent);
    }

    public void MouseDownEvent(InputModuleBase.InputState state, GameObject go)
    {
        // A press makes the controller that owns the clicked object current; any other state lets
        // that controller switch to mouse mode.
        if (state == InputModuleBase.InputState.Began)
        {
            JoystickControlUIManager.Instance.Current = GetJoystickControllUI(go);
        }
        else
        {
            JoystickControlUIManager.Instance.Current.MouseDown();
        }
    }

    public void MoveEvent(InputModuleBase.InputState state, MoveDirection dir, GameObject lastSelectGo)
    {
        if (state == InputModuleBase.InputState.Began)
        {
            selectGo = null;
            IsKeyMove = true;
            // At the start of a move, the event system's fallback is seeded with the current
            // selection, or with the nearest or preferred item when there is none.
            if (currentSelectGameObject == null)
            {
                eventSystem.firstSelectedGameObject = GetScrollRectCenterGo();
            }
            else
            {
                eventSystem.firstSelectedGameObject = currentSelectGameObject;
            }
        }
        else if (state == InputModuleBase.InputState.End)
        {
            // By End the event system has already moved the selection, so the rest of the method
            // reacts to where it went.
            if (eventSystem.currentSelectedGameObject == null) return;

            if (selectGo == null) selectGo = currentSelectGameObject;

            // Landing on a scroll view means focus enters a nested controller. Its object is
            // popped from this history, it becomes Current, and its own selection is cleared so
            // SetSelectedGameObject picks its starting item.
            if (eventSystem.currentSelectedGameObject.GetComponent<JoystickControlUI>())
            {
                PopSelectStack();

                JoystickControlUIManager.Instance.Current = eventSystem.currentSelectedGameObject.GetComponent<JoystickControlUI>();
                JoystickControlUIManager.Instance.Current.currentSelectGameObject = null;
                JoystickControlUIManager.Instance.Current.SetSelectedGameObject(true);
            }
            else
            {
                lastSelectGameObject = lastSelectGo;
                if (currentSelectGameObject == null)
                {
                    return;
                }
            }

            // For a nested controller, leaving the scroll view is decided from the item the move
            // started on.
            if (parent && selectGo)
            {
                Selectable select = selectGo.GetComponent<Selectable>();
                Selectable self = GetComponent<Selectable>();

                switch (dir)
                {
                    case MoveDirection.Up:
                        // If the inner item had its own neighbour in that direction, the move
                        // stays inside and select becomes null. Otherwise the scroll view's
                        // neighbour in the parent's graph is used; each direction below follows
                        // the same rule.
                        select = select.navigation.selectOnUp;
                        select = select ? null : self.navigation.selectOnUp;
                        break;
                    case MoveDirection.Down:
                        select = select.navigation.selectOnDown;
                        select = select ? null : self.navigation.selectOnDown;
                        break;
                    case MoveDirection.Left:
                        select = select.navigation.selectOnLeft;
                        select = select ? null : self.navigation.selectOnLeft;
                        break;
                    case MoveDirection.Right:
                        select = select.navigation.selectOnRight;
                        select = select ? null : self.navigation.selectOnRight;
                        break;
                }

                if (select != null)
                {
                    // The parent's current selection becomes the exit target so the parent window
                    // records where focus went.
                    parent.currentSelectGameObject = select.gameObject; // 有跳转的话。当前物体为主窗口的跳转的操作物体
                    parent.SetSelectedGameObject(true);
                    var s = select.GetComponent<JoystickControlUI>();
                    if (s)
                    {
                        JoystickControlUIManager.Instance.Current = s;
                        // When the exit target is another scroll view, the move is replayed on its
                        // controller: Began seeds its fallback, the event system selects it, and
                        // End then runs on that controller to enter it.
                        s.MoveEvent(InputModuleBase.InputState.Began, dir, lastSelectGo);
                        eventSystem.SetSelectedGameObject(s.gameObject, GetBaseEventData());     // 物体选择复窗口
                        s.MoveEvent(state, dir, lastSelectGo);   // 方法是复窗口
                    }
                    else
                    {
                        JoystickControlUIManager.Instance.Current = parent;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Chooses and applies a selection for this controller. In mouse mode it does nothing except
    /// clear a selected Dropdown. When select is false, the event system is only seeded and nothing
    /// is actively selected.
    /// </summary>
    private void SetSelectedGameObject(bool select = false)
    {
        if (!IsKeyMove)
        {
            if (eventSystem.currentSelectedGameObject != null && eventSystem.currentSelectedGameObject.GetComponent<Dropdown>())
            {
                eventSystem.SetSelectedGameObject(null);
            }
            return;
        }
        // On the first pass after a root window is enabled, the stored selection is ignored and
        // the starting item is chosen afresh.
        if (FirstEnableWindow)
        {
            eventSystem.firstSelectedGameObject = GetScrollRectCenterGo();
            EnableSelectUI(false, null);
            if (select)
            {
                if (eventSystem.firstSelectedGameObject != null)
                {
                    eventSystem.SetSelectedGameObject(eventSystem.firstSelectedGameObject, GetBaseEventData());
                }
                else
                {
                    // When no starting item exists, the event system stops sending navigation
                    // events.
                    eventSystem.sendNavigationEvents = false;
                }
                currentSelectGameObject = eventSystem.currentSelectedGameObject;
            }
            FirstEnableWindow = false;
            return;
        }

        // A stored selection that is still active with an enabled Selectable is restored.
        // OnSelectDelegate moves the highlight and scroll first, and an InputField already holding
        // selection is left alone so typing focus is not taken away.
        if (currentSelectGameObject != null && currentSelectGameObject.activeInHierarchy && currentSelectGameObject.GetComponent<Selectable>().enabled)
        {
            eventSystem.firstSelectedGameObject = currentSelectGameObject;
            OnSelectDelegate(eventSystem.currentSelectedGameObject);
            if (eventSystem.currentSelectedGameObject == null || eventSystem.currentSelectedGameObject.GetComponent<InputField>() == null)
            {
                eventSystem.SetSelectedGameObject(eventSystem.firstSelectedGameObject);
            }
        }
        else
        {
            // When there is no usable stored selection, the fallback is the nearest or preferred
            // item, and the highlight is hidden.
            eventSystem.firstSelectedGameObject = GetScrollRectCenterGo();
            EnableSelectUI(false, null);
            if (select && eventSystem.firstSelectedGameObject != null)
            {
                eventSystem.SetSelectedGameObject(eventSystem.firstSelectedGameObject, GetBaseEventData());
                currentSelectGameObject = eventSystem.currentSelectedGameObject;
            }
        }
    }

    /// <summary>
    /// Inside a located scroll view, picks the active entry whose centre is closest to the parent's
    /// current selection, or to the viewport centre when the parent has none. Elsewhere it returns
    /// the first active preferred item, then the first active entry in dic's enumeration order,
    /// skipping scroll views in both.
    /// </summary>
    private GameObject GetScrollRectCenterGo()
    {
        if (locate.scrollViewLocate != null)
        {
            RectTransform target = null;
            Rect parentRect;

            if (parent.currentSelectGameObject) parentRect = (parent.currentSelectGameObject.transform as RectTransform).WorldRect();
            else parentRect = locate.scrollViewport.WorldRect();

            foreach (var item in dic)
            {
                CacheData cd = item.Value;
                if (cd.IsActive())
                {
                    RectTransform rt = cd.selectable.gameObject.transform as RectTransform;
                    if (rt.gameObject.activeInHierarchy)
                    {
                        if (target == null)
                        {
                            target = rt;
                        }
                        else
                        {
                            Rect rect1 = target.WorldRect();
                            Rect rect2 = rt.WorldRect();
                            // A tie keeps the earlier target, since only a strictly closer
                            // rectangle replaces it.
                            if (Vector2.Distance(rect1.center, parentRect.center) > Vector2.Distance(rect2.center, parentRect.center))
                            {
                                target = rt;
                            }
                        }
                    }
                }
            }
            return target?.gameObject;
        }
        else
        {
            foreach (var item in firstSelectableCD)
            {
                if (item.IsActive() && item.type != "ScrollRect")
                {
                    return item.selectable.gameObject;
                }
            }
            foreach (var item in dic)
            {
                CacheData cd = item.Value;
                if (cd.IsActive() && cd.type != "ScrollRect")
                {
                    return cd.selectable.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Registers a newly enabled transform if unknown, which may also create a nested controller,
    /// then marks the window dirty.
    /// </summary>
    public void SelectableEnable(Transform trans)
    {
        if (!dic.ContainsKey(trans))
        {
            AddSelectable(trans);
        }
        SelectableDisable(trans);
    }

    /// <summary>
    /// Only schedules a recount and relink; the entry stays in dic and IsActive excludes it.
    /// </summary>
    public void SelectableDisable(Transform trans)
    {
        CollectionDirty();
    }

    /// <summary>
    /// Treats magnitudes up to 1e-6 as zero when guarding rectangle sizes in Refresh.
    /// </summary>
    private bool IsFloatEqualZero(float v)
    {
        return Mathf.Abs(v) <= 1e-6f;
    }

    [Button(ButtonSizes.Large)]
    public void Refresh()
    {
        // First pass: each surviving entry is reset to Mode.None with only its CustomNavigation
        // targets, so in the second pass a non-null direction means an override. Keys whose
        // objects were destroyed compare equal to null and are removed afterwards, outside the
        // enumeration.
        List<Transform> invalid = new List<Transform>();
        foreach (var item in dic)
        {
            CacheData curData = item.Value;
            if (item.Key == null)
            {
                invalid.Add(item.Key);
            }
            else
            {
                var curCustomNavigation = curData.selectable.navigation;
                curCustomNavigation.mode = Navigation.Mode.None;
                curCustomNavigation.selectOnUp = curData.GetCustomNavigation(MoveDirection.Up);
                curCustomNavigation.selectOnDown = curData.GetCustomNavigation(MoveDirection.Down);
                curCustomNavigation.selectOnLeft = curData.GetCustomNavigation(MoveDirection.Left);
                curCustomNavigation.selectOnRight = curData.GetCustomNavigation(MoveDirection.Right);
                curData.selectable.navigation = curCustomNavigation;
            }
        }
        foreach (var item in invalid)
        {
            if (dic.ContainsKey(item))
                dic.Remove(item);
        }

        Vector2 v1;
        JoystickControlUI tempJC = null;

        foreach (var item in dic)
        {
            CacheData curData = item.Value;
            tempJC = curData.rectTransform.GetComponent<JoystickControlUI>();
            // Inactive entries and empty nested scroll views neither receive neighbours nor become
            // candidates.
            if (!curData.IsActive() || (tempJC != null && tempJC.selectableActiveCount == 0)) continue;

            // One empty slot per direction in the order up, down, left, right; each keeps the best
            // candidate found so far and its distance.
            CacheData[] list = new CacheData[]
            {
            new CacheData(null, null),
            new CacheData(null, null),
            new CacheData(null, null),
            new CacheData(null, null)
            };

            foreach (var item2 in dic)
            {
                if (item.Key == item2.Key) continue;
                CacheData item2Data = item2.Value;
                tempJC = item2Data.rectTransform.GetComponent<JoystickControlUI>();
                if (!item2Data.IsActive() || (tempJC != null && tempJC.selectableActiveCount == 0)) continue;

                Rect rect1 = curData.rectTransform.WorldRect();
                Rect rect2 = item2Data.rectTransform.WorldRect();

                // 设置那边选择IsActiveAndEnabled在LateUpdate中也会改变，此时可能出现rect大小为0。
                if (IsFloatEqualZero(rect1.size.x) || IsFloatEqualZero(rect1.size.y)) rect1 = new Rect(rect1.position, new Vector2(IsFloatEqualZero(rect1.size.x) ? .01f : rect1.size.x, IsFloatEqualZero(rect1.size.y) ? .01f : rect1.size.y));
                // Replacing a zero side with 0.01 also keeps Ratio's divisor above zero.
                if (IsFloatEqualZero(rect2.size.x) || IsFloatEqualZero(rect2.size.y)) rect2 = new Rect(rect2.position, new Vector2(IsFloatEqualZero(rect2.size.x) ? .01f : rect2.size.x, IsFloatEqualZero(rect2.size.y) ? .01f : rect2.size.y));

                v1.x = rect1.size.x * rate;
                v1.y = rect1.size.y * rate;
                // Only directions without an override are searched. For up, the candidate's centre
                // must lie above the source centre plus the dead zone, and horizontal overlap is
                // measured; the other three blocks mirror this on their own axis.
                if (curData.selectable.navigation.selectOnUp == null)
                {
                    if (rect2.center.y > rect1.center.y + v1.y)
                    {
                        Ratio(item2Data.ratio, rect1.xMin, rect1.xMax, rect2.xMin, rect2.xMax);
                        for (int i = 0; i < 3; i++)
                        {
                            bool select = false;
                            // In effect, a candidate overlapping the source's span is always
                            // eligible, while a non-overlapping one is eligible only while the
                            // best so far has no overlap. An eligible candidate still wins only if
                            // strictly closer, and an equal distance on a later pass of the loop
                            // breaks out.
                            if (list[0].ratio[0] > 0 && item2Data.ratio[0] > 0) select = true;
                            else if (list[0].ratio[0] <= 0 && item2Data.ratio[0] > 0) select = true;
                            else if (list[0].ratio[0] <= 0 && item2Data.ratio[i] > 0) select = true;
                            if (select)
                            {
                                // Squared distance from the midpoint of the source's top edge to
                                // the midpoint of the candidate's bottom edge.
                                float distance = Vector2.SqrMagnitude(new Vector2(rect1.center.x, rect1.yMax) - new Vector2(rect2.center.x, rect2.yMin));
                                if (list[0].distance > distance)
                                {
                                    list[0].ratio = item2Data.ratio;
                                    list[0].distance = distance;
                                    list[0].rectTransform = item2Data.rectTransform;
                                    list[0].selectable = item2Data.selectable;
                                }
                                else break;
                            }
                        }
                    }
                }
                if (curData.selectable.navigation.selectOnDown == null)
                {
                    if (rect2.center.y < rect1.center.y - v1.y)
                    {
                        Ratio(item2Data.ratio, rect1.xMin, rect1.xMax, rect2.xMin, rect2.xMax);
                        for (int i = 0; i < 3; i++)
                        {
                            bool select = false;
                            if (list[1].ratio[0] > 0 && item2Data.ratio[0] > 0) select = true;
                            else if (list[1].ratio[0] <= 0 && item2Data.ratio[0] > 0) select = true;
                            else if (list[1].ratio[0] <= 0 && item2Data.ratio[i] > 0) select = true;
                            if (select)
                            {
                                // Squared distance from the midpoint of the source's bottom edge
                                // to the midpoint of the candidate's top edge.
                                float distance = Vector2.SqrMagnitude(new Vector2(rect1.center.x, rect1.yMin) - new Vector2(rect2.center.x, rect2.yMax));
                                if (list[1].distance > distance)
                                {
                                    list[1].ratio = item2Data.ratio;
                                    list[1].distance = distance;
                                    list[1].rectTransform = item2Data.rectTransform;
                                    list[1].selectable = item2Data.selectable;
                                }
                                else break;
                            }
                        }
                    }
                }
                if (curData.selectable.navigation.selectOnLeft == null)
                {
                    if (rect2.center.x < rect1.center.x - v1.x)
                    {
                        Ratio(item2Data.ratio, rect1.yMin, rect1.yMax, rect2.yMin, rect2.yMax);
                        for (int i = 0; i < 3; i++)
                        {
                            bool select = false;
                            if (list[2].ratio[0] > 0 && item2Data.ratio[0] > 0) select = true;
                            else if (list[2].ratio[0] <= 0 && item2Data.ratio[0] > 0) select = true;
                            else if (list[2].ratio[0] <= 0 && item2Data.ratio[i] > 0) select = true;
                            if (select)
                            {
                                // Squared distance from the midpoint of the source's left edge to
                                // the midpoint of the candidate's right edge.
                                float distance = Vector2.SqrMagnitude(new Vector2(rect1.xMin, rect1.center.y) - new Vector2(rect2.xMax, rect2.center.y));
                                if (list[2].distance > distance)
                                {
                                    list[2].ratio = item2Data.ratio;
                                    list[2].distance = distance;
                                    list[2].rectTransform = item2Data.rectTransform;
                                    list[2].selectable = item2Data.selectable;
                                }
                                else break;
                            }
                        }
                    }
                }
                if (curData.selectable.navigation.selectOnRight == null)
                {
                    if (rect2.center.x > rect1.center.x + v1.x)
                    {
                        Ratio(item2Data.ratio, rect1.yMin, rect1.yMax, rect2.yMin, rect2.yMax);
                        for (int i = 0; i < 3; i++)
                        {
                            bool select = false;
                            if (list[3].ratio[0] > 0 && item2Data.ratio[0] > 0) select = true;
                            else if (list[3].ratio[0] <= 0 && item2Data.ratio[0] > 0) select = true;
                            else if (list[3].ratio[0] <= 0 && item2Data.ratio[i] > 0) select = true;
                            if (select)
                            {
                                // Squared distance from the midpoint of the source's right edge to
                                // the midpoint of the candidate's left edge.
                                float distance = Vector2.SqrMagnitude(new Vector2(rect1.xMax, rect1.center.y) - new Vector2(rect2.xMin, rect2.center.y));
                                if (list[3].distance > distance)
                                {
                                    list[3].ratio = item2Data.ratio;
                                    list[3].distance = distance;
                                    list[3].rectTransform = item2Data.rectTransform;
                                    list[3].selectable = item2Data.selectable;
                                }
                                else break;
                            }
                        }
                    }
                }
            }
            var customNavigation = curData.selectable.navigation;
            // Explicit mode makes the event system follow only these links; a direction with no
            // candidate keeps its override or null.
            customNavigation.mode = Navigation.Mode.Explicit;
            customNavigation.selectOnUp = list[0].selectable ? list[0].selectable : customNavigation.selectOnUp;
            customNavigation.selectOnDown = list[1].selectable ? list[1].selectable : customNavigation.selectOnDown;
            customNavigation.selectOnLeft = list[2].selectable ? list[2].selectable : customNavigation.selectOnLeft;
            customNavigation.selectOnRight = list[3].selectable ? list[3].selectable : customNavigation.selectOnRight;
            curData.selectable.navigation = customNavigation;
        }
    }

    /// <summary>
    /// ratio[0] is the overlap length over the candidate's length, ratio[1] is the candidate's part
    /// before the overlap starts, and ratio[2] is the part beyond the source's end. Example: source
    /// [0,100] and candidate [50,250] give 0.25, 0 and 0.75. A candidate at [150,250] gives -0.5, 0
    /// and 1.5, so a non-overlapping candidate has ratio[0] at or below zero.
    /// </summary>
    private void Ratio(float[] ratio, float min1, float max1, float min2, float max2)
    {
        float max = max1 > max2 ? max2 : max1;
        float min = min1 < min2 ? min2 : min1;
        ratio[0] = (max - min) / (max2 - min2);
        ratio[1] = (min - min2) / (max2 - min2);
        ratio[2] = (max2 - max1) / (max2 - min2);
    }

    /// <summary>
    /// Builds a rectangle from sizeDelta times lossyScale, shifting x by +width*pivot.x and y by
    /// -height*pivot.y. Example: position (10,10), size 100x50, scale 1 and pivot 0.5 give x 60, y
    /// -15, width 100, height 50.
    /// </summary>
    private static Rect WorldRect(RectTransform rectTransform, Vector2 sizeDelta)
    {
        float width = sizeDelta.x * rectTransform.lossyScale.x;
        float height = sizeDelta.y * rectTransform.lossyScale.y;
        var position = rectTransform.position;
        var x = position.x + width * rectTransform.pivot.x;
        var y = position.y - height * rectTransform.pivot.y;

        return new Rect(x, y, width, height);
    }

    /// <summary>
    /// Holds the scroll components found on a controller's own object and scrolls them so that a
    /// newly selected item comes into view.
    /// </summary>
    private class ScrollViewLocate
    {
        private Camera UICamera;
        public ScrollRect scrollRect = null;
        public LoopScrollRect lpscrollRect = null;
        public LoopPageView lpPageView = null;
        public KPageView kPageView = null;
        public KScrollViewLocate scrollViewLocate = null;

        /// <summary>
        /// Each accessor prefers a ScrollRect and falls back to a LoopScrollRect, returning null or
        /// false when neither exists.
        /// </summary>
        public Component scrollContainer
        {
            get
            {
                if (scrollRect) return scrollRect;
                if (lpscrollRect) return lpscrollRect;
                return null;
            }
        }

        public Transform scrollContent
        {
            get
            {
                if (scrollRect) return scrollRect.content;
                if (lpscrollRect) return lpscrollRect.content;
                return null;
            }
        }

        public RectTransform scrollViewport
        {
            get
            {
                if (scrollRect) return scrollRect.viewport;
                if (lpscrollRect) return lpscrollRect.viewport;
                return null;
            }
        }

        public bool horizontal
        {
            get
            {
                if (scrollRect) return scrollRect.horizontal;
                if (lpscrollRect) return lpscrollRect.horizontal;
                return false;
            }
        }

        public bool vertical
        {
            get
            {
                if (scrollRect) return scrollRect.vertical;
                if (lpscrollRect) return lpscrollRect.vertical;
                return false;
            }
        }

        public void Init(Transform transform)
        {
            // The UI camera is looked up by the object name "UICamera" and used to convert world
            // positions for plain scroll views.
            UICamera = GameObject.Find("UICamera").GetComponent<Camera>();
            scrollRect = transform.GetComponent<ScrollRect>();
            lpscrollRect = transform.GetComponent<LoopScrollRect>();
            lpPageView = transform.GetComponent<LoopPageView>();
            kPageView = transform.GetComponent<KPageView>();
            scrollViewLocate = transform.GetComponent<KScrollViewLocate>();
        }

        /// <summary>
        /// Walks from t up through its ancestors for the nearest KPageData, which carries the page
        /// index.
        /// </summary>
        private KPageView.KPageData GetKPageData(Transform t)
        {
            if (t == null) return null;
            KPageView.KPageData kpd = t.GetComponent<KPageView.KPageData>();
            if (kpd) return kpd;
            else return GetKPageData(t.parent);
        }

        /// <summary>
        /// Walks from t up through its ancestors for the nearest ScrollIndexCallback, which carries
        /// the cell index of the loop scroll item.
        /// </summary>
        private ScrollIndexCallback GetScrollIndexCallback(Transform t)
        {
            if (t == null) return null;
            ScrollIndexCallback callback = t.GetComponent<ScrollIndexCallback>();
            if (callback) return callback;
            else return GetScrollIndexCallback(t.parent);
        }

        /// <summary>
        /// Does nothing without a KScrollViewLocate. A loop scroll view moves to the selected
        /// item's cell index, through the LoopPageView when one is present; a KPageView moves to
        /// the page holding the item; a plain ScrollRect passes the computed vector to
        /// KScrollViewLocate on each enabled axis.
        /// </summary>
        public void LocateTo(GameObject go)
        {
            if (go == null) return;
            if (scrollViewLocate != null)
            {
                if (lpscrollRect)
                {
                    ScrollIndexCallback callback = GetScrollIndexCallback(go.transform);
                    if (callback)
                    {
                        if (lpPageView) lpPageView.CellTo(callback.index, true, 4000);
                        else lpscrollRect.ScrollToCell(callback.index, 1000, true);
                    }
                }
                else if (kPageView)
                {
                    KPageView.KPageData kpd = GetKPageData(go.transform);
                    if (kpd)
                    {
                        kPageView.PageTo(kpd.index, true);
                    }
                }
                else
                {
                    Vector2 v2 = UGUIUtils.ComputeScrollViewWithWorldPoint(scrollContainer, go.transform.position, UICamera);
                    if (horizontal)
                    {
                        scrollViewLocate.HorizontalScrollTo(v2.x);
                    }
                    if (vertical)
                    {
                        scrollViewLocate.VerticalScrollTo(v2.y);
                    }
                }
            }
        }
    }
    #endregion
}
