/*
 * Works out how a struck fighter reacts. HitType is the entry point: it either sends the hit to
 * Blocking or picks a reaction from the attacker's hitState. Air reactions turn the attacker's
 * hitX/hitY into a launch vector with HitAirVector and hand it to SetExMove. Ground reactions pick
 * a hit-back animation, start a slide from HitGroundVector and set _defHitFrame from the
 * frame-count helpers. The push direction always comes from HitDirection(enemy, attacker), and hit
 * strengths are scaled and compared against multiples of Fps.FLASCALL.
 */
using System.Linq;
using Game;
using UnityEngine;

namespace Game {
	public class HitLogic {
		/// <summary>
		/// Sums horizontal travel over frameCount frames, starting from the ground slide speed with
		/// direction 1. Each frame the speed is first passed through CmoveX.moveX(…, 85) and only
		/// then added, so even the first frame adds the adjusted speed. The result is 0 when
		/// frameCount is 0 or less, or when hitX falls in HitGroundVector's dead zone.
		/// </summary>
		public static int HitDis(int hitX, int frameCount) {
			GamePos hitVector = HitLogic.HitGroundVector(hitX, 1);
			int dis = 0;
			for (int i = 0; i < frameCount; i++) {
				hitVector.x = CmoveX.moveX(hitVector.x, 85);
				dis += hitVector.x;
			}
			return dis;
		}

		//Get by hitdata
		public static void HitType (bool block, GameObjData hitObjData, GameObjData enemyObjData) {		
			// The enemy reacts only when both its utkAtkRoleID and utkBeAtkRoleID are -1;
			// otherwise the hit changes nothing here.
			if (enemyObjData.gameObjPropery.utkAtkRoleID == -1 && enemyObjData.gameObjPropery.utkBeAtkRoleID == -1) {
				// When block is true, hitState is ignored and Blocking chooses the reaction from
				// the enemy's guard level and body state.
				if (block) {
					HitLogic.Blocking(hitObjData, enemyObjData);	
				} else {
					switch (hitObjData.gameObjFrameData.hitState) {
						case HitState.HitNothing:
							break;
						case HitState.HitFlylit:
							// ForceToMirror runs before HitAir, so any facing change is already in
							// place when HitAir reads HitDirection.
							HitLogic.ForceToMirror (hitObjData, enemyObjData);
							HitLogic.HitAir (hitObjData, enemyObjData, "hit_fly_light");
							break;
						// HitToGround always takes the ground reaction, even if the enemy is in
						// the air.
						case HitState.HitToGround:
							HitLogic.HitGround (hitObjData, enemyObjData, HitLogic.GoHitBack (hitObjData, enemyObjData));
							break;
						case HitState.HitBackHard:
                        // HitBackHard launches an airborne enemy but knocks a grounded one back
                        // with the normal GoHitBack animations.
                        if (enemyObjData.InAir()) {
								HitLogic.HitAir (hitObjData, enemyObjData, hitObjData.HitFlyName());
							} else {
								HitLogic.HitGround (hitObjData, enemyObjData, HitLogic.GoHitBack (hitObjData, enemyObjData));
							}
							break;
						case HitState.HitFly:
							HitLogic.HitAir (hitObjData, enemyObjData, hitObjData.HitFlyName());
							break;
						case HitState.HitFlyLimit:
							HitLogic.HitAir (hitObjData, enemyObjData, hitObjData.HitFlyName(), true);
							break;
						case HitState.HitFall:
							HitLogic.HitAir (hitObjData, enemyObjData, "hit_fall");
							break;
						case HitState.HitRotate: 
							HitLogic.ForceToMirror (hitObjData, enemyObjData);
							HitLogic.HitAir (hitObjData, enemyObjData, "hit_rotate");
							break;
						case HitState.HitFlyHard:
							HitLogic.ForceToMirror (hitObjData, enemyObjData);
							HitLogic.HitAir (hitObjData, enemyObjData, "hit_fly_hard");
							break;
						case HitState.HitFallHard:
							HitLogic.HitAir (hitObjData, enemyObjData, "hit_fall_hard");
							break;
						// HitPunch works like HitBackHard, except that the ground case uses the
						// heavier GoHitBackHard animation set.
						case HitState.HitPunch:
						if (enemyObjData.InAir()) {
								HitLogic.HitAir (hitObjData, enemyObjData, hitObjData.HitFlyName());
							} else {
								HitLogic.HitGround (hitObjData, enemyObjData, HitLogic.GoHitBackHard (hitObjData, enemyObjData));
							}
							break;
						// HitNothing and HitDoge give no reaction, and neither does any state
						// without a case here.
						case HitState.HitDoge:
							break;
						case HitState.HitInclined:
							HitLogic.HitAir (hitObjData, enemyObjData, "hit_inclined");
							break;
					}
				}
			}

		}

