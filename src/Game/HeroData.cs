using System.Collections.Generic;

namespace Game {
	// our hero data
	public class HeroData {
		public int id;
		//role name
		public string name;
		//type control change
		public int type;
		//0 for normal role 1 for strong small boss 2 for strong big boss
		public int subtype;

		public string roleid;
		//model
		public string model;
		//sound data
		public string sounddata;
		//effect data
		public string effectdata;
		//hp
		public int hp;
		//power
		public int power;
		//throwid
		public string throwid;

		public Dictionary<string, string> throw1s;

		public int isPublish;

		public int hitlevel;

		//当前能量
		public int energy;

		//能量恢复速度
		public int energyrestore;

		/// <summary>
		/// Parses throwid as "key,value" pairs split by ';'. Each pair needs a comma, and a
		/// repeated key makes Dictionary.Add throw. An empty throwid leaves throw1s unset.
		/// </summary>
		public void DecodeThrow() {
			if (throwid != "") {
				throw1s = new Dictionary<string, string>();
				string[] ss = throwid.Split(';');
				foreach (var item in ss) {
					string[] nums = item.Split(',');
					throw1s.Add(nums[0], nums[1]);
				}
			}

		}

	}

}
