/*
 * Holds one animation frame's parameters for a game object and fills them either from a LitJson
 * object or from another frame. DecodeJsonData(newFrame, JsonData) reads each field from a short
 * key, stores a fixed default when the key is not read, and parses '|'-separated rectangle strings
 * into GameRect lists. DecodeJsonData(newFrame, oldFrame) copies the scalars. Depending on
 * atkRangeState, selfRL and blockFlipx, it either shares oldFrame's rectangle lists or rebuilds
 * them mirrored about x = 0. Clone makes a shallow copy, so the list and dictionary fields stay
 * shared with the source.
 */
using System;
using System.Collections.Generic;
using LitJson;
using Game;

namespace Game
{
    /// <summary>
    /// LuaCallCSharp exports this class to Lua through xLua. GameGameObjFrameDataWrap registers
    /// every public field, Clone and both DecodeJsonData overloads, so adding or renaming a field
    /// here also needs a matching getter and setter there.
    /// </summary>
    [XLua.LuaCallCSharp]
    public class GameObjFrameData
    {
        /// <summary>
        /// sBeing, sFall, goon and atkFeature come from keys B, F, N and A, which the JSON decoder
        /// reads without any presence check.
        /// </summary>
        public string sBeing;
        public string sFall;
        public int goon;
        public int atkFeature;

        /// <summary>
        /// exHard is read from key H. The JSON decoder sets exHitHard and defHit to 0, so they only
        /// take other values through the frame copy or the Lua setters.
        /// </summary>
        public int exHard;
        public int exHitHard;
        public int defHit;
        /// <summary>
        /// Every TrueFalseState field falls back to TrueFalseState.Unknown when its key is not
        /// read, and the frame copy treats that as neither True nor False.
        /// </summary>
        public TrueFalseState depthUp;
        public TrueFalseState atkFlr;
        public int ground;
        public string sHitGo;
        /// <summary>
        /// hitPosState and hitState fall back to their Default members, while hitX, hitY and
        /// hitStopFrame fall back to 0.
        /// </summary>
        public HitPosState hitPosState;
        public HitState hitState;
        public string sHitShake;
        public int hitX;
        public int hitY;
        public int hitStopFrame;

        public int atkDistance;
        public ReverseWallState wallReverse;
        /// <summary>
        /// blockFlipx decides rcBody in the frame copy: False clears it, True keeps or mirrors it,
        /// and any other value leaves the copied rectangle as it was.
        /// </summary>
        public TrueFalseState blockFlipx;
        public TrueFalseState flipXState;
        /// <summary>
        /// selfRL must be True for the frame copy to mirror any rectangle; otherwise the lists are
        /// shared unchanged.
        /// </summary>
        public TrueFalseState selfRL;

        public UTKPosState utkPosState;
        public TrueFalseState utkActive;
        public int utkIndex;
        public string sShake;
        /// <summary>
        /// atkRangeState picks how the frame copy treats the rectangle lists: Alone shares them,
        /// the O states mirror the throw rectangles and the H states mirror the hit boxes. Its JSON
        /// default is Obody.
        /// </summary>
        public AtkRangeState atkRangeState;

        /// <summary>
        /// state and bodyState fall back to their Standing members when keys 1 and 2 are not read.
        /// </summary>
        public RoleState state;
        public BodyState bodyState;

        public int bodyX;
        public int bodyY;

        /// <summary>
        /// These movement, fps and callback strings are filled from keys 5 to 9 and a to d, with
        /// the empty string as the other branch.
        /// </summary>
        public string moveTypeX;
        public string moveTypeXArgs;
        public string moveTypeY;
        public string moveTypeYArgs;
        public string fpsChangeArgs;

        public string callBackName;
        public string callBackArgs;
        public string enemycallBackName;
        public string enemycallBackArgs;

        /// <summary>
        /// This field is static, so one value is shared by every frame. In this document only the
        /// Lua wrapper's static setter assigns it.
        /// </summary>
        static public GameObjFrameData emptyFrameData;
        /// <summary>
        /// This is true only when key e parses to exactly 1; any other number, or no read at all,
        /// gives false.
        /// </summary>
        public bool bClearKey;

        /// <summary>
        /// Built from the first Hittablebox entry with its vertical extent negated; a zero
        /// rectangle when the key is not read.
        /// </summary>
        public GameRect rcBody;


