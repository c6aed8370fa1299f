using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Keyboard and mouse UI input. The mouse presses, drags and clicks what it is over and raises
/// MouseDownEvent around each press; arrows or WASD move the selection between MoveEvent(Began)
/// and MoveEvent(End), starting at the event system's first selected object when nothing is
/// selected; Enter submits and Escape cancels.
/// </summary>
public class KeyBoardInputModule : InputModuleBase
{
    public override void Process()
    {
        ProcessMouse();

        SendUpdateEventToSelectedObject();
        if (!EventSystem.sendNavigationEvents) return;
        MoveDirection dir = MoveDirection.None;
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) dir = MoveDirection.Up;
        else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S)) dir = MoveDirection.Down;
        else if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)) dir = MoveDirection.Left;
        else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) dir = MoveDirection.Right;
        if (dir != MoveDirection.None) Move(dir);
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown((KeyCode)InControl.Key.PadEnter)) SendSubmitEventToSelectedObject();
        if (Input.GetKeyDown(KeyCode.Escape)) SendCancelEventToSelectedObject();
    }
}
