/*
 * Plain record for one combo entry, holding its id, key, animation and label strings.
 */
using Game;

namespace Game
{
	public class ComboData
	{
		public int id;
		public string comboname;
		public string key;	
		public string anim;
		public string replay;
		public string needhit;
		public string label;
		public string keyact;
	}
}
