using System.Collections.Generic;
using Game.Util;

namespace Game
{
    /// <summary>
    /// State of the on-screen fight buttons by game key id, read by TouchInput each frame. A press
    /// or release set by a button lasts one frame; resetBtn then turns it into the held state.
    /// </summary>
    public class JoytackController : Singleton<JoytackController>
    {
        private Dictionary<int, int> dicKeyState = new Dictionary<int, int>();

        /// <summary>
        /// Called by a button's pointer events with KeyState.Down or KeyState.Up.
        /// </summary>
        public void SetKeystate(int key, int state)
        {
            dicKeyState[key] = state;
        }

        public int getKeystate(int key)
        {
            int state;
            return dicKeyState.TryGetValue(key, out state) ? state : KeyState.Uped;
        }

        public void resetBtn()
        {
            foreach (int key in new List<int>(dicKeyState.Keys))
            {
                dicKeyState[key] = KeyBoardUtil.GetClientState(dicKeyState[key]);
            }
        }

        public void CleanCache()
        {
            dicKeyState.Clear();
        }
    }
}
