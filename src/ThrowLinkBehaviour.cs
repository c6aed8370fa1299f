/*
 * A component that holds a link vector and a LineRenderer, with no behaviour of its own.
 */
using UnityEngine;

public class ThrowLinkBehaviour : MonoBehaviour {

	public Vector3 vecLink;
	public LineRenderer lineRenderer;

}
