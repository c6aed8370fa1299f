/*
 * Drives one fighter by generating key input each fixed frame instead of reading a player.
 * InputFixUpdate first predicts the enemy's hurtbox for the coming frames and works out which of
 * its own moves could be entered now and which would hit. It then walks an ordered list of AITree
 * decision graphs. GetAIAction branches through judge nodes at weighted random and ends on a
 * result leaf, which AIDoAction turns into packed key words queued through addInputData.
 * comandStartFrame/comandEndFrame mark how long a command runs. The candidate lists, enemy
 * prediction and the scratch objPropery1 are shared and rebuilt every frame, so the prediction
 * step must run before the candidate and tree steps.
 */
using Game.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Game
{
    /// <summary>
    /// A GameInput whose key data comes from its decision trees; the trees in lsTrees are tried in
    /// list order and a lower index wins over a higher one.
    /// </summary>
    public class RoleAI : GameInput
    {
        /// <summary>
        /// Reads the AI tuning from a JSON file at path, then builds the trees and copies the
        /// config through Init.
        /// </summary>
        public RoleAI(uint uniqueID, string path)
        {
            AIArgs args = new AIArgs();
            args.LoadJson(path);
            Init(uniqueID, args);
        }
        //说明:文件开始部分为好的AI结构设置
        /// <summary>
        /// /////////////////////文件开始部分为好的AI结构设置
        /// </summary>
        public static RoleAI TrainAI(uint uniqueID)
        {
            // The parameterless constructor leaves every config field at its declared default,
            // because Init is not called on this path.
            RoleAI roleAI = new RoleAI();
            roleAI.uniqueID = uniqueID;
            // The whole behaviour is the single tree built by ProvokeAI with argument 5.
            AITree tree = AILeafBase.ProvokeAI(5);
            roleAI.lsTrees.Add(tree);
            return roleAI;
        }

        public static RoleAI DefenceAI(uint uniqueID)
        {
            RoleAI roleAI = new RoleAI();
            roleAI.uniqueID = uniqueID;
            // The trees are added in priority order: reacting to an enemy attack comes first, then
            // attacking out of a defence state, then countering. An earlier tree can cut into a
            // command started by a later one.
            AITree tree = AILeafBase.EnemyAtkAI(1, 100, 0, 0);
            roleAI.lsTrees.Add(tree);
            tree = AILeafBase.DefenceStateAtkAI();
            roleAI.lsTrees.Add(tree);
            tree = AILeafBase.CounterAtkAI(1, 100);
            roleAI.lsTrees.Add(tree);
            return roleAI;
        }

        public static RoleAI StandAI(uint uniqueID)
        {
            RoleAI roleAI = new RoleAI();
            roleAI.uniqueID = uniqueID;
            AITree tree = new AITree();
            // An interval of 1 lets InputFixUpdate evaluate this tree on every frame.
            tree.interval = 1;
            tree.dicTree = new Dictionary<int, AILeafBase>();
            AILeafBase item = new AILeafResult((int)AILeafResultType.DoStand, 0, 1);
            // The only node is a DoStand leaf stored under key 1, so GetAIAction finds it only
            // when the tree's start index is 1.
            tree.dicTree.Add(1, item);
            roleAI.lsTrees.Add(tree);
            return roleAI;
        }
        /// <summary>
        /// /////////////////////文件结束部分为好的AI结构设置
        /// </summary>
        public RoleAI(uint uniqueID, AIArgs args)
        {
            // Same setup as the path constructor, but with arguments that are already loaded.
            Init(uniqueID, args);
        }

        /// <summary>
        /// Used by the static factories, which fill uniqueID and lsTrees themselves; the config
        /// fields keep their declared defaults.
        /// </summary>
        public RoleAI()
        {

        }
        /// <summary>
        /// /////////////////////文件开始部分为调试中AI文件
        /// </summary>
        public void Init(uint uniqueID, AIArgs args)
        {
            // These names are appended on every Init call, so calling Init twice leaves each of
            // them in the list twice.
            lsFirstAtk.Add("a1");
            lsFirstAtk.Add("a2");
            lsFirstAtk.Add("air_a");
            lsFirstAtk.Add("air_b");
            this.uniqueID = uniqueID;
            // The scripted tree is built first; a non-empty defineAni makes it the only tree, and
            // the function returns before any config value is copied.
            AITree tree = AILeafBase.DefineAI(args.defineiterval, args.defineAni, args.bOrder, args.defineenditerval);
            if (args.defineAni != "")
            {
                lsTrees.Add(tree);
                return;
            }
            // The trees go in by priority: air counter, reaction to enemy attacks, combo, counter,
            // own attacks, too-near handling and, last, movement. Any tree can cut into a command
            // held by one that comes later.
            tree = AILeafBase.CounterAirAI(1, 100);
            lsTrees.Add(tree);
            tree = AILeafBase.EnemyAtkAI(1, args.defencePre, args.beatPre, args.dodgeordef);
            lsTrees.Add(tree);
            tree = AILeafBase.ComboAtkAI(1);
            lsTrees.Add(tree);
            tree = AILeafBase.CounterAtkAI(1, args.counterPre);
            lsTrees.Add(tree);
            tree = AILeafBase.SelfAtkAI(1, args.atkInAirPre, args.atkfloorPre, args.firstPre, args.stateatkPre, args.normalPre);
            lsTrees.Add(tree);
            tree = AILeafBase.TooNearAI();
            lsTrees.Add(tree);
            // The distance limits must be set before MoveAI is built, because MoveAI receives
            // configMinDis and configMaxDis as arguments.
            configMaxDis = args.maxDis;
            configMinDis = args.minDis;
            configMinAtkInterval = args.minAtkInterval;
            configMaxAtkInterval = args.maxAtkInterval;
            configMaxCombo = args.maxComboTimes;
            configMinCombo = args.minComboTimes;
            tree = AILeafBase.MoveAI(args.moveinterval, configMinDis, configMaxDis, args.movepre, args.standpre, args.randomactpre);
            lsTrees.Add(tree);
            // adventureFrame is the margin CanCounter adds to the enemy's recovery.
            // reactionFrameConfig is copied, but JudgeDoNewAction sets reactionFrame to 0 anyway.
            adventureFrame = args.adventureFrame;
            reactionFrameConfig = args.reactionSpeed;
            canHardAttack = args.canHardAttack;
            counterPre = args.canCounter;
            defenceType = args.defenceType;
            canBig = args.canBigSkill;
            mistakeAtkPre = args.mistakeAtkPre;
        }

        /// <summary>
        ///  /////////////////////文件结束部分为调试中AI文件
        /// </summary>
        public int nextAniStartAktIndex = -1;


        /// <summary>
        /// The decision trees in priority order. InputFixUpdate lets at most one of them act per
        /// frame.
        /// </summary>
        public List<AITree> lsTrees = new List<AITree>();
        /// <summary>
        /// The enemy's predicted hurtbox and state, one entry per frame. It starts at frame 0 of
        /// the enemy's current or queued animation and continues into any fall animations.
        /// JudgeDoNewAction rebuilds it.
        /// </summary>
        public List<AIGameRect> lsEnemyGameRect = new List<AIGameRect>();


        #region 工具函数

        /// <summary>
        /// Decides whether atkEnemy is attacking selfObj. It looks at the queued action if there is
        /// one, otherwise at the current one.
        /// </summary>
        public bool IsRoleAtk(GameObjData selfObj, GameObjData atkEnemy, bool isStartAtk)
        {
            string sActName = string.IsNullOrEmpty(atkEnemy.gameObjPropery.sNextActName) ? atkEnemy.gameObjPropery.sActName : atkEnemy.gameObjPropery.sNextActName;
            AniInfo info = atkEnemy.roleJsonData.dicAni[sActName];
            // The gap between the two bodies, edge to edge: the distance between centres minus
            // half of each body's width.
            int curDis = Math.Abs((atkEnemy.gameObjPropery.pos.x - selfObj.gameObjPropery.pos.x)) - atkEnemy.szBody().width / 2 - selfObj.szBody().width / 2;
            if (info.bAtkAct)
            {
                // Counts as attacking if the action has a full active window, or the shared
                // prediction found an active frame, or it is a throw whose gap is 20000 position
                // units or less.
                if ((info.atkStartIndex != -1 && info.atkEndIndex != -1) || (nextAniStartAktIndex != -1
                    || (info.bThrow && curDis <= 20000)))
                {
                    // With isStartAtk set, the result is true only on the first frame of the
                    // attack (nextIndex 0). JudgeDoNewAction relies on this to trigger a reaction
                    // exactly once.
                    if (atkEnemy.gameObjPropery.nextIndex == 0 || !isStartAtk)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the nearest object of another roleType that IsRoleAtk says is attacking, or null
        /// when none is attacking or fewer than two objects exist.
        /// </summary>
        public GameObjData GetAtkEnemy(GameObjData roleData, GameData gameData)
        {
            GameObjData atkEnemy = null;
            int curDis = 0;
            if (gameData.lsGameObj.Count >= 2)
            {
                for (int i = 0; i < gameData.lsGameObj.Count; i++)
                {
                    GameObjData obj = gameData.lsGameObj[i];
                    if (obj.gameObjPropery.roleType != roleData.gameObjPropery.roleType && IsRoleAtk(roleData, obj, false))
                    {
                        // The nearest attacking object is chosen by centre-to-centre x distance.
                        int dis = Math.Abs((obj.gameObjPropery.pos.x - roleData.gameObjPropery.pos.x));
                        if (atkEnemy == null)
                        {
                            atkEnemy = obj;
                            curDis = dis;
                        }
                        else
                        {
                            if (dis < curDis)
                            {
                                curDis = dis;
                                atkEnemy = obj;
                            }
                        }
                    }

                }
            }
            return atkEnemy;
        }
        /// <summary>
        /// 返回随机结果
        /// </summary>
        /// <param name="ls">id,pre,id,pre，pre为权重</param>
        /// <returns>id</returns>
        public int GetPrecentIndex(List<int> ls)
        {
            int curPre = 0;
            for (int i = 0; i < ls.Count; i += 2)
            {
                curPre += ls[i + 1];
            }
            // The int overload of Random.Range excludes its upper end, so each id is picked in
            // proportion to its weight.
            int realPre = UnityEngine.Random.Range(0, curPre);
            for (int i = 0; i < ls.Count; i += 2)
            {
                realPre -= ls[i + 1];
                if (realPre < 0)
                {
                    return ls[i];
                }
            }
            return -1;
        }

        #endregion

        #region 运行时函数

        /// <summary>
        /// Walks one tree's node dictionary from startIndex to a result leaf. dic[startIndex]
        /// throws if the key is missing. A judge node picks its next key with GetPrecentIndex from
        /// its true list or its false list.
        /// </summary>
        public AILeafResult GetAIAction(GameData gameData,
            GameObjData self, Dictionary<int, AILeafBase> dic, int startIndex)
        {
            int protect = 0;
            AILeafBase item = dic[startIndex];
            while (true)
            {
                protect++;
                // Stops a graph that loops without ever reaching a leaf: after 100 hops the walk
                // gives up and returns null. The caller treats null as "no action".
                if (protect > 100)
                {
                    return null;
                }
                if (item.type == AILeafBase.ResultType)
                {
                    return item as AILeafResult;
                }
                else
                {
                    AIJudge judge = item as AIJudge;
                    if (AICondition(judge, gameData, self))
                    {
                        int id = GetPrecentIndex(judge.lsTrueNext);
                        // A chosen id that is not in the dictionary, including the -1 returned for
                        // an empty weight list, ends the walk with null.
                        if (!dic.TryGetValue(id, out item))
                        {
                            Fps.Log("caonima");
                            return null;
                        };
                    }
                    else
                    {
                        int id = GetPrecentIndex(judge.lsFalseNext);
                        if (!dic.TryGetValue(id, out item))
                        {
                            Fps.Log("caonima");
                            return null;
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Carries out a result leaf and reports whether it took effect. InputFixUpdate claims the
        /// frame for the tree only on true.
        /// </summary>
        public bool AIDoAction(AILeafResult judgeItem, GameData gameData, GameObjData self)
        {
            // Remembers the last real action type; JudgeDoNewAction checks it for DoDefence. Idle,
            // timing and raw-command leaves leave the previous value in place.
            if (judgeItem.judgeDoType != (int)AILeafResultType.DoNothing
                && judgeItem.judgeDoType != (int)AILeafResultType.DoGoneg
                && judgeItem.judgeDoType != (int)AILeafResultType.DoComand)
            {
                doActionType = judgeItem.judgeDoType;
            }
            switch (judgeItem.judgeDoType)
            {
                case (int)AILeafResultType.DoCounter:
                    return AIOtherAct(lsCounterAtkMechineItem, self, gameData);
                case (int)AILeafResultType.DoDefence:
                    {
                        // Blocks against the nearest attacking object, which need not be the main
                        // enemy. If nothing is attacking, it returns false and later trees get
                        // their turn.
                        GameObjData atkEnemy = GetAtkEnemy(self, gameData);
                        if (atkEnemy != null)
                        {
                            AniInfo info = atkEnemy.roleJsonData.dicAni[
                                atkEnemy.gameObjPropery.sNextActName != "" ? atkEnemy.gameObjPropery.sNextActName : atkEnemy.gameObjPropery.sActName];
                            Defence(self, atkEnemy, info, gameData);
                            return true;
                        }
                    }
                    return false;
                case (int)AILeafResultType.DoCombo:
                    // Combo steps continue only while the enemy's comboCount is below
                    // randomComboTime, which is set in the IfEnemyBeginCombo condition.
                    if (enemy.gameObjPropery.comboCount < randomComboTime)
                    {
                        return ComboAtk(lsInRectAtkMechineItem, lsNormalMechineItem, lsAtkMechineItem, self, gameData);
                    }
                    return false;
                case (int)AILeafResultType.DoGoRight:
                    return AIGo(true, self, gameData);
                case (int)AILeafResultType.DoGoLeft:
                    return AIGo(false, self, gameData);
                case (int)AILeafResultType.DoStand:
                    return AIStand(self, gameData);
                case (int)AILeafResultType.DoRush:
                    return AIRush(self, gameData);
                case (int)AILeafResultType.DoOtherAct:
                    return AIOtherAct(lsNormalMechineItem, self, gameData);
                case (int)AILeafResultType.DoStateAct:
                    // Schedules the next attack. Example: with the defaults 60 and 180 at frame
                    // 1000, nextAtkInterval becomes a frame from 1060 to 1179, and IfActInterval
                    // stays false until then.
                    nextAtkInterval = (int)(UnityEngine.Random.Range(configMinAtkInterval, configMaxAtkInterval) + self.gameObjPropery.curFrameCount);
                    // Moves predicted to hit take precedence; otherwise it picks any attack at
                    // weighted random. Either way the result is true, even if AIOtherAct found
                    // nothing.
                    if (lsFirstAtkMechineItem.Count > 0)
                    {
                        AIOtherAct(lsFirstAtkMechineItem, self, gameData);
                    }
                    else
                    {
                        AIOtherAct(lsAtkMechineItem, self, gameData);

                    }
                    return true;
                case (int)AILeafResultType.DoHitBackAtk:
                    nextAtkInterval = (int)(UnityEngine.Random.Range(configMinAtkInterval, configMaxAtkInterval) + self.gameObjPropery.curFrameCount);
                    return AIOtherAct(lsInRectAtkMechineItem, self, gameData);
                case (int)AILeafResultType.DoBodyStateAtk:
                    nextAtkInterval = (int)(UnityEngine.Random.Range(configMinAtkInterval, configMaxAtkInterval) + self.gameObjPropery.curFrameCount);
                    return AIOtherAct(lsBodyStateAtkMechineItem, self, gameData);
                case (int)AILeafResultType.DoGoneg:
                    // Opens a command window of one frame and queues no input.
                    comandStartFrame = (int)self.gameObjPropery.curFrameCount;
                    comandEndFrame = comandStartFrame + 1;
                    return true;
                case (int)AILeafResultType.DoComand:
                    {
                        uint tempKeyData = 0;
                        // Holds the key that points toward the enemy (A when on its right, D when
                        // on its left) for iArg frames. Each key takes two bits in the word, at
                        // twice its index in lsGameKey.
                        if (self.gameObjPropery.isRightSideByEnemy)
                        {
                            tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.A) * 2));
                        }
                        else
                        {
                            tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.D) * 2));
                        }
                        comandStartFrame = (int)self.gameObjPropery.curFrameCount;
                        comandEndFrame = comandStartFrame + judgeItem.iArg;
                        addInputData(currentFrame, tempKeyData);
                    }
                    return true;
                case (int)AILeafResultType.DoMechineAct:
                    // sArg is a comma-separated list of move names that DoAct tries in order.
                    return DoAct(judgeItem.sArg, self, gameData);
            }
            return false;
        }

        /// <summary>
        /// Evaluates one judge node against the current frame's state. Several cases read lists
        /// that AllAICanDoList filled earlier in the same frame.
        /// </summary>
        public bool AICondition(AIJudge judgeItem,
            GameData gameData, GameObjData self)
        {
            switch (judgeItem.judgeDoType)
            {
                case (int)AIConditionType.IfReaction:
                    // reactionFrame is 0 only between the JudgeDoNewAction call that saw an enemy
                    // attack start and the decrement at the end of the same InputFixUpdate, so
                    // this holds on that frame only.
                    if (reactionFrame == 0)
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfEnemyAtk:
                    if (IsRoleAtk(self, enemy, false))
                    {
                        AniInfo info = enemy.roleJsonData.dicAni[enemy.gameObjPropery.sNextActName != "" ? enemy.gameObjPropery.sNextActName : enemy.gameObjPropery.sActName];
                        // Frames left before the enemy attack becomes active: atkStartIndex -
                        // nextIndex - addFrame. Example: 12 - 5 - 1 = 6, so only an in-range
                        // attack that hits by frame 5 counts as a counter.
                        AllAICounterAtkList(info.atkStartIndex - enemy.gameObjPropery.nextIndex - addFrame, gameData, self);
                        if (lsCounterAtkMechineItem.Count > 0)
                        {
                            return true;
                        }
                    }
                    return false;
                case (int)AIConditionType.IfEnemyNeedCounter:
                    // Fires at most once per enemy action: JudgeDoNewAction sets the flag again on
                    // each new action, and CanCounter clears it when it finds a counter.
                    if (isNewActCounter)
                    {
                        if (string.IsNullOrEmpty(enemy.gameObjPropery.sNextActName))
                        {
                            AniInfo info = enemy.roleJsonData.dicAni[enemy.gameObjPropery.sActName];
                            // The enemy is open to punishment if its attack's active window has
                            // passed, or if it is in a non-attack action that is neither in act
                            // state (goon) nor in a hit-stun state.
                            if ((info.bAtkAct && enemy.gameObjPropery.nextIndex >= info.atkEndIndex) ||
                               (!info.bAtkAct && enemy.gameObjFrameData.goon != (int)RoleCreateTwoType.act && StateLogic.BeHitLVState(enemy.gameObjFrameData.state) == 0))
                            {
                                return CanCounter(gameData, self, info);
                            }
                        }
                    }
                    return false;
                case (int)AIConditionType.IfEnemyBeginCombo:
                    if (enemy.gameObjPropery.comboCount > 0)
                    {
                        if (!isNewCombo)
                        {
                            // On the first frame of the enemy's combo a combo length is drawn, but
                            // the next line overwrites it, so the value kept is 100.
                            randomComboTime = UnityEngine.Random.Range(configMinCombo, configMaxCombo);
                            randomComboTime = 100;
                            isNewCombo = true;
                        }
                        return true;
                    }
                    else
                    {
                        if (isNewCombo)
                        {
                            isNewCombo = false;
                        }
                        return false;
                    }
                case (int)AIConditionType.IfTooNear:
                    // The same edge-to-edge gap as IsRoleAtk, compared against the node's iArg.
                    if ((Math.Abs((self.gameObjPropery.pos.x - enemy.gameObjPropery.pos.x)) - self.szBody().width / 2 - enemy.szBody().width / 2) < judgeItem.iArg)
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfOtherAct:
                    // On the ground in act state, standing and "sding" are always available;
                    // otherwise the named move must be in this frame's normal or attack
                    // candidates.
                    if (self.gameObjFrameData.goon == (int)RoleCreateTwoType.act && !self.InAir())
                    {
                        if (judgeItem.sArg == "stand" || judgeItem.sArg == "sding")
                        {
                            return true;
                        }
                    }
                    for (int i = 0; i < lsNormalMechineItem.Count; i++)
                    {
                        if (lsNormalMechineItem[i].sAct == judgeItem.sArg)
                        {
                            return true;
                        }
                    }
                    for (int i = 0; i < lsAtkMechineItem.Count; i++)
                    {
                        if (lsAtkMechineItem[i].sAct == judgeItem.sArg)
                        {
                            return true;
                        }
                    }
                    return false;
                case (int)AIConditionType.IfCanF:
                    int random5 = UnityEngine.Random.Range(0, 100);
                    // True when some move is predicted to hit. Otherwise it is true with a chance
                    // of mistakeAtkPre percent (default 40), provided any attack can be entered at
                    // all.
                    if (lsFirstAtkMechineItem.Count > 0 || (random5 < mistakeAtkPre && lsAtkMechineItem.Count > 0))
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfNoFrame:
                    if (self.gameObjFrameData.goon == (int)RoleCreateTwoType.act)
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfInrectAtk:
                    if (lsInRectAtkMechineItem.Count > 0)
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfEnemyAtkAct:
                    {
                        string sActName1 = string.IsNullOrEmpty(enemy.gameObjPropery.sNextActName) ? enemy.gameObjPropery.sActName : enemy.gameObjPropery.sNextActName;
                        AniInfo info = enemy.roleJsonData.dicAni[sActName1];
                        if (info.bAtkAct)
                        {
                            return true;
                        }
                    }
                    return false;
                case (int)AIConditionType.IfSelfInAir:
                    return self.InAir();
                case (int)AIConditionType.IfBodyStateAtk:
                    if (lsBodyStateAtkMechineItem.Count > 0)
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfCanDo:
                    // True when the named action is the current one with nothing queued, or is the
                    // queued one.
                    if ((self.gameObjPropery.sActName == judgeItem.sArg && string.IsNullOrEmpty(self.gameObjPropery.sNextActName))
                        || self.gameObjPropery.sNextActName == judgeItem.sArg)
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfInWall:
                    // True when the body's edge is within 5000 of either limit of the playable
                    // stage, which runs from VIEW_WALLLBLOCK to MAX_LENGTH - VIEW_WALLLBLOCK.
                    if (Math.Abs(Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - self.gameObjPropery.pos.x - self.szBody().width / 2) <= 5000
                        || Math.Abs(self.gameObjPropery.pos.x - self.szBody().width / 2 - Fps.VIEW_WALLLBLOCK) <= 5000)
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfThrow:
                    {
                        GameObjData atkEnemy = GetAtkEnemy(self, gameData);
                        // Only objects of the throw subtype, and not the main enemy, count here.
                        if (atkEnemy != null && atkEnemy.gameObjPropery.roleSubType == RoleSubType.RoleSubTypeThrow)
                        {
                            int distance = 0;
                            if (atkEnemy.gameObjFrameData.lsRcHitBody != null && atkEnemy.gameObjFrameData.lsRcHitBody.Count > 0)
                            {
                                GameRect rc = GameMath.FlipXLocalGameRect(atkEnemy.gameObjPropery.pos,
                                    atkEnemy.gameObjFrameData.lsRcHitBody[0], atkEnemy.gameObjPropery.isFlipX);
                                // The gap from self's centre to the nearer edge of the object's
                                // first hit-body rect (mirrored by its facing), minus half of
                                // self's width. Without hit-body rects, the usual edge-to-edge
                                // body gap is used.
                                distance = Math.Min(Math.Abs(rc.getMinX() - self.gameObjPropery.pos.x), Math.Abs(rc.getMaxX() - self.gameObjPropery.pos.x)) - self.szBody().width / 2;
                            }
                            else
                            {
                                distance = Math.Abs((atkEnemy.gameObjPropery.pos.x - self.gameObjPropery.pos.x)) - atkEnemy.szBody().width / 2 - self.szBody().width / 2;
                            }

                            if (distance < 10000)
                            {
                                if (atkEnemy != enemy)
                                {
                                    int flip = atkEnemy.FlipX();
                                    // The sign test uses the object's FlipX() and the x offset.
                                    // For example, when FlipX() is 1 the test holds only if self
                                    // stands at a larger x than the object.
                                    if (flip * (atkEnemy.gameObjPropery.pos.x - self.gameObjPropery.pos.x) < 0)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    return false;
                case (int)AIConditionType.IfEnemySpecialAct:
                    // A substring match, so a short sArg matches every enemy action name that
                    // contains it.
                    if (enemy.gameObjPropery.sActName.Contains(judgeItem.sArg) && string.IsNullOrEmpty(enemy.gameObjPropery.sNextActName))
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfSelfCombo:
                    if (self.gameObjPropery.comboCount > 0)
                    {
                        return true;
                    }
                    return false;
                case (int)AIConditionType.IfActInterval:
                    // A value of 0 means no attack has been scheduled yet, so a time from
                    // configMinAtkInterval to configMaxAtkInterval frames ahead is drawn now.
                    if (nextAtkInterval == 0)
                    {
                        nextAtkInterval = (int)(UnityEngine.Random.Range(configMinAtkInterval, configMaxAtkInterval) + self.gameObjPropery.curFrameCount);
                    }
                    if (nextAtkInterval > self.gameObjPropery.curFrameCount)
                    {
                        return false;
                    }
                    return true;
                case (int)AIConditionType.IfBeingAttack:
                    bool canCounter = false;
                    // A counter needs a "counter" or "counter_air" move among this frame's
                    // candidates.
                    for (int i = 0; i < lsNormalMechineItem.Count; i++)
                    {
                        if (lsNormalMechineItem[i].sAct == "counter" || lsNormalMechineItem[i].sAct == "counter_air")
                        {
                            canCounter = true;
                            break;
                        }
                    }
                    for (int i = 0; i < lsAtkMechineItem.Count; i++)
                    {
                        if (lsAtkMechineItem[i].sAct == "counter" || lsAtkMechineItem[i].sAct == "counter_air")
                        {
                            canCounter = true;
                            break;
                        }
                    }
                    // Rolls once each time self's comboCount changes, so each new hit taken gives
                    // one chance.
                    if (canCounter && self.gameObjPropery.comboCount != oldComboCount)
                    {
                        oldComboCount = self.gameObjPropery.comboCount;
                        int random1 = UnityEngine.Random.Range(0, 100);
                        // The chance rises as life falls. With counterPre 50 and life 40 of 100,
                        // integer math gives 50 + 60*50/100*2*50/100 = 80. At full life it is
                        // counterPre, and at zero life it is 100 when counterPre is 50.
                        int realCounterPre = counterPre + (100 - 100 * self.gameObjPropery.life / self.gameObjPropery.maxlife) * (100 - counterPre) / 100 * 2 * counterPre / 100;
                        if (random1 < realCounterPre)
                        {
                            return true;
                        }
                    }
                    return false;
            }
            return false;
        }
        /// <summary>
        /// Finds how soon the enemy could act again, then keeps the fastest in-range attack that
        /// beats that time. True when one exists.
        /// </summary>
        public bool CanCounter(GameData gameData, GameObjData self, AniInfo info)
        {
            // Cleared here because ChangeActList only appends. ChangeActList also clears the
            // shared lsCommand, which means the enemy's moves and their keys are deduplicated
            // separately from self's.
            lsEnemyAtkMechineItem.Clear();
            lsEnemyNormalMechineItem.Clear();
            ChangeActList(enemy, gameData, lsEnemyNormalMechineItem, lsEnemyAtkMechineItem);
            if (lsInRectAtkMechineItem.Count > 0)
            {
                int counterAtkTime = -1;
                if (lsEnemyAtkMechineItem.Count == 0)
                {
                    // An enemy with no attack it can enter is punishable for its remaining
                    // recovery (HardTime) plus the adventureFrame margin.
                    counterAtkTime = HardTime(enemy) + adventureFrame;
                }
                else
                {
                    for (int i = 0; i < lsEnemyAtkMechineItem.Count; i++)
                    {
                        string sAct = lsEnemyAtkMechineItem[i].sAct;
                        // The quickest enemy attack sets the deadline. "r1" and "hard_attack" are
                        // left out, and startup is atkStartIndex - stopTime.
                        if (sAct != "r1" && sAct != "hard_attack")
                        {
                            AniInfo info1 = enemy.roleJsonData.dicAni[sAct];
                            int startup = info1.atkStartIndex - info1.stopTime;
                            if (counterAtkTime == -1)
                            {

                                counterAtkTime = startup;
                            }
                            else
                            {
                                if (counterAtkTime > startup)
                                {
                                    counterAtkTime = startup;
                                }
                            }
                        }

                    }
                    // When the enemy is not attacking now, it gets the extra adventureFrame margin
                    // on top of its fastest startup.
                    if (!info.bAtkAct)
                    {
                        counterAtkTime += adventureFrame;
                    }
                    if (counterAtkTime == -1)
                    {
                        counterAtkTime = HardTime(enemy) + adventureFrame;
                    }
                }
                AllAICounterAtkList(counterAtkTime, gameData, self);
                if (lsCounterAtkMechineItem.Count > 0)
                {
                    // Prevents a second counter check against the same enemy action.
                    isNewActCounter = false;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// The per-frame entry point. It returns early when the match is not being played or self
        /// is in a stop frame; in that case reactionFrame and AIFrame are not advanced either.
        /// </summary>
        public override void InputFixUpdate(GameData gameData, uint currentFrame)
        {
            this.currentFrame = currentFrame;
            if (gameData.resultState != GameResultState.GAMEING)
                return;
            // addFrame is the frame offset used when looking up enemy predictions and reaction
            // times: 2 on frames that are multiples of Fps.NETDIS, 1 on the others.
            if (currentFrame % Fps.NETDIS != 0)
            {//后发的帧会抖动的厉害，猜测是和前端处理逻辑有关系
                addFrame = 1;
            }
            else
            {
                addFrame = 2;
            }
            GameObjData objData = GameLogicManager.GetRoleByID(uniqueID, gameData.lsGameObj);
            if (objData.IsStopFrame())
            {
                return;
            }
            // On the first active frame this role's combo routes are loaded from the cache, each
            // one split on commas. ComboAtk walks these lists in steps of three.
            if (!bInit)
            {
                List<ComboData> lsCombo;
                if (RoleJsonDataCache.instance.dicComboData.TryGetValue(objData.gameObjPropery.roleid, out lsCombo))
                {
                    foreach (var item in lsCombo)
                    {
                        if (item.keyact != null && item.keyact != "")
                        {
                            List<string> combo = item.keyact.Split(',').ToList();
                            this.lsCombo.Add(combo);
                        }
                    }
                }
                bInit = true;
            }
            enemy = GameLogicManager.GetEnemy(objData.gameObjPropery.roleType, gameData.lsGameObj);
            // Records each action self uses while the enemy's combo is running, so AllAICanDoList
            // can avoid repeating an action within one combo; the record is emptied when the combo
            // ends.
            if (enemy.gameObjPropery.comboCount > 0)
            {
                if (!lsComboActs.Contains(objData.gameObjPropery.sActName))
                {
                    lsComboActs.Add(objData.gameObjPropery.sActName);
                }
            }
            else
            {
                lsComboActs.Clear();
            }

            // When the running command's window has ended, any tree may act again. A rush left
            // running outside a combo is stopped by queuing a word with no keys pressed.
            if (objData.gameObjPropery.curFrameCount >= comandEndFrame)
            {
                if ((objData.gameObjPropery.sActName == "rush" && enemy.gameObjPropery.comboCount == 0))
                {
                    addInputData(currentFrame, 0);
                }
                AIActionType = 10;
            }

            // Order matters: FutureAIRoleHit, called from AllAICanDoList, reads the enemy rects
            // and enemyNewActFrameIndex that JudgeDoNewAction sets.
            JudgeDoNewAction(gameData, objData, enemy);
            AllAICanDoList(gameData, objData, enemy);
            for (int i = 0; i < lsTrees.Count; i++)
            {
                AITree tree = lsTrees[i];
                // A tree runs only on frames an exact multiple of its interval after its last
                // success. Example: interval 5 and lastFrameTime 100 give 105, 110 and so on.
                // Trees with interval 0 or less never run.
                if (tree.interval > 0 && (currentFrame - tree.lastFrameTime) % tree.interval == 0)
                {
                    // AIActionType holds the index of the tree that owns the current command, so
                    // only earlier trees can cut in until the window ends.
                    if (AIActionType > i)
                    {
                        AILeafResult result = GetAIAction(gameData, objData, tree.dicTree, tree.treeStartIndex);
                        if (result != null && result.judgeDoType != (int)AILeafResultType.DoNothing)
                        {
                            if (AIDoAction(result, gameData, objData))
                            {
                                tree.lastFrameTime = currentFrame;
                                // The leaf names the node where this tree starts next time, so a
                                // tree can work through a sequence over several frames.
                                tree.treeStartIndex = result.nextTreeIndex;
                                AIActionType = i;
                                // Either way the loop stops, so at most one tree acts per frame.
                                // An interval of -1 keeps the tree's current interval; any other
                                // value replaces it.
                                if (result.interval == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    tree.interval = result.interval;
                                    break;
                                }

                            }
                        }
                    }
                }
            }

            reactionFrame--;
            AIFrame++;
            // The snapshot taken before the next frame; ComboAtk sees comboCount 1 with lastCombo
            // 0 as the start of a combo.
            lastCombo = enemy.gameObjPropery.comboCount;
            for (int i = 0; i < lsTrees.Count; i++)
            {
                AITree tree = lsTrees[i];
                // Trees that carry the isTreeStartIndex flag go back to node 1 when this role is
                // on the right side and its own comboCount is 1.
                if (tree.isTreeStartIndex && objData.gameObjPropery.roleType == RoleType.RoleTypeRight && objData.gameObjPropery.comboCount == 1)
                {
                    tree.treeStartIndex = 1;
                }
            }
        }

        private void LogAtkList(List<MeChineStateItem> ls)
        {
            // Logs the move names joined with trailing commas, and only when the list is not
            // empty.
            if (ls.Count > 0)
            {
                string sstr = "";
                for (int i = 0; i < ls.Count; i++)
                {
                    sstr += ls[i].sAct + ",";
                }
                Fps.Log(sstr);
            }
        }

        /// <summary>
        /// Updates the enemy prediction and the per-frame distance and reaction state that the
        /// trees and the hit prediction read.
        /// </summary>
        public void JudgeDoNewAction(GameData gameData, GameObjData self, GameObjData emeny)
        {
            if (!emeny.IsStopFrame())
            {
                // The prediction is rebuilt when none exists, when the enemy's frame index has
                // gone back (a new or restarted action), or when an action is queued.
                if (lsEnemyGameRect.Count == 0 || emeny.gameObjPropery.nextIndex < emeny.gameObjPropery.actIndex
                        || emeny.gameObjPropery.sNextActName != "")
                {
                    string sActName;
                    if (emeny.gameObjPropery.sNextActName != "")
                    {
                        sActName = emeny.gameObjPropery.sNextActName;
                        // A queued action is simulated from its first frame (curIndex -1 replays
                        // no frames). The current action replays the frames already played, all at
                        // the enemy's present position, and then simulates the rest.
                        getRoleNextPosLs(gameData, lsEnemyGameRect, emeny, self.szBody().width, emeny.gameObjPropery.sNextActName, -1, out nextAniStartAktIndex);
                    }
                    else
                    {
                        sActName = emeny.gameObjPropery.sActName;
                        getRoleNextPosLs(gameData, lsEnemyGameRect, emeny, self.szBody().width, emeny.gameObjPropery.sActName, emeny.gameObjPropery.nextIndex - 1, out nextAniStartAktIndex);
                    }
                    isNewActCounter = true;
                    // The enemy frame count at which this action began; FutureAIRoleHit subtracts
                    // it to find which predicted rect lines up with its own frames.
                    enemyNewActFrameIndex = emeny.gameObjPropery.curFrameCount;
                    if (doActionType == (int)AILeafResultType.DoDefence)
                    {
                        // After blocking, every tree may act again once the enemy starts something
                        // new. If that new action is not an attack in a one-on-one match, the
                        // guard key is released.
                        AIActionType = 10;

                        if (!emeny.IsAttackAct(sActName) && gameData.lsGameObj.Count <= 2)
                        {//防止第一次触发后角色挡住了对手的判定框导致的出招的概率小的问题
                            addInputData(currentFrame, 0);
                        }
                    }
                }
            }
            // If an enemy attack starts this frame, reactionFrame ends up 0 in both branches,
            // which makes IfReaction true for this frame.
            if (IsRoleAtk(self, enemy, true))
            {
                if (self.gameObjFrameData.state != RoleState.Defence)
                {
                    reactionFrame = (int)(UnityEngine.Random.Range(0f, (float)reactionFrameConfig) + UnityEngine.Random.Range(0f, (float)reactionFrameConfig));
                    reactionFrame = 0;
                }
                else
                {
                    reactionFrame = 0;
                }
            }
            // While the enemy is being pushed (reverse or body-push velocity is not zero) and is
            // not near the wall, every predicted rect is shifted by the same amount.
            if (emeny.gameObjPropery._reversevX != 0 || emeny.gameObjPropery._bodyPushX != 0)
            {
                if (!emeny.IsStopFrame())
                {
                    // The margin that counts as "near the wall" is self's width, plus half of the
                    // enemy's width, plus 2000, measured from the wall on the enemy's far side.
                    if ((emeny.gameObjPropery.isRightSideByEnemy
                            && (self.szBody().width + emeny.szBody().width / 2 + Fps.VIEW_WALLLBLOCK + 2000) < emeny.gameObjPropery.pos.x)
                            || (!emeny.gameObjPropery.isRightSideByEnemy
                            && (Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - self.szBody().width - emeny.szBody().width / 2 - 2000) > emeny.gameObjPropery.pos.x))
                    {//这一帧需要推动了从而这一帧和接下来的几帧的预测区域都要修改
                        int reverseV = emeny.gameObjPropery._reversevX + emeny.gameObjPropery._bodyPushX;
                        if (lsEnemyGameRect.Count > emeny.gameObjPropery.actIndex)
                        {
                            AIGameRect curEnemyRect = lsEnemyGameRect[emeny.gameObjPropery.actIndex];
                            // When a predicted rect exists for the enemy's current frame, the
                            // shift is the gap between that rect and the real hurtbox. Otherwise
                            // it is the sum of the two velocities.
                            reverseV = emeny.GetWorldBeHitBodyRect().origin.x - curEnemyRect.rc.origin.x;
                        }
                        for (int i = 0; i < lsEnemyGameRect.Count; i++)
                        {
                            AIGameRect rc = lsEnemyGameRect[i];
                            rc.rc.origin.x += reverseV;
                            // Each shifted rect is clamped so that it stays within the playable
                            // stage.
                            if (rc.rc.origin.x < Fps.VIEW_WALLLBLOCK)
                            {
                                rc.rc.origin.x = Fps.VIEW_WALLLBLOCK;
                            }
                            else if ((rc.rc.origin.x + rc.rc.size.width) > (Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK))
                            {
                                rc.rc.origin.x = Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - rc.rc.size.width;
                            }
                            lsEnemyGameRect[i] = rc;
                        }
                    }
                }

            }
            // The edge-to-edge distance that AIGo compares against configMinDis and configMaxDis.
            curDis = (Math.Abs((self.gameObjPropery.pos.x - enemy.gameObjPropery.pos.x)) - self.szBody().width / 2 - enemy.szBody().width / 2);
            // The enemy's real hurtbox now, used by FutureEnemyBodyRect when no predicted frame
            // fits.
            rcEnemyBody = new AIGameRect(emeny.GetWorldBeHitBodyRect(), emeny.gameObjFrameData.state);
        }

        /// <summary>
        /// 判断当前角色可执行的动作是什么
        /// </summary>
        public void AllAICanDoList(GameData gameData, GameObjData self, GameObjData enemy)
        {

            // Every list is rebuilt from scratch each frame. lsAtkInRectIndex stays parallel to
            // lsInRectAtkMechineItem: the same index holds a move and its hit frame.
            lsNormalMechineItem.Clear();
            lsAtkMechineItem.Clear();
            lsInRectAtkMechineItem.Clear();
            lsAtkInRectIndex.Clear();
            lsFirstAtkMechineItem.Clear();
            lsBodyStateAtkMechineItem.Clear();
            lsCommand.Clear();
            ChangeActList(self, gameData, lsNormalMechineItem, lsAtkMechineItem);
            // Goes backward through the attack candidates, so the derived lists hold them in
            // reverse order.
            for (int i = lsAtkMechineItem.Count - 1; i >= 0; i--)
            {
                MeChineStateItem mechine = lsAtkMechineItem[i];
                AniInfo info = self.roleJsonData.dicAni[mechine.sAct];
                if (info.lsAtkRect == null)
                {
                    continue;
                }
                // Skips moves with no attack rect, hard_attack unless it is allowed, both counter
                // moves, and "r1" unless big skills are allowed.
                if (!canHardAttack)//不允许使用重击的话跳过
                {
                    if (info.sAct == "hard_attack")
                    {
                        continue;
                    }
                }
                if (info.sAct == "counter" || info.sAct == "counter_air")
                {
                    continue;
                }
                if (!canBig)
                {
                    if (info.sAct == "r1")
                    {
                        continue;
                    }
                }
                // The key is roleid and the move name joined as one string. The count is the
                // stored combo-hit count for this move against this enemy.
                int nCount = ComboActCount(enemy.gameObjPropery.dicComboCountActs, self.gameObjPropery.uniqueID, self.gameObjPropery.roleid + mechine.sAct);
                if (lsComboActs.Contains(mechine.sAct))
                {
                    // A move already used in the current combo is skipped. Only hard_attack may
                    // repeat, and only while its count is below the animation's combohit.
                    if (mechine.sAct != "hard_attack" || nCount >= info.combohit)//重击不允许连击超过配置时间
                    {
                        continue;
                    }
                }

                // A result above 0 is the frame on which the move would first hit the predicted
                // enemy; such moves become first-choice attacks.
                int frame = FutureAIRoleHit(gameData, self, info);
                if (frame > 0)
                {
                    lsFirstAtkMechineItem.Add(mechine);
                    if (!HitLogic.BodyStateAtkRangeState(info.atkRangeState, enemy.gameObjFrameData.bodyState))
                    {
                        lsBodyStateAtkMechineItem.Add(mechine);
                    }
                    // An attack counts as "in range" if it hits within 40 frames. Against an Upper
                    // hit-back state the limit is 16, or 13 - nextIndex when sBeing ends in "_re".
                    // Example: nextIndex 5 gives 8.
                    int inRangeFrames = 40;
                    if (StateLogic.HitBackState(enemy.gameObjFrameData.state) == (int)RoleCreateHitBackType.Upper)
                    {
                        // The first "_re" in sBeing is compared with the last three characters, so
                        // this branch needs the name to end with "_re" and not contain it earlier.
                        if (enemy.gameObjFrameData.sBeing.IndexOf("_re")
                            != enemy.gameObjFrameData.sBeing.Length - 3)
                        {
                            inRangeFrames = 16;
                        }
                        else
                        {
                            inRangeFrames = 13 - enemy.gameObjPropery.nextIndex;
                        }
                    }
                    if (frame <= inRangeFrames)
                    {
                        lsAtkInRectIndex.Add(frame);
                        lsInRectAtkMechineItem.Add(mechine);
                    }
                }
            }
        }

        /// <summary>
        /// 判断当前角色可执行动作中 的反击入选队列
        /// </summary>
        public void AllAICounterAtkList(int atkIndex, GameData gameData, GameObjData self)
        {
            MeChineStateItem counterItem = null;
            int counterIndex = -1;
            lsCounterAtkMechineItem.Clear();
            if (lsInRectAtkMechineItem.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < lsInRectAtkMechineItem.Count; i++)
            {
                if (lsAtkInRectIndex[i] < atkIndex)
                {
                    if (counterItem == null)
                    {
                        counterItem = lsInRectAtkMechineItem[i];
                        counterIndex = lsAtkInRectIndex[i];
                    }
                    else
                    {
                        if (counterIndex > lsAtkInRectIndex[i])
                        {
                            counterItem = lsInRectAtkMechineItem[i];
                            counterIndex = lsAtkInRectIndex[i];
                        }
                    }
                }
            }
            if (counterItem != null)
            {
                lsCounterAtkMechineItem.Add(counterItem);
            }
        }
        /// <summary>
        /// 更新objData的可执行队列
        /// </summary>
        public void ChangeActList(GameObjData objData, GameData gameData, List<MeChineStateItem> lsNormal, List<MeChineStateItem> lsAtk)
        {
            string sBeing = objData.gameObjFrameData.sBeing;
            int goon = objData.gameObjFrameData.goon;
            // With a queued action, its first frame's state (sBeing, goon) decides which moves can
            // follow, instead of the frame now playing.
            if (!string.IsNullOrEmpty(objData.gameObjPropery.sNextActName))
            {
                GameObjFrameData data = objData.roleJsonData.dicAni[objData.gameObjPropery.sNextActName].getFrameIndex(0);
                sBeing = data.sBeing;
                goon = data.goon;
            }
            bool bAllAct = objData.lsAllActs().ContainsKey(sBeing);
            bool bHitBackAllAct = objData.lsHitBackActs().ContainsKey(sBeing);
            lsCommand.Clear();
            // Goes from the end of lsMechine, and lsCommand keeps one move per key string. When
            // two moves share a key, the later entry in lsMechine wins.
            for (int i = objData.roleJsonData.lsMechine.Count - 1; i >= 0; i--)
            {
                MeChineStateItem item = objData.roleJsonData.lsMechine[i];
                AniInfo info;
                if (objData.roleJsonData.dicAni.TryGetValue(item.sAct, out info) &&
                    KeyAnimate.JudgeCanChangeAni(item, objData, gameData.lsGameObj, bAllAct, bHitBackAllAct, goon) && lsCommand.IndexOf(item.strKey) == -1)
                {
                    lsCommand.Add(item.strKey);
                    if (info.bAtkAct)
                    {
                        lsAtk.Add(item);
                    }
                    else
                    {
                        lsNormal.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// 挑选功能无关的动作 目前的动作挑选按照动作的破绽排序
        /// </summary>
        public bool AIOtherAct(List<MeChineStateItem> lsMechineItem, GameObjData self, GameData gameData)
        {
            // Builds running totals of ActFlaw weights and picks one move by a uniform roll.
            // Example: weights 3000 and 1000 give [3000,4000], and a roll of 3500 picks the second
            // move.
            lsFlaw.Clear();
            int curFlaw = 0;
            for (int i = 0; i < lsMechineItem.Count; i++)
            {
                MeChineStateItem item = lsMechineItem[i];
                int sFlaw = ActFlaw(item.sAct, self.roleJsonData.dicAni[item.sAct].bAtkAct);
                curFlaw += sFlaw;
                lsFlaw.Add(curFlaw);
            }

            // An empty list, or one holding only moves of weight 0 such as walking, gives a total
            // of 0 and no action.
            if (curFlaw == 0)
            {
                return false;
            }
            else
            {
                int index = -1;
                int random = UnityEngine.Random.Range(0, curFlaw);
                for (int i = 0; i < lsFlaw.Count; i++)
                {
                    if (random < lsFlaw[i])
                    {
                        index = i;
                        break;
                    }
                }
                if (index == -1)
                {
                    return false;
                }
                MeChineStateItem mechine = lsMechineItem[index];
                DoCommand(mechine, self, gameData);
                return true;
            }
        }

        /// <summary>
        /// Tries each comma-separated name in order against this frame's normal candidates, then
        /// against its attack candidates, and enters the first match.
        /// </summary>
        public bool DoAct(string sAct, GameObjData self, GameData gameData)
        {
            string[] sActs = sAct.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < sActs.Length; j++)
            {
                for (int i = 0; i < lsNormalMechineItem.Count; i++)
                {
                    if (lsNormalMechineItem[i].sAct == sActs[j])
                    {
                        DoCommand(lsNormalMechineItem[i], self, gameData);
                        return true;
                    }
                }
                for (int i = 0; i < lsAtkMechineItem.Count; i++)
                {
                    if (lsAtkMechineItem[i].sAct == sActs[j])
                    {
                        DoCommand(lsAtkMechineItem[i], self, gameData);
                        return true;
                    }
                }
            }
            // "stand" and "sding" are handled only if no candidate matched, and then only when
            // sAct is exactly that single word.
            if (sAct == "stand")
            {
                AIStand(self, gameData);
                return true;
            }
            if (sAct == "sding")
            {
                enemy.gameObjPropery.isAtkAct = true;
                enemy.gameObjPropery.isAIAtkAct = true;
                // Holds the key that points away from the enemy (D when on its right) and starts
                // "sding" directly through Go, not through queued input.
                if (self.gameObjPropery.isRightSideByEnemy)
                {
                    self.KeyStateInfo.SetKeyState(GAMEKEY.D, KeyState.Downed);
                }
                else
                {
                    self.KeyStateInfo.SetKeyState(GAMEKEY.A, KeyState.Downed);
                }
                self.Go("sding", 10);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Queues the key words for one move from the move table and sets the command window. An
        /// attack's window lasts until two frames after its first active frame; any other move gets
        /// 5 frames.
        /// </summary>
        public void DoCommand(MeChineStateItem mechineitem, GameObjData self, GameData gameData, bool bCombo = false)
        {
            AniInfo info = self.roleJsonData.dicAni[mechineitem.sAct];
            comandStartFrame = (int)self.gameObjPropery.curFrameCount;
            if (info.bAtkAct)
            {
                // Run with bDraw set, so _rcAtk and _rcBeAtk keep the hit rects predicted for this
                // attack.
                FutureAIRoleHit(gameData, self, info, true);
                comandEndFrame = (int)((long)self.gameObjPropery.curFrameCount + info.atkStartIndex + 2);
            }
            else
            {
                comandEndFrame = (int)self.gameObjPropery.curFrameCount + 5;
            }
            uint tempKeyData = 0;
            uint lastKeyData = 0;
            // A release move only queues the Up state of its first key.
            if (mechineitem.iFun == KeyFun.Up)
            {
                tempKeyData |= (uint)(KeyState.Up << (KeyBoardUtil.instance.lsGameKey.IndexOf(mechineitem.lsKey[0]) * 2));
                addInputData(self, currentFrame, tempKeyData);
                return;
            }
            for (int j = 0; j < mechineitem.lsKey.Count; j++)
            {
                int nKey = mechineitem.lsKey[j];
                // The table is written as if the role faces right, so A and D are swapped when the
                // role stands to the enemy's right.
                if (self.gameObjPropery.isRightSideByEnemy)
                {
                    if (nKey == GAMEKEY.D)
                    {
                        nKey = GAMEKEY.A;
                    }
                    else if (GAMEKEY.A == nKey)
                    {
                        nKey = GAMEKEY.D;
                    }
                }
                if (mechineitem.iFun == KeyFun.Double)
                {
                    // A double tap is Down on this frame and again on the next. A plain rush
                    // outside a combo goes through AIRush, which also sets the longer rush window.
                    if (mechineitem.sAct == "rush" && !bCombo)
                    {
                        AIRush(self, gameData);
                    }
                    else
                    {
                        uint tempKeyData1 = (uint)(KeyState.Down << (KeyBoardUtil.instance.lsGameKey.IndexOf(nKey) * 2));
                        addInputData(self, currentFrame, tempKeyData1);
                        tempKeyData1 = (uint)(KeyState.Down << (KeyBoardUtil.instance.lsGameKey.IndexOf(nKey) * 2));
                        addInputData(self, currentFrame + 1, tempKeyData1);
                    }
                }
                else if (mechineitem.iFun == KeyFun.SericeKey)
                {
                    uint tempKeyData1 = (uint)(KeyState.Down << (KeyBoardUtil.instance.lsGameKey.IndexOf(nKey) * 2));
                    // Keys in a sequence are placed on past frames so that the last one lands now.
                    // Example: three keys go on frames f-2, f-1 and f.
                    addInputData(self, (uint)((long)currentFrame + j + 1 - mechineitem.lsKey.Count), tempKeyData1);
                }
                else
                {

                    // Plain presses hold every key but the last (Downed) and press the last
                    // (Down). lastKeyData keeps the word without the last key, and TwoKey passes
                    // it as the prior state.
                    if (j != (mechineitem.lsKey.Count - 1))
                    {
                        tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(nKey) * 2));
                    }
                    else
                    {
                        lastKeyData = tempKeyData;
                        tempKeyData |= (uint)(KeyState.Down << (KeyBoardUtil.instance.lsGameKey.IndexOf(nKey) * 2));
                    }
                }
            }
            if (mechineitem.iFun != KeyFun.Double && mechineitem.iFun != KeyFun.SericeKey)
            {
                if (mechineitem.sAct == "crouch")
                {
                    tempKeyData = (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.S) * 2));
                    // Crouch only holds S, and it is skipped when that is already the last queued
                    // word.
                    if (lastframeKeyData != tempKeyData)
                        addInputData(self, currentFrame, tempKeyData);
                }
                else
                {
                    if (mechineitem.iFun == KeyFun.TwoKey)
                    {
                        addInputData(self, currentFrame, tempKeyData, lastKeyData);
                    }
                    else
                    {
                        addInputData(self, currentFrame, tempKeyData);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value of the first entry in the innermost dictionary for this object and
        /// move, or 0 if any level is missing or empty.
        /// </summary>
        public int ComboActCount(Dictionary<uint, Dictionary<string, Dictionary<int, int>>> dic, uint uniqueID, string sAct)
        {
            int count = 0;
            Dictionary<string, Dictionary<int, int>> dic1;
            Dictionary<int, int> dic2;
            if (dic.TryGetValue(uniqueID, out dic1)
                && dic1.TryGetValue(sAct, out dic2))
            {
                foreach (KeyValuePair<int, int> pair in dic2)
                {
                    return pair.Value;
                }
            }
            return count;
        }
        #endregion

        #region AI运行时模拟操作函数
        public void addInputData(GameObjData self, uint frameIndex, uint frameKeyData, uint lastframeKeyData = 0)
        {
            // Sets self's current key state to the given prior word (0 by default) before the new
            // word is queued.
            self.KeyStateInfo.SetCurrentKeyState(lastframeKeyData);
            addInputData(frameIndex, frameKeyData);
        }
        //模仿这帧有按键效果
        public override void addInputData(uint frameIndex, uint frameKeyData)
        {
            // keyPack holds flat pairs: a frame index followed by its key word.
            keyPack.Add(frameIndex);
            keyPack.Add(frameKeyData);
            // lastframeKeyData keeps only the bits in keyValue; DoCommand compares against it to
            // avoid queuing crouch twice.
            lastframeKeyData = frameKeyData & keyValue;
        }
        /// <summary>
        /// Walks toward the enemy (bForward) or away from it. If the matching walk is already
        /// running, only the window is extended and no new key is queued.
        /// </summary>
        public bool AIGo(bool bForward, GameObjData self, GameData gameData)
        {
            if (bForward)
            {
                if (self.gameObjPropery.sActName == "move_forward")
                {
                    comandStartFrame = (int)self.gameObjPropery.curFrameCount;
                    // A short window of 10 to 19 frames is used when the walk fixes the spacing or
                    // the distance is already inside the band; any other case gets 20 to 39
                    // frames.
                    if ((curDis < configMinDis && bForward)
                        || (curDis > configMaxDis && !bForward)
                        || (curDis < configMaxDis && curDis > configMinDis))
                    {
                        comandEndFrame = (int)((long)self.gameObjPropery.curFrameCount + UnityEngine.Random.Range(10, 20));
                    }
                    else
                    {
                        comandEndFrame = (int)((long)self.gameObjPropery.curFrameCount + UnityEngine.Random.Range(20, 40));
                    }
                    return true;
                }
            }
            else
            {
                if (self.gameObjPropery.sActName == "move_backward")
                {
                    comandStartFrame = (int)self.gameObjPropery.curFrameCount;
                    if ((curDis < configMinDis && bForward)
                    || (curDis > configMaxDis && !bForward)
                    || (curDis < configMaxDis && curDis > configMinDis))
                    {
                        comandEndFrame = (int)((long)self.gameObjPropery.curFrameCount + UnityEngine.Random.Range(10, 20));
                    }
                    else
                    {
                        comandEndFrame = (int)((long)self.gameObjPropery.curFrameCount + UnityEngine.Random.Range(20, 40));
                    }
                    return true;
                }
            }
            uint tempKeyData = 0;
            // Forward is A when the role stands to the enemy's right and D when it stands to its
            // left; backward is the other key.
            if (self.gameObjPropery.isRightSideByEnemy)
            {
                if (bForward)
                {
                    tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.A) * 2));
                }
                else
                {
                    tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.D) * 2));
                }
            }
            else
            {
                if (bForward)
                {
                    tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.D) * 2));
                }
                else
                {
                    tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.A) * 2));
                }
            }
            comandStartFrame = (int)self.gameObjPropery.curFrameCount;
            if ((curDis < configMinDis && bForward)
                    || (curDis > configMaxDis && !bForward)
                    || (curDis < configMaxDis && curDis > configMinDis))
            {
                comandEndFrame = (int)((long)self.gameObjPropery.curFrameCount + UnityEngine.Random.Range(10, 20));
            }
            else
            {
                comandEndFrame = (int)((long)self.gameObjPropery.curFrameCount + UnityEngine.Random.Range(20, 40));

            }
            addInputData(self, currentFrame, tempKeyData);
            return true;
        }
        /// <summary>
        /// Queues a word with no keys pressed and keeps it for 20 to 39 frames.
        /// </summary>
        public bool AIStand(GameObjData self, GameData gameData)
        {
            uint tempKeyData = 0;
            comandStartFrame = (int)self.gameObjPropery.curFrameCount;
            comandEndFrame = (int)((long)self.gameObjPropery.curFrameCount + UnityEngine.Random.Range(20, 40));
            addInputData(self, currentFrame, tempKeyData);
            return true;
        }
        /// <summary>
        /// A double tap of the forward key, on this frame and the next, followed by a 30-frame
        /// command window.
        /// </summary>
        public bool AIRush(GameObjData self, GameData gameData)
        {

            bool isRightSide = self.gameObjPropery.isRightSideByEnemy;
            int nindex = GAMEKEY.D;
            if (isRightSide)
            {
                if (nindex == GAMEKEY.D)
                {
                    nindex = GAMEKEY.A;
                }
                else if (GAMEKEY.A == nindex)
                {
                    nindex = GAMEKEY.D;
                }
            }
            uint tempKeyData = (uint)(KeyState.Down << (KeyBoardUtil.instance.lsGameKey.IndexOf(nindex) * 2));
            addInputData(self, currentFrame, tempKeyData);
            tempKeyData = (uint)(KeyState.Down << (KeyBoardUtil.instance.lsGameKey.IndexOf(nindex) * 2));
            addInputData(self, currentFrame + 1, tempKeyData);
            comandStartFrame = (int)self.gameObjPropery.curFrameCount;
            comandEndFrame = (int)self.gameObjPropery.curFrameCount + 30;
            return true;
        }

        /// <summary>
        /// Queues a guard input against an attack described by info. It refuses low attacks when
        /// defenceType is 1, high attacks when it is 2, and attacks with hittype 1; the default 3
        /// refuses neither height.
        /// </summary>
        public bool Defence(GameObjData self, GameObjData emeny, AniInfo info, GameData gameData)
        {
            if ((info.atkRangeState == AtkRangeState.Down) && defenceType == 1)
            {
                return false;
            }
            else if ((info.atkRangeState == AtkRangeState.Up) && defenceType == 2)
            {
                return false;
            }
            if (info.hittype == 1)//抛投技不能防御
            {
                return false;
            }
            uint tempKeyData = 0;
            // An attack that cannot be guarded gets a U press, a low attack gets an S press, and
            // any other attack holds the key pointing away from the enemy.
            if (!info.bCanDefence)
            {
                tempKeyData |= (uint)(KeyState.Down << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.U) * 2));
            }
            else if (info.atkRangeState == AtkRangeState.Down)
            {
                tempKeyData |= (uint)(KeyState.Down << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.S) * 2));
            }
            else
            {
                if (self.gameObjPropery.isRightSideByEnemy)
                {
                    tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.D) * 2));
                }
                else
                {
                    tempKeyData |= (uint)(KeyState.Downed << (KeyBoardUtil.instance.lsGameKey.IndexOf(GAMEKEY.A) * 2));
                }
            }
            comandStartFrame = (int)self.gameObjPropery.curFrameCount;
            // Against a thrown object the guard lasts its throwAtkStartIndex plus 20 frames. If
            // the thrown role has a single animation, its "move" length plus 10 is used instead of
            // 20.
            if (info.bThrow)
            {
                var throwRoleJsonData = RoleJsonDataCache.instance.getRoleJsonData(info.sThrow);
                int remain = 20;
                if (throwRoleJsonData.dicAni.Count == 1)
                {
                    remain = throwRoleJsonData.dicAni["move"].frameCount + 10;
                }
                comandEndFrame = (int)(self.gameObjPropery.curFrameCount + info.throwAtkStartIndex + remain);
            }
            else if (emeny.gameObjPropery.roleSubType == RoleSubType.RoleSubTypeThrow)
            {
                // A throw-subtype attacker is guarded for 20 frames, or for the length of its
                // "move" animation when that is its only animation.
                int remain = 20;
                if (emeny.roleJsonData.dicAni.Count == 1)
                {
                    remain = emeny.roleJsonData.dicAni["move"].frameCount;
                }
                comandEndFrame = (int)self.gameObjPropery.curFrameCount + remain;
            }
            else
            {
                // Otherwise the guard lasts until the active window ends (or until the predicted
                // active frame when atkEndIndex is -1), minus the enemy's current frame and
                // stopTime. Example: 18 - 6 - 2 gives 10 frames.
                comandEndFrame = (int)self.gameObjPropery.curFrameCount + ((info.atkEndIndex == -1) ? nextAniStartAktIndex : (info.atkEndIndex)) - emeny.gameObjPropery.nextIndex - info.stopTime;
            }
            addInputData(self, currentFrame, tempKeyData);
            return true;
        }

        /// <summary>
        /// 动作的破绽权重
        /// </summary>
        public int ActFlaw(string act, bool isAtk)
        {
            if (act == "move_forward" || act == "move_backward")
            {
                return 0;
            }
            if (act == "jump" || act == "jump_back")
            {
                return flawConfig * 300;
            }
            if (act == "dodge_front" || act == "dodge_back")
            {
                return flawConfig * 500;
            }
            if (act == "back_off" || act == "jump_front" || act == "rush")
            {
                return flawConfig * 800;
            }
            if (act == "hard_attack")
            {
                return flawConfig * 2;
            }
            if (act == "r1")
            {
                return flawConfig;
            }
            if (isAtk)
            {
                // Light attacks are those starting with rush, air_c, air_a or air_b, plus any
                // two-character name starting with a or b. The exact names above are matched
                // before this test.
                if (act.IndexOf("rush") == 0 || act.IndexOf("air_c") == 0
                    || (act.IndexOf("a") == 0 && act.Length == 2)
                    || (act.IndexOf("b") == 0 && act.Length == 2)
                    || act.IndexOf("air_a") == 0 || act.IndexOf("air_b") == 0)
                {
                    return flawConfig * 100;
                }
                return flawConfig * 30;
            }
            return flawConfig * 5;
        }
        #endregion

        #region AI变量 
        /// <summary>
        /// Counts the frames on which InputFixUpdate got past the stop-frame check.
        /// </summary>
        uint AIFrame;
        /// <summary>
        /// The absolute frame at which IfActInterval allows the next attack; 0 means none has been
        /// scheduled.
        /// </summary>
        int nextAtkInterval = 0;
        /// <summary>
        /// Edge-to-edge distance to the enemy, set each frame in JudgeDoNewAction.
        /// </summary>
        int curDis;
        int configMinDis;
        int configMaxDis;
        /// <summary>
        /// Extra frames CanCounter adds to how long the enemy stays open.
        /// </summary>
        int adventureFrame;
        int reactionFrameConfig;
        bool canHardAttack = false;
        /// <summary>
        /// Percent chance that IfCanF allows an attack even when no move is predicted to hit.
        /// </summary>
        public int mistakeAtkPre = 40;
        uint enemyNewActFrameIndex;
        int configMinAtkInterval = 60;
        int configMaxAtkInterval = 180;
        int configMaxCombo = 3;
        int configMinCombo = 10;
        /// <summary>
        /// The last action type from AIDoAction, excluding idle, timing and raw-command leaves; -1
        /// before the first one.
        /// </summary>
        int doActionType = -1;
        /// <summary>
        /// Snapshot of the enemy's current hurtbox and state, used when no predicted rect fits.
        /// </summary>
        public AIGameRect rcEnemyBody;
        /// <summary>
        /// The base counter chance in percent, raised by IfBeingAttack as life falls.
        /// </summary>
        int counterPre = 50;
        /// <summary>
        /// The attack rect and enemy rect from the last hit prediction made for an attack that was
        /// actually entered.
        /// </summary>
        public GameRect _rcAtk = GameRect.Zero;
        public GameRect _rcBeAtk = GameRect.Zero;
        /// <summary>
        /// Which route in lsCombo is active and the position of the current action in it; -1 when
        /// no route is active.
        /// </summary>
        int combolsIndex = -1;
        int comboIndex = -1;
        bool bInit = false;
        /// <summary>
        /// The opponent found by GetEnemy on each frame; most conditions read it, not a parameter.
        /// </summary>
        GameObjData enemy;
        int flawConfig = 10;
        public List<string> lsFirstAtk = new List<string>();
        List<string> lsCurrentCombo;
        List<string> lsNextCombo = new List<string>();
        bool canBig = false;
        /// <summary>
        /// True until CanCounter finds a counter against the enemy's current action.
        /// </summary>
        bool isNewActCounter = true;
        public List<MeChineStateItem> lsNormalMechineItem = new List<MeChineStateItem>();
        public List<MeChineStateItem> lsAtkMechineItem = new List<MeChineStateItem>();
        /// <summary>
        /// Attacks predicted to hit within the in-range frame limit, parallel to lsAtkInRectIndex.
        /// </summary>
        public List<MeChineStateItem> lsInRectAtkMechineItem = new List<MeChineStateItem>();
        public List<int> lsAtkInRectIndex = new List<int>();
        public List<MeChineStateItem> lsCounterAtkMechineItem = new List<MeChineStateItem>();
        public List<MeChineStateItem> lsFirstAtkMechineItem = new List<MeChineStateItem>();
        public List<MeChineStateItem> lsBodyStateAtkMechineItem = new List<MeChineStateItem>();
        public List<MeChineStateItem> lsEnemyNormalMechineItem = new List<MeChineStateItem>();
        public List<MeChineStateItem> lsEnemyAtkMechineItem = new List<MeChineStateItem>();
        
        //通过距离和结果判断当前动作类型
        int AIActionType = -1;
        /// <summary>
        /// Set to 0 when an enemy attack starts, then decremented once per frame; IfReaction checks
        /// for 0.
        /// </summary>
        int reactionFrame = -1;
        /// <summary>
        /// self's comboCount when IfBeingAttack last rolled, so each change gets one roll.
        /// </summary>
        uint oldComboCount = 0;
        /// <summary>
        /// 1 refuses to guard low attacks, 2 refuses high attacks, and any other value guards both.
        /// </summary>
        int defenceType = 3;

        public int addFrame = 0;
        //正在执行的指令的开始和结束的帧编号
        int comandStartFrame;
        int comandEndFrame;
        /// <summary>
        /// Whether randomComboTime has already been drawn for the enemy's current combo.
        /// </summary>
        bool isNewCombo = false;
        int randomComboTime;
        public List<List<string>> lsCombo = new List<List<string>>();
        //游戏的当前帧
        uint currentFrame;
        /// <summary>
        /// The enemy's comboCount from the previous frame.
        /// </summary>
        uint lastCombo = 0;
        public List<string> lsCommand = new List<string>();
        //通过其他逻辑得到的目前可执行的破绽量组成的队列
        public List<int> lsFlaw = new List<int>();
        /// <summary>
        /// Moves used during the enemy's current combo; AllAICanDoList skips them.
        /// </summary>
        public List<string> lsComboActs = new List<string>();//AI判断出的当前combo连击结束动作队列
        /// <summary>
        /// Decoding buffer reused by getRoleNextPosLs; each frame's data is decoded into it,
        /// keeping earlier values.
        /// </summary>
        GameObjFrameData lastFrameData = new GameObjFrameData();

        #endregion
        #region 预测函数
        /// <summary>
        /// 限制位置不穿过墙和对手
        /// </summary>
        private GamePos WallBlockPos(GamePos pos, bool isRightSide, int objWidth, int enemyWidth)
        {
            if (isRightSide)
            {
                if (pos.x - objWidth / 2 < Fps.VIEW_WALLLBLOCK + enemyWidth)
                {
                    pos.x = Fps.VIEW_WALLLBLOCK + enemyWidth + objWidth / 2;
                }
                if (pos.x + objWidth / 2 > Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK)
                {
                    pos.x = Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - objWidth / 2;
                }
            }
            if (!isRightSide)
            {
                if (pos.x + objWidth / 2 > Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - enemyWidth)
                {
                    pos.x = Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - enemyWidth - objWidth / 2;
                }
                if (pos.x - objWidth / 2 < Fps.VIEW_WALLLBLOCK)
                {
                    pos.x = Fps.VIEW_WALLLBLOCK + objWidth / 2;
                }
            }
            return pos;
        }

        /// <summary>
        /// 预测角色从当前帧开始以后每一帧的受击框和状态
        /// </summary>
        private void getRoleNextPosLs(GameData gameData, List<AIGameRect> lsGameRect, GameObjData objData, int enemyWidth, string strAct, int curIndex, out int atkIndex)
        {
            // atkIndex stays -1 unless a predicted frame has an active hit state.
            atkIndex = -1;
            AniInfo info = objData.roleJsonData.dicAni[strAct];
            lsGameRect.Clear();
            // The scratch property is loaded with the object's current motion, so the simulation
            // continues from the real velocity and gravity.
            objPropery1.sMoveXType = objData.gameObjPropery.sMoveXType;
            objPropery1.sMoveYType = objData.gameObjPropery.sMoveYType;
            objPropery1.isActHit = objData.gameObjPropery.isActHit;
            objPropery1._frameMoveX = 0;
            objPropery1._frameMoveY = 0;
            objPropery1._vX = objData.gameObjPropery._vX;
            objPropery1._fX = objData.gameObjPropery._fX;
            objPropery1._vY = objData.gameObjPropery._vY;
            objPropery1._fY = objData.gameObjPropery._fY;
            objPropery1.gravity = objData.gameObjPropery.gravity;
            objPropery1.pos = objData.gameObjPropery.pos;
            GamePos bodyPos = new GamePos();
            lastFrameData.sFall = Fps.DFT_STRING_VALUE;
            lastFrameData.state = RoleState.UnDefine;
            lastFrameData.rcBody = objData.gameObjFrameData.rcBody;
            // Frames that have already played are replayed only so their indices line up; every
            // one of them is placed at the current position.
            for (int i = 0; i <= curIndex; i++)
            {
                GameObjFrameData frame = info.getFrameIndex(i);
                GameObjFrameData.DecodeJsonData(lastFrameData, frame);
                if (atkIndex == -1 && lastFrameData.hitState != HitState.HitNone && lastFrameData.hitState != HitState.UnDefine)
                {
                    atkIndex = lsGameRect.Count;
                }
                lsGameRect.Add(new AIGameRect(GameMath.FlipXLocalGameRect(new GamePos(objPropery1.pos.x, objPropery1.pos.y < 0 ? 0 : objPropery1.pos.y),
                    lastFrameData.rcBody, objData.gameObjPropery.isFlipX), lastFrameData.state));
            }
            int index = curIndex + 1;
            int protect = 0;
            int fallCount = 0;
            while (true)
            {
                protect++;
                // The simulation stops after 120 steps. It also stops past the last frame once the
                // object has landed at least once, or when it has neither upward velocity nor
                // upward force.
                if (protect > 120 || (index >= info.frameCount && (fallCount != 0 || (objPropery1._fY <= 0 && objPropery1._vY <= 0))))
                {
                    break;
                }
                GameObjFrameData frame = info.getFrameIndex(index);
                GameObjFrameData.DecodeJsonData(lastFrameData, frame);
                if (frame.moveTypeX != "")
                {
                    CreateInitMoveTypeFactory.InitMoveXTypeAndFun(frame.moveTypeX, objPropery1, frame.lsArgsX);
                }
                if (frame.moveTypeY != "")
                {
                    CreateInitMoveTypeFactory.InitMoveYTypeAndFun(frame.moveTypeY, objPropery1, frame.lsArgsY);
                }
                bodyPos = new GamePos(frame.bodyX, frame.bodyY);
                if (objPropery1.sMoveXType != "")
                {
                    objPropery1._frameMoveX = CreateInitMoveTypeFactory.MoveX(gameData, objPropery1);
                }
                if (objPropery1.sMoveYType != "")
                {
                    objPropery1._frameMoveY = CreateInitMoveTypeFactory.MoveY(objPropery1);
                }
                // Each step adds the frame's body offset and the motion-curve step, mirrored by
                // facing, then clamps against the walls and the enemy.
                objPropery1.pos = objPropery1.pos + GameMath.FlipXGamePos(bodyPos + new GamePos(objPropery1._frameMoveX, objPropery1._frameMoveY), objData.gameObjPropery.isFlipX);
                objPropery1.pos = WallBlockPos(objPropery1.pos, objData.gameObjPropery.isRightSideByEnemy, objData.szBody().width, enemyWidth);
                GameRect rc = GameMath.FlipXLocalGameRect(new GamePos(objPropery1.pos.x, objPropery1.pos.y < 0 ? 0 : objPropery1.pos.y),
                    lastFrameData.rcBody, objData.gameObjPropery.isFlipX);
                if (atkIndex == -1 && lastFrameData.hitState != HitState.HitNone && lastFrameData.hitState != HitState.UnDefine)
                {
                    atkIndex = lsGameRect.Count;
                }
                lsGameRect.Add(new AIGameRect(rc, lastFrameData.state));
                index++;
                // A landing (y below 0) puts the object on the ground, clears vertical motion and
                // continues from frame 0 of the sFall animation. Without a fall animation the
                // prediction ends.
                if (objPropery1.pos.y < 0)
                {
                    objPropery1.pos.y = 0;
                    objPropery1._vY = 0;
                    objPropery1._fY = 0;
                    fallCount++;
                    AniInfo fallInfo;
                    if (!objData.roleJsonData.dicAni.TryGetValue(lastFrameData.sFall, out fallInfo))
                    {
                        break;
                    }
                    info = fallInfo;
                    index = 0;
                }
            }
        }

        /// <summary>
        /// 角色当前动作剩余的硬直帧数
        /// </summary>
        private int HardTime(GameObjData objData)
        {
            int count = 0;
            int goon = objData.gameObjFrameData.goon;
            AniInfo info = objData.roleJsonData.dicAni[objData.gameObjPropery.sActName];
            for (int i = objData.gameObjPropery.nextIndex; i < info.frameCount; i++)
            {
                GameObjFrameData frame = info.getFrameIndex(i);
                if (frame.goon != Fps.DFT_INT_VALUE && frame.goon != goon && frame.goon % 100 != goon
                    && (goon == 0 || frame.goon / 100 != goon))
                {
                    break;
                }
                count++;
            }
            return count;
        }

        /// <summary>
        /// 预测角色相对于开始点以后一帧的相对位置
        /// </summary>
        private GamePos FutureAIRolePt(GameData gameData, GameObjData objData, AniInfo info, int atkIndex)
        {
            // Returns the offset from the action's start after frame atkIndex: the summed body
            // offsets plus the accumulated motion-curve movement.
            objPropery1.sMoveXType = objData.gameObjPropery.sMoveXType;
            objPropery1.sMoveYType = objData.gameObjPropery.sMoveYType;
            objPropery1.isActHit = objData.gameObjPropery.isActHit;
            objPropery1._frameMoveX = 0;
            objPropery1._frameMoveY = 0;
            objPropery1._vX = objData.gameObjPropery._vX;
            objPropery1._fX = objData.gameObjPropery._fX;
            objPropery1._vY = objData.gameObjPropery._vY;
            objPropery1._fY = objData.gameObjPropery._fY;
            objPropery1.gravity = objData.gameObjPropery.gravity;

            GamePos nextPos = new GamePos();
            for (int i = 0; i <= atkIndex; i++)
            {
                GameObjFrameData frame = info.getFrameIndex(i);
                if (frame.moveTypeX != "")
                {
                    //如果是自定义运动曲线,则会返回默认值等待下一帧的曲线增量
                    CreateInitMoveTypeFactory.InitMoveXTypeAndFun(frame.moveTypeX, objPropery1, frame.lsArgsX);
                }
                if (frame.moveTypeY != "")
                {
                    //如果是自定义运动曲线,则会返回默认值等待下一帧的曲线增量
                    CreateInitMoveTypeFactory.InitMoveYTypeAndFun(frame.moveTypeY, objPropery1, frame.lsArgsY);
                }
                if (objPropery1.sMoveXType != "")
                {
                    objPropery1._frameMoveX += CreateInitMoveTypeFactory.MoveX(gameData, objPropery1);
                }
                if (objPropery1.sMoveYType != "")
                {
                    objPropery1._frameMoveY += CreateInitMoveTypeFactory.MoveY(objPropery1);
                }
                nextPos += new GamePos(frame.bodyX, frame.bodyY);
            }
            return nextPos + new GamePos(objPropery1._frameMoveX, objPropery1._frameMoveY);
        }

        /// <summary>
        /// Scratch state shared by getRoleNextPosLs, FutureAIRolePt and FutureAIRoleHit; each call
        /// resets the fields it uses, so these calls must not overlap.
        /// </summary>
        GameObjPropery objPropery1 = new GameObjPropery();
        /// <summary>
        /// 预测动作是否能攻击到敌人，返回命中的帧
        /// </summary>
        private int FutureAIRoleHit(GameData gameData, GameObjData objData, AniInfo info, bool bDraw = false)
        {
            objPropery1.sMoveXType = objData.gameObjPropery.sMoveXType;
            objPropery1.sMoveYType = objData.gameObjPropery.sMoveYType;
            objPropery1.isActHit = objData.gameObjPropery.isActHit;
            objPropery1._frameMoveX = 0;
            objPropery1._frameMoveY = 0;
            objPropery1._vX = objData.gameObjPropery._vX;
            objPropery1._fX = objData.gameObjPropery._fX;
            objPropery1._vY = objData.gameObjPropery._vY;
            objPropery1._fY = objData.gameObjPropery._fY;
            objPropery1.gravity = objData.gameObjPropery.gravity;

            List<GameRect> lsRcHitBody = null;
            HitState hitState = HitState.HitNone;
            GamePos nextPos = new GamePos();
            GamePos realNextPos = new GamePos();
            // How far to simulate: if the active window is longer than 5 frames, only the first
            // three quarters of it. Example: start 10 and end 22 give 12*3/4+10 = 19, so frames 0
            // to 18 are checked.
            int lastIndex = info.atkEndIndex - info.atkStartIndex;
            if (lastIndex > 5)
            {
                lastIndex = lastIndex * 3 / 4 + info.atkStartIndex;
            }
            else
            {
                lastIndex = info.atkEndIndex;
            }
            for (int i = 0; i < lastIndex; i++)
            {
                GameObjFrameData frame = info.getFrameIndex(i);
                if (frame.moveTypeX != "")
                {
                    //如果是自定义运动曲线,则会返回默认值等待下一帧的曲线增量
                    CreateInitMoveTypeFactory.InitMoveXTypeAndFun(frame.moveTypeX, objPropery1, frame.lsArgsX);
                }
                if (frame.moveTypeY != "")
                {
                    //如果是自定义运动曲线,则会返回默认值等待下一帧的曲线增量
                    CreateInitMoveTypeFactory.InitMoveYTypeAndFun(frame.moveTypeY, objPropery1, frame.lsArgsY);
                }
                if (objPropery1.sMoveXType != "")
                {
                    realNextPos.x += CreateInitMoveTypeFactory.MoveX(gameData, objPropery1);
                }
                if (objPropery1.sMoveYType != "")
                {
                    realNextPos.y += CreateInitMoveTypeFactory.MoveY(objPropery1);
                }
                nextPos += new GamePos(frame.bodyX, frame.bodyY);
                GamePos posT = nextPos + realNextPos;
                // Hit rects and hit state carry forward from the last frame that defined them.
                if (frame.lsRcHitBody != null)
                {
                    lsRcHitBody = frame.lsRcHitBody;
                }
                if (frame.hitState != HitState.UnDefine)
                {
                    hitState = frame.hitState;
                }
                if (hitState != HitState.HitNone && hitState != HitState.UnDefine
                    && lsRcHitBody != null)
                {
                    // Lines up with the enemy prediction: enemy frames since its action began,
                    // plus this frame, plus addFrame, minus stopTime.
                    AIGameRect rc = FutureEnemyBodyRect((int)(enemy.gameObjPropery.curFrameCount - enemyNewActFrameIndex
                        + (uint)i + addFrame - info.stopTime));

                    GamePos pos = objData.gameObjPropery.pos + GameMath.FlipXGamePos(posT,
                        objData.gameObjPropery.isRightSideByEnemy);
                    // When neither side is invincible and the bodies would overlap, self is placed
                    // against the predicted enemy rect, as body pushing would do.
                    if ((StateLogic.BodyThroughState(objData.gameObjFrameData.state) != (int)RoleBodyAttackType.Invincible)
                            && (StateLogic.BodyThroughState(enemy.gameObjFrameData.state) != (int)RoleBodyAttackType.Invincible)
                            && rc.rc.intersectsRect(new GameRect(pos.x - objData.szBody().width / 2, pos.y,
                            objData.szBody().width, objData.szBody().height)))
                    {
                        if (objData.gameObjPropery.isRightSideByEnemy)
                        {
                            pos.x = rc.rc.origin.x + rc.rc.size.width + objData.szBody().width / 2;
                        }
                        else
                        {
                            pos.x = rc.rc.origin.x - objData.szBody().width / 2;
                        }
                    }

                    // The first active frame the enemy's predicted state cannot take ends the
                    // search with OutRect; so does a position below ground.
                    if (GameLogicManager.CanBeHit(0, rc.roleState, info.atkRangeState, hitState, frame.atkFlr))
                    {
                        if (pos.y < 0)
                        {
                            return (int)AIXRectType.OutRect;
                        }
                        pos = WallBlockPos(pos, objData.gameObjPropery.isRightSideByEnemy,
                            objData.szBody().width, enemy.szBody().width);
                        for (int j = 0; j < lsRcHitBody.Count; j++)
                        {
                            GameRect tempRc = GameMath.FlipXLocalGameRect(pos, lsRcHitBody[j], objData.gameObjPropery.isRightSideByEnemy);
                            if (tempRc.intersectsRect(rc.rc))
                            {
                                if (bDraw)
                                {
                                    _rcAtk = tempRc;
                                    _rcBeAtk = rc.rc;
                                }
                                return i - info.stopTime;
                            }
                        }
                    }
                    else
                    {
                        return (int)AIXRectType.OutRect;
                    }
                }
            }
            return (int)AIXRectType.OutRect;
        }

        /// <summary>
        /// 获取敌人相对于开始点以后几帧的判定框和状态
        /// </summary>
        /// <param name="index">帧序号</param>
        /// <returns></returns>
        private AIGameRect FutureEnemyBodyRect(int index)
        {
            if (index < 0)
            {
                return rcEnemyBody;
            }
            if (lsEnemyGameRect.Count == 0)
            {
                return rcEnemyBody;
            }
            if (lsEnemyGameRect.Count > index)
            {
                return lsEnemyGameRect[index];
            }
            return lsEnemyGameRect[lsEnemyGameRect.Count - 1];
        }

        #endregion
        #region 连段相关函数
        private bool ComboAtk(List<MeChineStateItem> lsMechineItem, List<MeChineStateItem> lsNormalMechineItem, List<MeChineStateItem> lsAtkMechineItem, GameObjData self, GameData gameData)
        {
            // When the enemy's combo has just started, it picks the route that contains self's
            // current action (or its fall action) at the lowest position, as long as an entry
            // follows it. On equal positions the later route wins.
            if (enemy.gameObjPropery.comboCount == 1 && lastCombo == 0)
            {
                combolsIndex = -1;
                comboIndex = -1;
                for (int i = 0; i < lsCombo.Count; i++)
                {
                    List<string> combo = lsCombo[i];
                    int nLastComboIndex = combo.IndexOf(self.gameObjPropery.sActName);
                    if (nLastComboIndex == -1)
                    {
                        nLastComboIndex = combo.IndexOf(self.gameObjFrameData.sFall);
                    }
                    if (nLastComboIndex != -1 && nLastComboIndex + 1 < combo.Count)
                    {
                        if (comboIndex >= nLastComboIndex || comboIndex == -1)
                        {
                            combolsIndex = i;
                            comboIndex = nLastComboIndex;
                            // Per the inline comment, positions 2, 8 and 14 are moved forward one
                            // step.
                            if (comboIndex % 3 == 2)//2 8 14
                            {
                                comboIndex++;
                            }
                            lsCurrentCombo = combo;
                        }
                    }
                }
            }
            if (combolsIndex == -1)
            {
                if (lsMechineItem.Count > 0)
                {//随机获得一个技能执行从最小距离最短的可攻击中选出一个命中距离最短的
                    int minIndex = -1;
                    int minFrame = -1;
                    for (int i = 0; i < lsMechineItem.Count; i++)
                    {
                        int nFrame = -1;
                        if (nFrame != -1)
                        {
                            if (minFrame == -1)
                            {
                                minFrame = nFrame;
                                minIndex = i;
                            }
                            else if (nFrame < minFrame)
                            {
                                minFrame = nFrame;
                                minIndex = i;
                            }
                        }
                    }
                    if (minIndex != -1)
                    {
                        DoCommand(lsMechineItem[minIndex], self, gameData);
                    }
                    else
                    {
                        // With no active route, a move is chosen at weighted random from the given
                        // list.
                        AIOtherAct(lsMechineItem, self, gameData);
                    }
                }
            }
            else
            {
                // The next step starts once self is in the route's current action and actIndex has
                // reached the frame number stored after it, minus 1. Example: the stored value 6
                // triggers from actIndex 5.
                if (self.gameObjPropery.sActName == lsCurrentCombo[comboIndex] && int.Parse(lsCurrentCombo[comboIndex + 1]) - 1 <= self.gameObjPropery.actIndex)
                {
                    string sBeing = self.gameObjFrameData.sBeing;
                    bool bAllAct = self.lsAllActs().ContainsKey(sBeing);
                    bool bHitBackAllAct = self.lsHitBackActs().ContainsKey(sBeing);
                    for (int i = self.roleJsonData.lsMechine.Count - 1; i >= 0; i--)
                    {
                        MeChineStateItem item = self.roleJsonData.lsMechine[i];
                        if (item.sAct == lsCurrentCombo[comboIndex + 2] && KeyAnimate.JudgeCanChangeAni(item, self, gameData.lsGameObj, bAllAct, bHitBackAllAct, 1)
                            && string.IsNullOrEmpty(self.gameObjPropery.sNextActName))
                        {
                            // bCombo makes a rush step a plain double tap, without AIRush's own
                            // window. The route advances by three entries and is dropped once it
                            // runs past its end.
                            DoCommand(item, self, gameData, true);
                            comboIndex = comboIndex + 3;
                            if (comboIndex >= lsCurrentCombo.Count)
                            {
                                combolsIndex = -1;
                            }
                            return true;
                        }
                    }
                }
            }
            // Reports success even when no step was taken, so AIDoAction claims the frame for a
            // combo tree in every case.
            return true;
        }
        #endregion
    }
}
