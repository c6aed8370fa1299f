/*
 * Plain record linking a role and skill to a useactpower amount.
 */
using Game;

namespace Game
{
	public class UseActPowerData
	{
		public int id;
		public string roleid;
		public string skill;
		public int useactpower;
	}
}