		/// <summary>
		/// Counts the frames until the slide speed's magnitude is no more than HITRECOVERSPEED *
		/// FLASCALL, stepping the speed with CmoveX.moveX(…, 85) each frame, then adds exHard.
		/// Because of the Abs, the result depends only on hitX and exHard. For example, a hitX
		/// inside HitGroundVector's dead zone gives a speed of 0, so the loop never runs and the
		/// result is just exHard.
		/// </summary>
		public static int HitHardSpeedCount(HitState hitType, HitPosState hitPosState, bool isEnemyInAir, int hitY, int hitX, int direction, int atkPosY, int enemyPosY, int exHard) {
			int frames = 0;
			GamePos vector = HitGroundVector(hitX, direction);
			while (GameMath.Abs(vector.x) > Fps.HITRECOVERSPEED * Fps.FLASCALL) {
				vector.x = CmoveX.moveX(vector.x, 85);
				frames++;
			}
			frames = frames + exHard;
			return frames;
		}
		/// <summary>
		/// The total stun is the slide frames plus the recovery frames that RecoverHit picks for
		/// the hit type and position.
		/// </summary>
		public static int HitHardCount(HitState hitType, HitPosState hitPosState, bool isEnemyInAir, int hitY, int hitX, int direction, int atkPosY, int enemyPosY, int exHard) {
			int slideFrames = HitHardSpeedCount(hitType, hitPosState, isEnemyInAir, hitY, hitX, direction, atkPosY, enemyPosY, exHard);
			int recoverFrames = RecoverHit(hitType, hitPosState, isEnemyInAir);
			return slideFrames + recoverFrames;
		}

		/// <summary>
		/// Only HitFall, HitFallHard and HitPunch get specific recovery values. Every other hit
		/// type, including a fall whose hitPosState matches none of the four positions, ends at the
		/// HITRECOVERAIR return. For a fall on the ground, Up and Down hits give HITRECOVER2 and
		/// the two middle positions give HITRECOVER1.
		/// </summary>
		public static int RecoverHit(HitState hitType, HitPosState hitPosState, bool isEnemyInAir) {
			switch (hitType) {
				case HitState.HitFall:
				case HitState.HitFallHard:	
				if (isEnemyInAir && hitType != HitState.HitToGround) {
						return Fps.HITRECOVERAIR;
					} else {
						if (hitPosState == HitPosState.Up) {
							return Fps.HITRECOVER2;
						} else if (hitPosState == HitPosState.MidUp) {
							return Fps.HITRECOVER1;
						} else if (hitPosState == HitPosState.MidDown) {
							return Fps.HITRECOVER1;
						} else if (hitPosState == HitPosState.Down) {
							return Fps.HITRECOVER2;
						}
					}       
					break;
				case HitState.HitPunch:
					if (isEnemyInAir) {
						return Fps.HITRECOVERAIR;
					} else {
						return Fps.HITRECOVER3;
					}
			}
			return Fps.HITRECOVERAIR;
		}

		/// <summary>
		/// Maps a hit type to the same kind of vector the reactions use: a ground slide, a limited
		/// launch or a plain launch. The isGround output is discarded, and unlisted types such as
		/// HitNothing and HitDoge give a zero vector.
		/// </summary>
		public static GamePos hitVector(HitState hitType,bool isEnemyInAir, int hitY, int hitX, int direction, int atkPosY, int enemyPosY) {
			bool isGround = false;
			switch (hitType) {
				case HitState.HitBackHard:
				case HitState.HitPunch:
					if (isEnemyInAir) {
						return HitAirVector(hitY, hitX, direction, false, atkPosY, enemyPosY, out isGround);
					} else {
						return HitGroundVector(hitX, direction);
					}
				case HitState.HitToGround:
					return HitGroundVector(hitX, direction);
				case HitState.HitFly:
				case HitState.HitFlyLimit:
					return HitAirVector(hitY, hitX, direction, true, atkPosY, enemyPosY, out isGround);
				case HitState.HitFlylit:
				case HitState.HitFall:
				case HitState.HitRotate:
				case HitState.HitFlyHard:
				case HitState.HitFallHard:
				case HitState.HitInclined:
					return HitAirVector(hitY, hitX, direction, false, atkPosY, enemyPosY, out isGround);

			}
			isGround = false;
			return new GamePos(0, 0, 0);
		}

