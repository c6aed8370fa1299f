using InControl;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pad UI input through InControl's active device: the d-pad moves the selection between
/// MoveEvent(Began) and MoveEvent(End), starting at the event system's first selected object when
/// nothing is selected; Action1 submits and Action2 cancels. The mouse works as in
/// KeyBoardInputModule.
/// </summary>
public class JoystickInputModule : InputModuleBase
{
    public bool CancelWasPressed
    {
        get { return InputManager.ActiveDevice != null && InputManager.ActiveDevice.GetControl(InputControlType.Action2).WasPressed; }
    }

    public override void Process()
    {
        ProcessMouse();

        SendUpdateEventToSelectedObject();
        InputDevice device = InputManager.ActiveDevice;
        if (device == null || !EventSystem.sendNavigationEvents) return;
        MoveDirection dir = MoveDirection.None;
        if (device.GetControl(InputControlType.DPadUp).WasPressed) dir = MoveDirection.Up;
        else if (device.GetControl(InputControlType.DPadDown).WasPressed) dir = MoveDirection.Down;
        else if (device.GetControl(InputControlType.DPadLeft).WasPressed) dir = MoveDirection.Left;
        else if (device.GetControl(InputControlType.DPadRight).WasPressed) dir = MoveDirection.Right;
        if (dir != MoveDirection.None) Move(dir);
        if (device.GetControl(InputControlType.Action1).WasPressed) SendSubmitEventToSelectedObject();
        if (CancelWasPressed) SendCancelEventToSelectedObject();
    }
}
