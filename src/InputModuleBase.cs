using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Process does nothing here, so this module handles no input by itself. MouseDownEvent and
/// MoveEvent are left for other code to raise.
/// </summary>
public class InputModuleBase : PointerInputModule
{
    public enum InputState
    {
        Began = 1,
        End = 2
    }

    protected UnityEngine.GameObject lastSelectGameObject;

    public BAction<InputState, UnityEngine.GameObject> MouseDownEvent;
    public BAction<InputState, UnityEngine.EventSystems.MoveDirection, UnityEngine.GameObject> MoveEvent;

    public UnityEngine.EventSystems.EventSystem EventSystem { get { return this.eventSystem; } }

    public override void Process() { }

    // The mouse presses, drags and clicks what it is over, with MouseDownEvent around each press.
    protected void ProcessMouse()
    {
        PointerEventData mouse = GetMousePointerEventData();
        GameObject over = mouse.pointerCurrentRaycast.gameObject;
        if (Input.GetMouseButtonDown(0) && MouseDownEvent != null) MouseDownEvent(InputState.Began, over);
        ProcessMousePress(mouse);
        if (Input.GetMouseButtonUp(0) && MouseDownEvent != null) MouseDownEvent(InputState.End, over);
    }

    // Moves the selection between MoveEvent(Began) and MoveEvent(End), starting at the event
    // system's first selected object when nothing is selected.
    protected void Move(MoveDirection dir)
    {
        lastSelectGameObject = EventSystem.currentSelectedGameObject;
        if (MoveEvent != null) MoveEvent(InputState.Began, dir, lastSelectGameObject);
        if (EventSystem.currentSelectedGameObject == null) EventSystem.SetSelectedGameObject(EventSystem.firstSelectedGameObject, GetBaseEventData());
        else SendMoveEventToSelectedObject(dir);
        if (MoveEvent != null) MoveEvent(InputState.End, dir, lastSelectGameObject);
    }
}