		/// <summary>
		/// Builds a launch velocity (fx, fy) from hitX and hitY, writing a as Fps.FLASCALL, the
		/// value HitAir passes beside fy to SetExMove.
		/// </summary>
		private static GamePos HitAirVector(int hitY, int hitX, int direction, bool bLimit, int atkPosY, int enemyPosY, out bool isGround) {
			isGround = false;
			int fyDir = 0, fy = 0, fx = 0;
			if (hitY > 0) {
				fyDir = 1;
			} else {
				fyDir = -1;
			}
			//获得y的初速度
			if (hitY == 0) {
				fy = 1000;
				fx = hitX * Fps.FLASCALL / (2 * GameMath.Abs(fy)) * direction / 2;
			} else if (hitY > 0) {
				fy = GameMath.Sqrt(2 * GameMath.Abs(hitY) * Fps.FLASCALL) * fyDir;
				fx = hitX * Fps.FLASCALL / (2 * GameMath.Abs(fy)) * direction;
			} else {
				fy = hitY / 10;
				fx = hitX / 10 * direction;
			}
			// In the limited launch only fy changes. fx keeps the value computed above, and fy
			// here is never negative, even when hitY is.
			if (bLimit) {
				//如果击飞时，被击飞角色的高度大于击飞角色，则将击飞缩小为平时的十分之一
				int hitYTemp = enemyPosY - atkPosY;
				if (hitYTemp < 0) {
					hitYTemp = 0;
				}
				int fyTemp = GameMath.Sqrt(2 * GameMath.Abs(hitY - hitYTemp) * Fps.FLASCALL);
				int fyOrigin = GameMath.Sqrt(2 * GameMath.Abs(hitY) * Fps.FLASCALL);
				// When hitY is above the enemy's height over the attacker, for example hitY 800
				// with the enemy 300 higher, fy is the speed for the remaining 500 plus a tenth of
				// the gap up to the full 800 speed.
				if (hitY - hitYTemp > 0 && hitY != 0) {
					fy = fyTemp + (fyOrigin - fyTemp) / 10;
				} else {
					fy = fyOrigin / 10;
				}
			}
			return new GamePos(fx, fy, 0);
		}
		/// <summary>
		/// The slide speed is 15% of hitX in the given direction, and hitX is multiplied before
		/// dividing. An |hitX| of 10·FLASCALL or less gives no slide. For example, a hitX of 2000
		/// above that threshold gives 300·direction.
		/// </summary>
		private static GamePos HitGroundVector(int hitX, int direction) {
			int fx = 0;
			if (GameMath.Abs(hitX) > 10 * Fps.FLASCALL) {
				fx = hitX * 15 / 100 * direction;
			} else {
				fx = 0;
			}
			return new GamePos(fx, 0, 0);
		}

