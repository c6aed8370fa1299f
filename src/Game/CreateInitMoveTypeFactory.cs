/*
 * Turns movement descriptions given as strings into per-object motion state and steps that state
 * on each call. The Y axis gets a BaseMoveY subclass chosen by an "fy_" code and stored on the
 * object. The X axis stores only an "fx_" code, and MoveX dispatches on it to the static movers.
 * SpeedXValue, SpeedYValue and AccYValue read the object's current _vX, _vY, _fY or gravity, so
 * they must be evaluated before those fields are overwritten. MoveX and MoveY are the stepping
 * entry points, and each returns that axis's value for the step.
 */
using System;
using System.Collections.Generic;
namespace Game {


    public class CreateInitMoveTypeFactory
    {



        /// <summary>
        /// Maps "fy_a" to "fy_d" to a new mover, records the code and mover on objData, then lets
        /// the mover's Init parse arrArg. Init reads the old _vY and _fY for "vy" or "g" tokens
        /// before it overwrites them. A new instance is made on every call, which DmoveY relies on
        /// because it keeps its own countdown.
        /// </summary>
        public static void InitMoveYTypeAndFun(string type, GameObjPropery objData, List<string> arrArg)
        {
            BaseMoveY moveYFun = null;
            if (type == "fy_a")
            {
                moveYFun = new AmoveY();
            }
            else if (type == "fy_b")
            {
                moveYFun = new BmoveY();
            }
            else if (type == "fy_c")
            {
                moveYFun = new CmoveY();
            }
            else if (type == "fy_d")
            {
                moveYFun = new DmoveY();
            }

            objData.sMoveYType = type;
            objData.moveY = moveYFun;
            moveYFun.Init(objData, arrArg);
        }

        /// <summary>
        /// Uses the same code-to-mover mapping, but speed and acceleration arrive as numbers and go
        /// straight into _vY and _fY; the mover's Init is not called here.
        /// </summary>
        public static void InitMoveYTypeAndFun(string type, GameObjPropery objData, int vY, int fY)
        {
            BaseMoveY moveYFun = null;
            if (type == "fy_a")
            {
                moveYFun = new AmoveY();
            }
            else if (type == "fy_b")
            {
                moveYFun = new BmoveY();
            }
            else if (type == "fy_c")
            {
                moveYFun = new CmoveY();
            }
            else if (type == "fy_d")
            {
                moveYFun = new DmoveY();
            }

            objData.sMoveYType = type;
            objData.moveY = moveYFun;
            objData._vY = vY;
            objData._fY = fY;
        }


        /// <summary>
        /// Parses an X speed expression: "vx" or "-vx", optionally followed by an operator and an
        /// integer, or else a plain integer. + and - add or subtract, while * and / work in
        /// percent. For example, with _vX = 40, "vx*150" gives 40*150/100 = 60, "vx/50" gives
        /// 40*100/50 = 80, and "-vx+5" gives -35.
        /// </summary>
        public static int SpeedXValue(GameObjPropery objData, string strValue)
        {
            // IndexOf(...) == 0 means the text starts with "vx"; "-vx" does not, so it falls to
            // the next branch.
            if (strValue.IndexOf("vx") == 0)
            {
                if (strValue.Length == 2)
                {//就等于vx
                    return objData._vX;
                }
                else
                {
                    // The operator is the character right after "vx" and the rest is the operand.
                    // An unknown operator returns _vX unchanged, and an unparsable operand counts
                    // as 0 because TryParse writes 0 on failure.
                    char op = strValue[2];
                    int iValue = 0;
                    Int32.TryParse(strValue.Substring(3, strValue.Length - 3), out iValue);

                    if (op == '+')
                    {
                        return objData._vX + iValue;
                    }
                    else if (op == '-')
                    {
                        return objData._vX - iValue;
                    }
                    else if (op == '*')
                    {
                        return objData._vX * iValue / 100;
                    }
                    else if (op == '/')
                    {
                        return objData._vX * 100 / iValue;
                    }

                    return objData._vX;
                }
            }
            else if (strValue.IndexOf("-vx") == 0)
            {
                if (strValue.Length == 3)
                {
                    return -objData._vX;
                }
                else
                {
                    char op = strValue[3];
                    int iValue = 0;
                    Int32.TryParse(strValue.Substring(4, strValue.Length - 4), out iValue);

                    if (op == '+')
                    {
                        return -objData._vX + iValue;
                    }
                    else if (op == '-')
                    {
                        return -objData._vX - iValue;
                    }
                    else if (op == '*')
                    {
                        return -objData._vX * iValue / 100;
                    }
                    else if (op == '/')
                    {
                        return -objData._vX * 100 / iValue;
                    }

                    return -objData._vX;
                }
            }
            else
            {
                // Any other text is a literal speed, and unparsable text yields 0.
                int vX = 0;
                Int32.TryParse(strValue, out vX);
                return vX;
            }
        }


