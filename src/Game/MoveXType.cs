/*
 * Static X-axis movers chosen by CreateInitMoveTypeFactory.MoveX from the object's sMoveXType.
 * AmoveX and CmoveX decay the speed _vX using _fX, write it back and return it. BmoveX gives no
 * motion. DmoveX returns a displacement that brings the object up against its enemy, limited by
 * the wall bounds.
 */
namespace Game {
    public class AmoveX
    {
        /// <summary>
        /// Pulls |_vX| toward zero by _fX and clamps at 0, so the sign never flips. For example,
        /// _vX = 30 with _fX = 8 gives 22, 14, 6, 0, and _vX = -10 gives -2, then 0.
        /// </summary>
        public static int moveX(GameObjPropery objData)
        {
            if (objData._vX > 0)
            {
                if (objData._vX - objData._fX > 0)
                {
                    objData._vX = objData._vX - objData._fX;
                }
                else
                {
                    objData._vX = 0;
                }
            }
            else if (objData._vX < 0)
            {
                if (objData._vX + objData._fX < 0)
                {
                    objData._vX = objData._vX + objData._fX;
                }
                else
                {
                    objData._vX = 0;
                }
            }
            return objData._vX;
        }
    }

    public class BmoveX
    {
        /// <summary>
        /// Returns 0 and leaves _vX as it is.
        /// </summary>
        public static int moveX(GameObjPropery objData)
        {
            return 0;
        }


    }

    public class CmoveX
    {
        public static int moveX(GameObjPropery objData)
        {
            int vx = moveX(objData._vX, objData._fX);
            objData._vX = vx;
            return vx;
        }

        /// <summary>
        /// Scales the speed by fX percent while |vX| &gt; 50 and snaps it to 0 once it is 50 or
        /// less. For example, vX = 200 with fX = 80 gives 160, 128, 102, 81, 64, 51, 40, then 0,
        /// with integer division truncating each step.
        /// </summary>
        public static int moveX(int vX, int fX)
        {
            if (GameMath.Abs(vX) > 50)
            {
                vX = vX * fX / 100;
            }
            else
            {
                vX = 0;
            }
            return vX;
        }


    }

    public class DmoveX
    {
        /// <summary>
        /// Looks up the enemy and this object in gameData.lsGameObj. The target spot is the enemy's
        /// x offset by both half body widths minus _vX, in the direction of FaceTo(). delta is the
        /// offset from the current x to that spot. deltaToMinX and deltaToMaxX are offsets to the
        /// lowest and highest x that Fps.VIEW_WALLLBLOCK and Fps.MAX_LENGTH allow with both bodies
        /// fitting. When the spot lies past the min wall (isflipX) or max wall (otherwise), this
        /// object stops at the wall and the shortfall goes to the enemy's _frameMoveX.
        /// </summary>
        public static int moveX(GameData gameData, GameObjPropery objData)
        {
            if (gameData != null)
            {

                GameObjData enemyObj = GameLogicManager.GetEnemy(objData.roleType, gameData.lsGameObj);
                GameObjData selfObj = GameLogicManager.GetRoleByID(objData.uniqueID, gameData.lsGameObj);
                int delta = (enemyObj.gameObjPropery.pos.x + (enemyObj.szBody().width / 2 + selfObj.szBody().width / 2 - objData._vX) * objData.FaceTo()) - (objData.pos.x);
                int deltaToMinX = Fps.VIEW_WALLLBLOCK + enemyObj.szBody().width / 2 + selfObj.szBody().width / 2 - (objData.pos.x);
                int deltaToMaxX = Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - enemyObj.szBody().width / 2 - selfObj.szBody().width / 2 - (objData.pos.x);
                int moveX = delta * objData.FaceTo();
                if (objData.isflipX)
                {
                    if (deltaToMinX > delta)
                    {
                        moveX = (Fps.VIEW_WALLLBLOCK + enemyObj.szBody().width / 2 + selfObj.szBody().width / 2 - objData.pos.x) * objData.FaceTo();
                        enemyObj.gameObjPropery._frameMoveX = (deltaToMinX - delta) * enemyObj.FaceTo();
                    }
                }
                else
                {
                    if (deltaToMaxX < delta)
                    {
                        moveX = (Fps.MAX_LENGTH - Fps.VIEW_WALLLBLOCK - enemyObj.szBody().width / 2 - selfObj.szBody().width / 2 - objData.pos.x) * objData.FaceTo();
                        enemyObj.gameObjPropery._frameMoveX = (deltaToMaxX - delta) * enemyObj.FaceTo();
                    }
                }
                return moveX;
            }
            return 0;
        }
    }
}