		/// <summary>
		/// Attack-range and body-state table: an All range always gives false. A Null body gives
		/// true for any other range. Up, Mid and Down bodies each exclude exactly one range: MidUp,
		/// Down and Up respectively. The Only* bodies need an exact matching range, and any other
		/// pairing gives false.
		/// </summary>
		public static bool BodyStateAtkRangeState(AtkRangeState hitRoleAtkRangeState, BodyState EnemyBodyState) {
			//没有判断身体
			bool ishit = false;
			if (EnemyBodyState == BodyState.Null) {
				ishit = true;
			}
			//全部攻击
			if (hitRoleAtkRangeState == AtkRangeState.All) {
				ishit = false;
			} else if (EnemyBodyState == BodyState.Up && hitRoleAtkRangeState != AtkRangeState.MidUp) {
				ishit = true;
			} else if (EnemyBodyState == BodyState.Mid && hitRoleAtkRangeState != AtkRangeState.Down) {
				ishit = true;
			} else if (EnemyBodyState == BodyState.Down && hitRoleAtkRangeState != AtkRangeState.Up) {
				ishit = true;
			} else if (EnemyBodyState == BodyState.OnlyUp && hitRoleAtkRangeState == AtkRangeState.Up) {
				ishit = true;
			} else if (EnemyBodyState == BodyState.OnlyMid && hitRoleAtkRangeState == AtkRangeState.Mid) {
				ishit = true;
			} else if (EnemyBodyState == BodyState.OnlyDown && hitRoleAtkRangeState == AtkRangeState.Down) {
				ishit = true;
			}
			return ishit;
		}
		//是否被防守
		public static bool HitDefence(GameObjData hitObjData, GameObjData enemyObjData, int hitlv) {
			//攻击类型判断
			if (!HitLogic.BodyStateAtkRangeState(hitObjData.gameObjFrameData.atkRangeState, enemyObjData.gameObjFrameData.bodyState)) {
				// When the range check fails, the hit counts as not defended.
				return false;
			}
			// BeHitLVState gives the enemy's guard level from its current state, and only attacks
			// whose hitlv is at or below that level can be defended.
			int beHitLvState = StateLogic.BeHitLVState(enemyObjData.gameObjFrameData.state);
			if (hitlv <= beHitLvState) {
				// Level 4 defends from either side, as does an attacker whose roleSubType is
				// RoleSubTypeThrow. Otherwise the attacker must be on the side implied by the
				// enemy's isFlipX, and equal x positions are never defended.
				if (beHitLvState == 4) {
					return true;
				} else if (hitObjData.gameObjPropery.roleSubType == RoleSubType.RoleSubTypeThrow) {
					return true;
				} else if ((hitObjData.gameObjPropery.pos.x < enemyObjData.gameObjPropery.pos.x && enemyObjData.gameObjPropery.isFlipX) ||
				           (hitObjData.gameObjPropery.pos.x > enemyObjData.gameObjPropery.pos.x && !enemyObjData.gameObjPropery.isFlipX)) {
					return true;
				}
			}
			return false;
		}

		public static void Blocking(GameObjData hitObjData, GameObjData enemyObjData) {
			// Only guard level 4 produces a block reaction. Mid bodies get the sd_hit ground
			// block, Down bodies get cd_hit and Up bodies get the ad_hit air block; other body
			// states get nothing.
			int beHitLVState = StateLogic.BeHitLVState(enemyObjData.gameObjFrameData.state);
			if (beHitLVState == 4) {
				if (enemyObjData.gameObjFrameData.bodyState == BodyState.Mid) {
					HitLogic.HitBlockGround(hitObjData, enemyObjData, "sd_hit");
				}
				if (enemyObjData.gameObjFrameData.bodyState == BodyState.Down) {
					HitLogic.HitBlockGround(hitObjData, enemyObjData, "cd_hit");
				}
				if (enemyObjData.gameObjFrameData.bodyState == BodyState.Up) {
					HitLogic.HitBlockAir(hitObjData, enemyObjData, "ad_hit");
				}
			}
		}

		/// <summary>
		/// Air block launch. The hit height is cut to two thirds of hitY, h, and the code solves v²
		/// + a·v = 2·a·h for v. That v is the per-frame speed whose frame-by-frame sum, losing a
		/// each frame, reaches h. Both components are halved when applied.
		/// </summary>
		public static void HitBlockAir(GameObjData hitObjData, GameObjData enemyObjData, string act) {
			int fyDir = 0, fy = 0, fx = 0;
			if (hitObjData.gameObjFrameData.hitY > 0) {
				fyDir = 1;
			} else {
				fyDir = -1;
			}
			fy = (GameMath.Sqrt(2 * GameMath.Abs(hitObjData.gameObjFrameData.hitY * 2 / 3)* Fps.FLASCALL + (Fps.FLASCALL * Fps.FLASCALL / 4))- (Fps.FLASCALL / 2)) * fyDir;
			// The fy != 0 check guards the division. When two thirds of hitY truncates to 0, fy is
			// 0 and the block has no horizontal push.
			if (fy != 0) {
				fx = hitObjData.gameObjFrameData.hitX * Fps.FLASCALL / GameMath.Abs(fy)/3 *  HitDirection(enemyObjData, hitObjData);
			} 
			// Go returns whether the enemy entered act, and the motion is applied only when it
			// did.
			if (enemyObjData.Go(act,Invincible.ALL)) {
				enemyObjData.SetExMove(act, "fy_a", fy/2, Fps.FLASCALL, "fx_a", fx/2, 0, 100);	
			}
		}

