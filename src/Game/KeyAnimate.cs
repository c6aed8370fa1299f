using System.Collections.Generic;
using Game.Util;

namespace Game
{
    /// <summary>
    /// The game keys: key names of the role data, and the key id of each two-bit slot of a packed
    /// key frame.
    /// </summary>
    public class KeyBoardUtil : Singleton<KeyBoardUtil>
    {
        public Dictionary<string, int> dicKeyMap = new Dictionary<string, int>();
        public List<int> lsGameKey = new List<int>();
        public int gameUseKey;

        public KeyBoardUtil()
        {
            dicKeyMap.Add("D", GAMEKEY.D);
            dicKeyMap.Add("A", GAMEKEY.A);
            dicKeyMap.Add("W", GAMEKEY.W);
            dicKeyMap.Add("S", GAMEKEY.S);
            dicKeyMap.Add("U", GAMEKEY.U);
            dicKeyMap.Add("I", GAMEKEY.I);
            dicKeyMap.Add("J", GAMEKEY.J);
            dicKeyMap.Add("K", GAMEKEY.K);
            dicKeyMap.Add("L", GAMEKEY.L);
            dicKeyMap.Add("O", GAMEKEY.O);
            dicKeyMap.Add("Z", GAMEKEY.Z);
            dicKeyMap.Add("X", GAMEKEY.X);
            dicKeyMap.Add("C", GAMEKEY.C);
            dicKeyMap.Add("V", GAMEKEY.V);
            dicKeyMap.Add("B", GAMEKEY.B);
            for (int key = GAMEKEY.D; key <= GAMEKEY.B; key++)
            {
                lsGameKey.Add(key);
            }
            gameUseKey = lsGameKey.Count;
        }

        public static int GetKeyBoardState(uint keyState, int index)
        {
            return (int)((keyState >> (index * 2)) & 3);
        }

        /// <summary>
        /// The held state: a press reads as Downed and a release as Uped.
        /// </summary>
        public static int GetClientState(int state)
        {
            if (state == KeyState.Down)
            {
                return KeyState.Downed;
            }
            if (state == KeyState.Up)
            {
                return KeyState.Uped;
            }
            return state;
        }

        /// <summary>
        /// Forward and backward (D and A) trade places for a fighter on the right side.
        /// </summary>
        public static int SideKey(int key, bool isRightSide)
        {
            if (isRightSide && key == GAMEKEY.D)
            {
                return GAMEKEY.A;
            }
            if (isRightSide && key == GAMEKEY.A)
            {
                return GAMEKEY.D;
            }
            return key;
        }
    }

    /// <summary>
    /// One fighter's key states and the frames of its latest presses.
    /// </summary>
    public class RoleKeyState
    {
        const int DOWN_RECORD = 8;

        private Dictionary<int, int> dicKeyState = new Dictionary<int, int>();
        private Dictionary<int, List<uint>> dicDownFrame = new Dictionary<int, List<uint>>();
        private Dictionary<int, uint> dicUpFrame = new Dictionary<int, uint>();

        public void SetKeyState(int key, int state)
        {
            dicKeyState[key] = state;
        }

        public void SetKeyDownFrameIndex(int key, uint frameIndex)
        {
            List<uint> ls;
            if (!dicDownFrame.TryGetValue(key, out ls))
            {
                ls = new List<uint>(DOWN_RECORD);
                dicDownFrame.Add(key, ls);
            }
            ls.Add(frameIndex);
            if (ls.Count > DOWN_RECORD)
            {
                ls.RemoveAt(0);
            }
        }

        public void SetKeyUpFrameIndex(int key, uint frameIndex)
        {
            dicUpFrame[key] = frameIndex;
        }

        /// <summary>
        /// Sets every key from a packed key frame.
        /// </summary>
        public void SetCurrentKeyState(uint keyState)
        {
            List<int> lsGameKey = KeyBoardUtil.instance.lsGameKey;
            for (int i = 0; i < lsGameKey.Count; i++)
            {
                SetKeyState(lsGameKey[i], KeyBoardUtil.GetKeyBoardState(keyState, i));
            }
        }

