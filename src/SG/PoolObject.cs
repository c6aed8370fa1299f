using UnityEngine;
using UnityEngine.SceneManagement;

namespace SG
{
	/// <summary>
	/// Attach this on a Game Object to indicate it can be pooled.
	/// </summary>

	[DisallowMultipleComponent]
	[AddComponentMenu("")]

	public class PoolObject : MonoBehaviour {
		/// <summary>
		/// The name of the pool that will manage this object.
		/// </summary>

		public string poolName;

		/// <summary>
		/// Indicates if game object has been instantiated or it's part of a pool and hasn't been spawned.
		/// </summary>

		public bool isPooled;

	}
}
