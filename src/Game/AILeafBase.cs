/*
 * Builds the preset AI trees as dictionaries of numbered nodes. AIJudge nodes list their successor
 * keys as alternating key and weight pairs, and AILeafResult nodes carry an action code and the
 * key to go to next. Each builder sets the tree's interval, adds nodes with Dictionary.Add, so a
 * repeated key throws ArgumentException, and returns the tree. The builders only wire keys and
 * compute weights from their percentage arguments; the numeric codes are stored as given.
 */
using System;
using System.Collections.Generic;
namespace Game
{
	[Serializable]
	public class AILeafBase
	{
		/// <summary>
		/// AIJudge.Init writes this into type, and the AILeafResult constructors write ResultType.
		/// </summary>
		public static int ConditionType = 1;

		public static int ResultType = 2;

		public int treeID;

		public int type;

		public int judgeDoType;

		public int iArg;

		public string sArg;

		/// <summary>
		/// Node 1 tests code 10 and goes to result 12 or to node 2, which enters the distance chain
		/// at key 103 or falls to the code-0 result at 15. The chain has one node per 10000-wide
		/// band at or below mixdis, then four bands from maxdis upward. Each false branch leads to
		/// the next node, and the last one leads to result 7.
		/// </summary>
		public static AITree MoveAI(int interval, int mixdis, int maxdis, int pre, int standpre, int randomactpre)
		{
			AITree aITree = new AITree();
			aITree.interval = interval;
			aITree.dicTree = new Dictionary<int, AILeafBase>();
			AILeafBase value = new AIJudge(10, "12,100", "2,100");
			aITree.dicTree.Add(1, value);
			value = new AIJudge(8, "103,100", "15,100");
			aITree.dicTree.Add(2, value);
			int key = 103;
			// With mixdis 25000 this adds keys 103, 104 and 105 with iArg 5000, 15000 and 25000.
			// Band runs 2, 1, 0, so node 5's weight is 25 + pre*3, then pre*2, then pre*1 added to
			// 25.
			for (int band = mixdis / 10000; band >= 0; band--)
			{
				int iArg = mixdis - band * 10000;
				// The doubled comma leaves an empty entry that Init's RemoveEmptyEntries drops, so
				// the list still alternates key and weight: 4 gets 25, 5 gets the band weight, 6
				// gets standpre and 8 gets randomactpre.
				string sTrueIndexs = "4,25,,5," + (25 + pre * (band + 1)) + ",6," + standpre + ",8," + randomactpre;
				value = new AIJudge(5, sTrueIndexs, key + 1 + ",100", iArg);
				aITree.dicTree.Add(key, value);
				key++;
			}
			// Four nodes follow with iArg maxdis, then maxdis plus 10000, 20000 and 30000. Here
			// node 4's weight grows with i while node 5 stays at 25, the reverse of the first
			// loop.
			for (int i = 0; i <= 3; i++)
			{
				int iArg2 = maxdis + i * 10000;
				string sTrueIndexs2 = "4," + (25 + pre * (i + 1)) + ",5,25,6," + standpre + ",8," + randomactpre;
				value = new AIJudge(5, sTrueIndexs2, ((i == 3) ? 7 : (key + 1)) + ",100", iArg2);
				aITree.dicTree.Add(key, value);
				key++;
			}
			// Results 4 to 8 and 12 use their own key as action code, so the weighted successor
			// keys double as action choices.
			value = new AILeafResult(4, 0, 1);
			aITree.dicTree.Add(4, value);
			value = new AILeafResult(5, 0, 1);
			aITree.dicTree.Add(5, value);
			value = new AILeafResult(6, 0, 1);
			aITree.dicTree.Add(6, value);
			value = new AILeafResult(7, 0, 1);
			aITree.dicTree.Add(7, value);
			value = new AILeafResult(8, 0, 1);
			aITree.dicTree.Add(8, value);
			value = new AILeafResult(12, 0, 1);
			aITree.dicTree.Add(12, value);
			value = new AILeafResult(0, 0, 1);
			aITree.dicTree.Add(15, value);
			return aITree;
		}