        /// <summary>
        /// ptUtk and each dicUtkPos value store the JSON X, Z and negated Y, in that order.
        /// </summary>
        public GamePos ptUtk;
        /// <summary>
        /// utkRotationZ is read from uangle.angleX and utkRotationY from uangle.angleY; both are 0
        /// without uangle.
        /// </summary>
        public int utkRotationZ;
        public int utkRotationY;
        public int utkFlipX;
        /// <summary>
        /// Falls back to 100 rather than 0 when uscale is not read.
        /// </summary>
        public int utkScale;

        /// <summary>
        /// Keyed 0 back, 1 fore, 2 cast, 3 front, 4 upper and 5 head from the XYZ2 object; null
        /// when XYZ2 is not read.
        /// </summary>
        public Dictionary<int, GamePos> dicUtkPos;

        /// <summary>
        /// The JSON decoder always replaces these with new empty lists and does not split the
        /// matching argument strings into them.
        /// </summary>
        public List<string> lsArgsX;
        public List<string> lsArgsY;
        public List<int> lsFpsChange;

        public List<string> lsArgsCbk;
        public List<string> lsArgsEcbk;

        /// <summary>
        /// lsThrowData gets the rectangles under the numeric keys of Throwcollid, and
        /// lsThrowLinkPos gets those under the L-prefixed keys. Each ThrowData carries the number
        /// from its key.
        /// </summary>
        public List<ThrowData> lsThrowData;
        public List<ThrowData> lsThrowLinkPos;

        /// <summary>
        /// Every Hitablebox entry becomes one rectangle here, kept in array order.
        /// </summary>
        public List<GameRect> lsRcHitBody;



        /// <summary>
        /// MemberwiseClone copies each field value, so the lists, the dictionary and the strings
        /// are shared with the source. Adding to a list through the clone also changes the
        /// original.
        /// </summary>
        public GameObjFrameData Clone()
        {
            return MemberwiseClone() as GameObjFrameData;
        }

