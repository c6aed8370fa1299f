/*
 * Runs the per-frame game logic of a two-sided fighting match on fixed-point integer coordinates.
 * LogicUpdate is the entry point. It throttles to the current logic rate, rebuilds the camera
 * boxes, then drives every non-paused object through a fixed sequence of phases, finishing each
 * phase for all objects before the next begins. Spawning thrown objects and removing objects are
 * queued in lsThrowInfo and lsRemoveRole during the frame and applied only at its end, so the
 * object list stays stable while the phases iterate it. View-side work such as effects, sounds,
 * shakes and frame-rate changes leaves through events. The two roles are expected at indices 0 and
 * 1 of the object list, with spawned throw objects after them.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Game.Util;
using Game;

namespace Game
{
    public class GameLogicManager
    {

        /// <summary>
        /// Raised from Hit with the hit or defense effect name, the overlap centre and a rotation
        /// angle; Hit fires it a second time with Fps.EFFECT_PO on a counter hit.
        /// </summary>
        public event AddGameViewEffect onAddGameViewEffect;
        /// <summary>
        /// Raised by PlayEffect, which forwards its arguments unchanged and only when a subscriber
        /// exists.
        /// </summary>
        public event AddGameViewRoleEffect onAddGameViewRoleEffect;
        /// <summary>
        /// Raised by PlaySound, which Hit calls for a struck object that has been given stop
        /// frames.
        /// </summary>
        public event AddGameViewSound onAddGameViewSound;
        /// <summary>
        /// Raised by StopVoice; Hit calls it on the first unblocked hit of a combo.
        /// </summary>
        public event StopVoice onStopVoice;
       
        //逻辑线程监听显示线程移除角色
        public event RemoveGameRole onRemoveGameRole;
        /// <summary>
        /// Queue of uniqueIDs filled by RemoveRoleByUniqueID and drained at the end of LogicUpdate.
        /// A duplicated ID does no harm: the first entry removes the object, and later entries find
        /// no match, so onRemoveGameRole fires only once per removed object.
        /// </summary>
        public List<uint> lsRemoveRole;
        //逻辑线程
        public event AddGameThrow onAddGameThrow;
        /// <summary>
        /// Queue filled by AddThrow. At the end of LogicUpdate each entry is handed to
        /// onAddGameThrow and the list is cleared, so an object spawned this way takes part in the
        /// phases only from the next processed frame.
        /// </summary>
        public List<ThrowInfo> lsThrowInfo;

        /// <summary>
        /// Raised by ChangeNewAct with a side type and an act name.
        /// </summary>
        public event AddChangeNewAct onAddChangeNewAct;

        /// <summary>
        /// Raised by ClearKeyBoardCache, which Hit calls when an unblocked hit lands on a target
        /// whose comboCount is 0.
        /// </summary>
        public event ClearKeyBoard onClearKeyBoard;
        /// <summary>
        /// Raised by GameChangeFps with a target rate and a duration.
        /// </summary>
        public event ChangeFps onChangeFps;

        /// <summary>
        /// Raised once per processed logic frame, after the frame-skip check and before any object
        /// is updated.
        /// </summary>
        public event UpdateShake onUpdateShake;

        /// <summary>
        /// Raised by AddShake with the shake name taken from the attacker's frame data.
        /// </summary>
        public event AddShake onAddShake;

        //摄像机box
        public List<GameRect> lsGameBox;

        /// <summary>
        /// Maps a guard act ("sd", "cd", "ad") to its end act. DefenceAct indexes it directly, so
        /// an act that is not a key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> dicSDEnd;
        /// <summary>
        /// Maps a guard act to its holding act. DefenceAct switches to the holding act when a guard
        /// is re-entered during its end animation.
        /// </summary>
        private Dictionary<string, string> dicSDIng;

        /// <summary>
        /// Scratch list, rebuilt at the start of every processed frame with the objects not in stop
        /// frames. Being static, it is shared by every GameLogicManager instance.
        /// </summary>
        static List<GameObjData> _lsActiveObj = new List<GameObjData>(4);
        /// <summary>
        /// Backing store that GetEnemys clears, fills and returns. Every call overwrites the list
        /// returned by the previous call, so a caller must finish with one result before calling
        /// GetEnemys or GetEnemy again.
        /// </summary>
        static List<GameObjData> _lsGameObj = new List<GameObjData>();

        //每帧更新UTKObj,记录距离，对比产生UTKObj
        private List<uint> lsUtkRole = new List<uint>();


        /// <summary>
        /// Finalizer that only logs when the instance is collected.
        /// </summary>
        ~GameLogicManager()
        {
            Fps.Log("Release:GameLogicManager");
        }

        /// <summary>
        /// Detaches every event subscriber so that view objects are no longer referenced from here;
        /// the queues and box list are left as they are.
        /// </summary>
        public void Release()
        {
            onAddGameViewEffect = null;
            onAddGameViewRoleEffect = null;
            onAddGameViewSound = null;
            onStopVoice = null;
            onRemoveGameRole = null;
            onAddGameThrow = null;
            onAddChangeNewAct = null;
            onClearKeyBoard = null;
            onChangeFps = null;
            onUpdateShake = null;
            onAddShake = null;
        }


        /// <summary>
        /// Sets up the two permanent stage-wall boxes at lsGameBox indices 0 and 1 and the
        /// guard-act lookup tables. Fps.MUSTPO is reset because Hit treats it as forcing the
        /// counter condition.
        /// </summary>
        public GameLogicManager()
        {

            Fps.MUSTPO = false;
            lsRemoveRole = new List<uint>();
            lsThrowInfo = new List<ThrowInfo>();


            lsGameBox = new List<GameRect>();
            // Left stage wall: origin x is -1000000 and width is 1000000 + VIEW_WALLLBLOCK, so the
            // right edge sits exactly at x = VIEW_WALLLBLOCK and everything left of it is solid.
            // The very large height covers any jump height.
            GameRect box1 = new GameRect(-1000000, 0, 1000000 + Fps.VIEW_WALLLBLOCK, 100000000);
            lsGameBox.Add(box1);

            // Right stage wall: it starts at MAX_LENGTH - VIEW_WALLLBLOCK and extends 1000000
            // further right, mirroring the left wall. BoxCollide relies on index 0 being left and
            // index 1 being right.
            GameRect box2 = new GameRect(Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK, 0, 1000000, 100000000);
            lsGameBox.Add(box2);

            dicSDEnd = new Dictionary<string, string>();
            dicSDEnd.Add("sd", "sd_end");
            dicSDEnd.Add("cd", "cd_end");
            dicSDEnd.Add("ad", "ad_end");

            dicSDIng = new Dictionary<string, string>();
            dicSDIng.Add("sd", "sding");
            dicSDIng.Add("cd", "cding");
            dicSDIng.Add("ad", "ading");
        }

        public void PlayEffect(uint uniqueID, string strHeroID, string strAniName, int nIndex, uint curFrameCount, uint curFrame, bool isFlipX, GamePos pos, string sActName, int LayerIndex)
        {
            if (onAddGameViewRoleEffect != null)
            {
                onAddGameViewRoleEffect(uniqueID, strHeroID, strAniName, nIndex, curFrameCount, curFrame, isFlipX, pos, sActName, LayerIndex);
            }
        }
        /// <summary>
        /// LogicUpdate later counts gameData.fpsDuration down on processed frames and restores
        /// gameData.curFps to Fps.LOGIC when it reaches zero.
        /// </summary>
        public void GameChangeFps(int fps, int duration)
        {
            onChangeFps(fps, duration);
        }
        /// <summary>
        /// Only queues the ID. The object stays in the list, and keeps running the remaining
        /// phases, until the removal pass at the end of LogicUpdate. This keeps the index-based
        /// loops over the object list valid while they run.
        /// </summary>
        public void RemoveRoleByUniqueID(uint uniqueID)
        {

            lsRemoveRole.Add(uniqueID);
        }
        public void ClearKeyBoardCache(uint uniqueID)
        {
            onClearKeyBoard(uniqueID);
        }

        /// <summary>
        /// Packs the spawn request and queues it. No object is created here; LogicUpdate hands the
        /// request to onAddGameThrow after all phases of the current frame.
        /// </summary>
        public void AddThrow(uint parentID, string strResName, string strAct, RoleType type, GamePos pos, bool isFlipX, bool bLink, bool bBottom, bool binside, bool binscreen)
        {

            lsThrowInfo.Add(new ThrowInfo(parentID, strResName, strAct, type, pos, isFlipX, bLink, bBottom, binside, binscreen));
        }

        //播放游戏
        public void PlaySound(uint uniqueID, string strHeroID, string strAni, int actIndex)
        {
            if (onAddGameViewSound != null)
            {
                onAddGameViewSound(uniqueID, strHeroID, strAni, actIndex);
            }
        }
        public void StopVoice(uint uID)
        {
            if (onStopVoice != null)
            {
                onStopVoice(uID);
            }
        }

        //震动
        public void AddShake(GameData gameData, string str)
        {
            // Only the shake name is passed to subscribers.
            if (onAddShake != null)
            {
                onAddShake(str);
            }
        }
        public void ChangeNewAct(int sideType, string actName)
        {
            if (onAddChangeNewAct != null)
            {
                onAddChangeNewAct(sideType, actName);
            }
        }

        /// <summary>
        /// Resets per-match state. RemoveRange(2, Count - 2) keeps the two stage walls at indices 0
        /// and 1 and drops the camera boxes that UpdateCamera appends. The constructor always adds
        /// those two walls and nothing in this class removes them, so Count is never below 2 here.
        /// </summary>
        public void CleanCache()
        {
            lsUtkRole.Clear();
            this.lsGameBox.RemoveRange(2, this.lsGameBox.Count - 2);

            _lsActiveObj.Clear();
            _lsGameObj.Clear();
            lsRemoveRole.Clear();
            lsThrowInfo.Clear();
        }

        /// <summary>
        /// Turns recorded input into a move. frameKeyDatas is a flat list of (frame index,
        /// key-state bitmask) pairs, and oldCmdCount counts values already seen in earlier calls,
        /// not pairs. New pairs update KeyStateInfo. Pairs that carry an Up or Down transition are
        /// offered to KeyAnimate.NextAnimateKeyIndex, and the highest machine index returned wins.
        /// If that move is accepted, its power and energy costs are paid and the consumed input is
        /// trimmed. Otherwise only expired input is dropped and the buffer is capped.
        /// </summary>
        public void KeyBoard(GameObjData objData, List<uint> frameKeyDatas, List<GameObjData> gameObjList, uint curFrameCount, int oldCmdCount)
        {

            KeyBoardUtil kb = KeyBoardUtil.instance;
            int maxCMDBarIndex = -1;//cmdbar最大属性
            int maxMCIndex = -1;
            bool isStop = objData.IsStopFrame();

            // The loop steps by 2 because each command is a frame index followed by its key
            // bitmask; i is therefore always the index of a pair's first value.
            for (int i = 0; i < frameKeyDatas.Count; i += 2)
            {
                uint frameindex = frameKeyDatas[i];
                uint keystate = frameKeyDatas[i + 1];
                // An old pair older than KEYBOARD_RECORD frames is skipped and only marks where
                // trimming may cut. For example, with a window of 10, a pair recorded at frame 100
                // is expired once curFrameCount reaches 111. Pairs at or after oldCmdCount are
                // never skipped this way, even if they are old.
                if (curFrameCount > Fps.KEYBOARD_RECORD + frameindex && i < oldCmdCount)
                {
                    maxCMDBarIndex = i;
                    continue;
                }
                for (int j = 0; j < kb.gameUseKey; j++)
                {
                    int keyindex = kb.lsGameKey[j];
                    int state = KeyBoardUtil.GetKeyBoardState(keystate, j);
                    // Key state is written only for pairs not seen in earlier calls, so each press
                    // or release updates the up and down frame indexes exactly once.
                    if (i >= oldCmdCount)
                    {

                        objData.KeyStateInfo.SetKeyState(keyindex, state);
                        if (state == KeyState.Up)
                        {
                            objData.KeyStateInfo.SetKeyUpFrameIndex(keyindex, frameindex);
                        }
                        if (state == KeyState.Down)
                        {
                            objData.KeyStateInfo.SetKeyDownFrameIndex(keyindex, frameindex);
                        }
                    }

                    // An object in stop frames still records key state but searches for no
                    // command, so input during a hit pause is buffered for later calls.
                    if (isStop == false)
                    {

                        if (state == KeyState.Up || state == KeyState.Down)
                        {

                            int findmcIndex = KeyAnimate.NextAnimateKeyIndex(keystate, keyindex, state, frameindex, this, objData, gameObjList);
                            // A strictly greater index is required, so on a tie the earliest pair
                            // that produced the index keeps it. maxCMDBarIndex then marks the pair
                            // that triggered the chosen move, which decides how much input is
                            // consumed.
                            if (findmcIndex > maxMCIndex)
                            {
                                maxMCIndex = findmcIndex;
                                maxCMDBarIndex = i;
                            }
                        }
                    }
                }
            }

            if (maxMCIndex != -1)
            {
                MeChineStateItem item = objData.roleJsonData.lsMechine[maxMCIndex];
                string nextActName = item.sAct;

                objData.Go(nextActName);
                // Go may refuse the act, so acceptance is confirmed by comparing sNextActName.
                // Power, energy and input are consumed only for an accepted move; a refused move
                // leaves the buffer untouched for a later frame.
                if (objData.gameObjPropery.sNextActName == nextActName)
                {

                    //角色命令招式成功
                    objData.ClearComboHit();

                    // A condition whose name contains "Need", with arguments ["power", percent],
                    // spends that percentage of max power. For example, maxpower 3000 and "50"
                    // give AddPower(-1500). int.Parse throws if the percentage is not an integer.
                    if (item.lsCdtFun != null)
                    {
                        for (int i = 0; i < item.lsCdtFun.Count; i++)
                        {
                            if (item.lsCdtFun[i].IndexOf("Need") != -1)
                            {
                                if (item.lsCdtArgs[i][0] == "power")
                                {
                                    objData.AddPower(-objData.gameObjPropery.maxpower * int.Parse(item.lsCdtArgs[i][1]) / 100);
                                }
                            }
                        }
                    }

                    //体力
                    objData.AddEnergy(-item.energy * 100);
                    // After paying energy (item.energy is scaled by 100), the input is trimmed.
                    // The count removed is the larger of Count - 4 and maxCMDBarIndex + 2, so at
                    // most the last two pairs survive and the triggering pair is always removed.
                    // Example: Count 12, index 4 gives max(8, 6) = 8 values removed and 4 kept.
                    // Count 6, index 4 gives max(2, 6) = 6, which empties the list.
                    if (maxCMDBarIndex != -1)
                    {
                        int rangeCount = frameKeyDatas.Count - 4;
                        rangeCount = (rangeCount > maxCMDBarIndex + 2) ? rangeCount : maxCMDBarIndex + 2;
                        frameKeyDatas.RemoveRange(0, rangeCount);
                    }
                }
            }
            else
            {
                // With no move found, maxCMDBarIndex can only have been set by an expired pair, so
                // this drops everything up to and including the last expired pair. The buffer is
                // then capped at its newest 8 values (4 pairs); for example, 14 remaining values
                // lose their first 6.
                if (maxCMDBarIndex >= 0)
                {
                    frameKeyDatas.RemoveRange(0, maxCMDBarIndex + 2);
                }
                if (frameKeyDatas.Count > 8)
                {
                    frameKeyDatas.RemoveRange(0, frameKeyDatas.Count - 8);
                }
            }

        }
        /// <summary>
        /// Horizontal gap between the two push bodies: the centre distance minus both half-widths.
        /// It is negative when the bodies overlap. Example: centres at 1000 and 1600 with push
        /// widths 400 and 400 give 600 - 200 - 200 = 200.
        /// </summary>
        public static int BodyDistance(GameObjData objData, GameObjData enemyData)
        {
            int dis = GameMath.Abs(objData.gameObjPropery.pos.x - enemyData.gameObjPropery.pos.x);
            int objW = objData.BodyPushBodyRect().size.width / 2;
            int enemyW = enemyData.BodyPushBodyRect().size.width / 2;
            dis -= objW;
            dis -= enemyW;
            return dis;
        }
        //谁产生了投技
        public static bool NearThrow(GameObjData objData, List<GameObjData> gameObjList, int nearDis)
        {
            // Returns true as soon as one object on the other side qualifies as a grounded throw
            // target within nearDis of the thrower. A target qualifies when it has no combo
            // running, is not in hit-back, has a can-be-hit state of 1, 2, 4, 5 or 6, has no
            // throw-invincibility frames and has a uniqueID of at most 2.
            for (int i = 0; i < gameObjList.Count; i++)
            {
                GameObjData enemyData = gameObjList[i];
                int enemyHitState = StateLogic.CanBeHitState(enemyData.gameObjFrameData.state);
                if (enemyData.gameObjPropery.comboCount == 0 && StateLogic.HitBackState(enemyData.gameObjFrameData.state) == 0)
                {
                    if (enemyHitState == 1 || enemyHitState == 2 || enemyHitState == 4 || enemyHitState == 5 || enemyHitState == 6)
                    {
                        if ((enemyData.gameObjPropery._invincibleThrowFrame <= 0) && !enemyData.InAir() && enemyData.gameObjPropery.roleType != objData.gameObjPropery.roleType && enemyData.gameObjPropery.uniqueID <= 2)
                        {
                            int curDis = BodyDistance(objData, enemyData);
                            if (curDis <= nearDis)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same side, ID and distance test as NearThrow, without any state, combo, air or
        /// invincibility checks.
        /// </summary>
        public static bool OnlyNearThrow(GameObjData objData, List<GameObjData> gameObjList, int nearDis)
        {
            for (int i = 0; i < gameObjList.Count; i++)
            {
                GameObjData enemyData = gameObjList[i];
                if (enemyData.gameObjPropery.roleType != objData.gameObjPropery.roleType && enemyData.gameObjPropery.uniqueID <= 2)
                {
                    int curDis = BodyDistance(objData, enemyData);
                    if (curDis <= nearDis)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Advances the match by one logic tick. The counter countdown runs on every call, but the
        /// rest runs only on ticks that the current frame rate keeps. Each phase runs for every
        /// active object before the next phase starts, so an object never sees another object that
        /// is one phase ahead.
        /// </summary>
        public void LogicUpdate(GameData gameData, uint curFrame)
        {
            // ConterFrame and ConterFrameReduce are both set by SetPause on a counter hit. The
            // countdown runs on every call, including skipped ticks, and clears both fields
            // together when it reaches zero.
            if (gameData.ConterFrame > 0)
            {
                gameData.ConterFrameReduce--;
                if (gameData.ConterFrameReduce <= 0)
                {
                    gameData.ConterFrameReduce = 0;
                    gameData.ConterFrame = 0;
                }
            }

            // Slowdown works by skipping ticks. For example, LOGIC 60 and curFps 20 give a skip of
            // 3, so only every third curFrame is processed and fpsDuration counts processed ticks.
            // If curFps exceeds LOGIC, the integer division gives 0 and the modulo throws
            // DivideByZeroException.
            int curLfSkip = Fps.LOGIC / gameData.curFps;
            if (curFrame % curLfSkip == 0)
            {
                if (gameData.fpsDuration > 0)
                {

                    gameData.fpsDuration--;
                    if (gameData.fpsDuration <= 0)
                    {
                        gameData.curFps = Fps.LOGIC;
                    }
                }
            }
            else
            {
                return;
            }
            if (onUpdateShake != null)
            {
                onUpdateShake();
            }

            List<GameObjData> lsObj = gameData.lsGameObj;

            // The camera and its screen-edge boxes are rebuilt from current positions before any
            // object moves, so BoxCollide later clamps against this tick's view.
            UpdateCamera(gameData, lsObj);

            //将标记暂停状态过滤
            _lsActiveObj.Clear();
            // Objects in stop frames only advance their stop counter and skip every phase below,
            // including the frame-count increment. This freezes them in place during a hit pause.
            for (int i = 0; i < lsObj.Count; i++)
            {
                if (!lsObj[i].IsStopFrame())
                {
                    _lsActiveObj.Add(lsObj[i]);
                }
                else
                {
                    lsObj[i].UpdateStopFrame();
                }
            }


            //在重置状态前，准备环境，目的是确定是对方是react还是blocked
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].ResetFrameData(this, curFrame, gameData);
            }

            //每一帧先设置 动作表现，以及动作变化
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].UpdateFrame(this, curFrame, gameData);
            }
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].UpdateUTK(this, curFrame, lsObj);
            }

            // BodyPush and EnemyWallReverse run before UpdatePos, so the _bodyPushX and _reversevX
            // values they write are already in place when positions advance.
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                BodyPush(_lsActiveObj[i], lsObj);
            }
            //修改玩家限制在墙中的标记
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                EnemyWallReverse(_lsActiveObj[i], lsObj);
            }
 
            //更新角色在 各轴向上的速度
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].UpdatePos(this, lsObj);
            }
            //边界判断
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                // Runs after UpdatePos, so walls and screen edges clamp the positions just
                // computed rather than last tick's positions.
                BoxCollide(gameData, _lsActiveObj[i], lsObj);
            }
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].Update(gameData.resultState, this, lsObj, curFrame);
            }

            //UTK处理
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].UpdateViewUTK(this, curFrame, lsObj);
            }


            //角色攻击碰撞判断
            lsUtkRole.Clear();
            // lsUtkRole is cleared just above and then filled by Hit with (attacker, target) ID
            // pairs from every attacker. Utk then applies all pairs only once every hit has been
            // resolved.
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                Hit(this, _lsActiveObj[i], gameData, curFrame, this.lsUtkRole, gameData.resultState);
            }

            //最终确定UTK
            Utk(lsObj, lsUtkRole);

            //修改连击状态 有无被打属性
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].ClearCombo();
            }

            //角色帧数+1
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].gameObjPropery.curFrameCount++;
            }
            //将速度置为0
            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                _lsActiveObj[i].ResetSpeedData();
            }

            for (int i = 0; i < _lsActiveObj.Count; i++)
            {
                // UpdateLink may queue linked throw objects for removal; the removal itself
                // happens after the spawn step below.
                UpdateLink(_lsActiveObj[i], lsObj);
            }
            

            //产生子弹
            for (int i = 0; i < lsThrowInfo.Count; i++)
            {
                // Queued spawns are created only after all phases, so new objects first act on the
                // next processed tick. The queue is cleared afterwards so each request is honoured
                // once.
                onAddGameThrow(this, gameData, lsThrowInfo[i]);
            }
            this.lsThrowInfo.Clear();

            //移除子弹和角色
            for (int i = 0; i < this.lsRemoveRole.Count; i++)
            {
                // Walks backwards and stops at the first matching ID, so RemoveAt never shifts an
                // element the loop still has to visit.
                for (int j = lsObj.Count - 1; j >= 0; j--)
                {
                    if (lsObj[j].gameObjPropery.uniqueID == lsRemoveRole[i])
                    {
                        lsObj.RemoveAt(j);
                        if (onRemoveGameRole != null)
                        {
                            onRemoveGameRole(lsRemoveRole[i]);
                        }

                        break;
                    }
                }
            }
            lsRemoveRole.Clear();
        }

        /// <summary>
        /// A linked throw object lives only while its parent exists and the parent's current frame
        /// lists a link position whose name equals the throw's sJsName. In every other case it is
        /// queued for removal. Objects that are not linked throws are left alone.
        /// </summary>
        private void UpdateLink(GameObjData gameObj, List<GameObjData> gameObjList)
        {

            if (gameObj.gameObjPropery.roleSubType == RoleSubType.RoleSubTypeThrow && gameObj.gameObjPropery.bLink)
            {
                //检查关联

                bool bRemove = true;
                GameObjData parentObjData = GetRoleByID(gameObj.gameObjPropery.parentID, gameObjList);
                if (parentObjData != null)
                {
                    //查找角色的当前帧动作变化
                    if (parentObjData.gameObjFrameData.lsThrowLinkPos != null)
                    {
                        for (int i = 0; i < parentObjData.gameObjFrameData.lsThrowLinkPos.Count; i++)
                        {
                            if (gameObj.gameObjPropery.sJsName == parentObjData.gameObjFrameData.lsThrowLinkPos[i].name)
                            {
                                bRemove = false;
                                break;
                            }
                        }
                    }
                }
                if (bRemove)
                {
                    RemoveRoleByUniqueID(gameObj.gameObjPropery.uniqueID);
                }
            }
        }
        //限制玩家
        private void UpdateCamera(GameData gameData, List<GameObjData> gameObjList)
        {

            // Needs the two roles at indices 0 and 1; with fewer objects the camera, screen boxes
            // and side flags keep last tick's values.
            if (gameObjList.Count >= 2)
            {
                int minX = 0;
                int maxX = 0;

                GameObjData objData = gameObjList[0];
                GameObjData enemyData = gameObjList[1];

                // The span runs from the left role's left body edge to the right role's right body
                // edge. When both centres share the same x, the raw centres are used instead.
                if (objData.gameObjPropery.pos.x < enemyData.gameObjPropery.pos.x)
                {
                    minX = objData.gameObjPropery.pos.x - objData.roleJsonData.szBody.width / 2;
                    maxX = enemyData.gameObjPropery.pos.x + enemyData.roleJsonData.szBody.width / 2;
                }
                else if (objData.gameObjPropery.pos.x > enemyData.gameObjPropery.pos.x)
                {
                    minX = enemyData.gameObjPropery.pos.x - enemyData.roleJsonData.szBody.width / 2;
                    maxX = objData.gameObjPropery.pos.x + objData.roleJsonData.szBody.width / 2;
                }
                else
                {
                    minX = objData.gameObjPropery.pos.x;
                    maxX = enemyData.gameObjPropery.pos.x;
                }


                // The camera centre is the span midpoint clamped so the view never shows beyond
                // the stage. Example: bodies at 1000 (width 200) and 3000 (width 400) give minX
                // 900, maxX 3200 and midpoint 2050, which is then clamped into [VIEW_MAXLENGTH /
                // 2, MAX_LENGTH - VIEW_MAXLENGTH / 2].
                int xLenth = Fps.VIEW_MAXLENGTH;
                int MinleftX = xLenth / 2;
                int MinrightX = Fps.MAX_LENGTH - xLenth / 2;

                int middle_X = (minX + maxX) / 2;
                gameData.cameraPosX = middle_X > MinrightX ? MinrightX : middle_X < MinleftX ? MinleftX : middle_X;

                // Keeps the stage walls at indices 0 and 1 and replaces last tick's screen boxes,
                // so the list always ends up with exactly four boxes.
                if (this.lsGameBox.Count > 2)
                {
                    this.lsGameBox.RemoveRange(2, this.lsGameBox.Count - 2);
                }
                // Index 2 is a solid block starting at the right screen edge; index 3, built next,
                // ends exactly at the left screen edge. Together they keep objects inside the
                // view.
                GameRect box1 = new GameRect(gameData.cameraPosX + Fps.VIEW_MAXLENGTH / 2, 0, 1000000, 100000000);
                lsGameBox.Add(box1);
                GameRect box2 = new GameRect(gameData.cameraPosX - Fps.VIEW_MAXLENGTH / 2 - 1000000, 0, 1000000, 100000000);
                lsGameBox.Add(box2);

                // Every object, throws included, gets its side flag refreshed. BoxCollide,
                // MoveRightNow and other key lookups read this flag later in the tick.
                for (int i = 0; i < gameObjList.Count; i++)
                {
                    GameObjData objData1 = gameObjList[i];
                    objData1.gameObjPropery.isRightSideByEnemy = IsRightSideByEnemy(objData1, gameObjList);
                }
            }
        }
        //限墙反向
        public void EnemyWallReverse(GameObjData objData, List<GameObjData> gameObjList)
        {
            // bWallReverse is set on a struck object by HitAtkLogic. It lapses once the object's
            // per-frame move is 3 or less, unless the object is in "utk". Otherwise, when the
            // reverse applies, the object's next body rect is tested against the stage walls, and
            // any overlap is written as _reversevX on the first opposing role.
            if (objData.gameObjPropery.bWallReverse)
            {
                if (GameMath.Abs(objData.gameObjPropery._frameMoveX) <= 3 && objData.gameObjPropery.sActName != "utk")
                {
                    objData.gameObjPropery.bWallReverse = false;
                }
                else
                {

                    GameObjData enemyObjData = GetEnemy(objData.gameObjPropery.roleType, gameObjList);
                    if (enemyObjData != null)
                    {

                        // The reverse applies when the object is in "utk" and the enemy frame
                        // allows any wall reverse. It also applies during hit-back when the enemy
                        // frame allows it for this case: Ground only for a grounded object,
                        // AirAndGround either way.
                        if (
                            (objData.gameObjPropery.sActName == "utk" && enemyObjData.gameObjFrameData.wallReverse != ReverseWallState.No) ||
                            (StateLogic.HitBackState(objData.gameObjFrameData.state) >= 1 &&
                                (
                                    (!objData.InAir() && enemyObjData.gameObjFrameData.wallReverse == ReverseWallState.Ground)
                                    || enemyObjData.gameObjFrameData.wallReverse == ReverseWallState.AirAndGround
                                )
                            )
                        )
                        {
                            GameRect r = default(GameRect);
                            // The rect is built from NextPosX and NextPosY, so the test is on
                            // where the body will be, not where it is now.
                            r.origin = new GamePos(objData.NextPosX() - objData.szBody().width / 2, objData.NextPosY(), 0);
                            r.size = objData.GetWorldBodyRect().size;
                            for (int i = 0; i < lsGameBox.Count; i++)
                            {
                                GameRect box = lsGameBox[i];
                                if (r.intersectsRect(box))
                                {
                                    // Only stage-wall overlaps produce a value, even when the
                                    // intersected box is a screen box. Example: a rect whose left
                                    // edge is 30 units past the left wall gives the enemy
                                    // _reversevX = +30. The same overlap at the right wall gives
                                    // -30.
                                    if (r.origin.x < Fps.VIEW_WALLLBLOCK)
                                    {
                                        enemyObjData.gameObjPropery._reversevX = Fps.VIEW_WALLLBLOCK - r.origin.x;
                                    }
                                    else if (r.origin.x + r.size.width > Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK)
                                    {
                                        enemyObjData.gameObjPropery._reversevX = -(r.origin.x + r.size.width - Fps.MAX_LENGTH + Fps.VIEW_WALLLBLOCK);
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        //边界碰撞
        public void BoxCollide(GameData gameData, GameObjData objData, List<GameObjData> gameObjList)
        {

            // Assumes an opposing role exists, because the enemy's body width is read for boxes 0
            // and 1.
            GameObjData enemyObjData = GetEnemy(objData.gameObjPropery.roleType, gameObjList);
            for (int i = 0; i < lsGameBox.Count; i++)
            {
                // The body rect is re-read for each box, because pushing out of one box moves
                // pos.x before the next box is tested.
                GameRect r = objData.GetWorldBodyRect();
                GameRect box = lsGameBox[i];
                // The stage wall behind the enemy is moved inward by half the enemy's width. An
                // object left of its enemy therefore stops half an enemy width short of the right
                // wall, and a right-side object stops that far from the left wall.
                if (!objData.gameObjPropery.isRightSideByEnemy && i == 1)
                {
                    box.origin.x -= enemyObjData.szBody().width / 2;
                }
                if (objData.gameObjPropery.isRightSideByEnemy && i == 0)
                {
                    box.origin.x += enemyObjData.szBody().width / 2;
                }

                if (r.intersectsRect(box))
                {
                    // Only objects flagged bInScreen are pushed out. The object goes to the side
                    // of the box its centre lies on, flush with that edge. KnockWall runs on every
                    // overlap regardless of the flag.
                    if (objData.gameObjPropery.bInScreen)
                    {
                        if (objData.gameObjPropery.pos.x > box.getMidX())
                            objData.gameObjPropery.pos.x = box.getMaxX() + r.size.width / 2;
                        else
                            objData.gameObjPropery.pos.x = box.getMinX() - r.size.width / 2;
                    }
                    KnockWall(objData);

                }
            }


            // Throw objects are removed once their centre passes more than THROW_MAX_LENGTH beyond
            // either end of the stage.
            if (objData.gameObjPropery.roleSubType == RoleSubType.RoleSubTypeThrow)
            {
                if (objData.gameObjPropery.pos.x < -Fps.THROW_MAX_LENGTH || objData.gameObjPropery.pos.x > Fps.MAX_LENGTH + Fps.THROW_MAX_LENGTH)
                {
                    RemoveRoleByUniqueID(objData.gameObjPropery.uniqueID);
                }
            }
        }
        //推动对方
        public void BodyPush(GameObjData objData, List<GameObjData> gameObjList)
        {
            // Resolves overlap with every opposing object of any subtype not marked pass-through.
            // dis is the overlap depth, positive when the bodies cross. _newVx is this tick's
            // predicted x. Pushes are accumulated into _bodyPushX on both objects; the mover is
            // pushed away from the enemy and the enemy is pushed onward.
            List<GameObjData> lsEnemyData = GetEnemys(objData.gameObjPropery.roleType, gameObjList, RoleSubType.RoleSubTypeAll);
            for (int j = 0; j < lsEnemyData.Count; j++)
            {
                GameObjData enemyObjData = lsEnemyData[j];
                //如果 dis 小于0 ，表示身体交叉
                int bodyState = StateLogic.BodyThroughState(enemyObjData.gameObjFrameData.state);
                if (!StateLogic.IsThrough(objData, enemyObjData))
                {

                    int dis = -BodyDistance(objData, enemyObjData);

                    bool nearWall = IsNearWall(enemyObjData);
                    int _newVx = objData.gameObjPropery.pos.x + objData.gameObjPropery._frameMoveX * objData.FaceTo();
                    if (objData.BodyPushBodyRect().intersectsRect(enemyObjData.BodyPushBodyRect()))
                    {
                        // Push applies only when the predicted move does not increase the centre
                        // distance, or when it carries the mover past the enemy's centre (the
                        // distance product turns negative).
                        if (GameMath.Abs(enemyObjData.gameObjPropery.pos.x - _newVx) <= GameMath.Abs(enemyObjData.gameObjPropery.pos.x - objData.gameObjPropery.pos.x) ||
                      (enemyObjData.gameObjPropery.pos.x - _newVx) * (enemyObjData.gameObjPropery.pos.x - objData.gameObjPropery.pos.x) < 0)// 过力
                        {
                            // Shares of the push by case, with s = |_frameMoveX|. Enemy near a
                            // wall and mover grounded: the mover takes s + dis/10 and the enemy
                            // gets nothing. Mover airborne over a grounded enemy: each side gets
                            // s/4 + dis/4. Both grounded: the mover takes 7s/10 + dis/2 and the
                            // enemy 3s/10. Example: both grounded, s 20, dis 40, enemy to the
                            // right gives mover -34 and enemy +6.
                            if (nearWall && !objData.InAir())
                            {
                                objData.gameObjPropery._bodyPushX -= ((GameMath.Abs(objData.gameObjPropery._frameMoveX) + dis / 10) * BesideTo(objData, enemyObjData));
                            }
                            else
                            {
                                if (!enemyObjData.InAir() && objData.InAir())
                                {
                                    objData.gameObjPropery._bodyPushX -= ((GameMath.Abs(objData.gameObjPropery._frameMoveX) / 4 + dis / 4) * BesideTo(objData, enemyObjData));
                                    enemyObjData.gameObjPropery._bodyPushX += ((GameMath.Abs(objData.gameObjPropery._frameMoveX) / 4 + dis / 4) * BesideTo(objData, enemyObjData));
                                }
                                else if (enemyObjData.InAir() && !objData.InAir())
                                {
                                    objData.gameObjPropery._bodyPushX -= ((GameMath.Abs(objData.gameObjPropery._frameMoveX) * 3 / 10 + dis / 100) * BesideTo(objData, enemyObjData));
                                    enemyObjData.gameObjPropery._bodyPushX += GameMath.Abs(objData.gameObjPropery._frameMoveX) * 3 / 10 * BesideTo(objData, enemyObjData);

                                }
                                else if (enemyObjData.InAir() && objData.InAir())
                                {
                                    objData.gameObjPropery._bodyPushX -= ((GameMath.Abs(objData.gameObjPropery._frameMoveX) * 3 / 10 + dis / 4) * BesideTo(objData, enemyObjData));
                                    enemyObjData.gameObjPropery._bodyPushX += GameMath.Abs(objData.gameObjPropery._frameMoveX) * 3 / 10 * BesideTo(objData, enemyObjData);
                                }
                                else
                                {
                                    objData.gameObjPropery._bodyPushX -= ((GameMath.Abs(objData.gameObjPropery._frameMoveX) * 7 / 10 + dis / 2) * BesideTo(objData, enemyObjData));
                                    enemyObjData.gameObjPropery._bodyPushX += GameMath.Abs(objData.gameObjPropery._frameMoveX) * 3 / 10 * BesideTo(objData, enemyObjData);
                                }
                            }
                        }
                    }
                }
            }
        }
        //侧撞墙
        public void KnockWall(GameObjData objData)
        {
            // Called on any box overlap. A hard hit-fly gets its vertical motion reinitialised to
            // "fy_a" and switches to "knock_wall"; a fall-drag loses its horizontal speed.
            if (objData.gameObjFrameData.sBeing == "hit_fly_hard")
            {
                CreateInitMoveTypeFactory.InitMoveYTypeAndFun("fy_a", objData.gameObjPropery, 0, 0);
                objData.Go("knock_wall");
            }
            if (objData.gameObjFrameData.sBeing == PlayActState.FALL_DRAG)
            {
                objData.gameObjPropery._vX = 0;
            }
        }

        /// <summary>
        /// When both centres are equal, isFlipX decides; with no opposing role the answer is false.
        /// </summary>
        public bool IsRightSideByEnemy(GameObjData roleData, List<GameObjData> gameObjList)
        {
            //enemy
            GameObjData enemyObj = GetEnemy(roleData.gameObjPropery.roleType, gameObjList);
            if (enemyObj != null)
            {
                if (roleData.gameObjPropery.pos.x < enemyObj.gameObjPropery.pos.x)
                {
                    return false;
                }
                else if (roleData.gameObjPropery.pos.x > enemyObj.gameObjPropery.pos.x)
                {
                    return true;
                }
                else
                {
                    return roleData.gameObjPropery.isFlipX;
                }
            }
            return false;
        }

        /// <summary>
        /// Linear search that returns the first object with the ID, or null.
        /// </summary>
        public static GameObjData GetRoleByID(uint uniqueID, List<GameObjData> gameObjList)
        {
            for (int i = 0; i < gameObjList.Count; i++)
            {
                if (gameObjList[i].gameObjPropery.uniqueID == uniqueID)
                {
                    return gameObjList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Filters by roleSubType with a bitwise AND, so a mask such as RoleSubTypeAll matches any
        /// subtype sharing a bit. Lists with fewer than 2 objects yield an empty result. The
        /// returned list is the shared static _lsGameObj.
        /// </summary>
        public static List<GameObjData> GetEnemys(RoleType type, List<GameObjData> gameObjList, RoleSubType roleSubType)
        {
            _lsGameObj.Clear();
            if (gameObjList.Count >= 2)
            {
                for (int i = 0; i < gameObjList.Count; i++)
                {
                    if (gameObjList[i].gameObjPropery.roleType != type)
                    {
                        if ((gameObjList[i].gameObjPropery.roleSubType & roleSubType) != 0)
                        {
                            _lsGameObj.Add(gameObjList[i]);
                        }
                    }
                }
            }

            return _lsGameObj;
        }
        /// <summary>
        /// Returns the first opposing object carrying the Role subtype bit, in list order, or null.
        /// The shared list is read before any further call can overwrite it.
        /// </summary>
        public static GameObjData GetEnemy(RoleType type, List<GameObjData> gameObjList)
        {
            List<GameObjData> lsEnemy = GetEnemys(type, gameObjList, RoleSubType.RoleSubTypeRole);
            if (lsEnemy.Count > 0)
            {
                return lsEnemy[0];
            }
            return null;
        }
        /// <summary>
        /// True when the centre is within half a body width plus VIEW_WALLLBLOCK of either stage
        /// end, which means the body edge touches or enters a wall block.
        /// </summary>
        public bool IsNearWall(GameObjData enemyData)
        {
            bool nearWall = false;
            if (enemyData.szBody().width / 2 + Fps.VIEW_WALLLBLOCK >= enemyData.gameObjPropery.pos.x || Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - enemyData.szBody().width / 2 <= enemyData.gameObjPropery.pos.x)
            {
                nearWall = true;
            }
            return nearWall;
        }

        //修正角色面向
        public void FaceEnemy(GameObjData objData, List<GameObjData> gameObjList)
        {
            // Acts only when the current frame allows flipping (flipXState True), an enemy exists
            // and no turn act is already playing. Facing is wrong when isFlipX is true with the
            // enemy to the right, or false with the enemy to the left.
            GameObjData enemyObjData = GetEnemy(objData.gameObjPropery.roleType, gameObjList);
            if (objData.gameObjFrameData.flipXState == TrueFalseState.True && enemyObjData != null && objData.gameObjFrameData.sBeing != PlayActState.TURN && objData.gameObjFrameData.sBeing != PlayActState.CROUCH_TURN)
            {
                if (objData.gameObjFrameData.sBeing == PlayActState.STAND || objData.gameObjFrameData.sBeing == PlayActState.CROUCH)
                {
                    string strAct = (objData.gameObjFrameData.sBeing == PlayActState.STAND) ? PlayActState.TURN : PlayActState.CROUCH_TURN;
                    if (objData.gameObjPropery.pos.x < enemyObjData.gameObjPropery.pos.x && objData.gameObjPropery.isFlipX == true)
                    {
                        objData.Go(strAct);
                    }
                    else if (objData.gameObjPropery.pos.x > enemyObjData.gameObjPropery.pos.x && objData.gameObjPropery.isFlipX == false)
                    {
                        objData.Go(strAct);
                    }
                }
                //前进和后退反向时，要发送2条指
                else if (objData.gameObjFrameData.sBeing == PlayActState.MOVE_FORWARD)//判定： 移动反向，触发一个后退指
                {
                    if (objData.gameObjPropery.pos.x < enemyObjData.gameObjPropery.pos.x && objData.gameObjPropery.isFlipX == true)
                    {
                        objData.Go(PlayActState.MOVE_BACKWARD);
                        objData.gameObjPropery.isFlipX = false;
                    }
                    else if (objData.gameObjPropery.pos.x > enemyObjData.gameObjPropery.pos.x && objData.gameObjPropery.isFlipX == false)
                    {
                        objData.Go(PlayActState.MOVE_BACKWARD);
                        objData.gameObjPropery.isFlipX = true;
                    }
                }
                else if (objData.gameObjFrameData.sBeing == PlayActState.MOVE_BACKWARD)//判定： 后退反向，触发一个前进指
                {
                    if (objData.gameObjPropery.pos.x < enemyObjData.gameObjPropery.pos.x && objData.gameObjPropery.isFlipX == true)
                    {
                        objData.Go(PlayActState.MOVE_FORWARD);
                        objData.gameObjPropery.isFlipX = false;
                    }
                    else if (objData.gameObjPropery.pos.x > enemyObjData.gameObjPropery.pos.x && objData.gameObjPropery.isFlipX == false)
                    {
                        objData.Go(PlayActState.MOVE_FORWARD);
                        objData.gameObjPropery.isFlipX = true;
                    }
                }
                //翻转
                else if (objData.ChangeBeing() && !objData.BeingUTK())
                {
                    // Names such as dodge_front match by prefix, since IndexOf(...) == 0. These
                    // acts flip in place and MirrorVX mirrors their velocity, instead of starting
                    // a turn act.
                    if (objData.gameObjPropery.isAtkAct || (objData.gameObjFrameData.sBeing == PlayActState.JUMP || objData.gameObjFrameData.sBeing == PlayActState.JUMP_FRONT || objData.gameObjFrameData.sBeing == PlayActState.JUMP_BACK || objData.gameObjFrameData.sBeing.IndexOf("dodge_front") == 0 || objData.gameObjFrameData.sBeing.IndexOf("dodge_back") == 0 || objData.gameObjFrameData.sBeing == PlayActState.BACK_OFF || objData.gameObjFrameData.sBeing == PlayActState.RUSH || objData.gameObjFrameData.sBeing == PlayActState.AD || objData.gameObjFrameData.sBeing == PlayActState.CD || objData.gameObjFrameData.sBeing == PlayActState.SD || objData.gameObjFrameData.sBeing == PlayActState.DB || objData.gameObjFrameData.sBeing == PlayActState.COUNTER || objData.gameObjFrameData.sBeing == PlayActState.COUNTER_AIR))
                    {
                        if (objData.gameObjPropery.pos.x < enemyObjData.gameObjPropery.pos.x && objData.gameObjPropery.isFlipX == true)
                        {
                            objData.gameObjPropery.isFlipX = false;
                            objData.MirrorVX(objData.gameObjFrameData.sBeing);
                        }
                        else if (objData.gameObjPropery.pos.x > enemyObjData.gameObjPropery.pos.x && objData.gameObjPropery.isFlipX == false)
                        {
                            objData.gameObjPropery.isFlipX = true;
                            objData.MirrorVX(objData.gameObjFrameData.sBeing);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Applies direction keys immediately. Forward and backward are read with the role's
        /// isRightSideByEnemy. From neutral acts where goon equals the act type, a held key starts
        /// a walk after setting isFlipX to match the side. Backward is requested after forward, so
        /// when both read Downed it is the later request; "sding" allows only forward. Walk, rush
        /// and SD end when both keys are released, and a walk reverses when only the opposite key
        /// is held.
        /// </summary>
        public void MoveRightNow(GameObjData objData, List<GameObjData> gameObjList)
        {
            if (objData.gameObjFrameData.sBeing == PlayActState.STAND || objData.gameObjFrameData.sBeing == PlayActState.RUSH_END || objData.gameObjFrameData.sBeing == PlayActState.RELAX || objData.gameObjFrameData.sBeing == "sding")
            {

                if (objData.gameObjFrameData.goon == (int)RoleCreateTwoType.act)
                {

                    int f = objData.KeyStateInfo.GetClientKeyState(KeyType.FORWARD, objData.gameObjPropery.isRightSideByEnemy);

                    if (f == KeyState.Downed)
                    {
                        if (objData.gameObjPropery.isFlipX != objData.gameObjPropery.isRightSideByEnemy)
                        {
                            objData.gameObjPropery.isFlipX = !objData.gameObjPropery.isFlipX;
                        }
                        objData.Go(PlayActState.MOVE_FORWARD);
                    }
                    int b = objData.KeyStateInfo.GetClientKeyState(KeyType.BACKWARD, objData.gameObjPropery.isRightSideByEnemy);
                    if (b == KeyState.Downed && objData.gameObjFrameData.sBeing != "sding")
                    {
                        if (objData.gameObjPropery.isFlipX != objData.gameObjPropery.isRightSideByEnemy)
                        {
                            objData.gameObjPropery.isFlipX = !objData.gameObjPropery.isFlipX;
                        }
                        objData.Go(PlayActState.MOVE_BACKWARD);
                    }

                }
            }
            if (objData.gameObjFrameData.sBeing == PlayActState.CROUCH || objData.gameObjFrameData.sBeing == PlayActState.CROUCHING)
            {

                int d = objData.KeyStateInfo.GetClientKeyState(KeyType.DOWN, objData.gameObjPropery.isRightSideByEnemy);
                if (d == KeyState.Uped)
                {
                    objData.Go(PlayActState.CROUCH_END);
                }
            }

            if (objData.gameObjFrameData.sBeing == PlayActState.MOVE_BACKWARD || objData.gameObjFrameData.sBeing == PlayActState.MOVE_FORWARD)
            {
                int f = objData.KeyStateInfo.GetClientKeyState(KeyType.FORWARD, objData.gameObjPropery.isRightSideByEnemy);
                int b = objData.KeyStateInfo.GetClientKeyState(KeyType.BACKWARD, objData.gameObjPropery.isRightSideByEnemy);

                if (f == KeyState.Uped && b == KeyState.Uped)
                {
                    objData.Go(PlayActState.STAND);
                }
                else if (objData.gameObjFrameData.sBeing == PlayActState.MOVE_BACKWARD && b == KeyState.Uped && f == KeyState.Downed)
                {
                    objData.Go(PlayActState.MOVE_FORWARD);
                }
                else if (objData.gameObjFrameData.sBeing == PlayActState.MOVE_FORWARD && f == KeyState.Uped && b == KeyState.Downed)
                {
                    objData.Go(PlayActState.MOVE_BACKWARD);
                }
            }

            if (objData.gameObjFrameData.sBeing == PlayActState.RUSH)
            {
                int f = objData.KeyStateInfo.GetClientKeyState(KeyType.FORWARD, objData.gameObjPropery.isRightSideByEnemy);
                int b = objData.KeyStateInfo.GetClientKeyState(KeyType.BACKWARD, objData.gameObjPropery.isRightSideByEnemy);
                if (f == KeyState.Uped && b == KeyState.Uped)
                {
                    objData.Go(PlayActState.RUSH_END);
                }

            }

            if (objData.gameObjFrameData.sBeing == PlayActState.SD)
            {
                int f = objData.KeyStateInfo.GetClientKeyState(KeyType.FORWARD, objData.gameObjPropery.isRightSideByEnemy);
                int b = objData.KeyStateInfo.GetClientKeyState(KeyType.BACKWARD, objData.gameObjPropery.isRightSideByEnemy);
                if (f == KeyState.Uped && b == KeyState.Uped)
                {
                    objData.Go(PlayActState.SD_END);
                }

            }
        }

        /// <summary>
        /// Starts a crouch from stand, buffer or falldown when the down key reads Downed and the
        /// frame's goon is positive.
        /// </summary>
        public void CrouchRightNow(GameObjData objData, List<GameObjData> gameObjList)
        {
            if (objData.gameObjFrameData.sBeing == PlayActState.STAND || objData.gameObjFrameData.sBeing == PlayActState.BUFFER || objData.gameObjFrameData.sBeing == PlayActState.FALLDOWN)
            {

                int s = objData.KeyStateInfo.GetClientKeyState(KeyType.DOWN, objData.gameObjPropery.isRightSideByEnemy);

                if (s == KeyState.Downed && objData.gameObjFrameData.goon > 0)
                {
                    objData.Go(PlayActState.CROUCH);
                }
            }
        }

        /// <summary>
        /// Upper hit-back recovers in two stages. The _defHitFrame countdown first switches the act
        /// to its "_re" animation, then adds that animation's frame count to the countdown, and
        /// ends the act once it runs out again. The "_re" test compares the first "_re" position
        /// with Length - 3: for "hit_fly" (length 7) IndexOf gives -1, not 4, so the suffix is
        /// absent. A missing "_re" animation throws KeyNotFoundException.
        /// </summary>
        public void BeAttackRecover(GameObjData objData)
        {
            //击飞判断
            if (StateLogic.HitBackState(objData.gameObjFrameData.state) == (int)RoleCreateHitBackType.Upper)
            {

                //判断没有 两个re
                if (objData.gameObjFrameData.sBeing.IndexOf("_re") != objData.gameObjFrameData.sBeing.Length - 3)
                {

                    objData.gameObjPropery._defHitFrame--;
                    if (objData.gameObjPropery._defHitFrame <= 0)
                    {
                        objData.Go(objData.gameObjFrameData.sBeing + "_re");
                        objData.gameObjPropery._defHitFrame += objData.roleJsonData.dicAni[objData.gameObjFrameData.sBeing + "_re"].frameCount;
                    }
                }
                else
                {
                    objData.gameObjPropery._defHitFrame--;
                    if (objData.gameObjPropery._defHitFrame <= 0)
                    {
                        objData.gameObjFrameData.callBackName = "end";
                        objData.End();
                    }
                }
            }
            else if (objData.gameObjFrameData.sBeing == PlayActState.FALL_DRAG)
            {

                // A fall-drag switches to its "_re" animation once horizontal speed drops below
                // HITRECOVERSPEED * FLASCALL.
                if (GameMath.Abs(objData.gameObjPropery._vX) < Fps.HITRECOVERSPEED * Fps.FLASCALL)
                {
                    //判断没有 两个re
                    if (objData.gameObjFrameData.sBeing.IndexOf("_re") != objData.gameObjFrameData.sBeing.Length - 3)
                    {
                        objData.Go(objData.gameObjFrameData.sBeing + "_re");
                    }
                }
            }
        }

        //进入防守状态必需检查有没有攻击命令
        public void SwitchDefence(GameObjData objData)
        {

            //上段防御和下段防御切换
            if (objData.gameObjFrameData.sBeing == "sd" && objData.KeyStateInfo.GetClientKeyState(KeyType.DOWN) == KeyState.Downed)
            {
                // Standing and crouching guard swap on the down key only when goon is positive,
                // while the guard-hit acts below swap unconditionally. These lookups pass no side
                // flag.
                if (objData.gameObjFrameData.goon > 0)
                {
                    objData.Go("cd");
                }
            }

            if (objData.gameObjFrameData.sBeing == "cd" && objData.KeyStateInfo.GetClientKeyState(KeyType.DOWN) == KeyState.Uped)
            {
                if (objData.gameObjFrameData.goon > 0)
                {
                    objData.Go("sd");
                }
            }

            //被打判断
            if (objData.gameObjFrameData.sBeing == "sd_hit" && objData.KeyStateInfo.GetClientKeyState(KeyType.DOWN) == KeyState.Downed)
            {
                objData.Go("cd_hit");
            }

            if (objData.gameObjFrameData.sBeing == "cd_hit" && objData.KeyStateInfo.GetClientKeyState(KeyType.DOWN) == KeyState.Uped)
            {
                objData.Go("sd_hit");
            }
        }

        /// <summary>
        /// True if any opposing object of any subtype is in an attack act and its centre lies
        /// within the range that Fps.instance.dicAtkDistance gives for that object's atkDistance.
        /// The test uses centre distance, not body gap, and a missing key throws.
        /// </summary>
        public static bool IsEnemyAtk(GameObjData objData, List<GameObjData> gameObjList)
        {
            bool isEnemyAtk = false;
            List<GameObjData> lsEnemyData = GetEnemys(objData.gameObjPropery.roleType, gameObjList, RoleSubType.RoleSubTypeAll);
            for (int j = 0; j < lsEnemyData.Count; j++)
            {
                GameObjData enemyData = lsEnemyData[j];
                if (enemyData.gameObjPropery.isAtkAct)
                {
                    if (GameMath.Abs(objData.gameObjPropery.pos.x - enemyData.gameObjPropery.pos.x) < Fps.instance.dicAtkDistance[enemyData.gameObjFrameData.atkDistance])
                    {
                        isEnemyAtk = true;
                        break;
                    }
                }
            }

            return isEnemyAtk;
        }

        //没有按方向键防守自动防守敌方攻击
        public void DefenceEnemy(GameObjData objData, List<GameObjData> gameObjList)
        {
            // Guards automatically under threat. A grounded mid body needs backward held to guard
            // standing. A down body, or GET_UP_FRONT with down held, guards crouching without
            // backward. An airborne object needs backward to guard in the air. Non-short-circuit &
            // is used but the operands are plain bools, so the result is the same. With no threat,
            // guard and holding acts move to their end acts; the air guard ends only while still
            // airborne.
            bool isEnemyAtk = IsEnemyAtk(objData, gameObjList);

            bool backward = objData.KeyStateInfo.GetClientKeyState(KeyType.BACKWARD, objData.gameObjPropery.isRightSideByEnemy) == KeyState.Downed;//后退
            bool down = objData.KeyStateInfo.GetClientKeyState(KeyType.DOWN, objData.gameObjPropery.isRightSideByEnemy) == KeyState.Downed;

            if (isEnemyAtk)
            {
                if (objData.gameObjFrameData.bodyState == BodyState.Mid && !objData.InAir())
                {
                    if (backward)
                    {
                        DefenceAct(objData, PlayActState.SD);
                    }
                }

                if ((objData.gameObjFrameData.bodyState == BodyState.Down) || (objData.gameObjFrameData.sBeing == PlayActState.GET_UP_FRONT & down))
                {
                    DefenceAct(objData, PlayActState.CD);
                }
                if (objData.InAir() & backward)
                {
                    DefenceAct(objData, PlayActState.AD);
                }
            }
            else
            {
                //只有防守状态才消除
                if (objData.gameObjFrameData.sBeing == PlayActState.SD || objData.gameObjFrameData.sBeing == "sding")
                {
                    objData.Go("sd_end");
                }

                if (objData.gameObjFrameData.sBeing == PlayActState.CD || objData.gameObjFrameData.sBeing == "cding")
                {
                    objData.Go("cd_end");
                }

                if (objData.InAir())
                {
                    if (objData.gameObjFrameData.sBeing == PlayActState.AD || objData.gameObjFrameData.sBeing == "ading")
                    {
                        objData.Go("ad_end");
                    }
                }
            }
        }

        public void DefenceEnd(GameObjData objData)
        {

            // After a standing blocked hit, _defHitFrame counts down on every call. While goon > 1
            // the object is held with Stop until the count expires, then moves to SD_HIT_RE.
            if (objData.gameObjFrameData.sBeing == PlayActState.SD_HIT)
            {
                objData.gameObjPropery._defHitFrame--;
                if (objData.gameObjFrameData.goon > 1)
                {
                    if (objData.gameObjPropery._defHitFrame <= 0)
                    {
                        objData.Go(PlayActState.SD_HIT_RE);
                    }
                    else
                    {
                        objData.Stop();
                    }
                }

            }
            else if (objData.gameObjFrameData.sBeing == PlayActState.CD_HIT)
            {
                objData.gameObjPropery._defHitFrame--;
                if (objData.gameObjFrameData.goon > 1)
                {
                    if (objData.gameObjPropery._defHitFrame <= 0)
                    {
                        objData.Stop();
                        objData.Go(PlayActState.CD_HIT_RE);
                    }
                    else
                    {
                        objData.Stop();
                    }
                }
            }
            else if (objData.gameObjFrameData.sBeing == PlayActState.AD_HIT)
            {
                // Air guard-hit has no countdown. While airborne with goon > 1, it holds until
                // |_vX| falls below 2 * FLASCALL, then returns to the "ading" holding act.
                if (objData.gameObjFrameData.goon > 1)
                {
                    if (objData.InAir())
                    {
                        if (GameMath.Abs(objData.gameObjPropery._vX) < 2 * Fps.FLASCALL)
                        {
                            objData.Stop();
                            objData.Go("ading");
                        }
                        else
                        {
                            objData.Stop();
                        }
                    }
                }
            }
        }

        public void DefenceAct(GameObjData objData, string act)
        {
            // At BeHitLV 0, a guard starts only when goon equals the act type or the next act is
            // stand or crouching, and never during a back-off. At BeHitLV 4, an object already in
            // the act's end animation (act "sd" in "sd_end", for example) resumes with the holding
            // act "sding" instead of restarting the guard.
            if (StateLogic.BeHitLVState(objData.gameObjFrameData.state) == 0)
            {
                if (objData.gameObjFrameData.goon == (int)RoleCreateTwoType.act || objData.gameObjPropery.sNextActName == PlayActState.STAND || objData.gameObjPropery.sNextActName == PlayActState.CROUCHING)
                {
                    if (objData.gameObjFrameData.sBeing != PlayActState.BACK_OFF && objData.gameObjFrameData.sBeing != PlayActState.BACK_OFF_END)
                    {
                        objData.Go(act);
                    }
                }
            }
            else if (StateLogic.BeHitLVState(objData.gameObjFrameData.state) == 4)
            {
                if (objData.gameObjFrameData.sBeing != act)
                {

                    string strAct = dicSDEnd[act];

                    if (objData.gameObjFrameData.sBeing == strAct)
                    {
                        objData.Go(dicSDIng[act]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the overlap of the attacker's hit rects and the target's be-hit rects, or
        /// GameRect.Zero for no valid hit. bBeInHitRect is set on any overlap, even one then
        /// rejected. A hit needs an active hitState, CanBeHit to pass, a target not already struck
        /// by this attack and an attacker not flagged bFallDown.
        /// </summary>
        public GameRect JudgeHit(GameObjData objData, GameObjData enemyData)
        {
            bool isHit = false;
            GameRect r = GameRect.Zero;
            if (objData.gameObjFrameData.hitState != HitState.HitNothing)
            {
                if (CollideUtil.IntersectsRect(objData.GetWorldHitRect(), enemyData.GetWorldBeHitBodyRect(), out r))
                {
                    enemyData.gameObjPropery.bBeInHitRect = true;
                    isHit = true;
                }
            }

            if (isHit && CanBeHit(enemyData.gameObjPropery._invincibleFrame, enemyData.gameObjFrameData.state, objData.gameObjFrameData.atkRangeState, objData.gameObjFrameData.hitState, objData.gameObjFrameData.atkFlr))
            {
                //如果已经击中过这个目标
                if (!objData.AtkContainsEnemy(enemyData.gameObjPropery.uniqueID) && objData.gameObjPropery.bFallDown == false)
                {
                    return r;
                }
            }
            return GameRect.Zero;
        }
        /// <summary>
        /// Applies the (attacker, target) pairs collected by Hit in order. An attacker may add
        /// several pairs, each closer than the last, so its closest pair is applied last and its Go
        /// to UTK is the final one. A pair binds only when the attacker has no next act or its
        /// sHitGo contains that act name; otherwise a target that is already dead is launched with
        /// "hit_fly1".
        /// </summary>
        public void Utk(List<GameObjData> gameObjList, List<uint> lsUtkRole)
        {
            for (int i = 0; i < lsUtkRole.Count; i += 2)
            {
                uint utkObjUniqueID = lsUtkRole[i];
                uint utkEnemyUniqueID = lsUtkRole[i + 1];

                GameObjData objData = GetRoleByID(utkObjUniqueID, gameObjList);
                GameObjData enemyObjData = GetRoleByID(utkEnemyUniqueID, gameObjList);
                if (string.IsNullOrEmpty(objData.gameObjPropery.sNextActName) || objData.gameObjFrameData.sHitGo.IndexOf(objData.gameObjPropery.sNextActName) != -1)
                {
                    objData.gameObjPropery.utkAtkRoleID = (int)lsUtkRole[i + 1];
                    enemyObjData.gameObjPropery.utkBeAtkRoleID = (int)lsUtkRole[i];

                    enemyObjData.gameObjPropery._vX = 0;
                    enemyObjData.gameObjPropery._vY = 0;
                    enemyObjData.gameObjPropery._fX = 0;
                    enemyObjData.gameObjPropery._fY = 0;

                    // The target faces the same way as the attacker when utkFlipX is 1, and the
                    // opposite way otherwise. Its velocity and force are zeroed so it doesn't
                    // drift from the anchor.
                    enemyObjData.gameObjPropery.isFlipX = (objData.gameObjFrameData.utkFlipX == 1) ? objData.gameObjPropery.isFlipX : !objData.gameObjPropery.isFlipX;

                    GamePos rotation = objData.gameObjPropery.pos + GameMath.FlipXGamePos(objData.gameObjFrameData.ptUtk, objData.gameObjPropery.isFlipX);
                    GameObjFrameData utkFrameData = enemyObjData.roleJsonData.dicAni[PlayActState.UTK].getFrameIndex(objData.gameObjFrameData.utkIndex);

                    // When utkActive is True, the anchor is the attacker's ptUtk point and the
                    // target follows it. Otherwise the anchor comes from the target's own UTK
                    // offset and the attacker is moved instead. Example: anchor x 5000, ptUtk.x
                    // 300 and FlipX() 1 place the attacker at 4700.
                    if (objData.gameObjFrameData.utkActive == TrueFalseState.True)
                    {
                        rotation = objData.gameObjPropery.pos + GameMath.FlipXGamePos(objData.gameObjFrameData.ptUtk, objData.gameObjPropery.isFlipX);
                        GameMath.RotatePos(rotation, utkFrameData.dicUtkPos[(int)objData.gameObjFrameData.utkPosState], objData.gameObjFrameData.utkRotationZ, objData.gameObjFrameData.utkScale, enemyObjData.gameObjPropery.isFlipX, enemyObjData.roleJsonData.szBody.height);

                    }
                    else
                    {

                        rotation = enemyObjData.gameObjPropery.pos + GameMath.FlipXGamePos(utkFrameData.dicUtkPos[(int)objData.gameObjFrameData.utkPosState], enemyObjData.gameObjPropery.isFlipX);
                        GameMath.RotatePos(rotation, utkFrameData.dicUtkPos[(int)objData.gameObjFrameData.utkPosState], objData.gameObjFrameData.utkRotationZ, objData.gameObjFrameData.utkScale, enemyObjData.gameObjPropery.isFlipX, enemyObjData.roleJsonData.szBody.height);

                        objData.gameObjPropery.pos.x = rotation.x - objData.gameObjFrameData.ptUtk.x * objData.FlipX();
                        objData.gameObjPropery.pos.y = rotation.y - objData.gameObjFrameData.ptUtk.y;
                       
                    }
                    enemyObjData.gameObjFrameData.utkIndex = objData.gameObjFrameData.utkIndex;
                    enemyObjData.gameObjFrameData.utkRotationZ = objData.gameObjFrameData.utkRotationZ;
                    enemyObjData.gameObjFrameData.utkRotationY = objData.gameObjFrameData.utkRotationY;
                    enemyObjData.gameObjFrameData.utkScale = objData.gameObjFrameData.utkScale;

                    // utkBottomPos is the anchor minus the target's flipped UTK offset, which
                    // gives the target's base position for this pose.
                    enemyObjData.gameObjPropery.utkPos = rotation;
                    enemyObjData.gameObjPropery.utkBottomPos = rotation - GameMath.FlipXGamePos(utkFrameData.dicUtkPos[(int)objData.gameObjFrameData.utkPosState], enemyObjData.gameObjPropery.isFlipX);
                    enemyObjData.Go(PlayActState.UTK);

                }
                else
                {
                    if (enemyObjData.IsDead() && enemyObjData.Go("hit_fly1"))
                    {
                        //打死了,必须等于1才可以
                        enemyObjData.SetExMove("hit_fly1", "fy_a", 15 * Fps.FLASCALL, Fps.FLASCALL, "fx_a", 10 * Fps.FLASCALL * -HitLogic.HitDirection(enemyObjData, objData), 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves one attacker against every opposing object. Each overlap looks up HitData under
        /// "&lt;act&gt;_&lt;hitHurtIdx&gt;", so act x with index 2 uses "x_2". A missing entry logs
        /// and returns from the whole method, skipping the remaining targets and the post-hit
        /// steps. After the loop, the attacker's speed, frame-rate change, shake and sHitGo
        /// transitions are applied.
        /// </summary>
        public void Hit(GameLogicManager gameLogic, GameObjData objData, GameData gameData, uint curFrame, List<uint> lsUtkRole, int gameResult)
        {
            bool isEnemyBeHit = false;
            bool isNoAct = true;

            List<GameObjData> lsEnemyData = GetEnemys(objData.gameObjPropery.roleType, gameData.lsGameObj, RoleSubType.RoleSubTypeAll);

            //utk 每次攻击结算取最近的UTK,其中有条件为每个角色依据UTK参数取最近，不是两个角色最近
            int closestDis = -1;
            for (int j = 0; j < lsEnemyData.Count; j++)
            {
                GameObjData enemyObjData = lsEnemyData[j];
                GameRect hitRect = JudgeHit(objData, enemyObjData);

                if (!hitRect.equals(GameRect.Zero))
                {
                    string hurtKey = objData.gameObjPropery.sActName + "_" + objData.gameObjPropery.hitHurtIdx.ToString();
                    HitData hitData = null;
                    if (!RoleJsonDataCache.instance.dicHitData[objData.gameObjPropery.roleid].TryGetValue(hurtKey, out hitData))
                    {
                        Fps.Log("这个hit找不到:" + hurtKey);
                        return;
                    }

                    //投技和投技相遇的情况
                    if (enemyObjData.gameObjPropery.roleSubType == RoleSubType.RoleSubTypeThrow)
                    {
                        // A hit on a throw object only decides which throws break, and does no
                        // damage. A stronger hitthrowlv breaks the target. When two throws meet,
                        // equal levels break both and the lower-level attacker breaks.
                        if (hitData.hitthrowlv > enemyObjData.gameObjPropery.hitlevel)
                        {
                            ThrowHitEnemy(enemyObjData);
                        }
                        if (objData.gameObjPropery.roleSubType == RoleSubType.RoleSubTypeThrow)
                        {
                            if (objData.gameObjPropery.hitlevel == enemyObjData.gameObjPropery.hitlevel)
                            {
                                ThrowHitEnemy(objData);
                                ThrowHitEnemy(enemyObjData);
                            }
                            else if (objData.gameObjPropery.hitlevel < enemyObjData.gameObjPropery.hitlevel)
                            {
                                ThrowHitEnemy(objData);
                            }
                        }
                        continue;
                    }

                    //当是子弹的时候 技能追加要加到角色上
                    uint parentUnquieID = objData.gameObjPropery.uniqueID;
                    // For a throw object with a live parent, hit counts are keyed by the parent's
                    // ID and roleid + act name, so a role's projectiles share combo limits with
                    // that role.
                    string parentSActName = objData.gameObjPropery.sActName;
                    GameObjData objData1 = GetRoleByID(objData.gameObjPropery.parentID, gameData.lsGameObj);
                    if (objData1 != null)
                    {
                        parentUnquieID = objData1.gameObjPropery.uniqueID;
                        parentSActName = objData.gameObjPropery.roleid + objData.gameObjPropery.sActName;
                    }
                    // hitCount counts earlier hits from this source, act and hurt index on this
                    // target; once it reaches combohit the hit is ignored. hittype 0 hits
                    // anything, 1 only airborne targets, 2 only grounded targets.
                    int hitCount = ComboActCount(enemyObjData.gameObjPropery.dicComboCountActs, parentUnquieID, parentSActName, objData.gameObjPropery.hitHurtIdx);
                    if (enemyObjData.gameObjPropery._invincibleThrowFrame <= 0 || hitData.canhitgetfrontup == 1)//判断投技
                    {
                        if (hitCount < hitData.combohit)
                        {
                            if (hitData.hittype == 0 ||
                                (enemyObjData.InAir() && hitData.hittype == 1) ||
                                (!enemyObjData.InAir() && hitData.hittype == 2)
                            )
                            {
                                // Skipped only when the target is at BeHitLV 4 and the hit has
                                // canhitdefense 0.
                                if (hitData.canhitdefense != 0 || StateLogic.BeHitLVState(enemyObjData.gameObjFrameData.state) != 4)//高防御状态此值为0，之外为1
                                {
                                    bool isCounter = false;//触发counter

                                    bool isBlock = HitLogic.HitDefence(objData, enemyObjData, hitData.hitlevel);
                                    if (isBlock)
                                    {
                                        //击中防御血量处理
                                        if (StateLogic.DmgState(enemyObjData.gameObjFrameData.state) == 1)
                                        {
                                            // A blocked hit on a target whose DmgState is 1 still
                                            // takes full damage doubled (times 200); otherwise
                                            // only chip damage is applied.
                                            CaculateDmg(hitData, ParentGameObj(objData, gameData.lsGameObj), enemyObjData, gameResult, 200);//击中伤害*2
                                        }
                                        else
                                        {
                                            CaculateDfsDmg(hitData, ParentGameObj(objData, gameData.lsGameObj), enemyObjData, gameResult);
                                        }
                                    }
                                    else
                                    {
                                        if (enemyObjData.gameObjPropery.comboCount == 0)
                                        {
                                            this.ClearKeyBoardCache(enemyObjData.gameObjPropery.uniqueID);
                                        }
                                        // atkEndIndex -1 means the target's attack has no end
                                        // index, so it stays counterable for the whole act.
                                        int atkEndIndex = enemyObjData.roleJsonData.dicAni[enemyObjData.gameObjPropery.sActName].atkEndIndex;
                                        if (enemyObjData.gameObjPropery.comboCount == 0)
                                        {
                                            // First hit of a combo counts as a counter when the
                                            // target is still in its attack before atkEndIndex.
                                            // The attacker must not be in a "counter" act, the
                                            // target must not be in a "rush" act or a light act
                                            // (exactly "a?" or "b?", or prefixed "air_a"/"air_b"),
                                            // unless Fps.MUSTPO forces it. isCounter is true only
                                            // the first time bConter turns on.
                                            if (Fps.MUSTPO ||
                                                enemyObjData.gameObjPropery.isAtkAct && (atkEndIndex == -1 || atkEndIndex >= enemyObjData.gameObjPropery.actIndex) 
                                                && (objData.gameObjPropery.sActName.IndexOf("counter") != 0 && enemyObjData.gameObjPropery.sActName.IndexOf("rush") != 0) 
                                                && (enemyObjData.gameObjPropery.sActName.IndexOf("a") != 0 || enemyObjData.gameObjPropery.sActName.Length != 2) 
                                                && (enemyObjData.gameObjPropery.sActName.IndexOf("b") != 0 || enemyObjData.gameObjPropery.sActName.Length != 2) 
                                                && (enemyObjData.gameObjPropery.sActName.IndexOf("air_a") != 0 && enemyObjData.gameObjPropery.sActName.IndexOf("air_b") != 0))
                                            {
                                                if (!objData.gameObjPropery.bConter)
                                                {

                                                    isCounter = true;
                                                 
                                                }
                                                objData.gameObjPropery.bConter = true;

                                            }
                                        }

                                        isEnemyBeHit = true;
                                        isNoAct = false;

                                        // isActHitBlood marks an unblocked hit. It is copied to
                                        // the parent when the parent is still in the act that
                                        // spawned this throw. Hit later uses it to choose between
                                        // the two sHitGo branches.
                                        objData.gameObjPropery.isActHitBlood = true;
                                        if (objData1 != null && objData1.gameObjPropery.sActName == objData.gameObjPropery.strThrowAct)
                                        {
                                            objData1.gameObjPropery.isActHitBlood = true;
                                        }

                                        //取两个角色之间最近的那个UTK
                                        if (objData.gameObjFrameData.utkPosState != UTKPosState.UnDefine && (int)objData.gameObjFrameData.utkPosState != 0)
                                        {
                                            // Squared distance avoids a square root. A pair is
                                            // appended on the first hit and again only when a
                                            // later target is strictly closer, so the list grows
                                            // in order of improving distance.
                                            if (closestDis == -1)
                                            {
                                                lsUtkRole.Add(objData.gameObjPropery.uniqueID);
                                                lsUtkRole.Add(enemyObjData.gameObjPropery.uniqueID);

                                                closestDis = GameMath.Pow2(objData.gameObjPropery.pos.x - enemyObjData.gameObjPropery.pos.x) + GameMath.Pow2(objData.gameObjPropery.pos.y - enemyObjData.gameObjPropery.pos.y);
                                            }
                                            else
                                            {
                                                int d = GameMath.Pow2(objData.gameObjPropery.pos.x - enemyObjData.gameObjPropery.pos.x) + GameMath.Pow2(objData.gameObjPropery.pos.y - enemyObjData.gameObjPropery.pos.y);

                                                if (d < closestDis)
                                                {
                                                    lsUtkRole.Add(objData.gameObjPropery.uniqueID);
                                                    lsUtkRole.Add(enemyObjData.gameObjPropery.uniqueID);

                                                    closestDis = d;
                                                }
                                            }
                                        }

                                        enemyObjData.gameObjPropery.canCounter = (hitData.cancounter == 1);
                                        CaculateDmg(hitData, ParentGameObj(objData, gameData.lsGameObj), enemyObjData, gameResult, 100);//伤害
                                        // After a counter, bConter stays on for the attacker, so
                                        // its later hits no longer raise the per-source combo
                                        // count.
                                        if (!objData.gameObjPropery.bConter)
                                        {
                                            SetComboActCount(enemyObjData.gameObjPropery.dicComboCountActs, parentUnquieID, parentSActName, objData.gameObjPropery.hitHurtIdx, hitCount + 1);
                                        }
                                    }

                                    // Lethal blows are treated as unblocked for the pause, voice,
                                    // hit type and effect below.
                                    if (enemyObjData.IsDead())
                                    {
                                        isBlock = false;
                                    }

                                    //攻击的暂停帧数*5
                                    SetPause(gameLogic, objData, enemyObjData, gameData);

                                    // The target's voice is cut on the first unblocked hit of a
                                    // combo, before PlaySound may start a new one.
                                    if (!isBlock && enemyObjData.gameObjPropery.comboCount == 1)
                                    {
                                        gameLogic.StopVoice(enemyObjData.gameObjPropery.uniqueID);
                                    }

                                    //受击，格挡
                                    if (enemyObjData.gameObjFrameData.sHitGo != "")
                                    {
                                        // A target frame with sHitGo "Rebound,<act>" sends the
                                        // target to that act, but only while the attacker has an
                                        // active hit state.
                                        string[] strHitStage = enemyObjData.gameObjFrameData.sHitGo.Split(',');
                                        //冲撞判定加个自身必须是攻击状态
                                        if (strHitStage[0] == "Rebound" && objData.gameObjFrameData.hitState != HitState.HitNothing)
                                        {
                                            enemyObjData.Go(strHitStage[1]);
                                        }
                                    }

                                    HitLogic.HitType(isBlock, objData, enemyObjData);
                                    //播放音效
                                    if (enemyObjData.gameObjPropery._stopFrame > 0)
                                    {
                                        // The hit sound is played now only for a target that has
                                        // stop frames; _stopFirstSound records that it has already
                                        // played.
                                        gameLogic.PlaySound(enemyObjData.gameObjPropery.uniqueID, enemyObjData.gameObjPropery.sHeroID, enemyObjData.gameObjPropery.sNextActName, enemyObjData.gameObjPropery.nextIndex);
                                        enemyObjData.gameObjPropery._stopFirstSound = true;
                                    }

                                    // Recording the target stops JudgeHit from striking it again
                                    // during the same attack.
                                    objData.AddAtkEnemy(enemyObjData.gameObjPropery.uniqueID);

                                    HitAtkLogic(objData, enemyObjData);

                                    if (objData1 != null && objData1.gameObjPropery.sActName == objData.gameObjPropery.strThrowAct)
                                    {
                                        HitAtkLogic(objData1, enemyObjData);
                                    }

                                    //击中效果
                                    string hitEffect;
                                    // The defense effect is used only for a block that took chip
                                    // damage. Blocks with DmgState 1 show the normal hit effect.
                                    if (isBlock && StateLogic.DmgState(enemyObjData.gameObjFrameData.state) != 1)
                                    {
                                        hitEffect = hitData.defenseeffect;
                                    }
                                    else
                                    {
                                        hitEffect = hitData.hiteffect;
                                    }



                                    if (hitEffect != "")
                                    {

                                        int hitedChangeEffectRotateAngle = 0;
                                        // The effect is placed at the centre of the overlap rect.
                                        // Only unblocked hits turn it along the attack direction:
                                        // atan2 of hitY against the negated hitX, converted to
                                        // whole degrees through rotateToAngle.
                                        GamePos pos = new GamePos(hitRect.origin.x + hitRect.size.width / 2, hitRect.origin.y + hitRect.size.height / 2, 0);
                                        if (isBlock == false)//当受击时才算效果方向
                                        {
                                            VFactor rotaition = GameMath.atan2(objData.gameObjFrameData.hitY, -objData.gameObjFrameData.hitX);
                                            rotaition /= VFactor.rotateToAngle;
                                            hitedChangeEffectRotateAngle = rotaition.integer;

                                        }
                                        if (onAddGameViewEffect != null)
                                        {
                                            onAddGameViewEffect(hitEffect, objData.gameObjPropery.uniqueID, curFrame, objData.gameObjPropery.isFlipX, pos, 0, 0, 10, objData.gameObjPropery.sActName, false, EffectState.NoMove, hitedChangeEffectRotateAngle, 0);
                                            if (isCounter)
                                            {
                                                onAddGameViewEffect(Fps.EFFECT_PO, objData.gameObjPropery.uniqueID, curFrame, false, pos, 0, 0, 10, objData.gameObjPropery.sActName, false, EffectState.NoMove, 0, 0);
                                            }
                                        }
                                    }
                                    
                                    //深度
                                    if (objData.gameObjFrameData.depthUp == TrueFalseState.UnDefine || objData.gameObjFrameData.depthUp == TrueFalseState.True)
                                    {
                                        // When depthUp is undefined or True the attacker gets
                                        // depth 9 over the target's 8; otherwise the order is
                                        // reversed.
                                        enemyObjData.gameObjPropery._depth = 8;
                                        objData.gameObjPropery._depth = 9;
                                    }
                                    else
                                    {
                                        enemyObjData.gameObjPropery._depth = 9;
                                        objData.gameObjPropery._depth = 8;

                                    }
                                }
                            }
                        }

                    }
                }
            }
            if (isEnemyBeHit)
            {
                // _reduceX is a percentage: _vX 1000 with _reduceX 30 becomes 300. It is reset to
                // 100 so the cut applies once.
                objData.gameObjPropery._vX = objData.gameObjPropery._vX * objData.gameObjPropery._reduceX / 100;
                objData.gameObjPropery._reduceX = 100;
            }
            if (!isNoAct)
            {
                if (objData.gameObjFrameData.lsFpsChange != null)
                {
                    // lsFpsChange holds fps, duration and a trigger flag. When the flag is 1, the
                    // change is sent and the list is nulled so it fires only once.
                    if (objData.gameObjFrameData.lsFpsChange[2] == 1)
                    {
                        GameChangeFps(objData.gameObjFrameData.lsFpsChange[0], objData.gameObjFrameData.lsFpsChange[1]);
                        objData.gameObjFrameData.lsFpsChange = null;
                    }
                }
                //震屏
                if (objData.gameObjFrameData.sHitShake != "" && objData.gameObjFrameData.sHitShake != Fps.DFT_STRING_VALUE)
                {
                    this.AddShake(gameData, objData.gameObjFrameData.sHitShake);
                }
            }
            // "fall,<act>" switches to the act whenever _vY is negative, whether or not anything
            // was hit this tick.
            if (objData.gameObjFrameData.sHitGo != "")
            {
                string[] strHitStage = objData.gameObjFrameData.sHitGo.Split(',');
                if (strHitStage.Length > 1)
                {
                    if (strHitStage[0] == "fall")
                    {
                        if (objData.gameObjPropery._vY < 0)
                        {
                            objData.Go(strHitStage[1]);
                        }
                    }
                }
            }

            if (objData.gameObjFrameData.sHitGo != "" && objData.gameObjPropery.isActHit)
            {
                string[] strHitStage = objData.gameObjFrameData.sHitGo.Split(',');
                // "<act>,toWall" fires the act once any hit rect reaches into a stage wall block.
                if (strHitStage.Length > 1 && strHitStage[1] == "toWall")
                {

                    List<GameRect> lsHitRect = objData.GetWorldHitRect();
                    for (int i = 0; i < lsHitRect.Count; i++)
                    {

                        GameRect r = lsHitRect[i];
                        if (r.getMinX() < Fps.VIEW_WALLLBLOCK || r.getMaxX() > Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK)
                        {
                            objData.Go(strHitStage[0]);

                        }
                    }
                }
                else
                {
                    // The third field "parent" makes the parent perform the follow-up act. The
                    // first field applies after an unblocked hit (isActHitBlood); the second
                    // applies when the attack only connected on guard. PlayActState.NOTHING
                    // suppresses either field.
                    GameObjData owner = objData;
                    if (strHitStage.Length >= 3)
                    {
                        if (strHitStage[2] == "parent")
                        {
                            owner = GetRoleByID(objData.gameObjPropery.parentID, gameData.lsGameObj);
                        }
                    }

                    if (!objData.gameObjPropery.isActHitBlood)
                    {
                        if (strHitStage.Length > 1 && strHitStage[1] != PlayActState.NOTHING)
                        {
                            owner.Go(strHitStage[1]);
                        }
                    }
                    else
                    {
                        if (strHitStage[0] != PlayActState.NOTHING)
                            owner.Go(strHitStage[0]);
                    }

                }

            }
        }



        /// <summary>
        /// Rebuilds the object list with one role per player. Only index 1 is RoleType2 and every
        /// other index is RoleType1; every player but the first passes true for the facing
        /// argument. Each role takes the next gameData.uniqueIDIndex.
        /// </summary>
        public void CreateRoles(GameData gameData, List<PlayerInfo> lsRoleID)
        {
            gameData.lsGameObj.Clear();

            for (int i = 0; i < lsRoleID.Count; i++)
            {
                RoleType type = (i == 1) ? RoleType.RoleType2 : RoleType.RoleType1;

                GameObjData gameObjdata = new GameObjData();

                HeroData heroData = RoleJsonDataCache.instance.GetHeroDataByID(lsRoleID[i].playerRoleID);

                gameData.uniqueIDIndex++;

                gameObjdata.Init(heroData, lsRoleID[i].playerID, gameData.uniqueIDIndex, type, RoleSubType.RoleSubTypeRole, (i == 0) ? false : true, heroData.hp, lsRoleID[i].hp, lsRoleID[i].power, lsRoleID[i].energy, heroData.id.ToString(), lsRoleID[i].heroSkinColor);

                if (i == 0)
                {
                    // The two roles start symmetric about the stage centre, each 1000 closer to it
                    // than ROLE_DISTANCE / 2, so the gap between them is ROLE_DISTANCE - 2000.
                    // Players beyond index 1 keep the position Init gave them.
                    gameObjdata.gameObjPropery.pos.x = Fps.MAX_LENGTH / 2 - Fps.ROLE_DISTANCE / 2 + 1000;
                }

                if (i == 1)
                {
                    gameObjdata.gameObjPropery.pos.x = Fps.MAX_LENGTH / 2 + Fps.ROLE_DISTANCE / 2 - 1000;
                }
                gameData.lsGameObj.Add(gameObjdata);
            }
        }

        /// <summary>
        /// Spawns a throw object for a queued request and returns it, or returns null without
        /// adding anything when the parent is gone. A hero-specific throw ID from throw1s overrides
        /// the default throwid. The base data from dicBaseThrowData is always used and throws
        /// KeyNotFoundException for an unknown resource.
        /// </summary>
        public GameObjData onAddThrow(GameData gameData, ThrowInfo throwInfo)
        {

            GameObjData throwObjData = null;

            GameObjData parentObjData = GetRoleByID(throwInfo.parentID, gameData.lsGameObj);
            if (parentObjData != null)
            {
                HeroData heroData = RoleJsonDataCache.instance.GetHeroDataByID(parentObjData.gameObjPropery.sHeroID);
                string strHeroThrowID = null;

                if (heroData.throw1s != null)
                {
                    heroData.throw1s.TryGetValue(throwInfo.strResName, out strHeroThrowID);
                }
                HeroData HeroThrowDefaultData = RoleJsonDataCache.instance.dicBaseThrowData[throwInfo.strResName];
                if (strHeroThrowID == null)
                {
                    strHeroThrowID = HeroThrowDefaultData.throwid.ToString();
                }


                throwObjData = new GameObjData();
                gameData.uniqueIDIndex++;
                // The throw is created with life and max-life values of 1 and immediately gets the
                // next uniqueID, so IDs stay unique across roles and throws.
                throwObjData.Init(HeroThrowDefaultData, 0, gameData.uniqueIDIndex, throwInfo.type, RoleSubType.RoleSubTypeThrow, throwInfo.isFlipX, 1, 1, 0, 0, strHeroThrowID, 1);

                throwObjData.InitThrow(throwInfo.parentID, throwInfo.bLink, throwInfo.strAct, throwInfo.isInScreen);

                gameData.lsGameObj.Add(throwObjData);


                throwObjData.gameObjPropery.pos = throwInfo.pos;


                // isInside keeps the whole body on screen. The view centre is the midpoint of the
                // two roles, clamped with an extra VIEW_WALLLBLOCK margin compared with
                // UpdateCamera. x is then limited to half a view minus half the body width on
                // either side. Requires roles at indices 0 and 1.
                if (throwInfo.isInside)
                {

                    int role1_x = gameData.lsGameObj[0].gameObjPropery.pos.x;
                    int role2_x = gameData.lsGameObj[1].gameObjPropery.pos.x;
                    int xLenth = Fps.VIEW_MAXLENGTH;
                    int MinleftX = xLenth / 2 + Fps.VIEW_WALLLBLOCK;
                    int MinrightX = Fps.MAX_LENGTH - xLenth / 2 - Fps.VIEW_WALLLBLOCK;
                    int middle_X = (role1_x + role2_x) / 2;
                    middle_X = middle_X > MinrightX ? MinrightX : middle_X < MinleftX ? MinleftX : middle_X;


                    GameSize objSize = throwObjData.szBody();

                    int objMaxX = middle_X + Fps.VIEW_MAXLENGTH / 2 - objSize.width / 2;
                    int objMinX = middle_X - Fps.VIEW_MAXLENGTH / 2 + objSize.width / 2;

                    if (throwInfo.pos.x > objMaxX)
                    {
                        throwObjData.gameObjPropery.pos = new GamePos(objMaxX, throwObjData.gameObjPropery.pos.y, 0);
                    }
                    else if (throwInfo.pos.x < objMinX)
                    {
                        throwObjData.gameObjPropery.pos = new GamePos(objMinX, throwObjData.gameObjPropery.pos.y, 0);
                    }
                }

                // Without isBottom, the given position is treated as the body centre, so it moves
                // up by half the body height.
                if (!throwInfo.isBottom)
                {
                    throwObjData.gameObjPropery.pos = new GamePos(throwObjData.gameObjPropery.pos.x, throwObjData.gameObjPropery.pos.y - throwObjData.szBody().height / 2, 0);
                }
            }
            return throwObjData;
        }

        /// <summary>
        /// Marks the attacker as connected, remembers the attacker on the target, and arms or
        /// clears the target's bWallReverse from the attacker frame's wallReverse. EnemyWallReverse
        /// acts on that flag on later ticks.
        /// </summary>
        public void HitAtkLogic(GameObjData objData, GameObjData enemyData)
        {
            objData.gameObjPropery.isActHit = true;
            enemyData.gameObjPropery.atkRoleID = objData.gameObjPropery.uniqueID;
            if (objData.gameObjFrameData.wallReverse == ReverseWallState.AirAndGround || objData.gameObjFrameData.wallReverse == ReverseWallState.Ground)
            {
                enemyData.gameObjPropery.bWallReverse = true;
            }
            else
            {
                enemyData.gameObjPropery.bWallReverse = false;
            }

        }



        /// <summary>
        /// A struck throw plays HIT_ENEMY if it has that animation; otherwise it is queued for
        /// removal. Calls made while it is already in HIT_ENEMY do nothing.
        /// </summary>
        public void ThrowHitEnemy(GameObjData objData)
        {
            //判断动作是否有
            if (objData.gameObjPropery.sActName != PlayActState.HIT_ENEMY)
            {
                if (objData.roleJsonData.dicAni.ContainsKey(PlayActState.HIT_ENEMY))
                {
                    objData.Go(PlayActState.HIT_ENEMY);
                }
                else
                {
                    RemoveRoleByUniqueID(objData.gameObjPropery.uniqueID);
                }
            }
        }
        /// <summary>
        /// Reads the count at source ID, act name and hurt index, returning 0 when any level is
        /// missing.
        /// </summary>
        public int ComboActCount(Dictionary<uint, Dictionary<string, Dictionary<int, int>>> dic, uint uniqueID, string sAct, int hitHurtIdx)
        {
            int count = 0;
            Dictionary<string, Dictionary<int, int>> dic1;
            if (dic.TryGetValue(uniqueID, out dic1))
            {
                Dictionary<int, int> dic2;
                if (dic1.TryGetValue(sAct, out dic2))
                {
                    dic2.TryGetValue(hitHurtIdx, out count);
                }
            }
            return count;
        }
        /// <summary>
        /// Creates missing levels on demand, overwrites the count and returns it unchanged.
        /// </summary>
        public int SetComboActCount(Dictionary<uint, Dictionary<string, Dictionary<int, int>>> dic, uint uniqueID, string sAct, int hitHurtIdx, int count)
        {
            Dictionary<string, Dictionary<int, int>> dic1;
            if (!dic.TryGetValue(uniqueID, out dic1))
            {
                dic1 = new Dictionary<string, Dictionary<int, int>>();
                dic.Add(uniqueID, dic1);
            }

            Dictionary<int, int> dic2;
            if (!dic1.TryGetValue(sAct, out dic2))
            {
                dic2 = new Dictionary<int, int>();
                dic1.Add(sAct, dic2);
            }
            dic2[hitHurtIdx] = count;

            return count;
        }
        //暂停
        private void SetPause(GameLogicManager gameLogic, GameObjData hitObjData, GameObjData enemyObjData, GameData gameData)
        {

            // hitStopFrame % 1000 is multiplied by 5 to give pause frames: 6 gives 30 frames for
            // both sides. Values of 1000 and up pause only the target (1004 gives the target 20).
            // 99 is special-cased to 3. A counter starts the counter countdown with the base value
            // and lengthens the pause by half, so 30 becomes 45. Zero or negative values set no
            // pause.
            int stopFrame = ((hitObjData.gameObjFrameData.hitStopFrame % 1000) * 5);
            if (hitObjData.gameObjFrameData.hitStopFrame == 99)
            {
                stopFrame = 3;
            }
            //counter 额外加速慢动做

            if (hitObjData.gameObjPropery.bConter)
            {
                gameData.ConterFrame = stopFrame;
                gameData.ConterFrameReduce = stopFrame;
                stopFrame = stopFrame * 15 / 10;
            }

            if (hitObjData.gameObjFrameData.hitStopFrame > 0)
            {
                //将设置暂停帧放在切换到hit动作后
                if (hitObjData.gameObjFrameData.hitStopFrame < 1000)
                {
                    hitObjData.AddStopFrame(stopFrame);
                }
                enemyObjData.AddStopFrame(stopFrame);

                //标记受击方需要震动
                enemyObjData.gameObjPropery.isShake = true;

            }
        }

        /// <summary>
        /// Power is given as a percentage of maxpower: 50 with maxpower 3000 needs at least 1500.
        /// </summary>
        public static bool EnoughPower(GameObjData ObjData, int power)
        {
            if (ObjData.gameObjPropery.power >= ObjData.gameObjPropery.maxpower * power / 100)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Scans from index 2 onward, skipping the two roles, for an object spawned by uniqueID
        /// whose roleid is in strThrow.
        /// </summary>
        public static bool HasThrow(List<GameObjData> gameObjList, uint uniqueID, List<string> strThrow)
        {
            if (gameObjList.Count > 2)
            {
                for (int i = 2; i < gameObjList.Count; i++)
                {
                    if (gameObjList[i].gameObjPropery.parentID == uniqueID)
                    {
                        for (int j = 0; j < strThrow.Count; j++)
                        {
                            if (gameObjList[i].gameObjPropery.roleid == strThrow[j])
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// wallDistance is scaled by 100. The test uses the centre distance to the stage end the
        /// role faces: MAX_LENGTH when not flipped, 0 when flipped. Example: 5 checks within 500
        /// units.
        /// </summary>
        public static bool WallDistance(GameObjData ObjData, int wallDistance)
        {
            wallDistance *= 100;
            {
                if (ObjData.gameObjPropery.isFlipX == false)
                {
                    if (GameMath.Abs(Fps.MAX_LENGTH - ObjData.gameObjPropery.pos.x) < wallDistance)
                    {
                        return true;
                    }
                }
                else
                {
                    if (GameMath.Abs(ObjData.gameObjPropery.pos.x) < wallDistance)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Compares only the second entry of lsLastActs, and needs at least two entries.
        /// </summary>
        public static bool Was(GameObjData ObjData, string sAniName)
        {
            if (ObjData.gameObjPropery.lsLastActs.Count >= 2 && ObjData.gameObjPropery.lsLastActs[1] == sAniName)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns +1 when the enemy is to the right and -1 when it is to the left. When the
        /// centres match, FaceTo() decides; BodyPush uses this as the push sign.
        /// </summary>
        public int BesideTo(GameObjData ObjData, GameObjData enemyObjData)
        {
            if (ObjData.gameObjPropery.pos.x == enemyObjData.gameObjPropery.pos.x)
            {
                return ObjData.FaceTo();
            }
            else if (ObjData.gameObjPropery.pos.x < enemyObjData.gameObjPropery.pos.x)
            {
                return 1;
            }
            return -1;
        }
        public GameObjData ParentGameObj(GameObjData objData, List<GameObjData> lsObj)
        {
            return GetRoleByID(objData.gameObjPropery.parentID, lsObj);
        }

        public void CaculateDmg(HitData hitData, GameObjData objData, GameObjData enemyObjData, int gameResult, int times)
        {
            // Damage scales by times / 100 and by the target's combo coefficient. With
            // hitHurtCoeff equal to FLASCALL, the formula reduces to times * hurt / FLASCALL. Life
            // changes only while the match is GAMEING.
            int dmg = times * hitData.hurt * enemyObjData.gameObjPropery.hitHurtCoeff / Fps.FLASCALL / Fps.FLASCALL;
            if (gameResult == GameResultState.GAMEING)
            {
                enemyObjData.AddLife(-dmg);

            }
            // Blows that cannot kill, and any blow on a target held by a UTK, leave at least 1
            // life.
            if (hitData.cankill == 0 || enemyObjData.gameObjPropery.utkAtkRoleID != -1)
            {
                if (enemyObjData.gameObjPropery.life <= 0)
                {
                    enemyObjData.gameObjPropery.life = 1;
                }
            }

            objData.AddPower(hitData.hitpower * enemyObjData.gameObjPropery.hitHurtCoeff / Fps.FLASCALL);
            enemyObjData.AddPower(RoleJsonDataCache.instance.beHitPower + dmg * RoleJsonDataCache.instance.dmgPower);
            // hitHurtSum grows by dmg + 1, so even a zero-damage hit counts toward the decay. Only
            // damaging hits raise the combo and the recorded maximum.
            enemyObjData.gameObjPropery.hitHurtSum += dmg + 1;
            if (dmg != 0)
            {
                enemyObjData.AddCombo(1);
                if (enemyObjData.gameObjPropery.maxhitHurtSum < enemyObjData.gameObjPropery.hitHurtSum)
                {
                    enemyObjData.gameObjPropery.maxhitHurtSum = enemyObjData.gameObjPropery.hitHurtSum;
                }
                // Only index-0 hurts refresh the coefficient: FLASCALL * comboReduce / (sum +
                // comboReduce). With comboReduce 1000 and sum 1000, later hits deal half damage.
                if (objData.gameObjPropery.hitHurtIdx == 0)
                {
                    enemyObjData.gameObjPropery.hitHurtCoeff = Fps.FLASCALL * RoleJsonDataCache.instance.comboReduce / (enemyObjData.gameObjPropery.hitHurtSum + RoleJsonDataCache.instance.comboReduce);
                }
              
            }
        }
        /// <summary>
        /// Chip damage during GAMEING leaves at least 1 life when it would go negative. The cankill
        /// check below also lifts a life of exactly 0. A block resets the target's combo hit state.
        /// </summary>
        public void CaculateDfsDmg(HitData hitData, GameObjData objData, GameObjData enemyObjData, int gameResult)
        {
            if (gameResult == GameResultState.GAMEING)
            {
                enemyObjData.AddLife(-hitData.defensehurt);
                if (enemyObjData.gameObjPropery.life < 0)
                {
                    enemyObjData.gameObjPropery.life = 1;
                }
            }
            if (hitData.cankill == 0 || enemyObjData.gameObjPropery.utkAtkRoleID != -1)
            {
                if (enemyObjData.gameObjPropery.life <= 0)
                {
                    enemyObjData.gameObjPropery.life = 1;
                }
            }

            objData.AddPower(hitData.hitpower);
            enemyObjData.AddPower(RoleJsonDataCache.instance.beHitPower + hitData.defensehurt * RoleJsonDataCache.instance.dmgPower);
            enemyObjData.ClearComboHit();
        }
        //判断被击角色是否不可受击【无敌，中段上，下段下，中断中】
        public static bool CanBeHit(int beHitInvincible, RoleState beHitState, AtkRangeState HitRoleAtkRangeState, HitState hitState, TrueFalseState atkFlr)
        {
            // Targets with invincibility frames can never be hit. Can-be-hit state 1 is always
            // hittable. States 2, 4 and 5 can be hit by a HitDoge attack. State 3 needs atkFlr
            // True. States 4, 5 and 6 are hittable unless the attack range is Up, Down or Mid
            // respectively. Any other state returns false.
            int canBeHitState = StateLogic.CanBeHitState(beHitState);
            if (beHitInvincible <= 0)
            {
                if (canBeHitState == 1)
                {
                    return true;
                }
                else
                {
                    if (canBeHitState == 2 || canBeHitState == 4 || canBeHitState == 5)
                    {
                        if (hitState == HitState.HitDoge)
                        {
                            return true;
                        }
                    }
                    if (canBeHitState == 3 && atkFlr == TrueFalseState.True)
                    {
                        return true;
                    }
                    if (canBeHitState == 4 && HitRoleAtkRangeState != AtkRangeState.Up)
                    {
                        return true;
                    }
                    if (canBeHitState == 5 && HitRoleAtkRangeState != AtkRangeState.Down)
                    {
                        return true;
                    }
                    if (canBeHitState == 6 && HitRoleAtkRangeState != AtkRangeState.Mid)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

    }
}