		public static void HitBlockGround(GameObjData hitObjData, GameObjData enemyObjData, string act) {
			int fx = 0;
			// The ground block push is 15% of hitX scaled by the attacker's defHit percentage. For
			// example, hitX 2000 and defHit 50 give 2000·15/100 = 300, then 300·50/100 = 150,
			// times the direction. Unlike HitGroundVector, there is no dead zone here.
			fx = hitObjData.gameObjFrameData.hitX * 15 / 100 * HitDirection(enemyObjData, hitObjData)*hitObjData.gameObjFrameData.defHit / 100;
			if (enemyObjData.Go(act,Invincible.ALL)) {
				CreateInitMoveTypeFactory.InitMoveXTypeAndFun("fx_c", enemyObjData.gameObjPropery, fx, Fps.FLASCALL * 85 / 100, 100);	
				// The stun uses HitHardCount (slide plus recovery), and its slide count is based
				// on the full hitX, not the defHit-reduced push.
				enemyObjData.gameObjPropery._defHitFrame=HitHardCount(hitObjData.gameObjFrameData.hitState, hitObjData.gameObjFrameData.hitPosState, enemyObjData.InAir(), hitObjData.gameObjFrameData.hitY, hitObjData.gameObjFrameData.hitX, HitDirection(enemyObjData, hitObjData), hitObjData.gameObjPropery.pos.y, enemyObjData.gameObjPropery.pos.y, hitObjData.gameObjFrameData.exHard);
			}
		}

		public static void HitAir(GameObjData hitObjData, GameObjData enemyObjData, string act, bool bLimit = false) {
			bool isGround = false;
			// The launch uses the attacker's hitX/hitY and both fighters' heights, with bLimit
			// passed through for HitFlyLimit.
			GamePos vec = HitLogic.HitAirVector(hitObjData.gameObjFrameData.hitY, hitObjData.gameObjFrameData.hitX, HitDirection(enemyObjData, hitObjData), bLimit, hitObjData.gameObjPropery.pos.y, enemyObjData.gameObjPropery.pos.y, out isGround);
			if (enemyObjData.Go(act,Invincible.ALL)) {
				enemyObjData.SetExMove(act, "fy_a", vec.y, Fps.FLASCALL, "fx_a", vec.x, 0, 100);	
			}
		}
		public static void HitGround(GameObjData hitObjData, GameObjData enemyObjData, string act) {
			// A dead enemy ignores act and is thrown into hit_fly1 with a fixed upward 15·FLASCALL
			// and a horizontal 10·FLASCALL. Its sign is the opposite of HitDirection, which the
			// other reactions use directly.
			if (enemyObjData.IsDead()) {
				if (enemyObjData.Go("hit_fly1",Invincible.ALL)) {
					enemyObjData.SetExMove("hit_fly1", "fy_a", 15 * Fps.FLASCALL, Fps.FLASCALL, "fx_a", 10 * Fps.FLASCALL * -HitDirection(enemyObjData, hitObjData), 0, 0);	
				}
			} else {
				if (enemyObjData.Go(act,Invincible.ALL)) {
					GamePos vec = HitLogic.HitGroundVector(hitObjData.gameObjFrameData.hitX, HitDirection(enemyObjData, hitObjData));
					// Vertical speed, vertical acceleration and height are cleared, so the ground
					// reaction always starts on the floor.
					enemyObjData.gameObjPropery._vY = 0;
					enemyObjData.gameObjPropery._fY = 0;
					enemyObjData.gameObjPropery.pos.y = 0;
					// The stun is only the slide frames with no RecoverHit part, plus exHitHard
					// unless it equals Fps.DFT_INT_VALUE1, in which case nothing is added.
					enemyObjData.gameObjPropery._defHitFrame = HitHardSpeedCount(hitObjData.gameObjFrameData.hitState, hitObjData.gameObjFrameData.hitPosState, false, hitObjData.gameObjFrameData.hitY, hitObjData.gameObjFrameData.hitX, HitDirection(enemyObjData, hitObjData), hitObjData.gameObjPropery.pos.y, enemyObjData.gameObjPropery.pos.y, hitObjData.gameObjFrameData.exHard) 
					+((hitObjData.gameObjFrameData.exHitHard==Fps.DFT_INT_VALUE1)?0:hitObjData.gameObjFrameData.exHitHard);
					CreateInitMoveTypeFactory.InitMoveXTypeAndFun("fx_c", enemyObjData.gameObjPropery, vec.x, Fps.FLASCALL * 85 / 100, 100);	

				}
			}
		}
		/// <summary>
		/// Flips the enemy only when both fighters share the same isFlipX, so afterwards their
		/// flags always differ. Enemies whose flags already differ are left alone.
		/// </summary>
		public static void ForceToMirror(GameObjData hitObjData, GameObjData enemyObjData) {
			//击飞时转开
			if(hitObjData.gameObjPropery.isFlipX==enemyObjData.gameObjPropery.isFlipX)
			enemyObjData.gameObjPropery.isFlipX = !enemyObjData.gameObjPropery.isFlipX;

		}
		/// <summary>
		/// Gives the same reaction as HitType's HitFallHard case.
		/// </summary>
		public static void HitFallHard(GameObjData hitObjData, GameObjData enemyObjData) {
			HitLogic.HitAir(hitObjData, enemyObjData, "hit_fall_hard");
		}	