		/// <summary>
		/// Result 3 is reached only when both tests pass, code 17 and then code 19; either failure
		/// goes to the code-0 result at 4. The action string contains a comma but is stored whole
		/// in sArg, because only judge successor strings are split.
		/// </summary>
		public static AITree CounterAirAI(int interval, int counterPre)
		{
			AITree aITree = new AITree();
			aITree.interval = interval;
			aITree.dicTree = new Dictionary<int, AILeafBase>();
			AILeafBase value = new AIJudge(17, "2,100", "4,100");
			aITree.dicTree.Add(1, value);
			value = new AIJudge(19, "3,100", "4,100");
			aITree.dicTree.Add(2, value);
			value = new AILeafResult(14, "counter,counter_air", 1);
			aITree.dicTree.Add(3, value);
			value = new AILeafResult(0, 0, 1);
			aITree.dicTree.Add(4, value);
			return aITree;
		}

		/// <summary>
		/// Node 1 splits the tree. Its true path goes to node 2, which picks among results 3, 4 and
		/// 5. Its false path goes to node 6, which picks result 7 or loops back to node 2, and
		/// otherwise falls to the code-0 result at 8.
		/// </summary>
		public static AITree EnemyAtkAI(int interval, int defencePre, int beatPre, int dodgeorthrow)
		{
			AITree aITree = new AITree();
			aITree.interval = interval;
			aITree.dicTree = new Dictionary<int, AILeafBase>();
			AILeafBase value = new AIJudge(1, "2,100", "6,100");
			aITree.dicTree.Add(1, value);
			// beatPre goes to key 3, and defencePre splits the rest between keys 4 and 5. With
			// beatPre 30 and defencePre 50 the weights are 30, 35 and 35. Integer division
			// truncates, so defencePre 33 gives 30, 23 and 46, which total 99.
			string sTrueIndexs = "3," + beatPre + ",4," + (100 - beatPre) * defencePre / 100 + ",5," + (100 - beatPre) * (100 - defencePre) / 100;
			string sTrueIndexs2 = "4," + defencePre + ",5," + (100 - defencePre);
			value = new AIJudge(2, sTrueIndexs, sTrueIndexs2);
			aITree.dicTree.Add(2, value);
			value = new AILeafResult(1, 0, 1);
			aITree.dicTree.Add(3, value);
			value = new AILeafResult(2, 0, 1);
			aITree.dicTree.Add(4, value);
			value = new AILeafResult(13, 15, 1);
			aITree.dicTree.Add(5, value);
			string sTrueIndexs3 = "7," + dodgeorthrow + ",2," + (100 - dodgeorthrow);
			value = new AIJudge(15, sTrueIndexs3, "8,100");
			aITree.dicTree.Add(6, value);
			value = new AILeafResult(14, "dodge_front", 1);
			aITree.dicTree.Add(7, value);
			value = new AILeafResult(0, 0, 1);
			aITree.dicTree.Add(8, value);
			return aITree;
		}

