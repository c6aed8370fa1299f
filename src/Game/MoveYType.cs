/*
 * Y-axis movers, one instance per object, created by CreateInitMoveTypeFactory. Each Init parses
 * speed and acceleration strings into _vY and _fY. Each moveY updates _vY once per call and
 * returns it. BmoveY decrements by Fps.GRAVITY while _vY is positive and by _fY otherwise. DmoveY
 * keeps per-instance state that switches in new values after a frame count.
 */
using System;
using System.Collections.Generic;
namespace Game {
    public class BaseMoveY
    {

        virtual public int moveY(GameObjPropery objData)
        {
            return 0;
        }

        /// <summary>
        /// arrArg[0] is a speed expression and arrArg[1] an acceleration, both read against the
        /// current values before they are overwritten.
        /// </summary>
        virtual public void Init(GameObjPropery objData, List<string> arrArg)
        {
            objData._vY = CreateInitMoveTypeFactory.SpeedYValue(objData, arrArg[0]);
            objData._fY = CreateInitMoveTypeFactory.AccYValue(objData, arrArg[1]);
        }

    }

    //减小速度方式往上一直加速  
    public class AmoveY : BaseMoveY
    {
        public override int moveY(GameObjPropery objData)
        {
            // No clamping: _vY = 20 with _fY = 3 gives 17, 14, and so on, continuing below zero.
            objData._vY -= objData._fY;
            return objData._vY;
        }
    }

    public class BmoveY : BaseMoveY
    {
        public override int moveY(GameObjPropery objData)
        {
            if (objData._vY > 0)
            {
                objData._vY -= Fps.GRAVITY;
            }
            else
            {
                objData._vY -= objData._fY;
            }
            return objData._vY;
        }
    }

    public class CmoveY : BaseMoveY
    {
        public override int moveY(GameObjPropery objData) 
        {
            objData._vY -= objData._fY;
            return objData._vY;
        }

        /// <summary>
        /// Uses arrArg[0..1] while the object is in a hit action with _vY above -10 * Fps.FLASCALL;
        /// otherwise it uses arrArg[2] and arrArg[3], so that case needs four entries.
        /// </summary>
        public override void Init(GameObjPropery objData, List<string> arrArg)
        {
            if (objData.isActHit && objData._vY > -10*Fps.FLASCALL)
            {
                base.Init(objData, arrArg);
            }
            else
            {
                objData._vY = CreateInitMoveTypeFactory.SpeedYValue(objData, arrArg[2]);
                objData._fY = CreateInitMoveTypeFactory.AccYValue(objData, arrArg[3]);
            }

            
        }
    }


    //减小速度方式往上加速 第一个时间间隔 然后加上要设置的值  
    public class DmoveY : AmoveY
    {
        private int new_vy;



        private int new_fy;


 
        private int durationFrame;



        public override int moveY(GameObjPropery objData)
        {
            // Because of the post-decrement, the swap happens on call durationFrame + 1. With 2,
            // calls one and two see 2 and 1, and call three sees 0 and installs new_vy and new_fy
            // before AmoveY subtracts new_fy. The counter then keeps going negative and would only
            // reach 0 again after wrapping the int range.
            if (durationFrame-- == 0)
            {
                objData._vY = new_vy;
                objData._fY = new_fy;
            }
            return base.moveY(objData);
        }

        public override void Init(GameObjPropery objData, List<string> arrArg)
        {
            base.Init(objData, arrArg);

            // Convert.ToInt32 throws FormatException on non-numeric text, unlike the TryParse
            // calls used for the other entries.
            durationFrame = Convert.ToInt32(arrArg[2]);
            new_vy = CreateInitMoveTypeFactory.SpeedYValue(objData, arrArg[3]);
            new_fy = CreateInitMoveTypeFactory.AccYValue(objData, arrArg[4]);
        }
    }
}
