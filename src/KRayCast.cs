/*
 * A Graphic that draws nothing: it builds an empty mesh and ignores dirty calls, so it can receive
 * UI raycasts without rendering.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class KRayCast : Graphic
{
	public override void SetMaterialDirty()
	{
	}
	
	public override void SetVerticesDirty()
	{
	}

	protected override void OnPopulateMesh(VertexHelper vh)
	{
		vh.Clear();
	}
}