		/// <summary>
		/// Turns a comma list of actions, each written as name or name;interval, into judge and
		/// result pairs. Entry i gets judge key 2i+1 (code 6, action name in sArg) and result key
		/// 2i+2 (code 14, interval set on the result). int.Parse throws FormatException when the
		/// interval part is not a number.
		/// </summary>
		public static AITree DefineAI(int interval, string strAin, int bOrder, int endInterval)
		{
			// Empty entries are dropped. An empty strAin therefore adds no pairs, so the ordered
			// tree holds only key 100, while the unordered tree's idle node takes key 1.
			string[] entries = strAin.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			AITree aITree = new AITree();
			aITree.interval = interval;
			// In ordered mode each judge's true path runs its result, whose next key is the
			// following judge, and the last result returns to 1. Any failing judge jumps to the
			// idle node at 100. Keys up to 2n are used, so with 50 or more entries the last result
			// lands on 100 and the final Add throws.
			if (bOrder == 1)
			{
				Dictionary<int, AILeafBase> dictionary = new Dictionary<int, AILeafBase>();
				aITree.dicTree = dictionary;
				int key = 1;
				for (int i = 0; i < entries.Length; i++)
				{
					string[] parts = entries[i].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					string act = parts[0];
					int actInterval = interval;
					if (parts.Length >= 2)
					{
						actInterval = int.Parse(parts[1]);
					}
					// endInterval replaces only the last entry's interval, even one given after a
					// semicolon. For example, "a;30,b" with interval 10 gives a 30 and b 10; with
					// endInterval 5, b gets 5.
					if (endInterval > 0 && i == entries.Length - 1)
					{
						actInterval = endInterval;
					}
					AILeafBase value = new AIJudge(6, key + 1 + ",100", "100,100", act);
					dictionary.Add(key, value);
					AILeafResult aILeafResult = new AILeafResult(14, act, (i == entries.Length - 1) ? 1 : (key + 2));
					aILeafResult.interval = actInterval;
					dictionary.Add(key + 1, aILeafResult);
					key += 2;
				}
				AILeafResult value2 = new AILeafResult(0, 0, 1);
				dictionary.Add(100, value2);
				// Only ordered mode sets this flag; the unordered branch leaves it at its default
				// of false.
				aITree.isTreeStartIndex = true;
			}
			else
			{
				Dictionary<int, AILeafBase> dictionary2 = new Dictionary<int, AILeafBase>();
				aITree.dicTree = dictionary2;
				int key = 1;
				for (int j = 0; j < entries.Length; j++)
				{
					string[] parts = entries[j].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					string act = parts[0];
					int actInterval = interval;
					if (parts.Length >= 2)
					{
						actInterval = int.Parse(parts[1]);
					}
					if (endInterval > 0 && j == entries.Length - 1)
					{
						actInterval = endInterval;
					}
					// Unordered mode tries each action in turn and restarts from 1 after any one
					// fires. If none match, the chain ends on the idle node at the next free key.
					AILeafBase value3 = new AIJudge(6, key + 1 + ",100", key + 2 + ",100", act);
					dictionary2.Add(key, value3);
					AILeafResult aILeafResult2 = new AILeafResult(14, act, 1);
					aILeafResult2.interval = actInterval;
					dictionary2.Add(key + 1, aILeafResult2);
					key += 2;
				}
				AILeafResult value4 = new AILeafResult(0, 0, 1);
				dictionary2.Add(key, value4);
			}
			return aITree;
		}

		/// <summary>
		/// One code-4 test sends the tree to result 3 when true and to idle when false.
		/// </summary>
		public static AITree ComboAtkAI(int interval)
		{
			AITree aITree = new AITree();
			aITree.interval = interval;
			Dictionary<int, AILeafBase> dictionary = new Dictionary<int, AILeafBase>();
			aITree.dicTree = dictionary;
			AILeafBase value = new AIJudge(4, "2,100", "3,100");
			dictionary.Add(1, value);
			value = new AILeafResult(3, 0, 1);
			dictionary.Add(2, value);
			value = new AILeafResult(0, 0, 1);
			dictionary.Add(3, value);
			return aITree;
		}

		/// <summary>
		/// A code-16 test on "provoke" picks result 4 when true and result 6 otherwise. This tree
		/// has no idle node.
		/// </summary>
		public static AITree ProvokeAI(int interval)
		{
			AITree aITree = new AITree();
			aITree.interval = interval;
			Dictionary<int, AILeafBase> dictionary = new Dictionary<int, AILeafBase>();
			aITree.dicTree = dictionary;
			AILeafBase value = new AIJudge(16, "2,100", "3,100", "provoke");
			dictionary.Add(1, value);
			value = new AILeafResult(4, 0, 1);
			dictionary.Add(2, value);
			value = new AILeafResult(6, 0, 1);
			dictionary.Add(3, value);
			return aITree;
		}