        /// <summary>
        /// Copies oldFrame into newFrame, then sets lsThrowData, lsThrowLinkPos, lsRcHitBody and
        /// rcBody from oldFrame.atkRangeState, selfRL and blockFlipx. Mirrored entries go into
        /// fresh lists, so this method never appends to oldFrame's lists; unmirrored lists are
        /// shared by reference.
        /// </summary>
        public static void DecodeJsonData(GameObjFrameData newFrame, GameObjFrameData oldFrame)
        {
            newFrame.sBeing = oldFrame.sBeing;
            newFrame.sFall = oldFrame.sFall;
            newFrame.goon = oldFrame.goon;
            newFrame.atkFeature = oldFrame.atkFeature;

            newFrame.exHard = oldFrame.exHard;
            newFrame.exHitHard = oldFrame.exHitHard;
            newFrame.defHit = oldFrame.defHit;
            newFrame.depthUp = oldFrame.depthUp;
            newFrame.atkFlr = oldFrame.atkFlr;
            newFrame.ground = oldFrame.ground;
            newFrame.sHitGo = oldFrame.sHitGo;
            newFrame.hitPosState = oldFrame.hitPosState;
            newFrame.hitState = oldFrame.hitState;
            newFrame.sHitShake = oldFrame.sHitShake;
            newFrame.hitX = oldFrame.hitX;
            newFrame.hitY = oldFrame.hitY;
            newFrame.hitStopFrame = oldFrame.hitStopFrame;


            newFrame.atkDistance = oldFrame.atkDistance;
            newFrame.wallReverse = oldFrame.wallReverse;
            newFrame.blockFlipx = oldFrame.blockFlipx;
            newFrame.flipXState = oldFrame.flipXState;
            newFrame.selfRL = oldFrame.selfRL;

            newFrame.utkPosState = oldFrame.utkPosState;
     
            newFrame.utkActive = oldFrame.utkActive;
            newFrame.utkIndex = oldFrame.utkIndex;
            newFrame.sShake = oldFrame.sShake;
            newFrame.atkRangeState = oldFrame.atkRangeState;
            newFrame.state = oldFrame.state;
            newFrame.bodyState = oldFrame.bodyState;


            newFrame.bodyX = oldFrame.bodyX;
            newFrame.bodyY = oldFrame.bodyY;

            newFrame.moveTypeX = oldFrame.moveTypeX;
            newFrame.moveTypeXArgs = oldFrame.moveTypeXArgs;
            newFrame.moveTypeY = oldFrame.moveTypeY;
            newFrame.moveTypeYArgs = oldFrame.moveTypeYArgs;
            newFrame.fpsChangeArgs = oldFrame.fpsChangeArgs;

            newFrame.callBackName = oldFrame.callBackName;
            newFrame.callBackArgs = oldFrame.callBackArgs;
            newFrame.enemycallBackName = oldFrame.enemycallBackName;
            newFrame.enemycallBackArgs = oldFrame.enemycallBackArgs;
            
            newFrame.bClearKey = oldFrame.bClearKey;

            // Copied before the branch so that, in every non-Alone path, a blockFlipx other than
            // True or False keeps this rectangle untouched.
            newFrame.rcBody = oldFrame.rcBody;


            newFrame.ptUtk = oldFrame.ptUtk;
            newFrame.utkRotationZ = oldFrame.utkRotationZ;
            newFrame.utkRotationY = oldFrame.utkRotationY;
            newFrame.utkFlipX = oldFrame.utkFlipX;
            newFrame.utkScale = oldFrame.utkScale;
            // Alone shares all three lists with oldFrame, and nothing is mirrored whatever selfRL
            // holds.
            if (oldFrame.atkRangeState == AtkRangeState.Alone)
            {
                newFrame.lsThrowData = oldFrame.lsThrowData;
                newFrame.rcBody = oldFrame.rcBody;
                newFrame.lsThrowLinkPos = oldFrame.lsThrowLinkPos;
                newFrame.lsRcHitBody = oldFrame.lsRcHitBody;

            }

            else
            {
                // Fresh empty lists keep the mirrored copies below out of oldFrame's lists;
                // branches that do not mirror swap in oldFrame's lists instead.
                newFrame.lsThrowData = new List<ThrowData>(0);
                newFrame.lsThrowLinkPos = new List<ThrowData>(0);

                newFrame.lsRcHitBody = new List<GameRect>(0);
                // A blockFlipx of False zeroes rcBody for every non-Alone frame, because the later
                // rcBody assignments run only when it is True.
                if(oldFrame.blockFlipx == TrueFalseState.False)
                newFrame.rcBody = new GameRect(0, 0, 0, 0);
                // newFrame.selfRL already holds oldFrame.selfRL from the scalar copy above.
                if (newFrame.selfRL == TrueFalseState.True)
                {
                    // The three O states mirror both throw lists; any other state shares them
                    // unmirrored.
                    if (oldFrame.atkRangeState == AtkRangeState.Obody ||
                        oldFrame.atkRangeState == AtkRangeState.OBodyAndResetOfPos ||
                        oldFrame.atkRangeState == AtkRangeState.OResetOfPos)
                    {
                        for (int i = 0; i < oldFrame.lsThrowData.Count; ++i)
                        {
                            // Each entry is rebuilt through the ThrowData constructor that takes a
                            // ThrowData before its rectangle is moved.
                            ThrowData rg = new ThrowData(oldFrame.lsThrowData[i]);
                            // Mirrors the rectangle about x = 0. LocationX 10 with Width 40
                            // becomes -10 - 40 = -50, so the span 10..50 turns into -50..-10.
                            rg.rc.LocationX = -rg.rc.LocationX - rg.rc.Width;
                            newFrame.lsThrowData.Add(rg);
                        }

                        for (int i = 0; i < oldFrame.lsThrowLinkPos.Count; ++i)
                        {
                            ThrowData rg = new ThrowData(oldFrame.lsThrowLinkPos[i]);
                            rg.rc.LocationX = -rg.rc.LocationX - rg.rc.Width;
                            newFrame.lsThrowLinkPos.Add(rg);
                        }
                    }
                    else
                    {
                        newFrame.lsThrowData = oldFrame.lsThrowData;
                        newFrame.lsThrowLinkPos = oldFrame.lsThrowLinkPos;  
                    }

                    // The three H states mirror the hit boxes and, when blockFlipx is True, rcBody
                    // as well. Other states share the hit boxes as they are.
                    if (oldFrame.atkRangeState == AtkRangeState.Hero ||
                        oldFrame.atkRangeState == AtkRangeState.HeroAndResetOfPos ||
                        oldFrame.atkRangeState == AtkRangeState.HResetOfPos)
                    {
                        for (int i = 0; i < oldFrame.lsRcHitBody.Count; ++i)
                        {
                            GameRect rc = new GameRect(oldFrame.lsRcHitBody[i]);
                            rc.LocationX = -rc.LocationX - rc.Width;
                            newFrame.lsRcHitBody.Add(rc);
                        }
                        if(oldFrame.blockFlipx == TrueFalseState.True)
                        {
                            newFrame.rcBody = oldFrame.rcBody;
                            // Applies the same mirroring formula as the lists to the rcBody taken
                            // from oldFrame.
                            newFrame.rcBody.LocationX = -newFrame.rcBody.Width - newFrame.rcBody.LocationX;
                        }
                    }
                    else
                    {
                        if (oldFrame.blockFlipx == TrueFalseState.True)
                            newFrame.rcBody = oldFrame.rcBody;
                        newFrame.lsRcHitBody = oldFrame.lsRcHitBody;
                    }

                }
                else
                {
                    // Unless selfRL is True, nothing is mirrored and all three lists are shared
                    // with oldFrame.
                    newFrame.lsThrowData = oldFrame.lsThrowData;
                    newFrame.lsThrowLinkPos = oldFrame.lsThrowLinkPos;
                    newFrame.lsRcHitBody = oldFrame.lsRcHitBody;
                    if (oldFrame.blockFlipx == TrueFalseState.True)
                        newFrame.rcBody = oldFrame.rcBody;

                }
            }

            // These are shared by reference in every case, including a null dicUtkPos on a frame
            // decoded without XYZ2.
            newFrame.lsArgsX = oldFrame.lsArgsX;
            newFrame.lsArgsY = oldFrame.lsArgsY;
            newFrame.dicUtkPos = oldFrame.dicUtkPos;
            newFrame.lsFpsChange = oldFrame.lsFpsChange;
            newFrame.lsArgsCbk = oldFrame.lsArgsCbk;
            newFrame.lsArgsEcbk = oldFrame.lsArgsEcbk;

        }

