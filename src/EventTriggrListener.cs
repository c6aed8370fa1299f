using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Forwards pointer down and up on its GameObject to the assigned delegates. A null delegate means
/// the event is ignored.
/// </summary>
public class EventTriggrListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public System.Action<GameObject, PointerEventData> OnPointDownDelegate;
    public System.Action<GameObject> OnPointUpDelegate;

    /// <summary>
    /// Returns the listener on the object, adding one when it has none.
    /// </summary>
    public static EventTriggrListener GetEventTriggerListener(GameObject go)
    {
        EventTriggrListener listener = go.GetComponent<EventTriggrListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggrListener>();
        }
        return listener;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnPointDownDelegate != null)
        {
            OnPointDownDelegate(gameObject, eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnPointUpDelegate != null)
        {
            OnPointUpDelegate(gameObject);
        }
    }
}
