/*
 * Result node: sets type to ResultType, stores an action code with an int or string argument, and
 * the next key, default 1. interval stays -1 unless a builder sets it.
 */
using System;
namespace Game
{
	[Serializable]
	public class AILeafResult : AILeafBase
	{
		public int nextTreeIndex = 1;

		public int interval = -1;

		public AILeafResult(int njudgeDoTyp, int arg = 0, int nextTreeIdx = 1)
		{
			iArg = arg;
			type = ResultType;
			judgeDoType = njudgeDoTyp;
			nextTreeIndex = nextTreeIdx;
		}

		public AILeafResult(int njudgeDoTyp, string sAct, int nextTreeIdx = 1)
		{
			type = ResultType;
			judgeDoType = njudgeDoTyp;
			sArg = sAct;
			nextTreeIndex = nextTreeIdx;
		}
	}
}