        public int GetClientKeyState(int key)
        {
            int state;
            dicKeyState.TryGetValue(key, out state);
            return KeyBoardUtil.GetClientState(state);
        }

        public int GetClientKeyState(int key, bool isRightSide)
        {
            return GetClientKeyState(KeyBoardUtil.SideKey(key, isRightSide));
        }

        /// <summary>
        /// The latest press of key before the given frame, or -1.
        /// </summary>
        public long LastDownFrame(int key, long beforeFrame)
        {
            List<uint> ls;
            if (dicDownFrame.TryGetValue(key, out ls))
            {
                for (int i = ls.Count - 1; i >= 0; i--)
                {
                    if (ls[i] < beforeFrame)
                    {
                        return ls[i];
                    }
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Matches key input against a fighter's state-machine entries (lsMechine). An entry's keys
    /// are given for a fighter on the left (D forward, A back).
    /// </summary>
    public static class KeyAnimate
    {
        /// <summary>
        /// The highest lsMechine index whose keys the press or release of keyindex completes and
        /// whose action may start now, or -1.
        /// </summary>
        public static int NextAnimateKeyIndex(uint keystate, int keyindex, int state, uint frameindex, GameLogicManager gameLogic, GameObjData objData, List<GameObjData> gameObjList)
        {
            int goon;
            string sBeing = NextBeing(objData, out goon);
            bool bAllAct = objData.lsAllActs().ContainsKey(sBeing);
            bool bHitBackAllAct = objData.lsHitBackActs().ContainsKey(sBeing);
            List<MeChineStateItem> lsMechine = objData.roleJsonData.lsMechine;
            for (int i = lsMechine.Count - 1; i >= 0; i--)
            {
                MeChineStateItem item = lsMechine[i];
                if (IsKeyMatch(item, keystate, keyindex, state, frameindex, objData)
                    && objData.roleJsonData.dicAni.ContainsKey(item.sAct)
                    && JudgeCanChangeAni(item, objData, gameObjList, bAllAct, bHitBackAllAct, goon))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Whether the entry's action may replace the current one. bAllAct and bHitBackAllAct tell
        /// whether the current being is in the role's allAct and hitbackAct lists. goon is the
        /// current frame's: 0 locks, 1 lets every entry start, and a higher value only entries
        /// whose gn is at least as high (cancels). HitBackAct entries start from hit-back beings
        /// whatever the goon. The entry also needs its air state, its energy and its conditions.
        /// </summary>
        public static bool JudgeCanChangeAni(MeChineStateItem item, GameObjData objData, List<GameObjData> gameObjList, bool bAllAct, bool bHitBackAllAct, int goon)
        {
            if ((item.inAir == 1) != objData.InAir())
            {
                return false;
            }
            int nextGoon;
            string sBeing = NextBeing(objData, out nextGoon);
            bool bInActs = item.dicAct != null && item.dicAct.ContainsKey(sBeing);
            bool bCan;
            switch (item.actType)
            {
                case MechineAct.SubAct:
                    bCan = bAllAct && !bInActs;
                    break;
                case MechineAct.AddAct:
                    bCan = bAllAct || bInActs;
                    break;
                case MechineAct.OnlyAct:
                    bCan = bInActs;
                    break;
                case MechineAct.HitBackAct:
                    bCan = bHitBackAllAct;
                    break;
                default:
                    bCan = bAllAct;
                    break;
            }
            if (!bCan)
            {
                return false;
            }
            if (item.actType != MechineAct.HitBackAct && (goon <= 0 || goon > item.goon))
            {
                return false;
            }
            if (item.energy > 0 && objData.gameObjPropery.energy < item.energy * 100)
            {
                return false;
            }
            if (item.lsCdtFun != null)
            {
                for (int i = 0; i < item.lsCdtFun.Count; i++)
                {
                    List<string> args = (item.lsCdtArgs != null && i < item.lsCdtArgs.Count) ? item.lsCdtArgs[i] : new List<string>();
                    if (!Condition(item.lsCdtFun[i], args, objData, gameObjList))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The being and goon the next action starts with, or the current frame's when none is
        /// queued.
        /// </summary>
        static string NextBeing(GameObjData objData, out int goon)
        {
            GameObjFrameData frame = objData.gameObjFrameData;
            if (!string.IsNullOrEmpty(objData.gameObjPropery.sNextActName))
            {
                frame = objData.roleJsonData.dicAni[objData.gameObjPropery.sNextActName].getFrameIndex(0);
            }
            goon = frame.goon;
            return frame.sBeing;
        }

        /// <summary>
        /// Need... with args "power,N" needs N percent of the power bar (GameLogicManager.KeyBoard
        /// pays it); the others are GameLogicManager's checks of the same name.
        /// </summary>
        static bool Condition(string fun, List<string> args, GameObjData objData, List<GameObjData> gameObjList)
        {
            if (fun.IndexOf("Need") != -1)
            {
                return args[0] != "power" || GameLogicManager.EnoughPower(objData, int.Parse(args[1]));
            }
            switch (fun)
            {
                case "NearThrow":
                    return GameLogicManager.NearThrow(objData, gameObjList, int.Parse(args[0]));
                case "OnlyNearThrow":
                    return GameLogicManager.OnlyNearThrow(objData, gameObjList, int.Parse(args[0]));
                case "HasThrow":
                    return GameLogicManager.HasThrow(gameObjList, objData.gameObjPropery.uniqueID, args);
                case "WallDistance":
                    return GameLogicManager.WallDistance(objData, int.Parse(args[0]));
                case "Was":
                    return GameLogicManager.Was(objData, args[0]);
            }
            return false;
        }

        static bool IsKeyMatch(MeChineStateItem item, uint keystate, int keyindex, int state, uint frameindex, GameObjData objData)
        {
            bool isRight = objData.gameObjPropery.isRightSideByEnemy;
            int count = item.lsKey.Count;
            int lastKey = KeyBoardUtil.SideKey(item.lsKey[count - 1], isRight);
            if (item.iFun == KeyFun.Up)
            {
                return state == KeyState.Up && keyindex == lastKey;
            }
            if (state != KeyState.Down)
            {
                return false;
            }
            if (item.iFun == KeyFun.TwoKey)
            {
                //every key is held in this frame, the one just pressed among them
                bool bPressed = false;
                for (int i = 0; i < count; i++)
                {
                    int key = KeyBoardUtil.SideKey(item.lsKey[i], isRight);
                    bPressed |= key == keyindex;
                    if (!IsHeld(keystate, key))
                    {
                        return false;
                    }
                }
                return bPressed;
            }
            if (keyindex != lastKey)
            {
                return false;
            }
            RoleKeyState keyInfo = objData.KeyStateInfo;
            if (item.iFun == KeyFun.Double)
            {
                long lastFrame = keyInfo.LastDownFrame(keyindex, frameindex);
                return lastFrame >= 0 && frameindex - lastFrame <= Fps.KEYBOARD_RECORD;
            }
            if (item.iFun == KeyFun.SericeKey)
            {
                //each earlier key pressed in order, all within KEYBOARD_RECORD frames
                long bound = frameindex;
                int nextKey = lastKey;
                for (int i = count - 2; i >= 0; i--)
                {
                    int key = KeyBoardUtil.SideKey(item.lsKey[i], isRight);
                    bound = keyInfo.LastDownFrame(key, key == nextKey ? bound : bound + 1);
                    if (bound < 0 || frameindex - bound > Fps.KEYBOARD_RECORD)
                    {
                        return false;
                    }
                    nextKey = key;
                }
                return true;
            }
            //Action: the other keys are held while the last one is pressed
            for (int i = 0; i < count - 1; i++)
            {
                if (!IsHeld(keystate, KeyBoardUtil.SideKey(item.lsKey[i], isRight)))
                {
                    return false;
                }
            }
            return true;
        }

        static bool IsHeld(uint keystate, int key)
        {
            int slot = KeyBoardUtil.instance.lsGameKey.IndexOf(key);
            return slot >= 0 && KeyBoardUtil.GetClientState(KeyBoardUtil.GetKeyBoardState(keystate, slot)) == KeyState.Downed;
        }
    }
}