		/// <summary>
		/// The negated product of the two FaceTo values. All callers pass (enemy, attacker), and
		/// with unit values two equal facings give -1 while opposite facings give 1.
		/// </summary>
		public static int HitDirection(GameObjData ObjData, GameObjData enemyObjData) { 		
			return -ObjData.FaceTo() * enemyObjData.FaceTo();			
		}

		/// <summary>
		/// Returns 1 when ObjData is left of enemyObjData and -1 when it is to the right. Equal x
		/// positions fall back to ObjData's own FaceTo.
		/// </summary>
		public static int BesideTo(GameObjData ObjData, GameObjData enemyObjData) {			
			if (ObjData.gameObjPropery.pos.x == enemyObjData.gameObjPropery.pos.x) {				
				return ObjData.FaceTo();			
			} else if (ObjData.gameObjPropery.pos.x < enemyObjData.gameObjPropery.pos.x) {				
				return 1;			
			} else {				
				return -1;			
			}		
		}

		/// <summary>
		/// A Mid body gets hit_up3 for Up hits and hit_mid3 otherwise. A Down body always gets
		/// hit_down3, and any other body state gets hit_mid3.
		/// </summary>
		public static string GoHitBackHard(GameObjData hitObjData, GameObjData enemyObjData) {
			if (enemyObjData.gameObjFrameData.bodyState == BodyState.Mid) {
				if (hitObjData.gameObjFrameData.hitPosState == HitPosState.Up) {
					return "hit_up3";
				} else {
					return "hit_mid3";
				}
			} else if (enemyObjData.gameObjFrameData.bodyState == BodyState.Down) {
				return "hit_down3";
			}
			return "hit_mid3";
		}


		/// <summary>
		/// A Down body always takes a down animation: hit_down2 for Up and Down hits, hit_down1 for
		/// the two middle positions. Standing bodies get up1/up2/mid1/mid2 by position.
		/// </summary>
		public static string GoHitBack(GameObjData hitObjData, GameObjData enemyObjData) {
			if (hitObjData.gameObjFrameData.hitPosState == HitPosState.Up) {
				if (enemyObjData.gameObjFrameData.bodyState == BodyState.Down) {
					return "hit_down2";
				} else {
					return "hit_up2";
				}
			} else if (hitObjData.gameObjFrameData.hitPosState == HitPosState.MidUp) {
				if (enemyObjData.gameObjFrameData.bodyState == BodyState.Down) {
					return "hit_down1";
				} else {
					return "hit_up1";
				}
			} else if (hitObjData.gameObjFrameData.hitPosState == HitPosState.MidDown) {
				if (enemyObjData.gameObjFrameData.bodyState == BodyState.Down) {
					return "hit_down1";
				} else {
					return "hit_mid1";
				}
			} else if (hitObjData.gameObjFrameData.hitPosState == HitPosState.Down) {
				if (enemyObjData.gameObjFrameData.bodyState == BodyState.Down) {
					return "hit_down2";
				} else {
					return "hit_mid2";
				}
			}
			// An unmatched hitPosState is logged and falls back to hit_up2, so callers always get
			// an animation name.
			Fps.ErrorLog("hitstate undefine");
			return "hit_up2";
		}



	}
}
