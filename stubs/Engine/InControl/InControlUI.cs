// Stand-in for InControl's player actions, binding sources, device facts and update tick (what the UI's device detector uses).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    // Keyboard keys, numbered as UnityEngine.KeyCode (PadEnter is the keypad's Enter, 271).
    public enum Key
    {
        None = 0,
        A = KeyCode.A,
        D = KeyCode.D,
        S = KeyCode.S,
        W = KeyCode.W,
        PadEnter = 271,
        UpArrow = KeyCode.UpArrow,
        DownArrow = KeyCode.DownArrow,
        RightArrow = KeyCode.RightArrow,
        LeftArrow = KeyCode.LeftArrow,
    }

    public enum Mouse
    {
        /// <summary>
        /// This stub's Mouse has only None, unlike InControl's, which names buttons and axes, so a
        /// MouseBindingSource here never reports its input as held.
        /// </summary>
        None,
    }

    public enum BindingSourceType
    {
        None,
        DeviceBindingSource,
        KeyBindingSource,
        MouseBindingSource,
        UnknownDeviceBindingSource,
    }

    public enum InputDeviceClass
    {
        Unknown,
        Controller,
    }

    public enum InputDeviceStyle
    {
        Unknown,
        Xbox360,
        XboxOne,
        PlayStation4,
    }

    public abstract class BindingSource
    {
        public abstract BindingSourceType BindingSourceType { get; }

        // Whether the bound input is held (device bindings read the given device).
        public abstract bool GetState(InputDevice device);
    }

    public class DeviceBindingSource : BindingSource
    {
        public DeviceBindingSource(InputControlType control) { Control = control; }

        public InputControlType Control { get; }
        public override BindingSourceType BindingSourceType { get { return BindingSourceType.DeviceBindingSource; } }
        public override bool GetState(InputDevice device) { return device != null && device.GetControl(Control).IsPressed; }
    }

    public class KeyBindingSource : BindingSource
    {
        public KeyBindingSource(Key key) { Control = key; }

        public Key Control { get; }
        public override BindingSourceType BindingSourceType { get { return BindingSourceType.KeyBindingSource; } }
        public override bool GetState(InputDevice device) { return Input.GetKey((KeyCode)Control); }
    }

    public class MouseBindingSource : BindingSource
    {
        public MouseBindingSource(Mouse mouse) { Control = mouse; }

        public Mouse Control { get; }
        public override BindingSourceType BindingSourceType { get { return BindingSourceType.MouseBindingSource; } }
        public override bool GetState(InputDevice device) { return Control != Mouse.None && Input.GetKey(KeyCode.Mouse0 + ((int)Control - 1)); }
    }

    public class PlayerAction
    {
        readonly List<BindingSource> m_Bindings = new List<BindingSource>();

        public BindingSourceType LastInputType = BindingSourceType.None;
        public ulong LastInputTypeChangedTick;

        public PlayerAction(string name, PlayerActionSet owner)
        {
            Name = name;
            owner.Actions.Add(this);
        }

        public string Name { get; }
        public bool IsPressed { get; private set; }

        public void AddDefaultBinding(BindingSource binding)
        {
            if (!m_Bindings.Contains(binding)) m_Bindings.Add(binding);
        }

        public void RemoveBinding(BindingSource binding) { m_Bindings.Remove(binding); }

        // The first held binding presses the action and stamps its input kind with the tick.
        internal void Update(ulong tick, InputDevice device)
        {
            IsPressed = false;
            foreach (BindingSource b in m_Bindings)
                if (b.GetState(device))
                {
                    IsPressed = true;
                    LastInputType = b.BindingSourceType;
                    LastInputTypeChangedTick = tick;
                    break;
                }
        }
    }

    public abstract class PlayerActionSet
    {
        internal readonly List<PlayerAction> Actions = new List<PlayerAction>();

        public BindingSourceType LastInputType = BindingSourceType.None;
        public ulong LastInputTypeChangedTick;

        public event Action<BindingSourceType> OnLastInputTypeChanged;

        protected PlayerActionSet() { InputManager.s_ActionSets.Add(this); }

        // The device the device bindings read; null means the active device.
        public InputDevice Device { get; set; }

        protected PlayerAction CreatePlayerAction(string name) { return new PlayerAction(name, this); }

        // An action whose input kind changed after the set's last change passes it on to the set.
        internal void Update(ulong tick)
        {
            InputDevice device = Device ?? InputManager.ActiveDevice;
            foreach (PlayerAction action in Actions)
            {
                action.Update(tick, device);
                if (action.LastInputTypeChangedTick <= LastInputTypeChangedTick) continue;
                LastInputTypeChangedTick = action.LastInputTypeChangedTick;
                if (action.LastInputType == LastInputType) continue;
                LastInputType = action.LastInputType;
                OnLastInputTypeChanged?.Invoke(LastInputType);
            }
        }
    }

    public partial class InputDevice
    {
        // Host side: what kind of device this is.
        public InputDeviceClass DeviceClass { get; set; } = InputDeviceClass.Controller;
        public InputDeviceStyle DeviceStyle { get; set; }

        internal bool AnyWasPressed()
        {
            foreach (InputControlType type in Enum.GetValues(typeof(InputControlType)))
                if (GetControl(type).WasPressed) return true;
            return false;
        }
    }

    public partial class InputManager
    {
        internal static readonly List<PlayerActionSet> s_ActionSets = new List<PlayerActionSet>();
        static ulong s_Tick;

        public static event Action<InputDevice> OnActiveDeviceChanged;
        public static event Action<InputDevice> OnDeviceAttached;
        public static event Action<InputDevice> OnDeviceDetached;

        // The device pressed last; null until one is.
        public static InputDevice ActiveDevice { get; private set; }

        public static void AttachDevice(InputDevice device)
        {
            Devices.Add(device);
            OnDeviceAttached?.Invoke(device);
        }

        public static void DetachDevice(InputDevice device)
        {
            Devices.Remove(device);
            // Losing the active device leaves ActiveDevice null in this stub, as ResetInternal
            // also does. InControl's ActiveDevice gives its InputDevice.Null placeholder instead
            // of null. Here a set with no Device of its own then passes null, and its device
            // bindings read as not held.
            if (ActiveDevice == device) ActiveDevice = null;
            OnDeviceDetached?.Invoke(device);
        }

        // One tick: a device with a fresh press becomes the active one, then the action sets update.
        internal static void UpdateInternal()
        {
            s_Tick++;
            foreach (InputDevice device in Devices.ToArray())
                if (device != ActiveDevice && device.AnyWasPressed())
                {
                    ActiveDevice = device;
                    OnActiveDeviceChanged?.Invoke(device);
                }
            foreach (PlayerActionSet set in s_ActionSets.ToArray())
                set.Update(s_Tick);
        }

        // Drops devices, action sets and listeners, as InControl does when its manager goes.
        internal static void ResetInternal()
        {
            Devices.Clear();
            s_ActionSets.Clear();
            ActiveDevice = null;
            OnActiveDeviceChanged = null;
            OnDeviceAttached = null;
            OnDeviceDetached = null;
        }
    }

    // The scene component that ticks InControl each frame.
    public class InControlManager : MonoBehaviour
    {
        void Update() { InputManager.UpdateInternal(); }

        void OnDestroy() { InputManager.ResetInternal(); }
    }
}
