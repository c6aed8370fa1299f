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
        private Dictionary<int, GameBtnClick> dicBtn = new Dictionary<int, GameBtnClick>();

        /// <summary>
        /// Binds an on-screen button to a game key id: the button's pointer events then drive that key.
        /// </summary>
        public void SetBtn(int key, GameBtnClick btn)
        {
            dicBtn[key] = btn;
        }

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
            GameBtnClick btn;
            if (dicBtn.TryGetValue(key, out btn) && btn != null)
            {
                return btn.keyState;
            }
            return dicKeyState.TryGetValue(key, out state) ? state : KeyState.Uped;
        }

        public void resetBtn()
        {
            foreach (int key in new List<int>(dicKeyState.Keys))
            {
                dicKeyState[key] = KeyBoardUtil.GetClientState(dicKeyState[key]);
            }
            foreach (GameBtnClick btn in dicBtn.Values)
            {
                if (btn != null)
                {
                    btn.UpdateFrame();
                }
            }
        }

        public void CleanCache()
        {
            dicKeyState.Clear();
        }
    }
}
