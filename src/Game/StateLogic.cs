/*
 * Sorts RoleState values into small integer classes used to decide collisions and hit reactions.
 * IsThrough decides whether two bodies may overlap, using BodyThroughState plus special cases. The
 * other methods each classify a single state. Each classifier logs through Fps.ErrorLog and
 * returns a fallback for any state it does not list.
 */
namespace Game {
	public class StateLogic
	{
		/// <summary>
		/// The checks run in order. First comes the ThroughNihility against Down-or-Nihility
		/// pairing, then either side being passable (class 0), then a grounded body against one in
		/// JumpThrough whose _frameMoveY is positive. The bodies collide only if none of these
		/// match. Each check is written for both orders of the pair, and since &amp;&amp; binds
		/// tighter than ||, each half pairs one side's state with the other's.
		/// </summary>
		public static bool IsThrough(GameObjData objData, GameObjData enemyData)
		{
			int objState = BodyThroughState(objData.gameObjFrameData.state);
			int enemyState = BodyThroughState(enemyData.gameObjFrameData.state);

            //出现重生状态 法爷特判
            //法爷有穿人状态优先被打出去 禁输入的情况下 被打击大概率出现碰撞
            if (objData.gameObjFrameData.state == RoleState.ThroughNihility && (enemyData.gameObjFrameData.state == RoleState.Down || enemyData.gameObjFrameData.state == RoleState.Nihility)
                || enemyData.gameObjFrameData.state == RoleState.ThroughNihility && (objData.gameObjFrameData.state == RoleState.Down || objData.gameObjFrameData.state == RoleState.Nihility))
            {
                return true;
            }

            // The product is 0 exactly when either class is 0; two JumpThrough bodies give 2 * 2 =
            // 4 and fall through to the next check.
            if (objState *enemyState == 0)
			{
				return true;
			}

			//判断自己是可穿越状态  对方为JumpThrough状态  (受击的人被击飞后为JumpThrough状态)
			if ((objData.InAir() == false) && enemyState == BodyThroughState(RoleState.JumpThrough) && enemyData.gameObjPropery._frameMoveY > 0
				|| (enemyData.InAir() == false) && objState == BodyThroughState(RoleState.JumpThrough) && objData.gameObjPropery._frameMoveY > 0)
			{
				return true;
			}



			return false;
		}


        /// <summary>
        /// 身体 0 可穿越 1 不可穿越  2人在空中
        /// </summary>
		public static int BodyThroughState(RoleState state)
		{
            // The Through dodge states are passable, while the plain DOGEUp, DOGEMid and DOGEDown
            // are in the solid group; an unlisted state is logged and treated as solid.
            if (state == RoleState.Through || state == RoleState.DOGE ||
				state == RoleState.DOGEThroughUp ||
				state == RoleState.DOGEThroughMid ||
				state == RoleState.DOGEThroughDown)
			{
				return 0;
            }
            else if (state == RoleState.Down || state == RoleState.Defence ||
				state == RoleState.HitBack || state == RoleState.Normal || state == RoleState.HitFly ||
				state == RoleState.Block1 || state == RoleState.Block2 || state == RoleState.Block3 ||
				state == RoleState.HardAttack1 || state == RoleState.HardAttack2 ||
				state == RoleState.HardAttack3 || state == RoleState.Invincible || state == RoleState.Nihility || state == RoleState.UnDefine
                || state == RoleState.DOGEDown || state == RoleState.DOGEUp || state == RoleState.DOGEMid || state == RoleState.ThroughNihility)
            {
				return 1;
			}
			else if (state == RoleState.JumpThrough)
			{
				return 2;
			}

			Fps.ErrorLog("状态出错");
			return 1;
		}

		/// <summary>
		/// Returns 0 for Nihility and UnDefine, 1 for the ordinary group, 2 for DOGE and 3 for
		/// Down. It returns 4, 5 and 6 for the up, down and mid dodges, where each plain dodge
		/// shares its value with its Through twin. Unlisted states log and return 1.
		/// </summary>
		public static int CanBeHitState(RoleState state)
		{

            if (state == RoleState.Nihility || state == RoleState.UnDefine)
            {
                return 0;
            }
            else if(state == RoleState.Through || state == RoleState.Defence ||
				state == RoleState.HitBack || state == RoleState.Normal || state == RoleState.HitFly ||
				state == RoleState.Block1 || state == RoleState.Block2 || state == RoleState.Block3 ||
				state == RoleState.HardAttack1 || state == RoleState.HardAttack2 ||
				state == RoleState.HardAttack3 || state == RoleState.Invincible || state == RoleState.JumpThrough || state == RoleState.ThroughNihility)
            {
				return 1;
			}
			else if (state == RoleState.DOGE)
			{
				return 2;
			}
			else if (state == RoleState.Down)
			{
				return 3;
			}
			else if (state == RoleState.DOGEUp || state == RoleState.DOGEThroughUp)
			{
				return 4;
			}
			else if(state == RoleState.DOGEDown || state == RoleState.DOGEThroughDown)
			{
				return 5;
			}
			else if (state == RoleState.DOGEMid || state == RoleState.DOGEThroughMid)
			{
				return 6;
			}


			Fps.ErrorLog("状态出错");
			return 1;
		}



