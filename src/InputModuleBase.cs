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
}