		/// <summary>
		/// Runs with interval 1. Node 1 reuses MoveAI's code-5 test with iArg 5000, and code-14
		/// tests then choose a branch. Code-13 tests on move_forward or move_backward lead to
		/// result 6 at key 8, dodge_front at key 9, or idle at key 10. Node 4 tries node 7 before
		/// giving up.
		/// </summary>
		public static AITree TooNearAI()
		{
			AITree aITree = new AITree();
			aITree.interval = 1;
			Dictionary<int, AILeafBase> dictionary = new Dictionary<int, AILeafBase>();
			aITree.dicTree = dictionary;
			AILeafBase value = new AIJudge(5, "2,100", "3,100", 5000);
			dictionary.Add(1, value);
			value = new AIJudge(14, "4,100", "5,100");
			dictionary.Add(2, value);
			value = new AIJudge(14, "6,100", "10,100");
			dictionary.Add(3, value);
			value = new AIJudge(13, "9,100", "7,100", "move_forward");
			dictionary.Add(4, value);
			value = new AIJudge(13, "8,100", "10,100", "move_forward");
			dictionary.Add(5, value);
			value = new AIJudge(13, "8,100", "10,100", "move_backward");
			dictionary.Add(6, value);
			value = new AIJudge(13, "9,100", "10,100", "move_backward");
			dictionary.Add(7, value);
			value = new AILeafResult(6, 0, 1);
			dictionary.Add(8, value);
			value = new AILeafResult(14, "dodge_front", 1);
			dictionary.Add(9, value);
			value = new AILeafResult(0, 0, 1);
			dictionary.Add(10, value);
			return aITree;
		}

		/// <summary>
		/// Goes idle when the action test matches "sd_hit_re", or failing that "cd_hit_re". Only
		/// when neither matches does it reach result 12 at key 4.
		/// </summary>
		public static AITree DefenceStateAtkAI()
		{
			AITree aITree = new AITree();
			aITree.interval = 1;
			aITree.dicTree = new Dictionary<int, AILeafBase>();
			AILeafBase value = new AIJudge(13, "2,100", "3,100", "sd_hit_re");
			aITree.dicTree.Add(1, value);
			value = new AILeafResult(0, 0, 1);
			aITree.dicTree.Add(2, value);
			value = new AIJudge(13, "2,100", "4,100", "cd_hit_re");
			aITree.dicTree.Add(3, value);
			value = new AILeafResult(12, 0, 1);
			aITree.dicTree.Add(4, value);
			return aITree;
		}

		public static AITree CounterAtkAI(int interval, int counnterPre)
		{
			AITree aITree = new AITree();
			aITree.interval = interval;
			aITree.dicTree = new Dictionary<int, AILeafBase>();
			// A counnterPre of 100 puts all weight on result 1 at key 2, and 0 sends all of it to
			// idle at key 3. The false path always goes to idle.
			string sTrueIndexs = "2," + counnterPre + ",3," + (100 - counnterPre);
			AILeafBase value = new AIJudge(3, sTrueIndexs, "3,100");
			aITree.dicTree.Add(1, value);
			value = new AILeafResult(1, 0, 1);
			aITree.dicTree.Add(2, value);
			value = new AILeafResult(0, 0, 1);
			aITree.dicTree.Add(3, value);
			return aITree;
		}