        /// <summary>
        /// Y counterpart of SpeedXValue, using "vy"/"-vy" and _vY with the same percent scaling;
        /// for example, _vY = 20 and "-vy*50" give -20*50/100 = -10.
        /// </summary>
        public static int SpeedYValue(GameObjPropery objData, string strValue)
        {
            if (strValue.IndexOf("vy") == 0)
            {
                if (strValue.Length == 2)
                {//就等于vy
                    return objData._vY;
                }
                else
                {
                    char op = strValue[2];
                    int iValue = 0;
                    Int32.TryParse(strValue.Substring(3, strValue.Length - 3), out iValue);

                    if (op == '+')
                    {
                        return objData._vY + iValue;
                    }
                    else if (op == '-')
                    {
                        return objData._vY - iValue;
                    }
                    else if (op == '*')
                    {
                        return objData._vY * iValue / 100;
                    }
                    else if (op == '/')
                    {
                        return objData._vY * 100 / iValue;
                    }

                    return objData._vY;
                }
            }
            else if (strValue.IndexOf("-vy") == 0)
            {
                if (strValue.Length == 3)
                {
                    return -objData._vY;
                }
                else
                {
                    char op = strValue[3];
                    int iValue = 0;
                    Int32.TryParse(strValue.Substring(4, strValue.Length - 4), out iValue);

                    if (op == '+')
                    {
                        return -objData._vY + iValue;
                    }
                    else if (op == '-')
                    {
                        return -objData._vY - iValue;
                    }
                    else if (op == '*')
                    {
                        return -objData._vY * iValue / 100;
                    }
                    else if (op == '/')
                    {
                        return -objData._vY * 100 / iValue;
                    }

                    return -objData._vY;
                }
            }
            else
            {
                int vY = 0;
                Int32.TryParse(strValue, out vY);
                return vY;
            }
        }

        /// <summary>
        /// "g" keeps the object's current _fY and "G" takes objData.gravity; both matches are
        /// case-sensitive, and any other text is parsed as an integer, with 0 on failure.
        /// </summary>
        public static int AccYValue(GameObjPropery objData, string strValue)
        {
            if (strValue == "g")
            {
                return objData._fY;
            }
            else if (strValue == "G")
            {
                return objData.gravity;
            }
            else
            {
                int accY = 0;
                Int32.TryParse(strValue, out accY);
                return accY;
            }
        }

        /// <summary>
        /// arrArg[0] (speed expression) and arrArg[1] (friction) are required. The optional
        /// arrArg[2] sets reduceX, which stays 100 only when that entry is absent, because a
        /// present but unparsable entry makes TryParse write 0.
        /// </summary>
        public static void InitMoveXTypeAndFun(string type, GameObjPropery objData, List<string> arrArg)
        {
            // Evaluated before the overload below writes _vX, so "vx" here means the speed the
            // object already has.
            int vX = SpeedXValue(objData, arrArg[0]);

            int fX = 0;
            Int32.TryParse(arrArg[1], out fX);

            int reduceX = 100;
            if (arrArg.Count >= 3)
            {
                Int32.TryParse(arrArg[2], out reduceX);
            }

            InitMoveXTypeAndFun(type, objData, vX, fX, reduceX);
        }

        /// <summary>
        /// Stores speed, friction, reduceX and the code; the actual X mover is picked later in
        /// MoveX from sMoveXType.
        /// </summary>
        public static void InitMoveXTypeAndFun(string type, GameObjPropery objData, int vX, int fX, int reduceX = 100)
        {
            // For "fx_e" the new speed replaces _vX only when its magnitude is larger than that of
            // the current _vX, so a weaker push never slows the object.
            if (type == "fx_e")
            {
                if (GameMath.Abs(vX) > GameMath.Abs(objData._vX))
                {
                    objData._vX = vX;
                }
            }
            else
            {
                objData._vX = vX;
            }
            objData._fX = fX;
            objData._reduceX = reduceX;
            objData.sMoveXType = type;
        }

        /// <summary>
        /// "fx_e" moves exactly like "fx_a" and differs only in how InitMoveXTypeAndFun sets the
        /// speed. "fx_toEnemy" is the only mode that needs gameData. An unknown or unset code
        /// returns 0 and leaves _vX untouched.
        /// </summary>
        public static int MoveX(GameData gameData, GameObjPropery objData)
        {
            switch (objData.sMoveXType)
            {
                case "fx_a":
                    {
                        return AmoveX.moveX(objData);
                    }
                case "fx_b":
                    {
                        return BmoveX.moveX(objData);
                    }
                case "fx_c":
                    {
                        return CmoveX.moveX(objData);
                    }
                case "fx_e":
                    {
                        return AmoveX.moveX(objData);
                    }
                case "fx_toEnemy":
                    {
                        return DmoveX.moveX(gameData, objData);
                    }
                default:
                    {
                        return 0;
                    }
            }
        }


        /// <summary>
        /// Delegates to the mover stored by InitMoveYTypeAndFun; without a mover there is no Y
        /// motion and 0 is returned.
        /// </summary>
        public static int MoveY(GameObjPropery objData)
        {
            if (objData.moveY != null)
            {
                return objData.moveY.moveY(objData);
            }
            return 0;
        }
    }


}
