/*
 * Holds per-frame data for animated game objects and fills it from LitJson objects that use short
 * keys. GameObjFrameData starts most fields at a sentinel (Fps.DFT_INT_VALUE, Fps.DFT_INT_VALUE1,
 * Fps.DFT_STRING_VALUE, an UnDefine enum member, Zero, -1 or null). The JsonData overload of
 * DecodeJsonData writes only the fields whose keys are present. The other overload copies one
 * frame into another, skipping most source fields still at their sentinel so the target keeps its
 * own values there. AniInfo stores decoded frames by index and hands back a shared empty frame for
 * indexes it lacks.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Each instance is one frame's settings; for most fields a value equal to its initializer
    /// means "not set here", which the merge overload of DecodeJsonData relies on.
    /// </summary>
    public class GameObjFrameData: ICloneable
    {
        /// <summary>
        /// Set from "clrK" (1 gives true, any other int false) and copied by the merge even when
        /// false.
        /// </summary>
        public  bool bClearKey = false;
        /// <summary>
        /// Zero counts as unset in the merge, so a frame whose real body rect equals GameRect.Zero
        /// never overrides the target's rect.
        /// </summary>
        public GameRect rcBody = GameRect.Zero;
        /// <summary>
        /// Null until a "thr" key is decoded; the merge copies this reference unconditionally, so a
        /// source frame with no throws replaces the target's list with null.
        /// </summary>
        public List<ThrowData> lsThrowData;
        /// <summary>
        /// Filled from "lp" entries, each built with the break and into flags true and the back
        /// flag false.
        /// </summary>
        public List<ThrowData> lsThrowLinkPos;
        /// <summary>
        /// Built from the flat "hitRect" number list, four numbers per rect.
        /// </summary>
        public List<GameRect> lsRcHitBody;
        /// <summary>
        /// Read from "utkPt" as "x,y" with z fixed at 0; Zero counts as unset in the merge.
        /// </summary>
        public GamePos ptUtk = GamePos.Zero;
        /// <summary>
        /// These four ints use Fps.DFT_INT_VALUE as their unset marker in the merge.
        /// </summary>
        public int utkRotationZ = Fps.DFT_INT_VALUE;
        public int utkRotationY = Fps.DFT_INT_VALUE;
        public int utkFlipX = Fps.DFT_INT_VALUE;
        public int utkScale = Fps.DFT_INT_VALUE;
        /// <summary>
        /// When "UtkPos" is decoded, keys 1 to 4 always exist, holding GamePos.Zero unless the
        /// string overrides them.
        /// </summary>
        public Dictionary<int, GamePos> dicUtkPos;
        /// <summary>
        /// Split from moveTypeXArgs; left untouched when those args are empty or
        /// Fps.DFT_STRING_VALUE.
        /// </summary>
        public List<string> lsArgsX;
        public List<string> lsArgsY;
        /// <summary>
        /// Integers parsed from fpsChangeArgs, with empty entries dropped.
        /// </summary>
        public List<int> lsFpsChange;
        /// <summary>
        /// Split from callBackArgs; lsArgsEcbk is split from enemycallBackArgs in the same way.
        /// </summary>
        public List<string> lsArgsCbk;
        public List<string> lsArgsEcbk;

        /// <summary>
        /// Filled from the string key "being"; sFall comes from "fall".
        /// </summary>
        public string sBeing { get; set; } = Fps.DFT_STRING_VALUE;
        public string sFall { get; set; } = Fps.DFT_STRING_VALUE;
        public int goon { get; set; } = Fps.DFT_INT_VALUE;
        public int atkFeature { get; set; } = Fps.DFT_INT_VALUE;
        /// <summary>
        /// exHard, exHitHard and ground start at Fps.DFT_INT_VALUE1 rather than Fps.DFT_INT_VALUE,
        /// and the merge compares each against that same constant.
        /// </summary>
        public int exHard { get; set; } = Fps.DFT_INT_VALUE1;
        public int exHitHard { get; set; } = Fps.DFT_INT_VALUE1;
        public int defHit { get; set; } = Fps.DFT_INT_VALUE;
        public TrueFalseState depthUp { get; set; } = TrueFalseState.UnDefine;
        public TrueFalseState atkFlr { get; set; } = TrueFalseState.UnDefine;
        public int ground { get; set; } = Fps.DFT_INT_VALUE1;
        public string sHitGo { get; set; } = Fps.DFT_STRING_VALUE;
        public HitPosState hitPosState { get; set; } = HitPosState.UnDefine;
        public HitState hitState { get; set; } = HitState.UnDefine;
        public string sHitShake { get; set; } = Fps.DFT_STRING_VALUE;
        /// <summary>
        /// hitX and hitY come from "vx" and "vy" nested inside "hitVec", not from the top-level
        /// keys that feed bodyX and bodyY.
        /// </summary>
        public int hitX { get; set; } = Fps.DFT_INT_VALUE;
        public int hitY { get; set; } = Fps.DFT_INT_VALUE;
        public int hitStopFrame { get; set; } = Fps.DFT_INT_VALUE;
        /// <summary>
        /// -1 is the unset marker the merge checks for; "AtkDst" can overwrite it with any int.
        /// </summary>
        public int atkDistance { get; set; } = -1;
        public ReverseWallState wallReverse { get; set; } = ReverseWallState.UnDefine;
        /// <summary>
        /// Has no initializer, so a new instance holds the enum's zero-valued member; the merge
        /// copies it whenever it differs from UnDefine.
        /// </summary>
        public TrueFalseState blockFlipx { get; set; }
        public TrueFalseState flipXState { get; set; } = TrueFalseState.UnDefine;
        public TrueFalseState selfRL { get; set; } = TrueFalseState.UnDefine;
        public UTKPosState utkPosState { get; set; } = UTKPosState.UnDefine;
        public TrueFalseState utkActive { get; set; } = TrueFalseState.UnDefine;
        public int utkIndex { get; set; } = Fps.DFT_INT_VALUE;
        /// <summary>
        /// Starts empty rather than at Fps.DFT_STRING_VALUE, and the merge copies it
        /// unconditionally.
        /// </summary>
        public string sShake { get; set; } = "";
        public AtkRangeState atkRangeState { get; set; } = AtkRangeState.UnDefine;
        public RoleState state { get; set; } = RoleState.UnDefine;
        public BodyState bodyState { get; set; } = BodyState.UnDefine;
        /// <summary>
        /// bodyX and bodyY come from top-level "vx" and "vy" and are always copied by the merge, so
        /// zero in the source overwrites the target.
        /// </summary>
        public int bodyX { get; set; } = 0;
        public int bodyY { get; set; } = 0;
        /// <summary>
        /// The move and callback names and raw argument strings below are always copied by the
        /// merge, even when empty.
        /// </summary>
        public string moveTypeX { get; set; } = "";
        public string moveTypeXArgs { get; set; } = "";
        public string moveTypeY { get; set; } = "";
        public string moveTypeYArgs { get; set; } = "";
        /// <summary>
        /// Raw text of the "fps" key, kept alongside the parsed lsFpsChange.
        /// </summary>
        public string fpsChangeArgs { get; set; } = "";
        public string callBackName { get; set; } = "";
        public string callBackArgs { get; set; } = "";
        public string enemycallBackName { get; set; } = "";
        public string enemycallBackArgs { get; set; } = "";

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares every list and the dictionary
        /// with this instance; changing one list changes both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Merges frameData into objData. Most fields are copied only when frameData's value
        /// differs from that field's sentinel, so objData keeps its value wherever frameData left a
        /// field unset. The hit fields sHitShake, hitPosState, hitStopFrame, hitX and hitY are
        /// copied only inside the hitState check. bClearKey, sShake, the throw lists, bodyX, bodyY,
        /// the move and callback strings and their argument lists are copied unconditionally. Lists
        /// and the dictionary are assigned by reference, not duplicated, so both frames then share
        /// them.
        /// </summary>
        public static void DecodeJsonData(GameObjFrameData objData, GameObjFrameData frameData)
        {
            if (frameData.sBeing != Fps.DFT_STRING_VALUE)
            {
                objData.sBeing = frameData.sBeing;
            }
            if (frameData.sFall != Fps.DFT_STRING_VALUE)
            {
                objData.sFall = frameData.sFall;
            }
            if (frameData.defHit != Fps.DFT_INT_VALUE)
            {
                objData.defHit = frameData.defHit;
            }
            if (frameData.atkFeature != Fps.DFT_INT_VALUE)
            {
                objData.atkFeature = frameData.atkFeature;
            }
            if (frameData.exHard != Fps.DFT_INT_VALUE1)
            {
                objData.exHard = frameData.exHard;
            }
            if (frameData.exHitHard != Fps.DFT_INT_VALUE1)
            {
                objData.exHitHard = frameData.exHitHard;
            }
            if (frameData.ground != Fps.DFT_INT_VALUE1)
            {
                objData.ground = frameData.ground;
            }
            if (frameData.goon != Fps.DFT_INT_VALUE)
            {
                objData.goon = frameData.goon;
            }
            if (frameData.sHitGo != Fps.DFT_STRING_VALUE)
            {
                objData.sHitGo = frameData.sHitGo;
            }
            // Uses GameRect's equals method rather than !=, comparing against Zero as the unset
            // value.
            if (!frameData.rcBody.equals(GameRect.Zero))
            {
                objData.rcBody = frameData.rcBody;
            }
            if (frameData.atkDistance != -1)
            {
                objData.atkDistance = frameData.atkDistance;
            }
            if (frameData.flipXState != TrueFalseState.UnDefine)
            {
                objData.flipXState = frameData.flipXState;
            }
            if (frameData.selfRL != TrueFalseState.UnDefine)
            {
                objData.selfRL = frameData.selfRL;
            }
            if (frameData.utkActive != TrueFalseState.UnDefine)
            {
                objData.utkActive = frameData.utkActive;
            }
            if (frameData.wallReverse != ReverseWallState.UnDefine)
            {
                objData.wallReverse = frameData.wallReverse;
            }
            if(frameData.blockFlipx != TrueFalseState.UnDefine)
            {
                objData.blockFlipx = frameData.blockFlipx;
            }
            if(frameData.depthUp != TrueFalseState.UnDefine)
            {
                objData.depthUp = frameData.depthUp;
            }
            if(frameData.atkFlr != TrueFalseState.UnDefine)
            {
                objData.atkFlr = frameData.atkFlr;
            }
            if (frameData.atkFlr != TrueFalseState.UnDefine)
            {
                objData.atkFlr = frameData.atkFlr;
            }
            // Example: a source frame with hitState UnDefine but hitX 5 leaves objData.hitX
            // unchanged, because the hit sub-fields are read only when hitState is set.
            if (frameData.hitState != HitState.UnDefine)
            {
                objData.hitState = frameData.hitState;
                if (frameData.sHitShake != Fps.DFT_STRING_VALUE)
                {
                    objData.sHitShake = frameData.sHitShake;
                }
                if (frameData.hitPosState != HitPosState.UnDefine)
                {
                    objData.hitPosState = frameData.hitPosState;
                }
                if (frameData.hitStopFrame != Fps.DFT_INT_VALUE)
                {
                    objData.hitStopFrame = frameData.hitStopFrame;
                }
                if (frameData.hitX != Fps.DFT_INT_VALUE)
                {
                    objData.hitX = frameData.hitX;
                }
                if (frameData.hitY != Fps.DFT_INT_VALUE)
                {
                    objData.hitY = frameData.hitY;
                }
            }
            // Null means the source never decoded "hitRect", so the target's list is kept.
            if (frameData.lsRcHitBody != null)
            {
                objData.lsRcHitBody = frameData.lsRcHitBody;
            }
            if (frameData.dicUtkPos != null)
            {
                objData.dicUtkPos = frameData.dicUtkPos;
            }
            if (frameData.utkRotationZ != Fps.DFT_INT_VALUE)
            {
                objData.utkRotationZ = frameData.utkRotationZ;
            }
            if (frameData.utkRotationY != Fps.DFT_INT_VALUE)
            {
                objData.utkRotationY = frameData.utkRotationY;
            }
            if (frameData.utkFlipX != Fps.DFT_INT_VALUE)
            {
                objData.utkFlipX = frameData.utkFlipX;
            }
            if (frameData.utkScale != Fps.DFT_INT_VALUE)
            {
                objData.utkScale = frameData.utkScale;
            }
            if (frameData.utkPosState != UTKPosState.UnDefine)
            {
                objData.utkPosState = frameData.utkPosState;
            }
            if(frameData.utkIndex != Fps.DFT_INT_VALUE)
            {
                objData.utkIndex = frameData.utkIndex;
            }
            // GamePos is compared with != against Zero, so a point at the origin is treated as
            // unset.
            if (frameData.ptUtk != GamePos.Zero)
            {
                objData.ptUtk = frameData.ptUtk;
            }
            // From here the remaining copies mostly ignore sentinels; null lists and empty strings
            // in frameData replace objData's values.
            objData.bClearKey = frameData.bClearKey;
            objData.sShake = frameData.sShake;
            objData.lsThrowData = frameData.lsThrowData;
            objData.lsThrowLinkPos = frameData.lsThrowLinkPos;
            if(frameData.atkRangeState != AtkRangeState.UnDefine){
                objData.atkRangeState = frameData.atkRangeState;
            }
            if(frameData.state != RoleState.UnDefine){
                objData.state = frameData.state;
            }
            if(frameData.bodyState != BodyState.UnDefine){
                objData.bodyState = frameData.bodyState;
            }
            // Unlike the move argument lists below, lsFpsChange is copied only when non-null.
            if(frameData.lsFpsChange != null)
            {
                objData.lsFpsChange = frameData.lsFpsChange;
            }
            // Always copied, so a source frame with no "vx" or "vy" writes its default 0 into the
            // target.
            objData.bodyX = frameData.bodyX;
            objData.bodyY = frameData.bodyY;
            objData.moveTypeX = frameData.moveTypeX;
            objData.moveTypeXArgs = frameData.moveTypeXArgs;
            objData.fpsChangeArgs = frameData.fpsChangeArgs;
            objData.lsArgsX = frameData.lsArgsX;
            objData.moveTypeY = frameData.moveTypeY;
            objData.moveTypeYArgs = frameData.moveTypeYArgs;
            objData.lsArgsY = frameData.lsArgsY;
            objData.callBackName = frameData.callBackName;
            objData.callBackArgs = frameData.callBackArgs;
            objData.enemycallBackName = frameData.enemycallBackName;
            objData.enemycallBackArgs = frameData.enemycallBackArgs;
            objData.lsArgsCbk = frameData.lsArgsCbk;
            objData.lsArgsEcbk = frameData.lsArgsEcbk;
        }
        //JsonData
        public static void DecodeJsonData(GameObjFrameData objData, JsonData frameData)
        {
            // A null JsonData leaves objData untouched. Each key is applied only when present, so
            // fields without a key keep whatever objData already held. Some keys are type-checked
            // with IsString or IsInt. Others are cast straight to int, which relies on LitJson's
            // explicit conversion and fails when the value is not an int.
            if (frameData == null)
                return;
            //被打动作
            if (frameData.Contains("being") && frameData["being"].IsString)
            {
                // ToString on a string-typed JsonData returns the string itself.
                objData.sBeing = frameData["being"].ToString();
            }
            if (frameData.Contains("fall") && frameData["fall"].IsString)
            {
                objData.sFall = frameData["fall"].ToString();
            }
            if (frameData.Contains("gn") && frameData["gn"].IsInt)
            {
                objData.goon = (int)frameData["gn"];
            }
            if (frameData.Contains("defh") && frameData["defh"].IsInt)
            {
                objData.defHit = (int)frameData["defh"];
            }
            if (frameData.Contains("atkF") && frameData["atkF"].IsInt)
            {
                objData.atkFeature = (int)frameData["atkF"];
            }
            if (frameData.Contains("ex") && frameData["ex"].IsInt)
            {
                objData.exHard = (int)frameData["ex"];
            }
            if (frameData.Contains("exhit") && frameData["exhit"].IsInt)
            {
                objData.exHitHard = (int)frameData["exhit"];
            }
            if (frameData.Contains("gnd") && frameData["gnd"].IsInt)
            {
                objData.ground = (int)frameData["gnd"];
            }
            if (frameData.Contains("hitGo") && frameData["hitGo"].IsString)
            {
                objData.sHitGo = frameData["hitGo"].ToString();
            }
            if(frameData.Contains("clrK")){
                // No IsInt check here, so a non-int "clrK" value fails at the cast.
                objData.bClearKey = (int)frameData["clrK"] == 1 ? true : false;
            }
            if (frameData.Contains("bodyRect") && frameData["bodyRect"].IsString)
            {
                // Expects at least four comma-separated integers passed to GameRect in order; for
                // example "0,10,40,80" gives new GameRect(0, 10, 40, 80). Fewer parts or
                // non-numeric text throws.
                var rectParts = frameData["bodyRect"].ToString().Split(',');
                objData.rcBody = new GameRect(int.Parse(rectParts[0]), int.Parse(rectParts[1]), int.Parse(rectParts[2]), int.Parse(rectParts[3]));
            }
            //被打判定
            if (frameData.Contains("hitVec") && frameData["hitVec"].IsObject)
            {
                // hitdata
                if (frameData["hitVec"].Contains("type") && frameData["hitVec"]["type"].IsInt)
                {
                    // The int is cast to HitState with no range check, so an unknown number
                    // becomes an unnamed enum value rather than UnDefine.
                    objData.hitState = (HitState)((int)frameData["hitVec"]["type"]);
                }
                if (frameData["hitVec"].Contains("sk") && frameData["hitVec"]["sk"].IsString)
                {
                    objData.sHitShake = frameData["hitVec"]["sk"].ToString();
                }
                if (frameData["hitVec"].Contains("hitPos") && frameData["hitVec"]["hitPos"].IsInt)
                {
                    objData.hitPosState = (HitPosState)((int)frameData["hitVec"]["hitPos"]);
                }
                if (frameData["hitVec"].Contains("stpFm") && frameData["hitVec"]["stpFm"].IsInt)
                {
                    objData.hitStopFrame = (int)frameData["hitVec"]["stpFm"];
                }
                if (frameData["hitVec"].Contains("vx") && frameData["hitVec"]["vx"].IsInt)
                {
                    objData.hitX = (int)frameData["hitVec"]["vx"];
                }
                if (frameData["hitVec"].Contains("vy") && frameData["hitVec"]["vy"].IsInt)
                {
                    objData.hitY = (int)frameData["hitVec"]["vy"];
                }
            }
            // Replaces any earlier throw list. Each entry must carry int "x", int "y" and string
            // "name". "isb" and "isi" default to true and "isis" to false, and any nonzero int
            // sets them true.
            if (frameData.Contains("thr"))
            {
                objData.lsThrowData = new List<ThrowData>();
                for (int index = 0; index < frameData["thr"].Count; index++)
                {
                    int x = (int)frameData["thr"][index]["x"];
                    int y = (int)frameData["thr"][index]["y"];
                    bool isbreak = true;
                    bool isinto = true;
                    bool isIntoBack = false;
                    string sThr = (string)frameData["thr"][index]["name"];
                    if (frameData["thr"][index].Contains("isb"))
                    {
                        isbreak = (int)frameData["thr"][index]["isb"] == 0 ? false : true;
                    }
                    if (frameData["thr"][index].Contains("isi"))
                    {
                        isinto = (int)frameData["thr"][index]["isi"] == 0 ? false : true;
                    }
                    if (frameData["thr"][index].Contains("isis"))
                    {
                        isIntoBack = (int)frameData["thr"][index]["isis"] == 0 ? false : true;
                    }
                    ThrowData dt = new ThrowData(x, y, sThr, isbreak, isinto, isIntoBack);
                    objData.lsThrowData.Add(dt);
                }
            }
            // Like "thr", but only x, y and name are read; the flags are fixed at true, true,
            // false.
            if (frameData.Contains("lp"))
            {
                objData.lsThrowLinkPos = new List<ThrowData>();
                for (int index = 0; index < frameData["lp"].Count; index++)
                {
                    int x = (int)frameData["lp"][index]["x"];
                    int y = (int)frameData["lp"][index]["y"];
                    string sThr = (string)frameData["lp"][index]["name"];
                    ThrowData dt = new ThrowData(x, y, sThr, true, true, false);
                    objData.lsThrowLinkPos.Add(dt);
                }
            }

            if (frameData.Contains("hitRect") && frameData["hitRect"].IsString)
            {
                objData.lsRcHitBody = new List<GameRect>();
                var rc = frameData["hitRect"].ToString().Split(',');
                // Reads the list in groups of four and drops an incomplete last group. For example
                // "0,0,10,10,5,5,20" has 7 parts: i=0 adds one rect, then at i=4 the check 8 > 7
                // breaks, leaving one rect.
                for (int i = 0; i < rc.Length; i += 4)
                {
                    if (i + 4 > rc.Length)
                        break;
                    objData.lsRcHitBody.Add(new GameRect(int.Parse(rc[i]), int.Parse(rc[i + 1]), int.Parse(rc[i + 2]), int.Parse(rc[i + 3])));
                }
            }
            if (frameData.Contains("AtkDst"))
            {
                objData.atkDistance = (int)frameData["AtkDst"];
            }
            // The TrueFalseState, ReverseWallState and UTKPosState keys below are cast from int
            // without a range check.
            if (frameData.Contains("fx"))
            {
                objData.flipXState = (TrueFalseState)((int)frameData["fx"]);
            }
            if (frameData.Contains("selfRL"))
            {
                objData.selfRL = (TrueFalseState)((int)frameData["selfRL"]);
            }
            if (frameData.Contains("wr"))
            {
                objData.wallReverse = (ReverseWallState)((int)frameData["wr"]);
            }
            if (frameData.Contains("bf"))
            {
                objData.blockFlipx = (TrueFalseState)((int)frameData["bf"]);
            }
            if(frameData.Contains("dpt"))
            {
                objData.depthUp = (TrueFalseState)((int)frameData["dpt"]);
            }
            if(frameData.Contains("atkFlr"))
            {
                objData.atkFlr = (TrueFalseState)((int)frameData["atkFlr"]);
            }
            if (frameData.Contains("utkSt"))
            {
                objData.utkPosState = (UTKPosState)((int)frameData["utkSt"]);
            }
            if (frameData.Contains("utkAct"))
            {
                objData.utkActive = (TrueFalseState)((int)frameData["utkAct"]);
            }
            // Only the first two comma-separated numbers are used; for example "12,-30" gives
            // GamePos(12, -30, 0).
            if (frameData.Contains("utkPt"))
            {
                var pt = frameData["utkPt"].ToString().Split(',');
                objData.ptUtk = new GamePos(int.Parse(pt[0]), int.Parse(pt[1]), 0);
            }
            if (frameData.Contains("utkRt"))
            {
                objData.utkRotationZ = (int)frameData["utkRt"];
            }
            if (frameData.Contains("utkRtY"))
            {
                objData.utkRotationY = (int)frameData["utkRtY"];
            }
            if (frameData.Contains("utkFx"))
            {
                objData.utkFlipX = (int)frameData["utkFx"];
            }
            if (frameData.Contains("utkSc"))
            {
                objData.utkScale = (int)frameData["utkSc"];
            }
            if (frameData.Contains("utkIdx"))
            {
                objData.utkIndex = (int)frameData["utkIdx"];
            }
            // Format is "key,x,y,z" items separated by ';'. For example "2,10,20,0" yields {1:
            // Zero, 2: (10,20,0), 3: Zero, 4: Zero}. Keys outside 1 to 4 are added as extra
            // entries. Every item needs four integers, so an empty item, such as one left by a
            // trailing ';', throws.
            if (frameData.Contains("UtkPos") && frameData["UtkPos"].IsString)
            {
                objData.dicUtkPos = new Dictionary<int, GamePos>();
                for (int i = 0; i < 4; i++)
                {
                    objData.dicUtkPos[i + 1] = GamePos.Zero;
                }
                foreach (var item in frameData["UtkPos"].ToString().Split(';'))
                {
                    var pos = item.Split(',');
                    objData.dicUtkPos[int.Parse(pos[0])] =  new GamePos(int.Parse(pos[1]), int.Parse(pos[2]), int.Parse(pos[3]));
                }
            }
            // Top-level "sk" feeds sShake; the "sk" inside "hitVec" feeds sHitShake instead.
            if (frameData.Contains("sk") && frameData["sk"].IsString)
            {
                objData.sShake = frameData["sk"].ToString();
            }
            if (frameData.Contains("atkRange") && frameData["atkRange"].IsInt)
            {
                objData.atkRangeState = (AtkRangeState)((int)frameData["atkRange"]);
            }
            if (frameData.Contains("status") && frameData["status"].IsInt)
            {
                objData.state = (RoleState)((int)frameData["status"]);
            }
            if (frameData.Contains("bds") && frameData["bds"].IsInt)
            {
                objData.bodyState = (BodyState)((int)frameData["bds"]);
            }
            // Top-level "vx" and "vy" set the body offsets, separate from the "hitVec" values of
            // the same names.
            if (frameData.Contains("vx") && frameData["vx"].IsInt)
            {
                objData.bodyX = (int)frameData["vx"];
            }
            if (frameData.Contains("vy") && frameData["vy"].IsInt)
            {
                objData.bodyY = (int)frameData["vy"];
            }
            // "mX" must contain both "fun" and "args". lsArgsX is rebuilt only for non-empty args
            // other than Fps.DFT_STRING_VALUE, so with empty args a list from an earlier decode
            // into the same object survives. Example: args "1,2,3" gives ["1","2","3"].
            if (frameData.Contains("mX"))
            {
                objData.moveTypeX  = frameData["mX"]["fun"].ToString();
                objData.moveTypeXArgs = frameData["mX"]["args"].ToString();
                if(objData.moveTypeXArgs != "" && objData.moveTypeXArgs != Fps.DFT_STRING_VALUE)
                {
                    objData.lsArgsX = objData.moveTypeXArgs.Split(',').ToList();
                }
            }
            // Same rules as "mX", applied to moveTypeY and lsArgsY.
            if (frameData.Contains("mY"))
            {
                objData.moveTypeY = frameData["mY"]["fun"].ToString();
                objData.moveTypeYArgs = frameData["mY"]["args"].ToString();
                if (objData.moveTypeYArgs != "" && objData.moveTypeYArgs != Fps.DFT_STRING_VALUE)
                {
                    objData.lsArgsY = objData.moveTypeYArgs.Split(',').ToList();
                }
            }
            // The raw text is stored first; non-empty text is parsed as integers with empty
            // entries removed, so "3,,4" gives [3, 4], while any non-numeric entry throws.
            if (frameData.Contains("fps"))
            {
            
                objData.fpsChangeArgs = frameData["fps"].ToString();
                if (objData.fpsChangeArgs != "" && objData.fpsChangeArgs != Fps.DFT_STRING_VALUE)
                {
                    objData.lsFpsChange = objData.fpsChangeArgs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                }
            }
            // "fun" is required. Without "args", callBackArgs is reset to an empty string but
            // lsArgsCbk is left as it was.
            if (frameData.Contains("cbk"))
            {
                objData.callBackName = frameData["cbk"]["fun"].ToString();
                if(frameData["cbk"].Contains("args"))
                {
                    objData.callBackArgs = frameData["cbk"]["args"].ToString();
                    objData.lsArgsCbk = objData.callBackArgs.Split(',').ToList();
                }else{
                    objData.callBackArgs = "";
                }
            }
            // Same handling as "cbk", writing the enemy callback fields.
            if (frameData.Contains("ecbk"))
            {
                objData.enemycallBackName = frameData["ecbk"]["fun"].ToString();
                if (frameData["ecbk"].Contains("args"))
                {
                    objData.enemycallBackArgs = frameData["ecbk"]["args"].ToString();

                    objData.lsArgsEcbk = objData.enemycallBackArgs.Split(',').ToList();
                }else{
                    objData.enemycallBackArgs = "";
                }
            }
        }

        /// <summary>
        /// A single shared instance that getFrameIndex returns for every missing index, so writing
        /// to it changes what all those callers later see.
        /// </summary>
        public static GameObjFrameData emptyFrameData = new GameObjFrameData();
    }

    /// <summary>
    /// A plain data holder with no logic here. sFun starts as "Action", actType as
    /// MechineAct.AllAct and goon as Fps.DFT_INT_VALUE; the lists and dictionary start null.
    /// </summary>
    public class  MeChineStateItem
    {
        public int index { get; set; } = 0;
        public string sFun { get; set; } = "Action";
        public int iFun { get; set; }
        public string sAct { get; set; } = "";
        public List<string> lsCdtFun;
        public List<List<string>> lsCdtArgs;
        public string strKey;
        public List<int> lsKey;
        public List<string> lsAct;
        public int goon { get; set; } = Fps.DFT_INT_VALUE;
        public int energy { get; set; } 
        public int inAir { get; set; } = 0;
        public string sCdtFun { get; set; } = "";
        public string sCdtArgs { get; set; }
        public MechineAct actType { get; set; } = MechineAct.AllAct;
        public Dictionary<string, bool> dicAct;
    }
    //Fps 攻击信息
    public class AniInfo
    {
        /// <summary>
        /// Per-animation summary; the frames are held privately in dicFrameData, and the index
        /// fields start at -1 until assigned elsewhere.
        /// </summary>
        public AtkRangeState atkRangeState { get; set; }
        public int throwAtkStartIndex = -1;
        public int atkStartIndex = -1; //攻击判定开始
        public int atkEndIndex = -1;   //攻击判定结束
        public int combohit = 1; //目前动作是否可以连击
        public bool bAtkAct = false;  //是否直击攻击类型动作
        public bool bThrow = false;  //是否投技类型动作
        public string sThrow;
        public string sAct;
        public int hittype;
        //是否可防御
        public bool bCanDefence = true;
        public int stopTime = 0;
        public int frameCount = 0;
        public List<GameRect> lsAtkRect;
        /// <summary>
        /// Keyed by frame index; frames are reachable only through Add and getFrameIndex.
        /// </summary>
        private Dictionary<int, GameObjFrameData> dicFrameData = new Dictionary<int, GameObjFrameData>();
        public AniInfo()
        {
        }

        /// <summary>
        /// Dictionary.Add throws if this index was already added, so each frame index can be stored
        /// once.
        /// </summary>
        public void Add(int index, GameObjFrameData frameData)
        {
            dicFrameData.Add(index, frameData);
        }

        /// <summary>
        /// Never returns null for an absent index: it falls back to the shared emptyFrameData,
        /// whose fields all still hold their sentinels.
        /// </summary>
        public GameObjFrameData getFrameIndex(int index)
        {
            GameObjFrameData frame = null;
            if (!dicFrameData.TryGetValue(index, out frame))
            {
                frame = GameObjFrameData.emptyFrameData;
            }
            return frame;
        }
    }

}