		/// <summary>
		/// Node 1 (code 10) goes straight to result 12 at key 124. Otherwise nodes 2 and 200 lead
		/// to node 3, node 4 or idle. Nodes 3, 5 and 6 share the weight between idle at 120 and
		/// results 9, 11 and 10 at keys 121 to 123.
		/// </summary>
		public static AITree SelfAtkAI(int interval, int atkInAirPre, int atkfloorPre, int firstpre, int statepre, int noratkpre)
		{
			AITree aITree = new AITree();
			aITree.interval = interval;
			aITree.dicTree = new Dictionary<int, AILeafBase>();
			AILeafBase value = new AIJudge(10, "124,100", "2,100");
			aITree.dicTree.Add(1, value);
			value = new AIJudge(11, "3,100", "200,100");
			aITree.dicTree.Add(2, value);
			value = new AIJudge(18, "4,100", "120,100");
			aITree.dicTree.Add(200, value);
			// Key 120 takes 100 - atkInAirPre, and the rest is shared in proportion to firstpre
			// and noratkpre. The zero checks write 0 instead of dividing by zero. Example:
			// atkInAirPre 60, firstpre 1 and noratkpre 3 give 120:40, 121:15 and 123:45.
			string sTrueIndexs = "120," + (100 - atkInAirPre) + ",121," + ((firstpre + noratkpre == 0) ? "0" : (atkInAirPre * firstpre / (firstpre + noratkpre)).ToString()) + ",123," + ((firstpre + noratkpre == 0) ? "0" : (atkInAirPre * noratkpre / (firstpre + noratkpre)).ToString());
			// This false list has no key 121. Key 123 gets all of atkInAirPre unless noratkpre is
			// 0, in which case its weight is 0.
			string sTrueIndexs2 = "120," + (100 - atkInAirPre) + ",123," + ((noratkpre == 0) ? 0 : atkInAirPre);
			value = new AIJudge(7, sTrueIndexs, sTrueIndexs2);
			aITree.dicTree.Add(3, value);
			value = new AIJudge(7, "5,100", "6,100");
			aITree.dicTree.Add(4, value);
			// Adds statepre as a third share, for key 122. With atkfloorPre 80 and firstpre,
			// statepre and noratkpre of 1, 1 and 2, the weights are 20, 20, 20 and 40.
			string sTrueIndexs3 = "120," + (100 - atkfloorPre) + ",121," + ((firstpre + noratkpre + statepre == 0) ? "0" : (atkfloorPre * firstpre / (firstpre + noratkpre + statepre)).ToString()) + ",122," + ((firstpre + noratkpre + statepre == 0) ? "0" : (atkfloorPre * statepre / (firstpre + noratkpre + statepre)).ToString()) + ",123," + ((firstpre + noratkpre + statepre == 0) ? "0" : (atkfloorPre * noratkpre / (firstpre + noratkpre + statepre)).ToString());
			// Same split as node 3's true list but with atkfloorPre; node 6's true list uses this
			// same formula.
			string sTrueIndexs4 = "120," + (100 - atkfloorPre) + ",121," + ((firstpre + noratkpre == 0) ? "0" : (atkfloorPre * firstpre / (firstpre + noratkpre)).ToString()) + ",123," + ((firstpre + noratkpre == 0) ? "0" : (atkfloorPre * noratkpre / (firstpre + noratkpre)).ToString());
			value = new AIJudge(12, sTrueIndexs3, sTrueIndexs4);
			aITree.dicTree.Add(5, value);
			string sTrueIndexs5 = "120," + (100 - atkfloorPre) + ",121," + ((firstpre + noratkpre == 0) ? "0" : (atkfloorPre * firstpre / (firstpre + noratkpre)).ToString()) + ",123," + ((firstpre + noratkpre == 0) ? "0" : (atkfloorPre * noratkpre / (firstpre + noratkpre)).ToString());
			// Mirrors node 3's false list, using atkfloorPre.
			string sTrueIndexs6 = "120," + (100 - atkfloorPre) + ",123," + ((noratkpre == 0) ? 0 : atkfloorPre);
			value = new AIJudge(12, sTrueIndexs5, sTrueIndexs6);
			aITree.dicTree.Add(6, value);
			value = new AILeafResult(0, 0, 1);
			aITree.dicTree.Add(120, value);
			value = new AILeafResult(9, 0, 1);
			aITree.dicTree.Add(121, value);
			value = new AILeafResult(11, 0, 1);
			aITree.dicTree.Add(122, value);
			value = new AILeafResult(10, 0, 1);
			aITree.dicTree.Add(123, value);
			value = new AILeafResult(12, 0, 1);
			aITree.dicTree.Add(124, value);
			return aITree;
		}
	}
}
