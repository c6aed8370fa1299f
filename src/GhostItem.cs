using UnityEngine;

public class GhostItem : MonoBehaviour {

	// 残影消失的时间
	public float duration;

	public float deleteTime;

	public MeshRenderer meshRenderer;
	
	// Update is called once per frame
	void Update () 
	{
		// deleteTime is an absolute Time.time value. The object is destroyed on the first frame at
		// or after it.
		if ((this.deleteTime - Time.time) <= 0.0f)
		{
			Destroy(this.gameObject);
			return;
		}
	}
}
