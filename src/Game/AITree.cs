/*
 * Holds one tree's nodes keyed by int, its interval and its start settings.
 */
using System.Collections.Generic;
namespace Game
{
	public class AITree
	{
		public Dictionary<int, AILeafBase> dicTree;

		public uint lastFrameTime;

		public int interval = 1;

		public int treeStartIndex = 1;

		public bool isTreeStartIndex;
	}
}
