/*
 * Passes the EventSystem's select, per-frame update-selected, deselect, submit and cancel events
 * on this GameObject to optional delegates, each called with this GameObject. It also tells its
 * JoystickControlUI when the object is enabled or disabled. Each delegate is checked for null, so
 * unset ones are skipped.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class JoystickControlEventTriggr : MonoBehaviour, IUpdateSelectedHandler, ISelectHandler, IDeselectHandler, ISubmitHandler,
        ICancelHandler
{
    /// <summary>
    /// When this is unset, OnEnable and OnDisable notify nothing. Unity's bool test also counts a
    /// destroyed JoystickControlUI as unset.
    /// </summary>
    [Sirenix.OdinInspector.ReadOnly]
    public JoystickControlUI joystickControllUI;
    [Sirenix.OdinInspector.ReadOnly]
    public JoystickControlUI.CacheData cacheData;

    public System.Action<GameObject> OnSelectDelegate;
    public System.Action<GameObject> OnUpdateSelectedDelegate;
    public System.Action<GameObject> OnDeselectDelegate;
    public System.Action<GameObject> OnCancelDelegate;
    public System.Action<GameObject> OnSubmitDelegate;

    public void OnEnable()
    {
        if (joystickControllUI)
        {
            joystickControllUI.SelectableEnable(transform);
        }
    }

    public void OnDisable()
    {
        if (joystickControllUI)
        {
            joystickControllUI.SelectableDisable(transform);
        }
    }

    public void OnSelect(BaseEventData eventData)
    {
        if (OnSelectDelegate != null)
        {
            OnSelectDelegate(gameObject);
        }
    }

    /// <summary>
    /// Unity's input modules send this every frame while the object is selected, so this delegate
    /// runs once per frame.
    /// </summary>
    public void OnUpdateSelected(BaseEventData eventData)
    {
        if (OnUpdateSelectedDelegate != null)
        {
            OnUpdateSelectedDelegate(gameObject);
        }
    }

    public void OnDeselect(BaseEventData eventData)//失去焦点
    {
        if (OnDeselectDelegate != null)
        {
            OnDeselectDelegate(gameObject);
        }
    }

    public void OnCancel(BaseEventData eventData)
    {
        if (OnCancelDelegate != null)
        {
            OnCancelDelegate(gameObject);
        }
    }

   public void OnSubmit(BaseEventData eventData)
    {
        if (OnSubmitDelegate != null)
        {
            OnSubmitDelegate(gameObject);
        }
    }


}
