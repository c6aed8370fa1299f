/*
 * Builds a condition node: Init marks it ConditionType and splits the true and false successor
 * strings on commas into int lists, which stay null when a string is empty. int.Parse throws
 * FormatException on any non-numeric entry. The int overload fills iArg and the string overload
 * fills sArg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Game
{
	[Serializable]
	public class AIJudge : AILeafBase
	{
		public List<int> lsTrueNext;

		public List<int> lsFalseNext;

		private void Init(int njudgeType, string sture, string sfalse)
		{
			type = ConditionType;
			judgeDoType = njudgeType;
			if (sture != "")
			{
				lsTrueNext = sture.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
			}
			if (sfalse != "")
			{
				lsFalseNext = sfalse.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
			}
		}

		public AIJudge(int njudgeType, string sture, string sfalse)
		{
			Init(njudgeType, sture, sfalse);
		}

		public AIJudge(int njudgeType, string sture, string sfalse, int arg)
		{
			Init(njudgeType, sture, sfalse);
			iArg = arg;
		}

		/// <summary>
		/// A plain three-argument call binds to the first constructor, because C# prefers an
		/// overload that needs no omitted optional parameter.
		/// </summary>
		public AIJudge(int njudgeType, string sture, string sfalse, string sarg = "")
		{
			Init(njudgeType, sture, sfalse);
			sArg = sarg;
		}
	}
}
