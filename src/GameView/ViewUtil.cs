/*
 * Converts a GamePos to a Unity vector by dividing each axis by Fps.SCALE.
 */
using Game;
using UnityEngine;
namespace GameView
{
	public class ViewUtil
	{
		public static Vector3 GamePosToUnityPos(GamePos posGame)
		{
			return new Vector3(posGame.x, posGame.y, posGame.z) / Fps.SCALE;
		}
	}
}
