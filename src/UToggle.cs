/*
 * Toggle that updates visuals after each click, showing the checkmark only while on and, with
 * hideBackground set, the background only while off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UToggle : Toggle
{
	public Image background = null;	//背景
	public bool hideBackground = true;	//隐藏背景

	public void UpdateHideBackground()
	{
		if (hideBackground)
		{
			if (background != null)
			{
				background.gameObject.SetActive(!isOn);
			}
		}
		else
		{
			if (background != null)
			{
				background.enabled = true;
			}
		}
		graphic.gameObject.SetActive(isOn);
	}
	public override void OnPointerClick(PointerEventData eventData)
	{
		// The base handler runs first, so isOn already holds the new state.
		base.OnPointerClick(eventData);

		UpdateHideBackground();
	}
}
