/*
 * Holds what is needed to place and show one effect: its name and action, role index, position
 * plus extra offsets efX and efY, layer, flip, rotation, block flag and state.
 */
using UnityEngine;

namespace Game{
	public class EffectObjData
    {
        public uint curRoleIndex { get; set; }

        public GamePos pos { get; set; }
        public float efX;
        public float efY;
        public int layerIndex { get; set; }
        public string sActName { get; set; }

        public string sName { get; set; }

        public bool isFlipx { get; set; }

        public bool isRoleEff { get; set; }  //是不是角色的效果

        public int isBlock { get; set; }
		
		public EffectState effectState { get; set; }
		
		public uint uniqueID { get; set; }
        public int rotation { get; set; }

        public EffectObjData ()
		{
		}

		/// <summary>
		/// Assigns all thirteen members from its arguments, so an instance reused through Init
		/// keeps nothing from earlier values.
		/// </summary>
		public void Init(string sName, uint uniqueID, uint curRoleIndex, bool isFlipx , GamePos pos , float efX , float efY, int layerIndex, string sActName, bool isRoleEff, EffectState effectState, int rotation, int isBlock)
		{
            this.isBlock = isBlock;
            this.sName = sName;
			this.uniqueID = uniqueID;
			this.curRoleIndex = curRoleIndex;
			this.isFlipx = isFlipx;
			this.pos = pos;
			this.efX = efX;
			this.efY = efY;
			this.layerIndex = layerIndex;
			this.sActName = sActName;
			this.isRoleEff = isRoleEff;
			this.effectState = effectState;
            this.rotation = rotation;
		}
	}
}
