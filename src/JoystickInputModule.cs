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
        PointerEventData mouse = GetMousePointerEventData();
        GameObject over = mouse.pointerCurrentRaycast.gameObject;
        if (Input.GetMouseButtonDown(0) && MouseDownEvent != null) MouseDownEvent(InputState.Began, over);
        ProcessMousePress(mouse);
        if (Input.GetMouseButtonUp(0) && MouseDownEvent != null) MouseDownEvent(InputState.End, over);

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

    private void Move(MoveDirection dir)
    {
        lastSelectGameObject = EventSystem.currentSelectedGameObject;
        if (MoveEvent != null) MoveEvent(InputState.Began, dir, lastSelectGameObject);
        if (EventSystem.currentSelectedGameObject == null) EventSystem.SetSelectedGameObject(EventSystem.firstSelectedGameObject, GetBaseEventData());
        else SendMoveEventToSelectedObject(dir);
        if (MoveEvent != null) MoveEvent(InputState.End, dir, lastSelectGameObject);
    }
}
