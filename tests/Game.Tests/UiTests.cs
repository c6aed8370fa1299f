/*
 * Drives the game's UI widgets through a simulated engine loop and checks what they do on screen.
 * Each test builds its own objects with small helpers: Rt makes a sized rect, Scroll makes a
 * scroll view pinned at the top-left, and Control and Window make clickable buttons under a
 * raycasting canvas. Input is faked by setting Input or InputDevice state, so a widget sees a
 * press only after EngineLoop.Frame runs; Pointer, Press and Frames wrap these steps. xUnit builds
 * and disposes a fresh instance for each test, so Dispose calls EngineLoop.Reset after every test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class UiTests : IDisposable
    {
        public void Dispose()
        {
            EngineLoop.Reset();
        }

        // A UI object of the given size whose anchors and pivot sit at (px, py).
        static RectTransform Rt(string name, Transform parent, float w, float h, float px = 0.5f, float py = 0.5f)
        {
            // Anchors, pivot and size are set on a bare RectTransform, so anchoredPosition is the
            // pivot's offset from one shared anchor point. With the default 0.5 for both, a
            // 100-wide rect at anchoredPosition (10, 0) spans x −40 to 60 in its parent.
            var rt = new GameObject(name).AddComponent<RectTransform>();
            if (parent != null) rt.SetParent(parent, false);
            rt.anchorMin = rt.anchorMax = rt.pivot = new Vector2(px, py);
            rt.sizeDelta = new Vector2(w, h);
            return rt;
        }

        // A scroll view as Unity builds it: viewport and content pinned at the top-left.
        static T Scroll<T>(float vw, float vh, float cw, float ch) where T : ScrollRect
        {
            // The viewport itself carries the ScrollRect and is pinned at (0, 1). With no parent
            // it spans x 0..vw and y −vh..0, so its centre is (vw/2, −vh/2).
            RectTransform view = Rt("Scroll", null, vw, vh, 0f, 1f);
            var sr = view.gameObject.AddComponent<T>();
            // Content starts flush with the viewport's top-left corner. Normalized position (0, 1)
            // is therefore the starting view, and the travel on each axis is the content size
            // minus the viewport size.
            sr.content = Rt("Content", view, cw, ch, 0f, 1f);
            sr.viewport = view;
            return sr;
        }

        static PointerEventData Pointer(float x, float y)
        {
            return new PointerEventData(EventSystem.current) { position = new Vector2(x, y) };
        }

        static void Frames(int n)
        {
            for (int i = 0; i < n; i++) EngineLoop.Frame();
        }

        static Toggle Dot(Transform dots, int i)
        {
            // Dot i is the i-th child of the mark's container, so this relies on the dots being
            // created in page order.
            return dots.GetChild(i).GetComponent<Toggle>();
        }

        [Fact]
        public void PageViewPagesSnapsAfterDragAndMarkFollows()
        {
            // Three 600-wide pages with 20 spacing make the content 1840 wide, and page k starts k
            // × 620 from its left edge. Snapping to page 2 therefore puts the content at x −1240,
            // and snapping to page 1 puts it at −620.
            RectTransform view = Rt("Pages", null, 600, 300, 0f, 1f);
            RectTransform content = Rt("Content", view, 3 * 600 + 2 * 20, 300, 0f, 1f);
            content.gameObject.AddComponent<HorizontalLayoutGroup>().spacing = 20;
            // Only one page is created here, yet after Init(3) three pages and three dots are
            // reported. Init therefore brings both the pages and the mark's toggles up to the
            // requested count.
            Rt("Page", content, 600, 300);
            view.gameObject.AddComponent<ScrollRect>().content = content;
            var pages = view.gameObject.AddComponent<KPageView>();
            // With page scaling on, the checks below expect 0.8 for a page left behind and 1 for
            // the current page.
            pages.isPageScale = true;
            RectTransform dots = Rt("Dots", null, 100, 20);
            dots.gameObject.AddComponent<HorizontalLayoutGroup>();
            var group = dots.gameObject.AddComponent<ToggleGroup>();
            Rt("Dot", dots, 20, 20).gameObject.AddComponent<Toggle>().group = group;
            dots.gameObject.AddComponent<KPageViewMark>().pageView = pages;
            var changed = new List<int>();
            // Each page change appends its index, so the list records Init, PageTo and the drag
            // snap in the order they happen.
            pages.AddPageChangedEvent(changed.Add);
            EngineLoop.Frame();

            pages.Init(3);
            // Init reports page 0 through the event, but not necessarily in the same frame. Frames
            // run until the first event arrives, with 5 as the limit, and the test fails if none
            // does.
            Assert.True(EngineLoop.RunUntil(() => changed.Count > 0, 5));
            Assert.Equal(3, pages.GetPages().Count);
            Assert.Equal(3, dots.childCount);
            Assert.True(Dot(dots, 0).isOn);

            // PageTo glides rather than jumps, so 30 frames run before the content position and
            // the dots are checked.
            pages.PageTo(2);
            Frames(30);
            Assert.Equal(-1240f, content.anchoredPosition.x, 2);
            Assert.True(Dot(dots, 2).isOn && !Dot(dots, 0).isOn);
            // the glide rescales each page it passes, so the first ends at the page scale
            Assert.Equal((0.8f, 1f), (pages.GetPage(0).transform.localScale.x, pages.GetPage(2).transform.localScale.x));

            // 200 px back from the last page, amplified by the sensitivity, lands on the middle page,
            // one page width plus the spacing from the start.
            ExecuteEvents.Execute(view.gameObject, Pointer(0, 0), ExecuteEvents.beginDragHandler);
            ExecuteEvents.Execute(view.gameObject, Pointer(200, 0), ExecuteEvents.dragHandler);
            ExecuteEvents.Execute(view.gameObject, Pointer(200, 0), ExecuteEvents.endDragHandler);
            Frames(30);
            // The third event is the drag's target, 1, and the dot that is on moves from 2 to 1
            // with it.
            Assert.Equal(new[] { 0, 2, 1 }, changed);
            Assert.Equal(1, pages.CurrentPageIndex);
            Assert.Equal(-620f, content.anchoredPosition.x, 2);
            Assert.True(Dot(dots, 1).isOn && !Dot(dots, 2).isOn);

            // no pages left: there is no page to go to
            pages.Init(0);
            // After Init(0) the list of changes stays as it was: paging to 1 fires no event when
            // no pages exist.
            pages.PageTo(1);
            Assert.Equal(new[] { 0, 2, 1 }, changed);
        }

        [Fact]
        public void ScrollLocateGlidesToPositionAndStopsOnDrag()
        {
            // A 500 px viewport over 1000 px of content leaves 500 px of horizontal travel between
            // normalized 0 and 1.
            var sr = Scroll<ScrollRect>(500, 300, 1000, 300);
            var locate = sr.gameObject.AddComponent<KScrollViewLocate>();
            EngineLoop.Frame();
            // A target beyond 1 still settles within 0.99..1 after 120 frames, so the glide ends
            // at the scroll limit instead of passing it.
            locate.HorizontalScrollTo(1.3f);
            Frames(120);
            Assert.InRange(sr.horizontalNormalizedPosition, 0.99f, 1f);

            // The glide back to 0 is cut off by a drag event five frames in. The position then
            // holds for ten more frames, having covered only part of the way, between 0.5 and
            // 0.99.
            locate.HorizontalScrollTo(0f);
            Frames(5);
            ExecuteEvents.Execute(sr.gameObject, Pointer(0, 0), ExecuteEvents.dragHandler);
            float stopped = sr.horizontalNormalizedPosition;
            Frames(10);
            Assert.Equal(stopped, sr.horizontalNormalizedPosition);
            Assert.InRange(stopped, 0.5f, 0.99f);
        }

        [Fact]
        public void AutoScrollAndArrowsFollowContentSizeAndPosition()
        {
            // Content of 1000×200 in a 500×300 viewport overflows only sideways, so only the
            // horizontal auto-scroll enables scrolling. After the resize to 400×600 the two swap,
            // and the ScrollRect's own horizontal and vertical flags follow.
            var sr = Scroll<ScrollRect>(500, 300, 1000, 200);
            var h = sr.gameObject.AddComponent<KScrollViewHorizontalAutoScroll>();
            var v = sr.gameObject.AddComponent<KScrollViewVerticalAutoScroll>();
            Frames(3);
            Assert.True(h.GetIsEnableScroll());
            Assert.False(v.GetIsEnableScroll());
            sr.content.sizeDelta = new Vector2(400, 600);
            Frames(4);
            Assert.False(sr.horizontal);
            Assert.True(sr.vertical);

            sr.content.sizeDelta = new Vector2(1000, 600);
            // Content of 1000×600 overflows on both axes, so each arrow's state depends only on
            // the scroll position.
            var arrows = sr.gameObject.AddComponent<KScrollViewArrowAutoShow>();
            GameObject[] a = { new GameObject("L"), new GameObject("R"), new GameObject("T"), new GameObject("B") };
            arrows.ArrowLeft = a[0];
            arrows.ArrowRight = a[1];
            arrows.ArrowTop = a[2];
            arrows.ArrowBottom = a[3];
            // Normalized (1, 0) is the right and bottom end, so only the left and top arrows show.
            // At (0.5, 1) the view is midway across and at the top, so every arrow but the top one
            // shows. No frame runs before either check, so the arrows react to the position change
            // itself.
            sr.normalizedPosition = new Vector2(1f, 0f);
            Assert.Equal(new[] { true, false, true, false }, Array.ConvertAll(a, g => g.activeSelf));
            sr.normalizedPosition = new Vector2(0.5f, 1f);
            Assert.Equal(new[] { true, true, false, true }, Array.ConvertAll(a, g => g.activeSelf));
        }

        [Fact]
        public void UScrollRectFollowsDragWithinItsEnds()
        {
            // The drag begins at x 300 with 500 px of travel available. Moving to 50 shifts the
            // content 250 px left, which is normalized 250 / 500 = 0.5.
            var sr = Scroll<UScrollRect>(500, 300, 1000, 300);
            ExecuteEvents.Execute(sr.gameObject, Pointer(300, 0), ExecuteEvents.beginDragHandler);
            Assert.True(sr.IsDrag);
            ExecuteEvents.Execute(sr.gameObject, Pointer(50, 0), ExecuteEvents.dragHandler);
            Assert.Equal(0.5f, sr.horizontalNormalizedPosition, 3);
            // Moving to −900 asks for 1200 px of travel, more than the 500 available, so the
            // position stops at 1 instead of passing it.
            ExecuteEvents.Execute(sr.gameObject, Pointer(-900, 0), ExecuteEvents.dragHandler);
            Assert.Equal(1f, sr.horizontalNormalizedPosition, 3);
            ExecuteEvents.Execute(sr.gameObject, Pointer(-900, 0), ExecuteEvents.endDragHandler);
            Assert.False(sr.IsDrag);
        }

        [Fact]
        public void UGUIUtilsBringsWorldPointToViewportCentre()
        {
            var sr = Scroll<ScrollRect>(500, 300, 800, 600);
            // The world point (300, −150) lies at content x 400 and 150 below the content's top.
            // Centring it needs the content at x −150 and y 0, which is 150 / 300 = 0.5 across and
            // the top end, (0.5, 1).
            sr.content.anchoredPosition = new Vector2(-100, 0);
            // 50 right of the viewport's centre (250, -150); overlay UI, so world is screen space.
            Assert.Equal(new Vector2(0.5f, 1f), UGUIUtils.ComputeScrollViewWithWorldPoint(sr, new Vector3(300, -150, 0), null));

            // The point (250, −200) lies at content x 350 and 200 below the top. Centring it needs
            // the content's left at 250 − 350 = −100 and its top at −150 + 200 = 50.
            UGUIUtils.LocateScrollViewWithWorldPoint(sr, new Vector3(250, -200, 0), null);
            Assert.Equal(new Vector2(-100, 50), sr.content.anchoredPosition);

            // Content no larger than the viewport stays at the start instead of dividing by zero.
            sr.content.sizeDelta = new Vector2(500, 300);
            // This overload takes the content and viewport rects directly. With equal sizes there
            // is no travel, and the result is (0, 1), the top-left start.
            Assert.Equal(new Vector2(0f, 1f), UGUIUtils.ComputeScrollViewWithWorldPoint(sr.content, sr.viewport, new Vector3(300, -150, 0), null));
        }

        [Fact]
        public void ToggleAndTouchViewReactToClicks()
        {
            // UToggle swaps which child is shown: the checkmark graphic when on and the background
            // when off, and each click flips both.
            var toggle = Rt("Toggle", null, 40, 40).gameObject.AddComponent<UToggle>();
            toggle.background = Rt("Background", toggle.transform, 40, 40).gameObject.AddComponent<Image>();
            toggle.graphic = Rt("Checkmark", toggle.transform, 40, 40).gameObject.AddComponent<Image>();
            ExecuteEvents.Execute(toggle.gameObject, Pointer(0, 0), ExecuteEvents.pointerClickHandler);
            Assert.True(toggle.isOn && toggle.graphic.gameObject.activeSelf && !toggle.background.gameObject.activeSelf);
            ExecuteEvents.Execute(toggle.gameObject, Pointer(0, 0), ExecuteEvents.pointerClickHandler);
            Assert.True(!toggle.isOn && !toggle.graphic.gameObject.activeSelf && toggle.background.gameObject.activeSelf);

            // The touch view is given a hierarchy of UIRoot, TipLayer with a Canvas,
            // UITouchAnimate and Image_Bg, with the background placed at world (100, 50).
            RectTransform tip = Rt("TipLayer", Rt("UIRoot", null, 1920, 1080), 1920, 1080);
            tip.gameObject.AddComponent<Canvas>();
            RectTransform bg = Rt("Image_Bg", Rt("UITouchAnimate", tip, 100, 100), 100, 100);
            bg.position = new Vector3(100, 50, 0);
            var view = new GameObject("Touch").AddComponent<LTouchAnimateView>();
            var clicks = new List<Vector2>();
            view.onClickHandler.AddListener(clicks.Add);
            // A mouse press at (130, 70) is reported once, relative to the background: (130 − 100,
            // 70 − 50) = (30, 20).
            Input.mousePosition = new Vector3(130, 70, 0);
            Input.SetMouseButton(0, true);
            EngineLoop.Frame();
            Assert.Equal(new[] { new Vector2(30, 20) }, clicks);
            // Once the view is destroyed the list stays at one entry, so teardown reports no
            // further click.
            UnityEngine.Object.DestroyImmediate(view.gameObject);
            Assert.Single(clicks);
        }

        [Fact]
        public void RayCastTargetIsHitUnderPointer()
        {
            // The canvas is centred at (960, 540). The 200×100 target at (100, 50) covers x 0..200
            // and y 0..100, so the pointer at (150, 60) falls inside it.
            RectTransform canvas = Rt("Canvas", null, 1920, 1080);
            canvas.position = new Vector3(960, 540, 0);
            canvas.gameObject.AddComponent<GameView.YHGraphicRaycaster>();
            RectTransform hit = Rt("Hit", canvas, 200, 100);
            hit.position = new Vector3(100, 50, 0);
            // The target has no Image, so the raycaster's hit comes from KRayCast alone.
            hit.gameObject.AddComponent<KRayCast>();
            var es = new GameObject("EventSystem").AddComponent<EventSystem>();

            Input.mousePosition = new Vector3(150, 60, 0);
            var results = new List<RaycastResult>();
            es.RaycastAll(Pointer(150, 60), results);
            Assert.Same(hit.gameObject, results[0].gameObject);
            // IsTouchUI is false while the pointer is over the target with nothing selected, and
            // true once the target becomes the selected object.
            Assert.False(UGUIUtils.IsTouchUI());
            es.SetSelectedGameObject(hit.gameObject);
            Assert.True(UGUIUtils.IsTouchUI());
            // At (500, 500) the pointer is outside the target, so the EventSystem reports no
            // object under it.
            Input.mousePosition = new Vector3(500, 500, 0);
            Assert.False(es.IsPointerOverGameObject());
        }

        [Fact]
        public void EdgeArrowPointsTowardOffScreenTarget()
        {
            // The UI camera keeps Unity's default orthographic size of 5, so its view reaches 5 ×
            // aspect to each side. An arrow on its right edge therefore sits at x = 5 × width /
            // height.
            var cam = new GameObject("UICamera").AddComponent<Camera>();
            cam.transform.SetParent(new GameObject("UIRoot").transform, false);
            cam.orthographic = true;
            cam.transform.position = new Vector3(0, 0, -10);
            var edge = new GameObject("Edge").AddComponent<KScreenEdgeArrowDirection>();
            // The scene camera sits 10 units in front of the z = 0 plane with a 90° field of view,
            // and it decides whether the target counts as on screen.
            edge.camera = new GameObject("SceneCamera").AddComponent<Camera>();
            edge.camera.fieldOfView = 90;
            edge.camera.transform.position = new Vector3(0, 0, -10);
            edge.directionTarget = new GameObject("Target");
            edge.directionTargetArrow = Rt("Arrow", null, 40, 60).gameObject;

            edge.directionTarget.transform.position = new Vector3(20, 0, 0);
            EngineLoop.Frame();
            Assert.True(edge.directionTargetArrow.activeSelf);
            // An angle of 0 points the arrow right, toward the target at x 20; a target straight
            // below gives 270.
            Assert.Equal(5f * Screen.width / Screen.height, edge.directionTargetArrow.transform.position.x, 3);
            Assert.Equal(0f, edge.directionTargetArrow.transform.eulerAngles.z, 3);

            edge.directionTarget.transform.position = new Vector3(0, -20, 0);
            EngineLoop.Frame();
            Assert.Equal(270f, (edge.directionTargetArrow.transform.eulerAngles.z + 360f) % 360f, 3);

            //seen by the scene camera, outside the UI camera's view
            edge.directionTarget.transform.position = new Vector3(12, 0, 0);
            EngineLoop.Frame();
            Assert.False(edge.directionTargetArrow.activeSelf);

            //behind the scene camera, to its right
            edge.directionTarget.transform.position = new Vector3(5, 0, -20);
            // Although the target is behind the camera, the arrow still shows, at angle 0, because
            // the target lies to the camera's right.
            EngineLoop.Frame();
            Assert.True(edge.directionTargetArrow.activeSelf);
            Assert.Equal(0f, edge.directionTargetArrow.transform.eulerAngles.z, 3);

            // At the origin the target is in plain view, so the arrow hides.
            edge.directionTarget.transform.position = Vector3.zero;
            EngineLoop.Frame();
            Assert.False(edge.directionTargetArrow.activeSelf);
        }

        [Fact]
        public void OrientationLocksToLandscapeAndRelationEdgesMatchSides()
        {
            try
            {
                Screen.orientation = ScreenOrientation.Portrait;
                Screen.autorotateToPortrait = true;
                // Adding the component switches to LandscapeLeft before any frame runs. After one
                // frame it moves to AutoRotation, limited to the two landscape sides.
                new GameObject("Orientation").AddComponent<KScreenOrientation>();
                Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
                EngineLoop.Frame();
                Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
                Assert.False(Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown);
                Assert.True(Screen.autorotateToLandscapeLeft && Screen.autorotateToLandscapeRight);
            }
            finally
            {
                // Screen state outlives the test, so it is put back to landscape even when an
                // assertion fails.
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }

            // KRelation: a rect whose Left meets the target's Right and whose Top meets its Bottom follows the
            // target; an Extension Top relation stretches another rect up to the target's top.
            RectTransform target = Rt("Target", null, 100, 40);
            // All three rects are 100×40 with centred pivots. With the target at (10, 200) its
            // right edge is 60 and its bottom 180, so the follower's centre is (60 + 50, 180 − 20)
            // = (110, 160); at (−30, 100) this becomes (70, 60).
            RectTransform rt = Rt("Relation", null, 100, 40);
            RectTransform stretched = Rt("Stretched", null, 100, 40);
            rt.gameObject.AddComponent<KRelation>().relation = new[]
            {
                new KRelation.Relation { type = KRelation.RelationType.Position, selfPosition = KRelation.RelationPosition.Left, targetPosition = KRelation.RelationPosition.Right, target = target },
                new KRelation.Relation { type = KRelation.RelationType.Position, selfPosition = KRelation.RelationPosition.Top, targetPosition = KRelation.RelationPosition.Bottom, target = target },
            };
            stretched.gameObject.AddComponent<KRelation>().relation = new[]
            {
                new KRelation.Relation { type = KRelation.RelationType.Extension, selfPosition = KRelation.RelationPosition.Top, target = target },
            };
            target.anchoredPosition = new Vector2(10, 200);
            EngineLoop.Frame();
            Assert.Equal(new Vector2(110, 160), rt.anchoredPosition);
            target.anchoredPosition = new Vector2(-30, 100);
            EngineLoop.Frame();
            Assert.Equal(new Vector2(70, 60), rt.anchoredPosition);
            // The stretched rect's top reaches the target's top, 100 + 20 = 120, while its bottom
            // stays where it started, at −20.
            Assert.Equal((120f, -20f), (stretched.rect.yMax + stretched.anchoredPosition.y, stretched.rect.yMin + stretched.anchoredPosition.y));

            // KAutoScaleWithHeight shrinks a widget only on screens wider than 16:9 (after the notch).
            int width = Screen.width, height = Screen.height;
            try
            {
                // The widget type is found by its full name through reflection, in the assembly
                // that holds UGUIUtils.
                Type autoScale = typeof(UGUIUtils).Assembly.GetType("Assets.Client.Scripts.framework.ului.KWidget.KAutoScaleWithHeight");
                // 1280×720 is exactly 16:9 and keeps scale 1. Widening to 2560 at the same height
                // doubles the ratio, and the second widget, added after the change, shrinks below
                // 0.96 equally on both axes.
                Screen.width = 1280;
                Screen.height = 720;
                RectTransform normal = Rt("Normal", null, 10, 10);
                normal.gameObject.AddComponent(autoScale);
                EngineLoop.Frame();
                Screen.width = 2560;
                RectTransform wide = Rt("Wide", null, 10, 10);
                wide.gameObject.AddComponent(autoScale);
                EngineLoop.Frame();
                Assert.Equal(1f, normal.localScale.x);
                Assert.True(wide.localScale.x < 0.96f && wide.localScale.x == wide.localScale.y);
            }
            finally
            {
                Screen.width = width;
                Screen.height = height;
            }
        }

        [Fact]
        public void DeviceDetectorReportsLastUsedDevice()
        {
            // The InControl manager is created and the PlayStation 4 pad attached before the
            // detector is fetched.
            new GameObject("InControl").AddComponent<InControlManager>();
            var pad = new InputDevice { DeviceStyle = InputDeviceStyle.PlayStation4 };
            InputManager.AttachDevice(pad);
            InputDeviceDetector detector = InputDeviceDetectorManager.Instance.Get("UI");
            // The bindings cover every pad control plus the W and up-arrow keys.
            detector.AddBinding(Enum.GetValues(typeof(InputControlType)));
            detector.AddBinding(new List<Key> { Key.W, Key.UpArrow });
            var seen = new List<InputDeviceDetector.InputDeviceType>();
            detector.OnDeviceChanged += seen.Add;
            EngineLoop.Frame();
            Assert.Same(pad, detector.JoystickDevice);
            Assert.Equal(1, detector.JoystickCount);

            pad.GetControl(InputControlType.Action1).SetPressed(true);
            EngineLoop.Frame();
            // CurrentInputDeviceClass reports the general Joystick class, while the change event
            // carries the pad style, Ps4Joystick.
            Assert.Equal(InputDeviceDetector.InputDeviceType.Joystick, detector.CurrentInputDeviceClass);
            pad.GetControl(InputControlType.Action1).SetPressed(false);
            Input.SetKey(KeyCode.W, true);
            EngineLoop.Frame();
            Input.SetKey(KeyCode.W, false);
            Input.touchCount = 1;
            EngineLoop.Frame();
            // the same key pressed again after touch
            Input.touchCount = 0;
            Input.SetKey(KeyCode.W, true);
            EngineLoop.Frame();
            // The first MouseKeyboard entry is reported before any control is pressed; the rest
            // follow the pad, W, touch and W again.
            Assert.Equal(new[] { InputDeviceDetector.InputDeviceType.MouseKeyboard, InputDeviceDetector.InputDeviceType.Ps4Joystick,
                InputDeviceDetector.InputDeviceType.MouseKeyboard, InputDeviceDetector.InputDeviceType.Touch, InputDeviceDetector.InputDeviceType.MouseKeyboard }, seen);

            InputManager.DetachDevice(pad);
            EngineLoop.Frame();
            Assert.Null(detector.JoystickDevice);
            Assert.Equal(0, detector.JoystickCount);

            // a destroyed detector no longer takes up a key pressed after touch
            Input.SetKey(KeyCode.W, false);
            Input.touchCount = 1;
            EngineLoop.Frame();
            Input.touchCount = 0;
            // Object.Destroy takes effect at the end of the frame, so a frame runs between
            // destroying the detector and pressing W.
            UnityEngine.Object.Destroy(detector);
            EngineLoop.Frame();
            Input.SetKey(KeyCode.W, true);
            EngineLoop.Frame();
            // The private nextDeviceType is read through reflection and stays at Touch.
            // Re-attaching the pad also leaves the count at 0, so the destroyed detector reacts to
            // neither.
            FieldInfo next = typeof(InputDeviceDetector).GetField("nextDeviceType", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(InputDeviceDetector.InputDeviceType.Touch, next.GetValue(detector));
            InputManager.AttachDevice(pad);
            Assert.Equal(0, detector.JoystickCount);
        }

        static Button Control(string name, Transform parent, float x, float y)
        {
            // Each control is 200×100, centred on the given world point. The Image gives the
            // button a graphic the raycasters can hit.
            RectTransform rt = Rt(name, parent, 200, 100);
            rt.position = new Vector3(x, y, 0);
            rt.gameObject.AddComponent<Image>();
            return rt.gameObject.AddComponent<Button>();
        }

        static void Press(KeyCode key)
        {
            // The key is held for one frame and released on the next, so two calls register as two
            // separate presses.
            Input.SetKey(key, true);
            EngineLoop.Frame();
            Input.SetKey(key, false);
            EngineLoop.Frame();
        }

        static void Press(InputDevice pad, InputControlType control)
        {
            pad.GetControl(control).SetPressed(true);
            EngineLoop.Frame();
            pad.GetControl(control).SetPressed(false);
            EngineLoop.Frame();
        }

        static RectTransform Window(string name)
        {
            RectTransform win = Rt(name, null, 1920, 1080);
            win.position = new Vector3(960, 540, 0);
            // The raycaster lets mouse clicks reach the window's controls.
            win.gameObject.AddComponent<GraphicRaycaster>();
            return win;
        }

        [Fact]
        public void NavigationLinksControlsAndMovesSelectionWithKeyboardAndPad()
        {
            new GameObject("InControl").AddComponent<InControlManager>();
            var pad = new InputDevice { DeviceStyle = InputDeviceStyle.XboxOne };
            InputManager.AttachDevice(pad);
            new GameObject("UICamera").AddComponent<Camera>();
            JoystickControlUIManager manager = new GameObject("EventSystem").AddComponent<JoystickControlUIManager>();
            RectTransform win = Window("UIWin");
            // Four buttons sit in a square: a and b on the top row at y 700, c and d below at y
            // 300, with a and c on the left.
            Button a = Control("A", win, 400, 700), b = Control("B", win, 800, 700), c = Control("C", win, 400, 300), d = Control("D", win, 800, 300);
            // CustomNavigation sends a's right move to d, diagonal from it, instead of b beside
            // it.
            a.gameObject.AddComponent<CustomNavigation>().right = d;
            var window = win.gameObject.AddComponent<JoystickControlUI>();
            XLuaManager.Instance.StartLua();
            var log = new List<string>();
            LuaEnv env = XLuaManager.Instance.GetLuaEnv();
            // The C# list is handed to Lua as the global log, so the Lua listener for
            // ANDROID_BACK_CLICK appends each value it receives.
            env.Global.Set("log", log);
            env.DoString("CSharpCallLua.AddListener('ANDROID_BACK_CLICK', function(v) log:Add(v) end)");
            EngineLoop.Frame();
            manager.AddWindow(window);
            Frames(15);
            Assert.Equal(Navigation.Mode.Explicit, a.navigation.mode);
            // Navigation becomes explicit and follows the layout: a goes down to c and right to d,
            // as its custom link sets, with no up or left. d goes up to b and left to c.
            Assert.Equal(new Selectable[] { null, c, null, d }, new[] { a.navigation.selectOnUp, a.navigation.selectOnDown, a.navigation.selectOnLeft, a.navigation.selectOnRight });
            Assert.Equal(new Selectable[] { b, null, c, null }, new[] { d.navigation.selectOnUp, d.navigation.selectOnDown, d.navigation.selectOnLeft, d.navigation.selectOnRight });

            EventSystem es = EventSystem.current;
            // With nothing selected, the first down press selects a without moving; the second
            // moves down to c.
            Press(KeyCode.DownArrow);
            Assert.Same(a.gameObject, es.currentSelectedGameObject);
            Press(KeyCode.DownArrow);
            Assert.Same(c.gameObject, es.currentSelectedGameObject);
            Frames(3);
            // The window's own Canvas is excluded. The other canvas in it is placed on the
            // selected button, c at (400, 300), three frames after the move.
            Canvas frame = Array.Find(win.GetComponentsInChildren<Canvas>(), x => x.transform != win);
            Assert.Equal(new Vector3(400, 300, 0), frame.transform.position);

            Press(pad, InputControlType.DPadRight);
            Press(pad, InputControlType.DPadRight);
            Assert.Same(d.gameObject, es.currentSelectedGameObject);
            // Action2 on the pad raises ANDROID_BACK_CLICK, which reaches the Lua listener as its
            // value.
            Press(pad, InputControlType.Action2);
            Assert.Equal(new[] { "ANDROID_BACK_CLICK" }, log);

            RectTransform win2 = Window("UIWin2");
            Control("E", win2, 400, 700);
            var top = win2.gameObject.AddComponent<JoystickControlUI>();
            manager.AddWindow(top);
            // A window added later becomes both the top and the current one. After
            // RemoveWindow(0), the first window is current again.
            Assert.True(manager.IsTopWindow(top) && manager.Current == top);
            manager.RemoveWindow(0);
            Assert.Same(window, manager.Current);
        }

        [Fact]
        public void MouseClickLeavesPadNavigationInEveryPanel()
        {
            new GameObject("InControl").AddComponent<InControlManager>();
            new GameObject("UICamera").AddComponent<Camera>();
            JoystickControlUIManager manager = new GameObject("EventSystem").AddComponent<JoystickControlUIManager>();
            RectTransform win = Window("UIWin");
            Button b = Control("B", win, 800, 700);
            ScrollRect list = Scroll<ScrollRect>(400, 300, 400, 600);
            // Passing true keeps the list's world position when it moves under the window.
            list.transform.SetParent(win, true);
            Button f = Control("F", list.content, 200, 200);
            var window = win.gameObject.AddComponent<JoystickControlUI>();
            EngineLoop.Frame();
            manager.AddWindow(window);
            // The test never adds a JoystickControlUI to the list, so one is found there only
            // after the window is registered. Its selection is then set to f by hand.
            JoystickControlUI panel = list.GetComponent<JoystickControlUI>();
            panel.currentSelectGameObject = f.gameObject;
            int clicks = 0;
            b.onClick.AddListener(() => clicks++);

            Input.mousePosition = new Vector3(800, 700, 0);
            Input.SetMouseButton(0, true);
            // The mouse-down frame selects b, the control under (800, 700).
            EngineLoop.Frame();
            Assert.Same(b.gameObject, EventSystem.current.currentSelectedGameObject);
            Input.SetMouseButton(0, false);
            // The release completes one click. Afterwards neither the EventSystem nor the list's
            // panel keeps a selection, so mouse use clears the pad selection in nested panels too.
            EngineLoop.Frame();
            Assert.Equal(1, clicks);
            Assert.Null(EventSystem.current.currentSelectedGameObject);
            Assert.Null(panel.currentSelectGameObject);
        }
    }
}