        /// <summary>
        /// Fills newFrame from one frame's JSON object. Most optional keys are read only when
        /// LitJsonHelper.GetJsonLenthErro(frameData, key) returns false, and a fixed default is
        /// stored otherwise. Number and enum values are parsed from the node's text with
        /// ProtoConvert.ToInt. Rectangle strings hold four '|'-separated integers, and throw
        /// rectangles are grouped by the index in their key.
        /// </summary>
        public static void DecodeJsonData(GameObjFrameData newFrame, LitJson.JsonData frameData)
        {
            
            newFrame.sBeing = frameData["B"].ToString();
            newFrame.sFall = frameData["F"].ToString();
            newFrame.goon = ProtoConvert.ToInt(frameData["N"].ToString());
            newFrame.atkFeature = ProtoConvert.ToInt(frameData["A"].ToString());

            newFrame.exHard = ProtoConvert.ToInt(frameData["H"].ToString());
            // Every decoded frame gets 0 here, whatever the input holds.
            newFrame.exHitHard = 0;
            newFrame.defHit = 0;
            // The enum cast of ProtoConvert.ToInt's result does not check that the number is a
            // defined member, so an out-of-range code is stored as it is.
            if (!LitJsonHelper.GetJsonLenthErro(frameData, "P"))
                newFrame.depthUp = (TrueFalseState)ProtoConvert.ToInt(frameData["P"].ToString());
            else
                newFrame.depthUp = TrueFalseState.Unknown;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "R"))
                newFrame.atkFlr = (TrueFalseState)ProtoConvert.ToInt(frameData["R"].ToString());
            else
                newFrame.atkFlr = TrueFalseState.Unknown;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "G"))
                newFrame.ground = ProtoConvert.ToInt(frameData["G"].ToString());
            else
                newFrame.ground = 0;

            if (LitJsonHelper.GetJsonLenthErro(frameData, "O"))
                newFrame.sHitGo = frameData["O"].ToString();
            else
                newFrame.sHitGo = "";

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "C"))
                newFrame.hitPosState = (HitPosState)ProtoConvert.ToInt(frameData["C"].ToString());
            else
                newFrame.hitPosState = HitPosState.Default;


            if (!LitJsonHelper.GetJsonLenthErro(frameData, "J"))
                newFrame.hitState = (HitState)ProtoConvert.ToInt(frameData["J"].ToString());
            else
                newFrame.hitState = HitState.Default;


            if (LitJsonHelper.GetJsonLenthErro(frameData, "D"))
                newFrame.sHitShake = frameData["D"].ToString();
            else
                newFrame.sHitShake = "";

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "Q"))
                newFrame.hitX = ProtoConvert.ToInt(frameData["Q"].ToString());
            else
                newFrame.hitX = 0;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "T"))
                newFrame.hitY = ProtoConvert.ToInt(frameData["T"].ToString());
            else
                newFrame.hitY = 0;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "I"))
                newFrame.hitStopFrame = ProtoConvert.ToInt(frameData["I"].ToString());
            else
                newFrame.hitStopFrame = 0;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "K"))
                newFrame.atkDistance = ProtoConvert.ToInt(frameData["K"].ToString());
            else
                newFrame.atkDistance = 0;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "E"))
                newFrame.wallReverse = (ReverseWallState)ProtoConvert.ToInt(frameData["E"].ToString());
            else
                newFrame.wallReverse = ReverseWallState.Unknown;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "S"))
                newFrame.blockFlipx = (TrueFalseState)ProtoConvert.ToInt(frameData["S"].ToString());
            else
                newFrame.blockFlipx = TrueFalseState.Unknown;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "L"))
                newFrame.flipXState = (TrueFalseState)ProtoConvert.ToInt(frameData["L"].ToString());
            else
                newFrame.flipXState = TrueFalseState.Unknown;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "M"))
                newFrame.selfRL = (TrueFalseState)ProtoConvert.ToInt(frameData["M"].ToString());
            else
                newFrame.selfRL = TrueFalseState.Unknown;


            if (!LitJsonHelper.GetJsonLenthErro(frameData, "U"))
                newFrame.utkPosState = (UTKPosState)ProtoConvert.ToInt(frameData["U"].ToString());
            else
                newFrame.utkPosState = UTKPosState.Default;


            if (!LitJsonHelper.GetJsonLenthErro(frameData, "V"))
                newFrame.utkActive = (TrueFalseState)ProtoConvert.ToInt(frameData["V"].ToString());
            else
                newFrame.utkActive = TrueFalseState.Unknown;


            if (!LitJsonHelper.GetJsonLenthErro(frameData, "X"))
                newFrame.utkIndex = ProtoConvert.ToInt(frameData["X"].ToString());
            else
                newFrame.utkIndex = 0;

            if (LitJsonHelper.GetJsonLenthErro(frameData, "Y"))
                newFrame.sShake = frameData["Y"].ToString();
            else
                newFrame.sShake = "";

            // Because of the Obody default, a frame without Z gets its throw rectangles mirrored
            // when the frame copy runs with selfRL True.
            if (!LitJsonHelper.GetJsonLenthErro(frameData, "Z"))
                newFrame.atkRangeState = (AtkRangeState)ProtoConvert.ToInt(frameData["Z"].ToString());
            else
                newFrame.atkRangeState = AtkRangeState.Obody;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "1"))
                newFrame.state = (RoleState)ProtoConvert.ToInt(frameData["1"].ToString());
            else
                newFrame.state = RoleState.Standing;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "2"))
                newFrame.bodyState = (BodyState)ProtoConvert.ToInt(frameData["2"].ToString());
            else
                newFrame.bodyState = BodyState.Standing;


            if (!LitJsonHelper.GetJsonLenthErro(frameData, "3"))
                newFrame.bodyX = ProtoConvert.ToInt(frameData["3"].ToString());
            else
                newFrame.bodyX = 0;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "4"))
                newFrame.bodyY = ProtoConvert.ToInt(frameData["4"].ToString());
            else
                newFrame.bodyY = 0;

            if (LitJsonHelper.GetJsonLenthErro(frameData, "5"))
                newFrame.moveTypeX = frameData["5"].ToString();
            else
                newFrame.moveTypeX = "";

            if (LitJsonHelper.GetJsonLenthErro(frameData, "6"))
                newFrame.moveTypeXArgs = frameData["6"].ToString();
            else
                newFrame.moveTypeXArgs = "";

            if (LitJsonHelper.GetJsonLenthErro(frameData, "7"))
                newFrame.moveTypeY = frameData["7"].ToString();
            else
                newFrame.moveTypeY = "";

            if (LitJsonHelper.GetJsonLenthErro(frameData, "8"))
                newFrame.moveTypeYArgs = frameData["8"].ToString();
            else
                newFrame.moveTypeYArgs = "";

            if (LitJsonHelper.GetJsonLenthErro(frameData, "9"))
                newFrame.fpsChangeArgs = frameData["9"].ToString();
            else
                newFrame.fpsChangeArgs = "";



            if (LitJsonHelper.GetJsonLenthErro(frameData, "a"))
                newFrame.callBackName = frameData["a"].ToString();
            else
                newFrame.callBackName = "";

            if (LitJsonHelper.GetJsonLenthErro(frameData, "b"))
                newFrame.callBackArgs = frameData["b"].ToString();
            else
                newFrame.callBackArgs = "";


            if (LitJsonHelper.GetJsonLenthErro(frameData, "c"))
                newFrame.enemycallBackName = frameData["c"].ToString();
            else
                newFrame.enemycallBackName = "";

            if (LitJsonHelper.GetJsonLenthErro(frameData, "d"))
                newFrame.enemycallBackArgs = frameData["d"].ToString();
            else
                newFrame.enemycallBackArgs = "";

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "e"))
            {
                // Only the exact value 1 sets the flag.
                if (ProtoConvert.ToInt(frameData["e"].ToString()) == 1)
                    newFrame.bClearKey = true;
                else
                    newFrame.bClearKey = false;
            }
            else
                newFrame.bClearKey = false;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "Hittablebox"))
            {
                // Only element 0 of Hittablebox is used; any further entries are ignored.
                int idx = 0;
                string strRc = frameData["Hittablebox"][idx].ToString();
                // The four parts a|b|c|d give GameRect(a, -d, c - a, d - b), so "10|20|50|80"
                // yields (10, -80, 40, 60). A string with fewer than four parts makes the Split
                // index throw IndexOutOfRangeException.
                newFrame.rcBody = new GameRect(ProtoConvert.ToInt(strRc.Split('|')[0]),
                                                -ProtoConvert.ToInt(strRc.Split('|')[3]),
                                                ProtoConvert.ToInt(strRc.Split('|')[2]) - ProtoConvert.ToInt(strRc.Split('|')[0]),
                                                ProtoConvert.ToInt(strRc.Split('|')[3]) - ProtoConvert.ToInt(strRc.Split('|')[1]));
            }
            else
                newFrame.rcBody = new GameRect(0, 0, 0, 0);


            if (!LitJsonHelper.GetJsonLenthErro(frameData, "Throwcollid"))
            {
                int nCurThrowIdx = 0;
                string strRc;
                newFrame.lsThrowData = new List<ThrowData>();
                newFrame.lsThrowLinkPos = new List<ThrowData>();
                // Keys "0" to MAX_THROW_INDEX - 1 are tried in order, so a higher numeric key is
                // never read and lsThrowData ends up grouped by key index.
                for (int iThrow = 0; iThrow < AppConst.MAX_THROW_INDEX; ++iThrow)
                {
                    string strThrow = iThrow + "";
                    if (frameData["Throwcollid"].ContainsKey(strThrow))
                    {
                        nCurThrowIdx = 0;
                        // Reads entries until the index reaches the array's Count; an empty array
                        // adds nothing.
                        while (true)
                        {
                            if (frameData["Throwcollid"][strThrow].Count > nCurThrowIdx)
                            {
                                strRc = frameData["Throwcollid"][strThrow][nCurThrowIdx].ToString();
                                // Unlike rcBody, the second part is not negated, so "10|20|50|80"
                                // gives (10, 20, 40, 60).
                                GameRect rc = new GameRect(ProtoConvert.ToInt(strRc.Split('|')[0]),
                                                                ProtoConvert.ToInt(strRc.Split('|')[1]),
                                                                ProtoConvert.ToInt(strRc.Split('|')[2]) - ProtoConvert.ToInt(strRc.Split('|')[0]),
                                                                ProtoConvert.ToInt(strRc.Split('|')[3]) - ProtoConvert.ToInt(strRc.Split('|')[1]));
                                // The ThrowData records iThrow, the number from the key, next to
                                // the rectangle.
                                ThrowData data = new ThrowData(iThrow, rc);
                                newFrame.lsThrowData.Add(data);
                                ++nCurThrowIdx;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }

                for (int iThrow = 0; iThrow < AppConst.MAX_THROW_INDEX; ++iThrow)
                {
                    // A second pass over keys "L0", "L1" and so on fills lsThrowLinkPos. It uses
                    // the same parsing and stores the index without its L prefix.
                    string strThrow = "L" + iThrow;
                    if (frameData["Throwcollid"].ContainsKey(strThrow))
                    {
                        nCurThrowIdx = 0;
                        while (true)
                        {
                            if (frameData["Throwcollid"][strThrow].Count > nCurThrowIdx)
                            {
                                strRc = frameData["Throwcollid"][strThrow][nCurThrowIdx].ToString();
                                GameRect rc = new GameRect(ProtoConvert.ToInt(strRc.Split('|')[0]),
                                                            ProtoConvert.ToInt(strRc.Split('|')[1]),
                                                            ProtoConvert.ToInt(strRc.Split('|')[2]) - ProtoConvert.ToInt(strRc.Split('|')[0]),
                                                            ProtoConvert.ToInt(strRc.Split('|')[3]) - ProtoConvert.ToInt(strRc.Split('|')[1]));
                                ThrowData data = new ThrowData(iThrow, rc);
                                newFrame.lsThrowLinkPos.Add(data);
                                ++nCurThrowIdx;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Without Throwcollid, both throw lists are empty rather than null.
                newFrame.lsThrowData = new List<ThrowData>(0);
                newFrame.lsThrowLinkPos = new List<ThrowData>(0);
            }


            // Every Hitablebox entry is parsed with the same a|b|c|d layout as the throw
            // rectangles.
            if (!LitJsonHelper.GetJsonLenthErro(frameData, "Hitablebox"))
            {
                string strRc;
                newFrame.lsRcHitBody = new List<GameRect>();
                for(int iRc = 0;iRc<frameData["Hitablebox"].Count;++iRc)
                {
                    strRc = frameData["Hitablebox"][iRc].ToString();
                    GameRect rc = new GameRect(ProtoConvert.ToInt(strRc.Split('|')[0]),
                                                    ProtoConvert.ToInt(strRc.Split('|')[1]),
                                                    ProtoConvert.ToInt(strRc.Split('|')[2]) - ProtoConvert.ToInt(strRc.Split('|')[0]),
                                                    ProtoConvert.ToInt(strRc.Split('|')[3]) - ProtoConvert.ToInt(strRc.Split('|')[1]));
                    newFrame.lsRcHitBody.Add(rc);
                }
            }

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "XYZ"))
            {
                // Stores X, Z and negated Y, so X 5, Y 7 and Z 3 give GamePos(5, 3, -7).
                newFrame.ptUtk = new GamePos(ProtoConvert.ToInt(frameData["XYZ"]["X"].ToString()),
                                                ProtoConvert.ToInt(frameData["XYZ"]["Z"].ToString()),
                                                -ProtoConvert.ToInt(frameData["XYZ"]["Y"].ToString()));
            }
            else
                newFrame.ptUtk = new GamePos(0,0,0);

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "uangle"))
            {
                // These use LitJson's explicit int conversion of the JsonData node instead of
                // parsing its text through ProtoConvert.
                newFrame.utkRotationZ = (int)(frameData["uangle"]["angleX"]);
                newFrame.utkRotationY = (int)(frameData["uangle"]["angleY"]);
            }
            else
            {
                newFrame.utkRotationZ = 0;
                newFrame.utkRotationY = 0;
            }

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "uflipx"))
                newFrame.utkFlipX = ProtoConvert.ToInt(frameData["uflipx"].ToString());
            else
                newFrame.utkFlipX = 0;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "uscale"))
                newFrame.utkScale = ProtoConvert.ToInt(frameData["uscale"].ToString());
            else
                newFrame.utkScale = 100;

            if (!LitJsonHelper.GetJsonLenthErro(frameData, "XYZ2"))
            {
                LitJson.JsonData XYZinfo;
                // Each of the six named positions is checked on its own. The dictionary is created
                // the first time one is found, and an existing dictionary on newFrame is reused,
                // with only the found entries written.
                if (!LitJsonHelper.GetJsonLenthErro(frameData, "XYZ2", "back"))
                {
                    if (newFrame.dicUtkPos == null)
                        newFrame.dicUtkPos = new Dictionary<int, GamePos>();

                    XYZinfo = frameData["XYZ2"]["back"];
                    newFrame.dicUtkPos[0] = new GamePos(ProtoConvert.ToInt(XYZinfo["X"].ToString()),
                                                ProtoConvert.ToInt(XYZinfo["Z"].ToString()),
                                                -ProtoConvert.ToInt(XYZinfo["Y"].ToString()));
                }
                if (!LitJsonHelper.GetJsonLenthErro(frameData, "XYZ2", "fore"))
                {
                    if (newFrame.dicUtkPos == null)
                        newFrame.dicUtkPos = new Dictionary<int, GamePos>();

                    XYZinfo = frameData["XYZ2"]["fore"];
                    newFrame.dicUtkPos[1] = new GamePos(ProtoConvert.ToInt(XYZinfo["X"].ToString()),
                                                ProtoConvert.ToInt(XYZinfo["Z"].ToString()),
                                                -ProtoConvert.ToInt(XYZinfo["Y"].ToString()));
                }
                if (!LitJsonHelper.GetJsonLenthErro(frameData, "XYZ2", "front"))
                {
                    if (newFrame.dicUtkPos == null)
                        newFrame.dicUtkPos = new Dictionary<int, GamePos>();

                    XYZinfo = frameData["XYZ2"]["front"];
                    // front is stored under 3 and cast under 2, so the key numbers do not follow
                    // the order of the checks.
                    newFrame.dicUtkPos[3] = new GamePos(ProtoConvert.ToInt(XYZinfo["X"].ToString()),
                                                ProtoConvert.ToInt(XYZinfo["Z"].ToString()),
                                                -ProtoConvert.ToInt(XYZinfo["Y"].ToString()));
                }
                if (!LitJsonHelper.GetJsonLenthErro(frameData, "XYZ2", "cast"))
                {
                    if (newFrame.dicUtkPos == null)
                        newFrame.dicUtkPos = new Dictionary<int, GamePos>();

                    XYZinfo = frameData["XYZ2"]["cast"];
                    newFrame.dicUtkPos[2] = new GamePos(ProtoConvert.ToInt(XYZinfo["X"].ToString()),
                                                ProtoConvert.ToInt(XYZinfo["Z"].ToString()),
                                                -ProtoConvert.ToInt(XYZinfo["Y"].ToString()));
                }
                if (!LitJsonHelper.GetJsonLenthErro(frameData, "XYZ2", "upper"))
                {
                    if (newFrame.dicUtkPos == null)
                        newFrame.dicUtkPos = new Dictionary<int, GamePos>();

                    XYZinfo = frameData["XYZ2"]["upper"];
                    newFrame.dicUtkPos[4] = new GamePos(ProtoConvert.ToInt(XYZinfo["X"].ToString()),
                                                ProtoConvert.ToInt(XYZinfo["Z"].ToString()),
                                                -ProtoConvert.ToInt(XYZinfo["Y"].ToString()));
                }
                if (!LitJsonHelper.GetJsonLenthErro(frameData, "XYZ2", "head"))
                {
                    if (newFrame.dicUtkPos == null)
                        newFrame.dicUtkPos = new Dictionary<int, GamePos>();

                    XYZinfo = frameData["XYZ2"]["head"];
                    newFrame.dicUtkPos[5] = new GamePos(ProtoConvert.ToInt(XYZinfo["X"].ToString()),
                                                ProtoConvert.ToInt(XYZinfo["Z"].ToString()),
                                                -ProtoConvert.ToInt(XYZinfo["Y"].ToString()));
                }

            }
            else
                newFrame.dicUtkPos = null;

            // Every decode replaces these with new empty lists, dropping anything a reused
            // newFrame held.
            newFrame.lsArgsX = new List<string>();
            newFrame.lsArgsY = new List<string>();

            newFrame.lsFpsChange = new List<int>();

            newFrame.lsArgsCbk = new List<string>();
            newFrame.lsArgsEcbk = new List<string>();
        }
    }
}
