/*
 * Extends ScrollRect with an IsDrag flag that is set when a drag begins and cleared when it ends.
 * It also holds inspector fields for a load direction and three loading indicators.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UScrollRect : ScrollRect
{
	public enum LoadType
	{
		/// <summary>
		/// Bottom follows Top, so it equals 2.
		/// </summary>
		Top = 1,
		Bottom
	}
	public LoadType loadType = LoadType.Bottom;
	public RectTransform loadingRefresh;
	public RectTransform loadingFail;
	public RectTransform loadingMaxTip;
	private bool isDrag = false;
	public bool IsDrag { get { return isDrag; } }
    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
		isDrag = true;
    }
    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
    }
    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
		isDrag = false;
    }
}
