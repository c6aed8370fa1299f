/*
 * Subclass of Unity's GraphicRaycaster that adds no behaviour of its own.
 */
using UnityEngine.UI;
namespace GameView
{
	public class YHGraphicRaycaster : GraphicRaycaster
	{
	}
}
