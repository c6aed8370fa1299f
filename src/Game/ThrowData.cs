/*
 * Holds a throw position, name and placement flags; the full constructor defaults isBottom and
 * isInside to true and isInScreen to false.
 */
using Game;

namespace Game {
	public class ThrowData {
		public GamePos pos;
		public string name;

		public bool isBottom;

		public bool isInside;

		public bool isInScreen;


		public ThrowData() {

		}

		public ThrowData(int x, int y, string name, bool isBottom = true, bool isInside = true, bool isInScreen = false) {
			pos.x = x;
			pos.y = y;
			this.name = name;
			this.isBottom = isBottom;
			this.isInside = isInside;
			this.isInScreen = isInScreen;
		}

	}

}