        /// <summary>
        /// 返回0 刚直 1 防御 2 后退
        /// </summary>        
        public static int HitBackState(RoleState state)
        {
            // The listed states return 0. After the switch, Defence gives 1, HitBack 2 and HitFly
            // 3, and anything else logs and returns 1.
            switch(state)
            {
                case RoleState.Down:
                case RoleState.JumpThrough:
                case RoleState.Block1:
                case RoleState.Block2:
                case RoleState.Block3:
                case RoleState.HardAttack1:
                case RoleState.HardAttack2:
                case RoleState.HardAttack3:
                case RoleState.Normal:
                case RoleState.Through:
                case RoleState.DOGE:
                case RoleState.Nihility:
                case RoleState.Invincible:
                case RoleState.DOGEDown:
                case RoleState.DOGEUp:
                case RoleState.DOGEMid:
                case RoleState.DOGEThroughDown:
                case RoleState.DOGEThroughUp:
                case RoleState.DOGEThroughMid:
                case RoleState.UnDefine:
                case RoleState.ThroughNihility:
                    return 0;
            }
            if (state == RoleState.Defence)
            {
                return 1;
            }
            else if (state == RoleState.HitBack)
            {
                return 2;
            }
            else if (state == RoleState.HitFly)
            {
                return 3;
            }


            Fps.ErrorLog("状态出错");
            return 1;
        }

        /// <summary>
        /// 返回0 无 1 抓 2 碎 3 崩 
        /// </summary>
		public static int BeHitLVState(RoleState state)
		{
            // Levels 1, 2 and 3 pair Block1 with HardAttack1, Block2 with HardAttack2 and Block3
            // with HardAttack3, and Defence gives 4. An unlisted state logs and also gives 0, the
            // same value as the no-effect group.
            if (state == RoleState.Through || state == RoleState.Down || state == RoleState.HitBack || state == RoleState.Normal
                || state == RoleState.HitFly || state == RoleState.DOGE || state == RoleState.Nihility || state == RoleState.JumpThrough
                || state == RoleState.DOGEUp || state == RoleState.DOGEDown || state == RoleState.DOGEMid || state == RoleState.Invincible
                || state == RoleState.DOGEThroughDown || state == RoleState.DOGEThroughUp || state == RoleState.DOGEThroughMid || state == RoleState.UnDefine
                || state == RoleState.ThroughNihility)
            {
                return 0;
            }
            else if (state == RoleState.Block1 || state == RoleState.HardAttack1)
            {
                return 1;
            }
            else if (state == RoleState.Block2 || state == RoleState.HardAttack2)
            {
                return 2;
            }
            else if (state ==  RoleState.Block3 || state == RoleState.HardAttack3)
            {
                return 3;
            }
            else if (state == RoleState.Defence)
            {
                return 4;
            }

            Fps.ErrorLog("状态出错");
            return 0;
		}

        /// <summary>
        /// 返回0 穿透 1 抓 2 防御
        /// </summary>
		public static int DmgState(RoleState state)
		{
			// HardAttack of any level gives 1, every Block level and Defence give 2, the rest give
			// 0, and unlisted states log and return 0.
			if (state == RoleState.Through || state == RoleState.Down || state == RoleState.HitBack || state == RoleState.Normal
				|| state == RoleState.HitFly || state == RoleState.DOGE || state == RoleState.Nihility || state == RoleState.JumpThrough
                || state == RoleState.DOGEUp || state == RoleState.DOGEDown || state == RoleState.DOGEMid || state == RoleState.Invincible
                || state == RoleState.DOGEThroughDown || state == RoleState.DOGEThroughUp || state == RoleState.DOGEThroughMid || state == RoleState.UnDefine
                || state == RoleState.ThroughNihility)
            {
				return 0;
			}
            else if(state == RoleState.HardAttack1 || state == RoleState.HardAttack2 || state == RoleState.HardAttack3)
            {
                return 1;
            }
            else if (state == RoleState.Block1 || state == RoleState.Block2 || state == RoleState.Block3 || state == RoleState.Defence)
            {
                return 2;
            }

            Fps.ErrorLog("状态出错");
			return 0;
		}

	}
}
