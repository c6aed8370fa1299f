/*
 * Per-fighter simulation state for a frame-driven fighting game, built from three parts: a
 * per-role config (roleJsonData), a mutable property bag (gameObjPropery) and the currently
 * decoded animation frame (gameObjFrameData). Each tick, UpdateFrame counts down invincibility and
 * then calls UpdateFrameData. That method commits any queued action through ChangeNewAct, decodes
 * the next frame of the current action and applies the frame's movement, hit, throw-spawn and
 * callback data. UpdateSpeed then accumulates per-frame displacement, and UpdatePos turns it into
 * a new position. Within this class, actions are requested through Go, which queues a name by
 * priority and resets the frame index, so a request takes effect on the next UpdateFrameData. The
 * utk methods pair a grabbing object with a grabbed one: the grabber writes facing, pose and
 * position or movement into the other object's state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SimpleJson;
using Game.Util;


namespace Game
{
    /// <summary>
    /// Init, UpdateFrame, UpdateUTK and Update are virtual, so subclasses can extend setup and the
    /// per-tick steps.
    /// </summary>
    public class GameObjData
    {
		/// <summary>
		/// The three state objects are allocated here so the accessors can dereference them before
		/// Init. roleJsonData stays null until Init, so szBody, lsAtkActs and the other config
		/// accessors throw NullReferenceException if called earlier.
		/// </summary>
		public GameObjData()
		{
			gameObjFrameData = new GameObjFrameData();
			gameObjPropery = new GameObjPropery();
			keyStateInfo = new RoleKeyState();
        }
        /// <summary>
        /// Assigned in Init from the RoleJsonDataCache singleton, looked up by the hero's role id.
        /// </summary>
        public RoleJsonData roleJsonData
        {
            get;set;
        }

        /// <summary>
        /// One of the two hit-fly action names that HitFlyName alternates between.
        /// </summary>
        private readonly string strFly1 = "hit_fly1";

        private readonly string strFly2 = "hit_fly2";
    
        //获取当前角色大小
        public GameSize szBody()
        {
            // Body width and height used to build the fixed collision box in GetWorldBodyRect.
            return roleJsonData.szBody;
        }
    
        //获取攻击动作集
        public Dictionary<string, bool> lsAtkActs()
        {
            // Keys are sBeing names. IsAttackAct checks the first frame's sBeing of an action
            // against these keys; the bool values are not read here.
            return roleJsonData.dicAtkActs;
        }
        //获取全部动作集
        public Dictionary<string, int> lsAllActs()
        {
            // Maps an sBeing name to an action priority; GetActPriority uses it as its last lookup
            // before the default of 100.
            return roleJsonData.dicAllActs;
        }
        //获取被打的动作集
        public Dictionary<string, bool> lsHitBackActs()
        {
            return roleJsonData.dicHitBackActs;
        }
        //获取需要能量的动作集
        public Dictionary<string, bool> lsEnergyActs()
        {
            // Keys are action names. Membership sets isAtkEnergy whenever an action is queued in
            // Init or begins in ChangeNewAct.
            return roleJsonData.dicEnergyActs;
        }
        //返回是否X翻转
        public int FlipX()
        {
            // Sign multiplier for mirroring: a flipped object yields -1, so a local x offset of 30
            // becomes -30.
            return gameObjPropery.isFlipX ? -1 : 1;
        }

        public RoleKeyState KeyStateInfo
        {
            get { return keyStateInfo; }
        }

        /// <summary>
        /// Toggles _hitIndex on each call, so consecutive calls alternate. If the stored value is
        /// 1, it becomes 2 and "hit_fly2" is returned. Any other value, including the initial one,
        /// becomes 1 and "hit_fly1" is returned.
        /// </summary>
        public string HitFlyName()
        {
            if (gameObjPropery._hitIndex == 1)
                gameObjPropery._hitIndex = 2;
            else
                gameObjPropery._hitIndex = 1;
            return gameObjPropery._hitIndex == 1 ? strFly1 : strFly2;

        }

        #region 断帧系统
        //更新断帧计数
        public void UpdateStopFrame()
        {
            // The counter drops by one per call while positive. Once it is zero or below, each
            // call clears isShake instead.
            if (gameObjPropery._stopFrame > 0)
            {
                AddStopFrame(-1);
            }
            else
            {
                //断帧同时震动，所以震动完成要取消标志
                gameObjPropery.isShake = false;
            }
        }

        //增加断帧帧数
        public void AddStopFrame(int stopFrame)
        {
            //断帧帧数增加
            gameObjPropery._stopFrame += stopFrame;
            // StopTime raises the counter and UpdateStopFrame lowers it by one, and shake is
            // cleared the moment it lands exactly on zero. A negative argument larger than the
            // counter leaves it negative; IsStopFrame then reports false and UpdateStopFrame keeps
            // clearing isShake.
            if (gameObjPropery._stopFrame == 0)
            {
                gameObjPropery.isShake = false;
            }
        }

        //是否触发断帧
        public bool IsStopFrame()
        {
            // The freeze applies only while frames remain and no horizontal per-frame move is
            // pending, so a nonzero _frameMoveX keeps the object moving through the stop.
            return gameObjPropery._stopFrame > 0 &&
                gameObjPropery._frameMoveX == 0;
        }
        #endregion
        //清除当前已攻击的敌人
        public void ClearEnemy()
        {
            // lsAtkEnemy holds IDs already struck in the current hit window, so one attack lands
            // once per target. It is cleared on every action change and on each frame whose
            // hitState is None.
            gameObjPropery.lsAtkEnemy.Clear();
        }

        //是否已攻击敌人
        public bool AtkContainsEnemy(uint nID)
        {
            return gameObjPropery.lsAtkEnemy.Contains(nID);
        }

        //增加已攻击敌人
        public void AddAtkEnemy(uint nID)
        {
            // The Contains check keeps the list free of duplicates.
            if (!gameObjPropery.lsAtkEnemy.Contains(nID))
            {
                gameObjPropery.lsAtkEnemy.Add(nID);
            }
        }

        /// <summary>
        /// Push-box choice: the fixed body-size box is used on the ground or while a combo is
        /// counted. Only an airborne object with comboCount 0 uses its frame's hurt box instead.
        /// </summary>
        public GameRect BodyPushBodyRect()
        {
            return gameObjPropery.comboCount != 0 || !InAir() ? //组合值不等于0 或者 不在天空上
                GetWorldBodyRect() : GetWorldBeHitBodyRect();
        }

        //获取真实世界矩形
        public GameRect GetWorldBodyRect()
        {
            // The box is centred horizontally on pos and rises from pos.y. For example, width 60,
            // height 100 and pos (200, 0) give local (-30, 0, 60, 100), then origin (170, 0) after
            // the offset.
            GameRect rc = new GameRect(
                -szBody().width / 2,
                0,
                szBody().width,
                szBody().height);
            rc.origin = rc.origin + gameObjPropery.pos;
            return rc;
        }

        /// <summary>
        /// Returns the frame's hurt box mirrored for the current facing; it is still local and not
        /// offset by pos.
        /// </summary>
        public GameRect GetBeHitBodyRect()
        {
            return GameMath.FlipXGameRect(gameObjFrameData.rcBody, gameObjPropery.isFlipX);
        }

        //获取真实世界 可被碰撞区域
        public GameRect GetWorldBeHitBodyRect()
        {
            // Mirroring happens first, then translation by pos, so the box flips about the
            // object's own origin.
            GameRect rc = GetBeHitBodyRect();
            rc.origin = rc.origin + gameObjPropery.pos;
            return rc;
        }

        /// <summary>
        /// Builds a new list on each call holding the mirrored local attack boxes. The list is
        /// empty when the frame defines none.
        /// </summary>
        public List<GameRect> GetHitRect()
        {
            List<GameRect> rc = new List<GameRect>();
            if (gameObjFrameData.lsRcHitBody != null)
            {
                for (int i = 0; i < gameObjFrameData.lsRcHitBody.Count; i++)
                {
                    var hitRect = gameObjFrameData.lsRcHitBody[i];
                    rc.Add(GameMath.FlipXGameRect(hitRect, gameObjPropery.isFlipX));
                }
            }

            return rc;
        }
        /// <summary>
        /// Buffer reused by GetWorldHitRect. Every call returns this same instance, so a later call
        /// overwrites the contents of a list returned earlier.
        /// </summary>
        List<GameRect> ls = new List<GameRect>();
        //获取真实世界的攻击区域
        public List<GameRect> GetWorldHitRect()
        {
            // Cleared on each call so boxes from the previous frame do not remain.
            ls.Clear();
            if (gameObjFrameData.lsRcHitBody != null)
            {
                for (int i = 0; i < gameObjFrameData.lsRcHitBody.Count; i++)
                {
                    var hitRect = gameObjFrameData.lsRcHitBody[i];
                    // FlipXLocalGameRect receives pos, so each box is mirrored and placed in world
                    // space in one step.
                    ls.Add(
                        GameMath.FlipXLocalGameRect(gameObjPropery.pos, hitRect, gameObjPropery.isFlipX));
                }
            }

            return ls;
        }

        //当前动作总共有多少帧
        public int CurrentActFrameCount()
        {
            // Number of frames in the current action according to the role config; UpdateFrameData
            // stops advancing once nextIndex reaches it.
            return roleJsonData.AniFrameCount(gameObjPropery.sActName);
        }

        /// <summary>
        /// Mutable per-object state: position, velocities, queued action, counters, utk links and
        /// resource values.
        /// </summary>
        public GameObjPropery gameObjPropery;

        /// <summary>
        /// Data of the current frame, overwritten by DecodeJsonData each time UpdateFrameData
        /// advances a frame.
        /// </summary>
        public GameObjFrameData gameObjFrameData;

        public RoleKeyState keyStateInfo;

        public virtual void Init(HeroData herodata, uint playerid, uint uniqueID,
                                 RoleType type, RoleSubType subType, bool isFlipX,
                                 int nMaxLife, int nLife, int nPower, int nEnergy, string heroskinID, int heroskinColor)
        {
            // This lookup must come first, because gravity, lsEnergyActs and the priority lookup
            // inside Go all read roleJsonData.
            roleJsonData = Singleton<RoleJsonDataCache>.instance.getRoleJsonData(herodata.roleid);

            gameObjPropery.sJsName = herodata.roleid;
            gameObjPropery.sHeroID = heroskinID;
            gameObjPropery.skinColor = heroskinColor;
            // uniqueID 2 gets depth 8 and every other ID gets 9. UpdateFrameData later swaps
            // depths between the two opponents when a frame sets depthUp.
            gameObjPropery._depth = uniqueID == 2 ? 8 : 9;   //显示层级
            gameObjPropery.playerID = playerid;   //玩家ID
            gameObjPropery.uniqueID = uniqueID;   //唯一ID
            gameObjPropery.roleid = herodata.roleid;   //角色ID
            gameObjPropery.gravity = roleJsonData.gravity;   //角色重力
            gameObjPropery.hitlevel = herodata.hitlevel;   //角色被击动作

            // A missing power table is logged only for the RoleSubTypeRole subtype. ChangeNewAct
            // checks dicUsePowerData for null before reading it.
            if (!Singleton<RoleJsonDataCache>.instance.dicUseActPowerData.TryGetValue(gameObjPropery.roleid, out gameObjPropery.dicUsePowerData) && subType == RoleSubType.RoleSubTypeRole)
            {
                Fps.Log(gameObjPropery.roleid + "UseActPower找不到");
            }
            // A missing hit table is logged for every subtype.
            if (!Singleton<RoleJsonDataCache>.instance.dicHitData.TryGetValue(gameObjPropery.roleid, out gameObjPropery.dicHitData))
            {
                Fps.Log(gameObjPropery.roleid + "hitData找不到");
            }

            gameObjPropery.roleType = type;   //角色类型 0默认左侧 1默认右侧
            gameObjPropery.roleSubType = subType; //角色SUB类型
            gameObjPropery.isFlipX = isFlipX;   //是否翻转朝向
            gameObjPropery.life = nLife;   //角色生命值
            gameObjPropery.maxlife = nMaxLife;   //角色生命值
            gameObjPropery.power = nPower;   //角色怒气值
            gameObjPropery.maxpower = herodata.power;   //角色最大的怒气值
            gameObjPropery.maxenergy = herodata.energy;   //角色最大的能量值
            gameObjPropery.energy = nEnergy;   //角色初始的能量值
            gameObjPropery.energyrecover = herodata.energyrestore;   //角色能量恢复值
            // parentID starts as the object's own ID; InitThrow replaces it for spawned throw
            // objects.
            gameObjPropery.parentID = uniqueID;   //父ID
            // IDs 1 and 2 start in "stand" and higher IDs in "move". Go only queues the action,
            // which becomes sActName on the first UpdateFrameData.
            Go(gameObjPropery.uniqueID <= 2 ? "stand" : "move");
            // Derived from the queued name so the attack and energy flags hold before the first
            // tick. IsAttackAct indexes dicAni, so the start action must exist in the role config.
            gameObjPropery.isAtkAct = IsAttackAct(gameObjPropery.sNextActName) || gameObjPropery.isAIAtkAct;

            gameObjPropery.isAtkEnergy = lsEnergyActs().ContainsKey(gameObjPropery.sNextActName);
        }

        /// <summary>
        /// Used for objects spawned by AddThrow. It sets parentID to the spawning object's parent
        /// and stores the link flag, the spawning action name and the on-screen flag.
        /// </summary>
        public void InitThrow(uint parentID, bool bLink, string strAct, bool isInScreen)
        {
            gameObjPropery.parentID = parentID; //父ID
            gameObjPropery.bLink = bLink;     //是否联动
            gameObjPropery.strThrowAct = strAct; //抛出物动作
            gameObjPropery.bInScreen = isInScreen;//抛出物
        }
        /// <summary>
        /// These displacement parts are accumulated with += in UpdateFrameData, UpdateSpeed and
        /// elsewhere, and NextPosX sums them. They must be zeroed between ticks or displacement
        /// would compound.
        /// </summary>
        public void ResetSpeedData()
        {
            gameObjPropery._frameMoveX = 0;
            gameObjPropery._frameMoveY = 0;
            gameObjPropery._bodyPushX = 0;
            gameObjPropery._reversevX = 0;
        }

        //在逻辑帧之前需要重置数据
        public void ResetFrameData(GameLogicManager gameLogic, uint curFrame, GameData gameData)
        {

            // Snapshot taken before the tick. ClearCombo compares isflipX with isLastflipX to
            // detect a facing change during the tick, and viewFilpX set by MirrorEnd is cleared
            // here.
            gameObjPropery.lastPos = gameObjPropery.pos;
            gameObjPropery.viewFilpX = false;
            gameObjPropery.isLastflipX = gameObjPropery.isflipX;
        }

        public virtual void UpdateFrame(GameLogicManager gameLogic, uint curFrame, GameData gameData)
        {
            // Invincibility counters run down by one per tick and stop at zero; End sets the throw
            // counter to 10 after getting up.
            if (gameObjPropery._invincibleFrame > 0)
                gameObjPropery._invincibleFrame--;

            if (gameObjPropery._invincibleThrowFrame > 0)
                gameObjPropery._invincibleThrowFrame--;

            // Frame data is decoded first, so move types set up by this frame are already active
            // when UpdateSpeed adds their per-frame amount.
            UpdateFrameData(gameLogic, curFrame, gameData);
            UpdateSpeed(gameLogic, gameData);
        }
        //utk点
        public GamePos UTKPt(GamePos utkPos, GameObjData enemyObj, UTKPosState utkPosState)
        {
            // Computes the world point where the grabbed object's utk anchor sits. On active
            // frames it is the grabber's pos plus its own point mirrored by the grabber's facing.
            // On the first inactive frame after an active one, it is the enemy's anchor at the
            // enemy's own utkIndex. On later inactive frames, it is the enemy's anchor at the
            // grabber's utkIndex.
            GamePos _utkPt;
            GameObjFrameData utkFrameData =
                  enemyObj.roleJsonData.dicAni["utk"].getFrameIndex(gameObjFrameData.utkIndex);
            if (gameObjFrameData.utkActive == TrueFalseState.True)
            {
                _utkPt = gameObjPropery.pos + GameMath.FlipXGamePos(utkPos, gameObjPropery.isFlipX);
            }
            else if (gameObjPropery.lastUtkActive != gameObjFrameData.utkActive)
            {
                GamePos _utkPos
                    = enemyObj.roleJsonData.dicAni["utk"].getFrameIndex(enemyObj.gameObjFrameData.utkIndex).dicUtkPos[((int)utkPosState)];
                GamePos _nextPos = utkFrameData.dicUtkPos[((int)utkPosState)];
                _utkPt = enemyObj.gameObjPropery.pos + GameMath.FlipXGamePos(_utkPos, enemyObj.gameObjPropery.isFlipX);
            }
            else
            {
                GamePos _utkPos1 = utkFrameData.dicUtkPos[((int)utkPosState)];
                _utkPt = (enemyObj.gameObjPropery.pos + GameMath.FlipXGamePos(_utkPos1, enemyObj.gameObjPropery.isFlipX));
            }
            return _utkPt;
        }

        //配合utk点状态以及utkActive计算utk
        public void UpdateViewUTK(GameLogicManager gameManager, uint curFrame, List<GameObjData> gameObjList)
        {
            // Runs only while a grab state is set. A LastFrame or UnDefine state falls back to the
            // state and point saved from the previous frame in UpdateFrameData, so the release
            // frame still places the enemy from the last valid anchor.
            if (gameObjFrameData.utkPosState != UTKPosState.UnDefine)
            {
                if (gameObjPropery.utkAtkRoleID != -1)
                {
                    GameObjData enemyObj = GameLogicManager.GetRoleByID((uint)gameObjPropery.utkAtkRoleID, gameObjList);
                    if (enemyObj != null)
                    {

                        //敌人的UTKPos
                        UTKPosState _utkPosState = gameObjFrameData.utkPosState;
                        GamePos utkpt = gameObjFrameData.ptUtk;
                        if (_utkPosState == UTKPosState.LastFrame || _utkPosState == UTKPosState.UnDefine)
                        {
                            _utkPosState = gameObjPropery.lastUtkPosState;
                            utkpt = gameObjPropery.lastUtkpt;
                        }
                        if (_utkPosState != UTKPosState.LastFrame && _utkPosState != UTKPosState.UnDefine)
                        {
                            // utkFlipX 1 makes the enemy face the same way as the grabber; any
                            // other value makes it face the opposite way.
                            enemyObj.gameObjPropery.isFlipX = gameObjFrameData.utkFlipX == 1 ? gameObjPropery.isFlipX : !gameObjPropery.isFlipX;
                            //utk点
                            GamePos _utkPt = UTKPt(utkpt, enemyObj, _utkPosState);
                            //取得敌人当前帧的数据
                            GameObjFrameData utkFrameData =
                                enemyObj.roleJsonData.dicAni["utk"].getFrameIndex(this.gameObjFrameData.utkIndex);
                            //赋值给敌人的UTK取值对象
                            enemyObj.gameObjFrameData.utkIndex = this.gameObjFrameData.utkIndex;
                            // Index, rotation and scale are copied so the grabbed object shows the
                            // utk pose matching the grabber's frame.
                            enemyObj.gameObjFrameData.utkRotationZ = this.gameObjFrameData.utkRotationZ;
                            enemyObj.gameObjFrameData.utkRotationY = this.gameObjFrameData.utkRotationY;
                            enemyObj.gameObjFrameData.utkScale = this.gameObjFrameData.utkScale;
                            enemyObj.gameObjPropery.utkPos = _utkPt;
                            // utkBottomPos is the anchor minus the enemy's mirrored anchor offset,
                            // which gives the enemy's base point for that pose.
                            enemyObj.gameObjPropery.utkBottomPos = _utkPt - GameMath.FlipXGamePos(utkFrameData.dicUtkPos[((int)_utkPosState)], enemyObj.gameObjPropery.isFlipX);
                            // The enemy's pos is snapped directly only on steady inactive frames.
                            // Active frames move the enemy through _frameMoveX and _frameMoveY in
                            // UpdateUTK instead.
                            if (gameObjFrameData.utkActive == TrueFalseState.False && (gameObjPropery.lastUtkActive == gameObjFrameData.utkActive))
                            {
                                GamePos _nextPos = utkFrameData.dicUtkPos[((int)_utkPosState)];
                                enemyObj.gameObjPropery.pos = (_utkPt - GameMath.FlipXGamePos(_nextPos, enemyObj.gameObjPropery.isFlipX));
                            }
                        }
                    }
                }
                // The release frame ends the grab. The enemy's back-link is cleared, this state
                // returns to UnDefine and utkAtkRoleID to -1, so later calls skip both blocks.
                if (gameObjFrameData.utkPosState == UTKPosState.LastFrame)
                {
                    if (gameObjPropery.utkAtkRoleID != -1)
                    {
                        GameObjData enemyObj = GameLogicManager.GetRoleByID((uint)gameObjPropery.utkAtkRoleID, gameObjList);
                        if (enemyObj != null)
                            enemyObj.gameObjPropery.utkBeAtkRoleID = -1;
                    }

                    gameObjFrameData.utkPosState = UTKPosState.UnDefine;
                    gameObjPropery.utkAtkRoleID = -1;
                }
            }
        }

        //配合utk点状态以及utkActive计算utk
        public virtual void UpdateUTK(GameLogicManager gameManager, uint curFrame, List<GameObjData> gameObjList)
        {
            // Logic-side counterpart of UpdateViewUTK. Instead of setting positions directly, it
            // writes per-frame movement for whichever side must move to keep the anchors aligned.
            if (gameObjFrameData.utkPosState != UTKPosState.UnDefine && gameObjPropery.utkAtkRoleID != -1)
            {
                GameObjData enemyObj = GameLogicManager.GetRoleByID((uint)gameObjPropery.utkAtkRoleID, gameObjList);
                if (enemyObj != null)
                {
                    //敌人的UTKPos
                    UTKPosState _utkPosState = gameObjFrameData.utkPosState;
                    GamePos utkpt = gameObjFrameData.ptUtk;
                    if (_utkPosState == UTKPosState.LastFrame || _utkPosState == UTKPosState.UnDefine)
                    {
                        _utkPosState = gameObjPropery.lastUtkPosState;
                        utkpt = gameObjPropery.lastUtkpt;
                    }
                    if (_utkPosState != UTKPosState.LastFrame && _utkPosState != UTKPosState.UnDefine)
                    {
                        enemyObj.gameObjPropery.isFlipX = gameObjFrameData.utkFlipX == 1 ? gameObjPropery.isFlipX : !gameObjPropery.isFlipX;
                        //utk点
                        GamePos _utkPt = UTKPt(utkpt, enemyObj, _utkPosState);
                        GameObjFrameData utkFrameData =
                            enemyObj.roleJsonData.dicAni["utk"].getFrameIndex(this.gameObjFrameData.utkIndex);
                        // Applies the frame's rotation and scale to the enemy's anchor offset,
                        // using the enemy's facing and body height.
                        GamePos r = GameMath.RotatePos(_utkPt,
                                     utkFrameData.dicUtkPos[((int)_utkPosState)],
                                                       gameObjFrameData.utkRotationZ,
                                                       gameObjFrameData.utkScale,
                                                       enemyObj.gameObjPropery.isFlipX,
                                                       enemyObj.roleJsonData.szBody.height);
                        //配合是否跟随当前帧
                        if (gameObjFrameData.utkActive == TrueFalseState.True)
                        {
                            //根据当前帧的UTK点计算 被攻击方 的 移动量 保证 攻击方的utk和被攻击方的utk重合
                            enemyObj.gameObjPropery._frameMoveX = enemyObj.FlipX() * (r.x - enemyObj.gameObjPropery.pos.x);
                            enemyObj.gameObjPropery._frameMoveY = (r.y - enemyObj.gameObjPropery.pos.y);
                        }
                        else
                        {
                            //根据当前帧的UTK点计算 抓取方 的 移动量 保证 攻击方的utk和被攻击方的utk不重合
                            gameObjPropery._frameMoveX = FlipX() *
                                                         (_utkPt.x - utkpt.x * FlipX() - gameObjPropery.pos.x);
                            gameObjPropery._frameMoveY = (_utkPt.y - utkpt.y - gameObjPropery.pos.y);
                        }
                    }

                    //执行敌人UTK当前帧的脚本
                    if (gameObjFrameData.enemycallBackName != "")
                        enemyObj.CallBackFun(gameObjFrameData.enemycallBackName,
                            gameObjFrameData.lsArgsEcbk, gameManager, gameObjList, this);
                }
            }
        }

        //更新坐标
        public void UpdatePos(GameLogicManager gameManager, List<GameObjData> gameObjList)
        {
            // X is committed first from NextPosX; Y below depends only on vertical values.
            gameObjPropery.pos.x = NextPosX();

            //下个移动的位置低于地面 并且可以倒地的话
            //获取所在某个地面
            if (gameObjPropery.pos.y + gameObjPropery._frameMoveY + gameObjPropery._vY < CollideUtil.Ground(gameObjFrameData.ground) && gameObjFrameData.sFall != "nofalldown")
            {
                gameObjPropery.pos.y = CollideUtil.Ground(gameObjFrameData.ground);
                gameObjPropery._vY = 0;
                gameObjPropery._fY = 0;
                gameObjPropery.bFallDown = true;
                //倒地
                Go(gameObjFrameData.sFall);
            }
            else
            {
                // Otherwise the object is not fallen. Because NextPosY repeats the same test, here
                // it returns pos.y plus _frameMoveY.
                gameObjPropery.bFallDown = false;
                //得到下一下Y轴动作
                gameObjPropery.pos.y = NextPosY();
            }
        }

        /// <summary>
        /// Runs the manager's movement, crouch, defence, facing and recovery checks on this object
        /// in a fixed order, then emits the effect and sound for the current action frame.
        /// </summary>
        public virtual void Update(int gameResult, GameLogicManager gameLogic, List<GameObjData> gameObjList, uint curFrame)
        {
            gameLogic.MoveRightNow(this, gameObjList);
            gameLogic.CrouchRightNow(this, gameObjList);
            gameLogic.SwitchDefence(this);
            gameLogic.DefenceEnd(this);
            gameLogic.FaceEnemy(this, gameObjList);
            gameLogic.BeAttackRecover(this);
            gameLogic.DefenceEnemy(this, gameObjList);
            PlayEffect(gameLogic, curFrame);


        }

        /// <summary>
        /// On a facing change during the tick, horizontal velocity is negated when the frame's X
        /// move type has "avx" as its first argument or when the object is airborne on frame 0. An
        /// "end" or "MirrorEnd" callback that leaves a grounded mid-body frame for stand or crouch
        /// resets the combo. callBackName is then cleared so it is consumed once.
        /// </summary>
        public void ClearCombo()
        {
            //镜像翻转
            if (gameObjPropery.isflipX != gameObjPropery.isLastflipX)
            {
                if ((gameObjFrameData.moveTypeX != "" && gameObjFrameData.lsArgsX[0] == "avx")
                    || (InAir() && gameObjPropery.actIndex == 0))
                {
                    gameObjPropery._vX = -gameObjPropery._vX;
                }
            }
            //触发end回调函数 在地上 并且为mid动作
            if (gameObjFrameData.callBackName == "end" || gameObjFrameData.callBackName == "MirrorEnd")
            {
                if (!InAir()
                    && (gameObjFrameData.bodyState == BodyState.Mid))
                {
                    if (gameObjPropery.sNextActName == "stand" || gameObjPropery.sNextActName == "crouching" || gameObjPropery.sNextActName == "crouch_end")
                    {
                        ClearComboHit();
                    }
                }
            }

            gameObjFrameData.callBackName = "";
        }

        /// <summary>
        /// For example, pos.x 100, _frameMoveX 6, FaceTo -1, _reversevX 2 and _bodyPushX 0 give 100
        /// - 6 + 2 = 96.
        /// </summary>
        public int NextPosX()
        {
            return gameObjPropery.pos.x + gameObjPropery._frameMoveX * FaceTo() + gameObjPropery._reversevX + gameObjPropery._bodyPushX;
        }

        public int NextPosY()
        {
            // The ground test includes _vY, but the returned value does not add it; if the test
            // passes, the value is clamped to the frame's ground.
            int rtv = gameObjPropery.pos.y + gameObjPropery._frameMoveY;
            if (rtv + gameObjPropery._vY < CollideUtil.Ground(gameObjFrameData.ground) && gameObjFrameData.sFall != "nofalldown")
                rtv = CollideUtil.Ground(gameObjFrameData.ground);
            return rtv;
        }

        //更新速度
        public void UpdateSpeed(GameLogicManager gameLogic, GameData gameData)
        {
            // An empty type string means no ongoing movement on that axis. Otherwise the factory's
            // per-frame amount is added to this tick's displacement.
            if (gameObjPropery.sMoveXType != "")
                gameObjPropery._frameMoveX += CreateInitMoveTypeFactory.MoveX(gameData, gameObjPropery);

            if (gameObjPropery.sMoveYType != "")
                gameObjPropery._frameMoveY += CreateInitMoveTypeFactory.MoveY(gameObjPropery);
        }

        public void AddPower(int angry)
        {
            gameObjPropery.AddPower(angry);
        }

        public void AddLife(int addLife)
        {
            gameObjPropery.AddLife(addLife);
        }

        public void AddEnergy(int addEnergy)
        {
            gameObjPropery.AddEnergy(addEnergy);
        }
        //更换新动作
        public void ChangeNewAct(GameLogicManager gameLogic)
        {
            // The bookkeeping in this block runs only when the queued action differs from the
            // current one. Re-queuing the same action restarts its frames (Go resets nextIndex)
            // but skips history and power gain.
            if (gameObjPropery.sNextActName != gameObjPropery.sActName)
            {

                // The history is most-recent-first and capped at Fps.LASTANICOUNT. With a cap of
                // 5, a sixth entry triggers RemoveRange(5, 1), which drops the oldest name.
                gameObjPropery.lsLastActs.Insert(0, gameObjPropery.sNextActName);
                if (gameObjPropery.lsLastActs.Count > Fps.LASTANICOUNT)
                    gameObjPropery.lsLastActs.RemoveRange(Fps.LASTANICOUNT, gameObjPropery.lsLastActs.Count - Fps.LASTANICOUNT);
                //得到当前播放动作能获得的怒气值
                int power = 0;
                // Entering an action grants the power listed for it in the role's power table, if
                // one was found in Init.
                if (gameObjPropery.dicUsePowerData != null
                    && gameObjPropery.dicUsePowerData.TryGetValue(gameObjPropery.sNextActName, out power))
                {
                    AddPower(power);
                }

                gameLogic.ChangeNewAct((int)gameObjPropery.roleType, gameObjPropery.sNextActName);
            }


            // For a fallen object whose frame had a non-default ground, pos.y is shifted by that
            // ground when the fall action is the one starting or when pos.y equals -ground. For
            // example, ground -20 and pos.y 20 give pos.y 0.
            if (gameObjFrameData.ground != Fps.DFT_INT_VALUE1 && gameObjPropery.bFallDown)
            {
                if (gameObjFrameData.sFall == gameObjPropery.sNextActName ||
                    gameObjPropery.pos.y == -gameObjFrameData.ground)
                {
                    gameObjPropery.pos.y = gameObjPropery.pos.y + gameObjFrameData.ground;
                }
            }


            // ground is reset to 0 so the new action's frames start from the base floor unless
            // they set their own.
            gameObjFrameData.ground = 0;

            RoleJsonData.FirstFrameInit(gameObjFrameData);

            gameObjPropery.isAtkAct = IsAttackAct(gameObjPropery.sNextActName) ||
                gameObjPropery.isAIAtkAct;

            gameObjPropery.isAtkEnergy = lsEnergyActs().ContainsKey(gameObjPropery.sNextActName);

            // Set to -1 so the first transition into a hit state, which increments it, yields
            // index 0.
            gameObjPropery.hitHurtIdx = -1;
            gameObjPropery.bBeInHitRect = false;
            ClearEnemy();
            //配置了exact的
            if (gameObjPropery.sNextActName == gameObjPropery.sExActName)
            {
                CreateInitMoveTypeFactory.InitMoveXTypeAndFun(gameObjPropery.sExMoveXType, gameObjPropery, gameObjPropery._exVX, gameObjPropery._exFX, gameObjPropery._exReduceX);
                CreateInitMoveTypeFactory.InitMoveYTypeAndFun(gameObjPropery.sExMoveYType, gameObjPropery, gameObjPropery._exVY, gameObjPropery._exFY);
            }
            gameObjPropery.sExActName = "";
        }


        public void BigSkill(GameLogicManager gameManager, List<GameObjData> gameObjList)
        {
            // Spends one full bar with no check against the current value. For example, power 150
            // and maxpower 100 leave 50. UpdateFrameData calls it once on entering sBeing "r1".
            gameObjPropery.power -= gameObjPropery.maxpower;
        }

        public void ClearComboHit()
        {
            // Resets the damage coefficient, damage sum and combo count. It clears each per-action
            // frame list inside dicComboCountActs but keeps the keys.
            gameObjPropery.hitHurtCoeff = Fps.FLASCALL;
            gameObjPropery.hitHurtSum = 0;
            gameObjPropery.comboCount = 0;
            foreach (var dicComboCountAct in gameObjPropery.dicComboCountActs)
            {
                foreach (var dicComboCountActCountFrame in dicComboCountAct.Value)
                {
                    dicComboCountActCountFrame.Value.Clear();
                }
            }

        }

        //更新帧数据
        public void UpdateFrameData(GameLogicManager gameLogic, uint curFrame, GameData gameData)
        {
            // While isStopAni is set, nothing here runs, including frame advance, so Stop holds
            // the current frame until Go clears the flag.
            if (!gameObjPropery.isStopAni)
            {
                //播放的帧数等于预计播放的帧数
                gameObjPropery.actIndex = gameObjPropery.nextIndex;

                //判断下一个预计播放的动作状态是否为空
                if (gameObjPropery.sNextActName != "")
                {
                    //播放新的动作，并改变状态
                    ChangeNewAct(gameLogic);
                    // ChangeNewAct still reads sActName as the previous action, so it must run
                    // before this assignment.
                    gameObjPropery.sActName = gameObjPropery.sNextActName;
                    gameObjPropery.sGuildActName = gameObjPropery.sActName;
                    gameObjPropery.sNextActName = "";
                }

                //判断播放的动作是否存在，如果不存在返回
                if (!roleJsonData.dicAni.ContainsKey(gameObjPropery.sActName))
                    return;

                //判断当前动作的帧数是否大于预计播放的帧数，如果不大于返回
                if (CurrentActFrameCount() <= gameObjPropery.nextIndex)
                    return;


                //记录上一帧的攻击状态
                HitState _hitState = gameObjFrameData.hitState;

                // The previous frame's hit state, sBeing and utk data are captured before
                // DecodeJsonData overwrites gameObjFrameData.
                string lastFrameBeing = gameObjFrameData.sBeing;
                //记录上一帧的UTKPos类型
                gameObjPropery.lastUtkPosState = gameObjFrameData.utkPosState;
                //记录上一问的UTKPos坐标
                gameObjPropery.lastUtkpt = gameObjFrameData.ptUtk;
                //UTK跟随后处理
                gameObjPropery.lastUtkActive = gameObjFrameData.utkActive;


                //从SimpleJson帧集中获得指定编号的帧数
                GameObjFrameData.DecodeJsonData(gameObjFrameData,
                                                roleJsonData.dicAni[gameObjPropery.sActName].getFrameIndex(gameObjPropery.nextIndex));

                // depthUp True puts this object at depth 9 and the enemy at 8; False does the
                // reverse; UnDefine leaves both unchanged.
                if (gameObjFrameData.depthUp != TrueFalseState.UnDefine)
                {
                    GameObjData enemyObj = GameLogicManager.GetEnemy(gameObjPropery.roleType, gameData.lsGameObj);
                    if (gameObjFrameData.depthUp == TrueFalseState.True)
                    {
                        gameObjPropery._depth = 9;
                        enemyObj.gameObjPropery._depth = 8;
                    }
                    else if (gameObjFrameData.depthUp == TrueFalseState.False)
                    {
                        gameObjPropery._depth = 8;
                        enemyObj.gameObjPropery._depth = 9;
                    }
                }

                //判断上一帧的状态是否与当前帧的动作状态为同一动作状态
                if (lastFrameBeing != gameObjFrameData.sBeing)
                {
                    // changeBeing is true only on the first frame of a new sBeing. The r1 power
                    // spend and the hit-flag reset below use it as a one-time trigger.
                    gameObjPropery.bConter = false;
                    gameObjPropery.changeBeing = true;
                    if (gameObjFrameData.sBeing == "get_up_front" || gameObjFrameData.sBeing == "crouch")
                    {
                        ClearComboHit();
                    }
                }
                else
                {
                    gameObjPropery.changeBeing = false;
                }

                // A speed change whose third value is 0 is applied, and the list is set to null so
                // it fires once per decoded frame.
                if (gameObjFrameData.lsFpsChange != null
                    && gameObjFrameData.lsFpsChange[2] == 0)
                {
                    gameLogic.GameChangeFps(gameObjFrameData.lsFpsChange[0], gameObjFrameData.lsFpsChange[1]);
                    gameObjFrameData.lsFpsChange = null;
                }

                //能量系统

                if (gameObjFrameData.sBeing == "r1" && gameObjPropery.changeBeing)
                {
                    // Because of the changeBeing guard, entering "r1" spends power once per entry,
                    // not on every r1 frame.
                    BigSkill(gameLogic, gameData.lsGameObj);

                }

                if (gameObjFrameData.bClearKey)
                    gameLogic.ClearKeyBoardCache(gameObjPropery.uniqueID);



                if (gameObjFrameData.sShake != "")
                    gameLogic.AddShake(gameData, gameObjFrameData.sShake);



                // Move types named by the frame are initialised from its arguments. The frame's
                // own bodyX and bodyY are then added straight into this tick's displacement.
                if (gameObjFrameData.moveTypeX != "")
                {
                    CreateInitMoveTypeFactory.InitMoveXTypeAndFun(gameObjFrameData.moveTypeX, gameObjPropery, gameObjFrameData.lsArgsX);
                }
                if (gameObjFrameData.moveTypeY != "")
                {
                    CreateInitMoveTypeFactory.InitMoveYTypeAndFun(gameObjFrameData.moveTypeY, gameObjPropery, gameObjFrameData.lsArgsY);
                }

                gameObjPropery._frameMoveX += gameObjFrameData.bodyX;
                gameObjPropery._frameMoveY += gameObjFrameData.bodyY;

                //判断当前帧的动作状态与上一帧的动作状态是否不同 且 当前帧的动作状态是hit类型
                if (_hitState != gameObjFrameData.hitState
                    && gameObjFrameData.hitState != HitState.None && gameObjFrameData.hitState != HitState.UnDefine)
                {
                    //伤害系数的索引++
                    gameObjPropery.hitHurtIdx++;
                }
                if (gameObjFrameData.hitState == HitState.None)
                {
                    // Clearing the struck list on a None frame lets the next hit window strike the
                    // same targets again.
                    ClearEnemy();
                }


                if (gameObjFrameData.lsThrowData != null)
                {
                    // Each throw entry spawns an object at its offset mirrored by facing. It is
                    // marked linked when a link position with the same name exists. parentID is
                    // forwarded, so throws spawned by throws keep the original parent.
                    for (int i = 0; i < gameObjFrameData.lsThrowData.Count; i++)
                    {
                        ThrowData throwdata = gameObjFrameData.lsThrowData[i];
                        bool bInlsThrowLinkPos = false;
                        if (gameObjFrameData.lsThrowLinkPos != null)
                        {

                            for (int j = 0; j < gameObjFrameData.lsThrowLinkPos.Count; j++)
                            {
                                if (gameObjFrameData.lsThrowLinkPos[j].name == throwdata.name)
                                {
                                    bInlsThrowLinkPos = true;
                                    break;
                                }
                            }

                        }


                        gameLogic.AddThrow(gameObjPropery.parentID,
                            throwdata.name,
                            gameObjPropery.sActName,
                            gameObjPropery.roleType,
                            GameMath.LocalPos(gameObjPropery.pos, throwdata.pos, gameObjPropery.isFlipX),
                            gameObjPropery.isFlipX, bInlsThrowLinkPos, throwdata.isBottom, throwdata.isInside, throwdata.isInScreen);
                    }
                }

                // The frame callback runs after movement, hits and throws are set up, so it can
                // override them, for example by queueing a new action.
                if (gameObjFrameData.callBackName != "")
                {
                    CallBackFun(gameObjFrameData.callBackName, gameObjFrameData.lsArgsCbk, gameLogic, gameData.lsGameObj);
                }

                // The frame's selfRL state is copied into IsSelfRL on each decoded frame.
                SelfRL(gameObjFrameData.selfRL == TrueFalseState.True);

                // The index advances only when no action was queued during this tick and the
                // object is not stopped. A Go from a callback sets nextIndex to 0, and GoSelf sets
                // another index; either one is decoded next tick instead.
                if (gameObjPropery.actIndex == gameObjPropery.nextIndex && string.IsNullOrEmpty(gameObjPropery.sNextActName) && !(gameObjPropery.isStopAni))
                    gameObjPropery.nextIndex++;


                if (gameObjPropery.changeBeing)
                {
                    // A new sBeing resets the per-action hit and blood flags.
                    gameObjPropery.isActHit = false;
                    gameObjPropery.isActHitBlood = false;
                }
            }
        }


        //增加回调函数记录
        private void CallBackFun(string callBackName, List<string> args, GameLogicManager gameLogic, List<GameObjData> gameObjList, GameObjData enemyObj = null)
        {
            // Every name is tested independently against fixed strings. Arguments are indexed
            // without length checks: "go" needs one and "rlsgo" needs two. "goSelf" parses its
            // argument with int.Parse, which throws FormatException on non-numeric text.
            if (callBackName == "EnemyGo")
            {
                EnemyGo(args, enemyObj);
            }
            if (callBackName == "EnemyFall")
            {
                EnemyFall(args, enemyObj);
            }
            if (callBackName == "FaceMirror")
            {
                FaceMirror(gameObjList);
            }
            if (callBackName == "power")
            {
                Power(args, gameLogic, gameObjList);
            }

            if (callBackName == "end")
            {
                End();
            }
            if (callBackName == "removeself")
            {
                gameLogic.RemoveRoleByUniqueID(gameObjPropery.uniqueID);
            }

            if (callBackName == "Mirror")
            {
                Mirror();
            }
            if (callBackName == "StopTime")
            {
                StopTime(args, gameLogic, gameObjList);
            }


            if (callBackName == "MirrorEnd")
            {
                MirrorEnd();
            }
            if (callBackName == "go")
            {
                Go(args[0]);
            }
            if (callBackName == "rlsgo")
            {
                ReleaseGo(args[0], args[1]);
            }
            if (callBackName == "stop")
            {
                Stop();
            }
            if (callBackName == "crouch")
            {
                Crouch();
            }
            if (callBackName == "goSelf")
            {
                GoSelf(int.Parse(args[0]));
            }
        }

        //更新播放特效信息
        private void PlayEffect(GameLogicManager gameManager, uint curFrame)
        {
            //根据信息创建到特效到特效管理器中 
            gameManager.PlayEffect(gameObjPropery.uniqueID, gameObjPropery.sHeroID, gameObjPropery.sActName, gameObjPropery.actIndex,
                                   gameObjPropery.curFrameCount, curFrame, gameObjPropery.isFlipX, gameObjPropery.pos, gameObjPropery.sActName, gameObjPropery._depth);

            // Sound for frame 0 is skipped while _stopFirstSound is set; every Go clears that
            // flag.
            if (!gameObjPropery._stopFirstSound || gameObjPropery.actIndex != 0)
            {
                gameManager.PlaySound(gameObjPropery.uniqueID, gameObjPropery.sHeroID, gameObjPropery.sActName, gameObjPropery.actIndex);
            }
        }

        public bool ChangeBeing()
        {
            return gameObjPropery.changeBeing;
        }

        public bool BeingUTK()
        {
            // True when sBeing begins with "z"; an empty sBeing gives IndexOf -1 and returns
            // false.
            if (gameObjFrameData.sBeing.IndexOf("z") == 0)
            {
                return true;
            }
            return false;
        }

        public int FaceTo()
        {
            return gameObjPropery.FaceTo();
        }

        //触发断帧
        public void StopTime(List<string> args, GameLogicManager gameLogic, List<GameObjData> gameObjList)
        {
            // With no arguments, each other object in the list receives 40 stop frames; this
            // object keeps running. For example, args ["12"] adds 12 to every other object.
            int mTime = 40;
            if (args != null)
                if (args.Count >= 1)
                {
                    mTime = int.Parse(args[0]);
                }
            for (int i = 0; i < gameObjList.Count; i++)
            {
                if (gameObjList[i] != this)
                    gameObjList[i].AddStopFrame(mTime);
            }
        }
        //移动制定帧数
        public void GoSelf(int nIndex)
        {
            // Because nextIndex now differs from actIndex, UpdateFrameData does not increment it,
            // so frame nIndex is decoded on the next tick.
            gameObjPropery.nextIndex = nIndex;
        }
        //设置碰撞的人物
        public void SelfRL(bool isSelfRL)
        {
            if (isSelfRL == gameObjPropery.IsSelfRL)
                return;
            gameObjPropery.IsSelfRL = isSelfRL;
        }
        //按住下键时蹲下
        public void Crouch()
        {
            if (keyStateInfo.GetClientKeyState(CKEY.K_DOWN) == KeyState.Downed)
            {
                Go("crouching");
            }
        }
        //当按键发生松开状态时，会调用该方法
        public void ReleaseGo(string key, string strBeing)
        {
            // The key name is mapped through the KeyBoardUtil key map, and the state is read
            // relative to which side of the enemy this object is on.
            if (keyStateInfo.GetClientKeyState(Singleton<KeyBoardUtil>.instance.dicKeyMap[key], gameObjPropery.isRightSideByEnemy) == KeyState.Uped)
            {
                Go(strBeing);
            }
        }
        //角色对自己及敌人申请怒气值
        public void Power(List<string> args, GameLogicManager gamelogic, List<GameObjData> gameObjList)
        {
            // Arguments come in pairs of target and amount: target 1 is this object and any other
            // value is the enemy. For example, ["1","20","2","10"] gives self +20 and enemy +10.
            // An odd count throws on the final pair.
            for (int i = 0; i < args.Count; i += 2)
            {
                if (int.Parse(args[i]) == 1)
                {
                    AddPower(int.Parse(args[i + 1]));
                }
                else
                {
                    GameLogicManager.GetEnemy(gameObjPropery.roleType, gameObjList).AddPower(int.Parse(args[i + 1]));
                }
            }
        }

        /// <summary>
        /// Chooses the follow-up action when an action ends. Grounded standing states go to
        /// "stand", and getting up also sets 10 throw-invincible frames. Grounded crouch states go
        /// to "crouching" while down is held, otherwise "crouch_end". Airborne objects stop on the
        /// current frame. Any other grounded body state queues nothing.
        /// </summary>
        public void End()
        {
            //判断是否在地面上
            if (!InAir())
            {
                //站立类状态
                if ((gameObjFrameData.bodyState == BodyState.Mid)
                    || (gameObjFrameData.bodyState == BodyState.OnlyMid)
                    || (gameObjFrameData.bodyState == BodyState.OnlyUp)
                    || (gameObjFrameData.bodyState == BodyState.None))
                {

                    //起身后短时间内不可被投
                    if (gameObjFrameData.sBeing == "get_up_front")
                    {
                        gameObjPropery._invincibleFrame = 0;
                        gameObjPropery._invincibleThrowFrame = 10;

                    }
                    Go("stand");
                }
                //蹲下类状态
                else if ((gameObjFrameData.bodyState == BodyState.Down) || (gameObjFrameData.bodyState == BodyState.OnlyDown))    //end
                {
                    if (keyStateInfo.GetClientKeyState(CKEY.K_DOWN) == KeyState.Downed)
                    {
                        Go("crouching");
                    }
                    else
                    {
                        Go("crouch_end");
                    }
                }
            }
            //在空中
            else
            {
                Stop();
            }
        }

        public void FaceMirror(List<GameObjData> gameObjList)
        {
            // Turns to face the enemy; equal x positions leave facing unchanged.
            GameObjData enemyObj = GameLogicManager.GetEnemy(gameObjPropery.roleType, gameObjList);
            //自己在左，敌人在右，并且翻转值为右
            if (gameObjPropery.pos.x < enemyObj.gameObjPropery.pos.x && gameObjPropery.isFlipX == true)
            {
                //设置自己翻转值为左
                gameObjPropery.isFlipX = false;
            }
            //自己在右，敌人在左，并且翻转值为左
            else if (gameObjPropery.pos.x > enemyObj.gameObjPropery.pos.x && gameObjPropery.isFlipX == false)
            {
                //设置自己翻转值为右
                gameObjPropery.isFlipX = true;
            }
        }
        public void EnemyFall(List<string> args, GameObjData enemyObj)
        {
            // Runs on the grabbed object and needs five arguments. Horizontal speed is args[0],
            // signed opposite to HitDirection, with args[1] and reduce 100. Vertical speed and
            // force are args[2] and args[3]. args[4] becomes the fall action that UpdatePos queues
            // on landing.
            CreateInitMoveTypeFactory.InitMoveXTypeAndFun("fx_a", gameObjPropery, int.Parse(args[0]) * -HitLogic.HitDirection(enemyObj, this), int.Parse(args[1]), 100);
            CreateInitMoveTypeFactory.InitMoveYTypeAndFun("fy_a", gameObjPropery, int.Parse(args[2]), int.Parse(args[3]));
            gameObjFrameData.sFall = args[4];
        }

        public void EnemyGo(List<string> args, GameObjData enemyObj)
        {
            // Stores the extra move on enemyObj, to apply only when enemyObj begins action
            // args[4], and queues args[4] on this object.
            enemyObj.SetExMove(args[4], "fy_a", int.Parse(args[2]), int.Parse(args[3]), "fx_a", int.Parse(args[0]) * -HitLogic.HitDirection(enemyObj, this), int.Parse(args[1]), 100);
            Go(args[4]);
        }
        public void MirrorEnd()
        {
            // The view flag is set before End and Mirror, and ResetFrameData clears it at the
            // start of the next tick.
            this.gameObjPropery.viewFilpX = true;
            End();
            Mirror();
        }
        public void Mirror()
        {
            gameObjPropery.isFlipX = !gameObjPropery.isFlipX;
        }

        public void MirrorVX(string sBeing = null)
        {
            // Only the "jump_back" being reverses horizontal velocity; any other value, including
            // null, does nothing.
            if (sBeing == "jump_back")
                gameObjPropery._vX = -gameObjPropery._vX;
        }

        public void Stop()
        {
            // Stop does nothing while an action is queued, so a pending action wins over the
            // freeze.
            if (String.IsNullOrEmpty(gameObjPropery.sNextActName))
                gameObjPropery.isStopAni = true;

        }
        //增加连击
        public void AddCombo(uint add)
        {
            // maxComboCount keeps the highest combo count reached; ClearComboHit resets comboCount
            // but not this maximum.
            gameObjPropery.comboCount += add;
            if (gameObjPropery.maxComboCount < gameObjPropery.comboCount)
            {
                gameObjPropery.maxComboCount = gameObjPropery.comboCount;
            }
        }

        public bool IsDead()
        {
            return gameObjPropery.life <= 0;
        }

        public bool InAir()
        {
            // The fallen state counts as airborne, so on the landing tick InAir is true even at
            // ground level.
            return gameObjPropery.pos.y > CollideUtil.Ground(gameObjFrameData.ground) || gameObjPropery.bFallDown;
        }

        public bool IsAttackAct(string strAct)
        {
            // Classified by the sBeing of the action's first frame; strAct must exist in dicAni.
            return lsAtkActs().ContainsKey(roleJsonData.dicAni[strAct].getFrameIndex(0).sBeing);
        }

        public void SetExMove(string exAct, string typeY, int vY, int fY, string typeX, int vX, int fX, int reduceX)
        {
            // These values are only stored here; ChangeNewAct applies them when the named action
            // begins.
            gameObjPropery.sExActName = exAct;
            gameObjPropery.sExMoveXType = typeX;
            gameObjPropery._exReduceX = reduceX;
            gameObjPropery._exVX = vX;
            gameObjPropery._exFX = fX;
            gameObjPropery.sExMoveYType = typeY;
            gameObjPropery._exVY = vY;
            gameObjPropery._exFY = fY;
        }
        public bool Go(string actName, int addPriority = 0)
        {
            // A dead object cannot queue "get_up_front" and returns false without touching any
            // state.
            bool bGo = false;
            //如果是起身动作而且已经死亡了
            if ("get_up_front" == actName && IsDead())
                return false;

            int newPriority = GetActPriority(actName) + addPriority;

            // A different action replaces the queued one only with strictly higher priority. For
            // example, with "hit_mid" (320) queued, "sd_hit" (250) is rejected and "utk" (500)
            // replaces it. An empty queue, or the same name, is always accepted.
            if (gameObjPropery.sNextActName != "" && actName != gameObjPropery.sNextActName)
            {
                //如果要执行的动作优先级会更高,执行此动作
                if (gameObjPropery.sNextActPriority < newPriority)
                {
                    gameObjPropery.sNextActName = actName;
                    gameObjPropery.sNextActPriority = newPriority;
                    bGo = true;
                }
            }
            else
            {
                gameObjPropery.sNextActName = actName;
                gameObjPropery.sNextActPriority = newPriority;
                bGo = true;
            }

            // Even a rejected request resets these three values, so the queued action restarts
            // from frame 0 with stopping cancelled.
            gameObjPropery.isStopAni = false;
            gameObjPropery.nextIndex = 0;
            gameObjPropery._stopFirstSound = false;

            return bGo;
        }

        public int GetActPriority(string sActName)
        {
            //utk动作的优先级
            if (sActName == "utk")
            {
                return 500;
            }

            //counter动作的优先级
            if (sActName == "counter" || sActName == "counter_air")
            {
                return 400;
            }

            //hit开头的优先级
            if ("hit".Equals(sActName.IndexOf("hit") != 0 ? "" : sActName.Substring(0, "hit".Length)))
            {
                //re的优先级
                if ("_re".Equals(sActName.IndexOf("_re") < 0 ? "" : sActName.Substring(sActName.IndexOf("_re"), "_re".Length)))
                {
                    return 300;
                }
                else if ("hit_mid".Equals(sActName.IndexOf("hit_mid") != 0 ? "" : sActName.Substring(0, "hit_mid".Length)))
                {
                    return 320;
                }
                else if ("hit_up".Equals(sActName.IndexOf("hit_up") != 0 ? "" : sActName.Substring(0, "hit_up".Length)))
                {
                    return 320;
                }
                else if ("hit_down".Equals(sActName.IndexOf("hit_down") != 0 ? "" : sActName.Substring(0, "hit_down".Length)))
                {
                    return 320;
                }
                else
                {
                    return 350;
                }
            }
            //fall动作的优先级
            if (sActName == gameObjFrameData.sFall)
            {
                return 280;
            }
            //固定技动作的优先级
            if (sActName == "sd_hit" || sActName == "ad_hit" || sActName == "cd_hit")
            {
                return 250;
            }
            //必杀技动作的优先级
            else if ("sd".Equals(sActName.IndexOf("sd") != 0 ? "" : sActName.Substring(0, "sd".Length)) ||
                     "cd".Equals(sActName.IndexOf("cd") != 0 ? "" : sActName.Substring(0, "cd".Length)) ||
                     "ad".Equals(sActName.IndexOf("ad") != 0 ? "" : sActName.Substring(0, "ad".Length)))
            {
                return 200;
            }
            else if (lsAllActs().ContainsKey(roleJsonData.dicAni[sActName].getFrameIndex(0).sBeing))
            {
                return lsAllActs()[roleJsonData.dicAni[sActName].getFrameIndex(0).sBeing];
            }
            else
            {
                return 100;
            }
        }
    }
}
