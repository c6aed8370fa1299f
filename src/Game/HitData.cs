using Game;

namespace Game {
	//攻击数值
	public class HitData {
		/// <summary>
		/// Row of attack values; cancounter and hitlevel default to 1 when the data leaves them
		/// out.
		/// </summary>
		public int id;
		//文件名
		public string roleid;
		//攻击动作
		public string hit;
		//攻击力
		public int hurt;
		//破防
		public int defensehurt;
		//攻击参数
		public int parameter;
		////霸王小小气
		public int hitpower;
		////造成的伤害效果
		public int effect;
		////必杀技
		public int combohit;
		////其他效果
		public string hiteffect;
		////防御效果
		public string defenseeffect;
		//是否可以秒杀
		public int cankill;
		//投技等级
		public int hitthrowlv;
		//攻击类型
		public int hittype;
		////是否变成取证动作
		public int canhitgetfrontup;
		////是否可以被hit防守
		public int canhitdefense;
		//是否可以connter
		public int cancounter = 1;
		//攻击等级
		public int hitlevel = 1;

	}
}
