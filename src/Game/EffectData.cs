/*
 * Describes one effect: its offset, name and floor flag, with defaults of a role effect, isBlock 1
 * and the Follow state.
 */
using Game;

namespace Game
{
    public class EffectData
    {
		public float x;
		public float y;
        public string name;
		public bool isFloor;

        public bool isRoleEff = true;
        //controll block
        public int isBlock = 1;

        public EffectState effectState = EffectState.Follow;
	}
}
