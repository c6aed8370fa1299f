/*
 * Tracks which kind of input the player is using (mouse and keyboard, Xbox pad, PS4 pad or touch)
 * and which controller slot is selected, and raises events when either changes. InControl
 * callbacks (last input type on a private action set, device attach and detach) and the touch
 * check only write the pending values nextDeviceType and nextInputDevice. Update commits them into
 * curDeviceType and JoystickDevice and is the only place the two events are raised. Awake creates
 * the ControllerDetector, so it must run before InitDeviceType, SetControllerDevice or the binding
 * methods. Keys added through AddBinding become bindings of the detector's single action, and
 * input on them drives its last input type.
 */
using System;
using System.Collections.Generic;
using InControl;
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class InputDeviceDetector : MonoBehaviour
{
    /// <summary>
    /// A PlayerActionSet with one action. BindingSourceDic maps each caller's raw key object to the
    /// binding source made for it, so the same key can later find and remove that source.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class ControllerDetector : PlayerActionSet
    {
        internal PlayerAction ControllerAction;

        internal Dictionary<object, BindingSource> BindingSourceDic = new Dictionary<object, BindingSource>();

        internal void Init()
        {
            ControllerAction = CreatePlayerAction("ControllerDetector");
        }

        /// <summary>
        /// Keys that were never added are ignored.
        /// </summary>
        internal void RemoveBinding(object k)
        {
            if (BindingSourceDic.ContainsKey(k))
            {
                ControllerAction.RemoveBinding(BindingSourceDic[k]);
                BindingSourceDic.Remove(k);
            }
        }

        /// <summary>
        /// Only InputControlType, Mouse and Key values make a binding, matched by exact type. A key
        /// that is already present, or of any other type, is skipped without error. For example, a
        /// boxed Key value becomes a KeyBindingSource that is stored and added as a default
        /// binding.
        /// </summary>
        internal void AddBinding(object k)
        {
            if (!BindingSourceDic.ContainsKey(k))
            {
                var type = k.GetType();
                BindingSource bs = null;

                if (type == typeof(InputControlType))
                {
                    bs = new DeviceBindingSource((InputControlType)k);
                }
                else if (type == typeof(Mouse))
                {
                    bs = new MouseBindingSource((Mouse)k);
                }
                else if (type == typeof(Key))
                {
                    bs = new KeyBindingSource((Key)k);
                }

                if (bs != null)
                {
                    BindingSourceDic[k] = bs;
                    ControllerAction.AddDefaultBinding(bs);
                }
            }
        }
    }


    [LuaCallCSharp(GenFlag.No)]
    public enum InputDeviceType
    {
        MouseKeyboard = 0,
        Joystick,
        XboxJoystick,
        Ps4Joystick,
        Touch,
        /// <summary>
        /// Max is not a device. curDeviceType starts at Max, so it differs from every pending type.
        /// </summary>
        Max
    }

    [Sirenix.OdinInspector.ReadOnly]
    public string name;

    /// <summary>
    /// Starts at Max while nextDeviceType starts at MouseKeyboard (0). The first enabled Update
    /// therefore always raises OnDeviceChanged, with MouseKeyboard, or with Touch on mobile.
    /// </summary>
    [Sirenix.OdinInspector.ShowInInspector]
    [Sirenix.OdinInspector.ReadOnly]
    private InputDeviceType curDeviceType = InputDeviceType.Max;

    /// <summary>
    /// Toggles the component's enabled flag. A disabled component gets no Update, so pending
    /// changes are still recorded but are neither committed nor announced.
    /// </summary>
    [Sirenix.OdinInspector.ShowInInspector]
	public bool IsActive
	{
		get
		{
			return enabled;
		}
		set
		{
			enabled = value;
		}
	}

	/// <summary>
	/// Stored so that attach and detach can re-pick the controller at the same slot.
	/// </summary>
	int joystickDeviceIndex = 0;
	InputDevice nextInputDevice;

    /// <summary>
    /// Counted in Awake, then moved by one on each controller attach or detach.
    /// </summary>
    public int JoystickCount { get; private set; }
    public InputDevice JoystickDevice { get; private set; }
    ControllerDetector controllerDetector;
    InputDeviceType nextDeviceType;
    public event Action<InputDeviceType> OnDeviceChanged;
    public event Action<InputDevice> OnJoystickDeviceChanged;

    public InputDeviceType CurDeviceType => curDeviceType;

    /// <summary>
    /// Folds values 1 to 3 into Joystick. For example, Ps4Joystick (3) gives Joystick (1), while
    /// Touch (4) and MouseKeyboard (0) come back unchanged.
    /// </summary>
    public InputDeviceType CurrentInputDeviceClass
    {
        get
        {
            if (curDeviceType >= InputDeviceType.Joystick && curDeviceType <= InputDeviceType.Ps4Joystick)
            {
                return InputDeviceType.Joystick;
            }
            return curDeviceType;
        }
    }

    /// <summary>
    /// Forces the detector's LastInputType to match the given type and makes the type pending until
    /// the next Update. Plain Joystick changes only the pending value. Needs controllerDetector,
    /// which Awake creates.
    /// </summary>
    public void InitDeviceType(InputDeviceType type)
    {
        if (type == InputDeviceType.Touch)
        {
            controllerDetector.LastInputType = BindingSourceType.UnknownDeviceBindingSource;
        }
        if (type == InputDeviceType.MouseKeyboard)
        {
            controllerDetector.LastInputType = BindingSourceType.KeyBindingSource;
        }
        if (type == InputDeviceType.XboxJoystick || type == InputDeviceType.Ps4Joystick)
        {
            controllerDetector.LastInputType = BindingSourceType.DeviceBindingSource;
        }
        controllerDetector.LastInputTypeChangedTick = controllerDetector.ControllerAction.LastInputTypeChangedTick; 
        nextDeviceType = type;
    }

    public void AddOnDeviceChanged(Action<InputDeviceType> onDeviceChanged)
    {
        OnDeviceChanged += onDeviceChanged;
    }

    public void RemoveOnDeviceChanged(Action<InputDeviceType> onDeviceChanged)
    {
        OnDeviceChanged -= onDeviceChanged;
    }
    public void AddOnJoystickDeviceChanged(Action<InputDevice> onJoystickDeviceChanged)
    {
        OnJoystickDeviceChanged += onJoystickDeviceChanged;
    }

    public void RemoveOnJoystickDeviceChanged(Action<InputDevice> onJoystickDeviceChanged)
    {
        OnJoystickDeviceChanged -= onJoystickDeviceChanged;
    }

    /// <summary>
    /// Checks InControl's active device, which can differ from the selected JoystickDevice.
    /// </summary>
    static bool IsPs4Joystick()
    {
		if (InputManager.ActiveDevice == null)
		{
			return false;
		}

        if (InputManager.ActiveDevice.DeviceStyle != InputDeviceStyle.PlayStation4)
        {
            return false;
        }
        return true;
    }

    static bool IsXboxJoystick()
    {
        if (InputManager.ActiveDevice == null)
        {
            return false;
        }

        if (InputManager.ActiveDevice.DeviceStyle != InputDeviceStyle.XboxOne &&
            InputManager.ActiveDevice.DeviceStyle != InputDeviceStyle.Xbox360)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Any touch makes Touch pending unless it is already current or pending. It also resets the
    /// detector's LastInputType to unknown.
    /// </summary>
    protected void Update()
    {
        if (Input.touchCount > 0 && nextDeviceType != InputDeviceType.Touch && curDeviceType != InputDeviceType.Touch)
        {
            nextDeviceType = InputDeviceType.Touch;
            controllerDetector.LastInputType = BindingSourceType.UnknownDeviceBindingSource;
        }

        // Because changes are committed here, several changes in one frame raise at most one
        // event, carrying the last pending value.
        if (curDeviceType != nextDeviceType )
        {
            curDeviceType = nextDeviceType;
            if (OnDeviceChanged != null)
            {
                OnDeviceChanged(curDeviceType);
            }
        }

        // nextInputDevice is null when no controller sits at the chosen slot, and that null is
        // also delivered to listeners.
        if (JoystickDevice != nextInputDevice)
        {
            JoystickDevice = nextInputDevice;
            if (OnJoystickDeviceChanged != null)
            {
                OnJoystickDeviceChanged(JoystickDevice);
            }
        }
    }

	/// <summary>
	/// Picks the index-th device of class Controller, counting only controllers. For example, with
	/// Devices [non-controller, PadA, PadB] and index 1, PadA is counted as 0 and PadB as 1, so
	/// PadB is chosen. An index past the last controller leaves null. The choice becomes the
	/// detector's Device at once, but JoystickDevice changes only on the next Update.
	/// </summary>
	public void SetControllerDevice(int index = 0)
	{
		joystickDeviceIndex = index;
		nextInputDevice = null;
		var deviceIndex = 0;
		for (var i = 0; i < InputManager.Devices.Count; i++)
		{
			var device = InputManager.Devices[i];
			if (device.DeviceClass == InputDeviceClass.Controller)
			{
				if (deviceIndex == index)
				{
					nextInputDevice = device;
				}
				if (device.DeviceClass == InputDeviceClass.Controller)
				{
					deviceIndex++;
				}

				if (nextInputDevice != null)
				{
					break;
				}
			}
		}

		controllerDetector.Device = nextInputDevice;
	}

    /// <summary>
    /// The detector is created and initialised first, because InitDeviceType and
    /// SetControllerDevice below both use it.
    /// </summary>
    protected void Awake()
    {
        controllerDetector = new ControllerDetector();
        controllerDetector.Init();

        if (Application.platform == RuntimePlatform.Android 
            || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            InitDeviceType(InputDeviceType.Touch);
        }

        controllerDetector.OnLastInputTypeChanged += ControllerDetector_OnLastInputTypeChanged;

        InputManager.OnActiveDeviceChanged += InputManager_OnActiveDeviceChanged;
        InputManager.OnDeviceAttached += InputManager_OnDeviceAttached;
        InputManager.OnDeviceDetached += InputManager_OnDeviceDetached;

        JoystickCount = 0;
        for (var i = 0; i < InputManager.Devices.Count; i++)
        {
            if (InputManager.Devices[i].DeviceClass == InputDeviceClass.Controller)
            {
				JoystickCount++;
            }
        }

		SetControllerDevice(joystickDeviceIndex);
    }

    /// <summary>
    /// Re-selecting with the stored slot lets a new pad fill an empty slot, or change which pad
    /// holds that slot.
    /// </summary>
    private void InputManager_OnDeviceAttached(InputDevice device)
    {
        if (device.DeviceClass == InputDeviceClass.Controller)
        {
			JoystickCount++;
			SetControllerDevice(joystickDeviceIndex);
        }
    }

    private void InputManager_OnDeviceDetached(InputDevice device)
    {
        if (device.DeviceClass == InputDeviceClass.Controller)
        {
			JoystickCount--;
			SetControllerDevice(joystickDeviceIndex);
        }
    }

    /// <summary>
    /// Any last input type other than a device binding marks MouseKeyboard as pending. Device input
    /// is passed to CheckController.
    /// </summary>
    private void ControllerDetector_OnLastInputTypeChanged(BindingSourceType obj)
    {
        if (BindingSourceType.DeviceBindingSource != obj)
        {
            SetNextInputDevice(InputDeviceType.MouseKeyboard);
            return;
        }

        CheckController();
    }

    private void InputManager_OnActiveDeviceChanged(InputDevice obj)
    {
    }

    /// <summary>
    /// Reacts only when InControl's active device is the committed JoystickDevice, so input from
    /// another pad changes nothing. Pads that are neither Xbox nor PS4 style also leave the pending
    /// type as it was.
    /// </summary>
    void CheckController()
    {
        if (JoystickDevice != InputManager.ActiveDevice)
        {
            return;
        }

        if (IsXboxJoystick())
        {
            SetNextInputDevice(InputDeviceType.XboxJoystick);
        }
        else if (IsPs4Joystick())
        {
            SetNextInputDevice(InputDeviceType.Ps4Joystick);
        }
    }

    void SetNextInputDevice(InputDeviceType device)
    {
        nextDeviceType = device;
    }

    /// <summary>
    /// Unsubscribes from the static InputManager events, which would otherwise keep calling into
    /// this destroyed component.
    /// </summary>
    protected void OnDestroy()
    {
        controllerDetector.OnLastInputTypeChanged -= ControllerDetector_OnLastInputTypeChanged;
        InputManager.OnActiveDeviceChanged -= InputManager_OnActiveDeviceChanged;
        InputManager.OnDeviceAttached -= InputManager_OnDeviceAttached;
        InputManager.OnDeviceDetached -= InputManager_OnDeviceDetached;
    }

    /// <summary>
    /// Each element is passed as a boxed value, so it removes a binding only if it equals a key
    /// given to AddBinding earlier.
    /// </summary>
    public void RemoveBinding(System.Array keys)
    {
        foreach (var item in keys)
        {
            controllerDetector.RemoveBinding(item);
        }
    }

    public void RemoveBinding(System.Collections.Generic.List<object> keys)
    {
        RemoveBinding<object>(keys);
    }

    public void RemoveBinding<T>(System.Collections.Generic.List<T> keys)
    {
        foreach (var item in keys)
        {
            controllerDetector.RemoveBinding(item);
        }
    }

    /// <summary>
    /// Elements of unsupported types, and keys already bound, are skipped.
    /// </summary>
    public void AddBinding(System.Array keys)
    {
        foreach (var item in keys)
        {
            controllerDetector.AddBinding(item);
        }
    }

    public void AddBinding(System.Collections.Generic.List<object> keys)
    {
        AddBinding<object>(keys);
    }


    public void AddBinding<T>(System.Collections.Generic.List<T> keys)
    {
        foreach (var item in keys)
        {
            controllerDetector.AddBinding(item);
        }
    }
}
