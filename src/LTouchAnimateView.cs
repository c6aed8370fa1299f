/*
 * Each frame with a left mouse press, converts the pointer's screen position into the local space
 * of the touch-effect background image and raises onClickHandler with that point. On destroy,
 * runtime listeners are removed before the event fires with Vector2.zero, so only persistent
 * inspector listeners receive that last call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class LTouchAnimateView : MonoBehaviour
{
    public TouchAnimateEndEvent onClickHandler = new TouchAnimateEndEvent();
    public void OnDestroy()
    {

        if (null != onClickHandler)
        {
            onClickHandler.RemoveAllListeners();
            onClickHandler.Invoke(Vector2.zero);
        }
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (null != onClickHandler)
            {
                Vector2 pos=Vector2.one;
                // The canvas is looked up by path on every press, so the UIRoot/TipLayer object
                // must exist with a Canvas or this line throws.
                Canvas tipLayerCanvas = GameObject.Find("UIRoot/TipLayer").GetComponent<Canvas>();
                RectTransformUtility.ScreenPointToLocalPointInRectangle(tipLayerCanvas.transform as RectTransform,Input.mousePosition,tipLayerCanvas.worldCamera,out pos);
                Vector2 posEffect;
                // The canvas's world camera is used here, so the image should sit under that
                // canvas for posEffect to be right.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GameObject.Find("UIRoot/TipLayer/UITouchAnimate/Image_Bg").transform as RectTransform,Input.mousePosition,tipLayerCanvas.worldCamera,out posEffect);
                onClickHandler.Invoke(posEffect);
            }
        }
    }
    public class TouchAnimateEndEvent : UnityEvent<Vector2>
    {
    }
}
