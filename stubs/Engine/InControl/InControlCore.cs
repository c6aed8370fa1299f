// Stand-in for InControl's devices and controls: pads that a host or a test attaches and presses between frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    public enum InputControlType
    {
        None = 0,
        DPadUp, DPadDown, DPadLeft, DPadRight,
        Action1, Action2, Action3, Action4,
        LeftBumper, RightBumper, LeftTrigger, RightTrigger,
        RightStickButton, RightStickUp, RightStickDown, RightStickLeft, RightStickRight,
        Start, Options,
    }

    public partial class InputControl
    {
        int m_ChangeFrame = -1;

        public bool IsPressed { get; private set; }
        public bool WasPressed { get { return IsPressed && m_ChangeFrame == Time.frameCount; } }
        public bool WasReleased { get { return !IsPressed && m_ChangeFrame == Time.frameCount; } }

        // Host side: the change shows as WasPressed or WasReleased during the next frame.
        public void SetPressed(bool pressed)
        {
            if (pressed == IsPressed) return;
            IsPressed = pressed;
            m_ChangeFrame = Time.frameCount + 1;
        }
    }

    public partial class InputDevice
    {
        readonly Dictionary<InputControlType, InputControl> m_Controls = new Dictionary<InputControlType, InputControl>();

        public Guid GUID { get; } = Guid.NewGuid();

        public InputControl GetControl(InputControlType type)
        {
            if (!m_Controls.TryGetValue(type, out InputControl control))
            {
                control = new InputControl();
                m_Controls.Add(type, control);
            }
            return control;
        }
    }

    public partial class InputManager
    {
        // Host side: attach or detach a pad by adding it to or removing it from this list.
        public static List<InputDevice> Devices { get; } = new List<InputDevice>();
    }
}
