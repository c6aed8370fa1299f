/*
 * Routes UI navigation for gamepad and keyboard/mouse by keeping a stack of open JoystickControlUI
 * windows, with the newest at index 0, and forwarding pointer-down and move events from the two
 * input modules to whichever JoystickControlUI is Current. Start sets up the "UI" detector's
 * bindings and subscribes to its device changes. OnDeviceChanged then switches between the
 * joystick module and the keyboard module. IsActive gates the forwarding and passes its value to
 * the current UI, the EventSystem and the "UI" detector. Awake adds an InputDeviceDetectorManager
 * component before Start reaches it through InputDeviceDetectorManager.Instance.
 */
using InControl;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;


[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[RequireComponent(typeof(KeyBoardInputModule))]
[RequireComponent(typeof(JoystickInputModule))]
public class JoystickControlUIManager : MonoSingleton<JoystickControlUIManager>
{
    [Sirenix.OdinInspector.ShowInInspector, Sirenix.OdinInspector.ReadOnly]
    private JoystickControlUI current;

    /// <summary>
    /// AddWindow inserts at the front, so index 0 is always the most recently added window and is
    /// what IsTopWindow and RemoveWindow treat as the top.
    /// </summary>
    private List<JoystickControlUI> windowOpenStack = new List<JoystickControlUI>();

    private bool isActive = true;
    public JoystickControlUI Current
    {
        get { return current; }
        set
        {
            // The new value is stored first and then pushed onto its own select stack, so
            // assigning null throws a NullReferenceException.
            current = value;
            current.PushSelectStack(value);
        }
    }


    public EventSystem EventSystem
    {
        get
        {
            // The keyboard module is assigned only in Start, so this getter needs Start to have
            // run.
            if (inControlInputModule != null && inControlInputModule.enabled)
            {
                return inControlInputModule.EventSystem;
            }

            return standaloneInputModule.EventSystem;
        }
    }

    private KeyBoardInputModule standaloneInputModule;
    private JoystickInputModule inControlInputModule;
    private InControl.InputControlType[] menuControl;
    System.Array types = System.Enum.GetValues(typeof(KeyCode));
    public void AddWindow(JoystickControlUI jc)
    {
        windowOpenStack.Insert(0, jc);
        // A window with parentWindow set is initialised through its parent and does not become
        // Current.
        if (jc.parentWindow)
        {
            jc.InitParentWindow();
        }
        else
        {
            Current = jc;
        }
        jc.CollectionDirty();
        // Navigation is re-enabled only while the manager is active, so a deactivated manager
        // stays silent.
        if (IsActive)
            EventSystem.sendNavigationEvents = true;
    }
    public void RemoveWindow(int index)
    {
        // When the stack becomes empty, Current keeps whatever value it had before the removal.
        windowOpenStack.RemoveAt(index);
        if (windowOpenStack.Count > 0)
        {
            // The new top window chooses which of its UIs takes focus.
            Current = windowOpenStack[0].LastJoystickControlUI(true);
            Current.CollectionDirty();
        }
        if (IsActive)
            EventSystem.sendNavigationEvents = true;
    }

    public bool IsTopWindow(JoystickControlUI jc)
    {
        // Throws ArgumentOutOfRangeException when no window is open.
        if (jc == windowOpenStack[0])
        {
            return true;
        }
        return false;
    }

    public void ExitControlUI()
    {
        // Clears the remembered selection on every open window and on each of its inner UIs, so
        // nothing is restored as highlighted later.
        foreach (var item in windowOpenStack)
        {
            item.currentSelectGameObject = null;
            foreach (var ui in item.insideControllUI)
            {
                ui.Value.currentSelectGameObject = null;
            }
            
        }
        EventSystem.SetSelectedGameObject(null);
        EventSystem.firstSelectedGameObject = null;
        
    }

    public bool IsActive
    {
        get { return isActive; }
        set
        {
            
            // Uses the global EventSystem.current rather than the module-based EventSystem
            // property.
            UnityEngine.EventSystems.EventSystem.current.sendNavigationEvents = value;
            isActive = value;
            Current?.EnableSelectUI(isActive);
            InputDeviceDetectorManager.Instance.Get("UI").IsActive = isActive;
        }
    }

    public bool CanControlUI
    {
        get
        {
            // True only when InControl's active device is the joystick the "UI" detector recorded
            // and the manager is active.
            return InputDeviceDetectorManager.Instance.Get("UI").JoystickDevice == InControl.InputManager.ActiveDevice && IsActive;
        }
    }

    public bool IsEnableControlUI
    {
        get
        {
            return true;
        }
    }

    public bool IsActiveJoystickControl { get; set; }


    private void Awake()
    {
        gameObject.AddComponent<InputDeviceDetectorManager>();

    }

    void Start()
    {
        if (IsEnableControlUI)
        {
            if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                menuControl = new InControl.InputControlType[] { InControl.InputControlType.RightTrigger, InControl.InputControlType.Options };
            }
            else
            { menuControl = new InControl.InputControlType[] { InControl.InputControlType.Start, InControl.InputControlType.Options }; }
            var allInputControlType = System.Enum.GetValues(typeof(InputControlType));

            // Binds every InputControlType value, plus the WASD, arrow and keypad-enter keys on
            // the next line.
            InputDeviceDetectorManager.Instance.Get("UI").AddBinding(allInputControlType);
            InputDeviceDetectorManager.Instance.Get("UI").AddBinding(new List<InControl.Key>() { Key.W, Key.S, Key.A, Key.D, Key.LeftArrow, Key.RightArrow, Key.UpArrow, Key.DownArrow, Key.PadEnter });

            InputDeviceDetectorManager.Instance.Get("UI").OnDeviceChanged += (type) =>
            {
                // The range test relies on the enum ordering from Joystick through Ps4Joystick.
                // Touch only hides the selection and leaves IsActiveJoystickControl unchanged.
                if (type >= InputDeviceDetector.InputDeviceType.Joystick && type <= InputDeviceDetector.InputDeviceType.Ps4Joystick)
                {
                    IsActiveJoystickControl = true;

                }
                else if (type == InputDeviceDetector.InputDeviceType.Touch)
                {
                    Current?.EnableSelectUI(false);

                }
                else if (type == InputDeviceDetector.InputDeviceType.MouseKeyboard)
                {

                    IsActiveJoystickControl = true;
                }
            };
        }

        standaloneInputModule = GetComponent<KeyBoardInputModule>();
        standaloneInputModule.MouseDownEvent = MouseDownEvent;
        standaloneInputModule.MoveEvent = MoveEvent;
        inControlInputModule = GetComponent<JoystickInputModule>();
        // The joystick module starts disabled, so the keyboard module handles input until a
        // joystick-type device change arrives.
        if (inControlInputModule != null)
        {
            inControlInputModule.enabled = false;
            inControlInputModule.MouseDownEvent = MouseDownEvent;
            inControlInputModule.MoveEvent = MoveEvent;
        }
        InputDeviceDetectorManager.Instance.Get("UI").OnDeviceChanged += OnDeviceChanged;
        // Set last, after both modules and handlers are wired.
        IsActive = true;
    }

    public bool MouseDownEvent(InputModuleBase.InputState state, GameObject go)
    {
        if (IsActive && Current != null)
        {
            Current.MouseDownEvent(state, go);
        }

        // Returns true whether or not the event was forwarded.
        return true;
    }



    public bool MoveEvent(InputModuleBase.InputState state, MoveDirection dir, GameObject lastSelectGo)
    {
        if (IsActive && Current != null)
        {
            Current.MoveEvent(state, dir, lastSelectGo);
        }

        return true;
    }

    private void OnDeviceChanged(InputDeviceDetector.InputDeviceType inputDevice)
    {
        // Each branch acts only when its target module is currently disabled, so repeated events
        // from the same kind of device change nothing.
        if (inControlInputModule != null && inControlInputModule.enabled == false && inputDevice >= InputDeviceDetector.InputDeviceType.Joystick && inputDevice <= InputDeviceDetector.InputDeviceType.Ps4Joystick)
        {
            inControlInputModule.enabled = true;
            standaloneInputModule.enabled = false;
        }
        else if (standaloneInputModule.enabled == false && (inputDevice < InputDeviceDetector.InputDeviceType.Joystick || inputDevice > InputDeviceDetector.InputDeviceType.Ps4Joystick))
        {
            if (inControlInputModule != null)
                inControlInputModule.enabled = false;
            standaloneInputModule.enabled = true;
        }
    }

    private bool IsController()
    {
        // True as soon as any connected InControl device reports the Controller class.
        for (int i = 0; i < InputManager.Devices.Count; i++)
        {
            if (InputManager.Devices[i].DeviceClass == InputDeviceClass.Controller)
            {
                return true;
            }
        }
        return false;
    }

    void Update()
    {
        if (IsEnableControlUI)
        {
            if (IsActive && inControlInputModule != null && inControlInputModule.enabled)
            {
                // A gamepad cancel press is posted to Lua as ANDROID_BACK_CLICK, but only once the
                // Lua bridge reports isInit.
                if (inControlInputModule.CancelWasPressed)
                {
                    if(Game.Util.Singleton<STCSharpCallLua>.instance.isInit)
                        Game.Util.Singleton<STCSharpCallLua>.instance.PostEvent.Invoke("ANDROID_BACK_CLICK", "ANDROID_BACK_CLICK");
                }
            }
        }
    }

}
