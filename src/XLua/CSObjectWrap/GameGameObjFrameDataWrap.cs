/*
 * Exposes GameObjFrameData to Lua through xLua. __Register installs one instance method, a getter
 * and a setter for each of the 56 instance fields, the static DecodeJsonData, a static getter and
 * setter for emptyFrameData, and a constructor. Each instance accessor finds the ObjectTranslator
 * for the Lua state, reads the object from stack slot 1 and any new value from slot 2, and returns
 * how many values it pushed. Every callback turns a C# exception into a Lua error whose message
 * starts with "c# exception:".
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using XLua;
using System.Collections.Generic;
using Game;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    /// <summary>
    /// The class holds only static callbacks and no fields of its own, so nothing is kept between
    /// calls except what the ObjectTranslator holds.
    /// </summary>
    public class GameGameObjFrameDataWrap
    {
        /// <summary>
        /// Installs the bindings into the Lua state L. Instance members go through the object
        /// register block; the static members and the constructor go through the class register
        /// block.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // The translator tied to this Lua state is needed by both register blocks below.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GameObjFrameData);
            // The 1, 56 and 56 passed here match the one method, 56 getters and 56 setters
            // registered below, so keep them in step when fields are added or removed.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 56, 56, -1);

            // Clone is the only instance method; both DecodeJsonData overloads are static and so
            // go to the class table instead.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Clone", _m_Clone);

            // Each name must match the C# field name, because Lua code reads fields by exactly
            // these strings.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sBeing", _g_get_sBeing);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sFall", _g_get_sFall);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "goon", _g_get_goon);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "atkFeature", _g_get_atkFeature);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "exHard", _g_get_exHard);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "exHitHard", _g_get_exHitHard);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "defHit", _g_get_defHit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "depthUp", _g_get_depthUp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "atkFlr", _g_get_atkFlr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ground", _g_get_ground);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sHitGo", _g_get_sHitGo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hitPosState", _g_get_hitPosState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hitState", _g_get_hitState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sHitShake", _g_get_sHitShake);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hitX", _g_get_hitX);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hitY", _g_get_hitY);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "hitStopFrame", _g_get_hitStopFrame);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "atkDistance", _g_get_atkDistance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "wallReverse", _g_get_wallReverse);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "blockFlipx", _g_get_blockFlipx);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "flipXState", _g_get_flipXState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "selfRL", _g_get_selfRL);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "utkPosState", _g_get_utkPosState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "utkActive", _g_get_utkActive);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "utkIndex", _g_get_utkIndex);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sShake", _g_get_sShake);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "atkRangeState", _g_get_atkRangeState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "state", _g_get_state);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bodyState", _g_get_bodyState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bodyX", _g_get_bodyX);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bodyY", _g_get_bodyY);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "moveTypeX", _g_get_moveTypeX);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "moveTypeXArgs", _g_get_moveTypeXArgs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "moveTypeY", _g_get_moveTypeY);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "moveTypeYArgs", _g_get_moveTypeYArgs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fpsChangeArgs", _g_get_fpsChangeArgs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "callBackName", _g_get_callBackName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "callBackArgs", _g_get_callBackArgs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "enemycallBackName", _g_get_enemycallBackName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "enemycallBackArgs", _g_get_enemycallBackArgs);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bClearKey", _g_get_bClearKey);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rcBody", _g_get_rcBody);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsThrowData", _g_get_lsThrowData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsThrowLinkPos", _g_get_lsThrowLinkPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsRcHitBody", _g_get_lsRcHitBody);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ptUtk", _g_get_ptUtk);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "utkRotationZ", _g_get_utkRotationZ);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "utkRotationY", _g_get_utkRotationY);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "utkFlipX", _g_get_utkFlipX);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "utkScale", _g_get_utkScale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dicUtkPos", _g_get_dicUtkPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsArgsX", _g_get_lsArgsX);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsArgsY", _g_get_lsArgsY);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsFpsChange", _g_get_lsFpsChange);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsArgsCbk", _g_get_lsArgsCbk);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsArgsEcbk", _g_get_lsArgsEcbk);

            // Setters use the same names as the getters, so a field read and a field write from
            // Lua address the same member.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "sBeing", _s_set_sBeing);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "sFall", _s_set_sFall);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "goon", _s_set_goon);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "atkFeature", _s_set_atkFeature);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "exHard", _s_set_exHard);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "exHitHard", _s_set_exHitHard);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "defHit", _s_set_defHit);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "depthUp", _s_set_depthUp);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "atkFlr", _s_set_atkFlr);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ground", _s_set_ground);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "sHitGo", _s_set_sHitGo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hitPosState", _s_set_hitPosState);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hitState", _s_set_hitState);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "sHitShake", _s_set_sHitShake);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hitX", _s_set_hitX);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hitY", _s_set_hitY);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "hitStopFrame", _s_set_hitStopFrame);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "atkDistance", _s_set_atkDistance);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "wallReverse", _s_set_wallReverse);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "blockFlipx", _s_set_blockFlipx);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "flipXState", _s_set_flipXState);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "selfRL", _s_set_selfRL);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "utkPosState", _s_set_utkPosState);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "utkActive", _s_set_utkActive);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "utkIndex", _s_set_utkIndex);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "sShake", _s_set_sShake);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "atkRangeState", _s_set_atkRangeState);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "state", _s_set_state);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bodyState", _s_set_bodyState);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bodyX", _s_set_bodyX);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bodyY", _s_set_bodyY);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "moveTypeX", _s_set_moveTypeX);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "moveTypeXArgs", _s_set_moveTypeXArgs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "moveTypeY", _s_set_moveTypeY);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "moveTypeYArgs", _s_set_moveTypeYArgs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fpsChangeArgs", _s_set_fpsChangeArgs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "callBackName", _s_set_callBackName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "callBackArgs", _s_set_callBackArgs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "enemycallBackName", _s_set_enemycallBackName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "enemycallBackArgs", _s_set_enemycallBackArgs);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bClearKey", _s_set_bClearKey);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rcBody", _s_set_rcBody);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsThrowData", _s_set_lsThrowData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsThrowLinkPos", _s_set_lsThrowLinkPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsRcHitBody", _s_set_lsRcHitBody);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ptUtk", _s_set_ptUtk);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "utkRotationZ", _s_set_utkRotationZ);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "utkRotationY", _s_set_utkRotationY);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "utkFlipX", _s_set_utkFlipX);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "utkScale", _s_set_utkScale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dicUtkPos", _s_set_dicUtkPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsArgsX", _s_set_lsArgsX);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsArgsY", _s_set_lsArgsY);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsFpsChange", _s_set_lsFpsChange);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsArgsCbk", _s_set_lsArgsCbk);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsArgsEcbk", _s_set_lsArgsEcbk);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class table gets __CreateInstance as its constructor; the trailing 1, 1 match
            // the single static getter and setter for emptyFrameData.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 1, 1);
            // Both DecodeJsonData overloads share one Lua entry, which chooses between them by
            // argument type.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DecodeJsonData", _m_DecodeJsonData_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "emptyFrameData", _g_get_emptyFrameData);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "emptyFrameData", _s_set_emptyFrameData);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Looks the translator up from the pool on every call, keyed by the Lua state pointer.
        /// </summary>
        static ObjectTranslator Translator(RealStatePtr L)
        {
            return ObjectTranslatorPool.Instance.Find(L);
        }

        /// <summary>
        /// The instance is always in stack slot 1 for member access. A wrong object there makes the
        /// cast throw, which each caller's catch turns into a Lua error.
        /// </summary>
        static GameObjFrameData Self(RealStatePtr L)
        {
            return (GameObjFrameData)Translator(L).FastGetCSObj(L, 1);
        }

        /// <summary>
        /// luaL_error raises the Lua error and does not return normally; its int result only
        /// satisfies the callback signature.
        /// </summary>
        static int Error(RealStatePtr L, System.Exception e)
        {
            return LuaAPI.luaL_error(L, "c# exception:" + e);
        }

        /// <summary>
        /// Builds a new frame with every field at its C# default, so lists, strings and dicUtkPos
        /// start out null until a DecodeJsonData call fills them.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = Translator(L);
                // Only a call with exactly one value on the stack is accepted; any other count
                // falls through to the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    GameObjFrameData created = new GameObjFrameData();
                    translator.Push(L, created);
                    return 1;
                }
            }
            catch (System.Exception e) { return Error(L, e); }
            // Reached when the argument count did not match, so Lua gets an error instead of a nil
            // result.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.GameObjFrameData constructor!");
        }

        /// <summary>
        /// Returns a shallow copy to Lua, so the clone and the original still share their lists and
        /// dictionary.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Clone(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = Translator(L);
                // Slot 1 holds the frame to copy. Clone's result is cast back before PushAny,
                // which picks how to hand the object to Lua.
                GameObjFrameData copy = (GameObjFrameData)((GameObjFrameData)translator.FastGetCSObj(L, 1)).Clone();
                translator.PushAny(L, copy);
                return 1;
            }
            catch (System.Exception e) { return Error(L, e); }
        }

        /// <summary>
        /// Dispatches to one of the two static DecodeJsonData overloads. Both write into the frame
        /// in slot 1 and return no values to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_DecodeJsonData_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = Translator(L);
                int top = LuaAPI.lua_gettop(L);
                // The frame-to-frame overload is tried first, with two GameObjFrameData arguments.
                if (top == 2 && translator.Assignable<GameObjFrameData>(L, 1) && translator.Assignable<GameObjFrameData>(L, 2))
                {
                    GameObjFrameData newFrame = (GameObjFrameData)translator.GetObject(L, 1, typeof(GameObjFrameData));
                    GameObjFrameData oldFrame = (GameObjFrameData)translator.GetObject(L, 2, typeof(GameObjFrameData));
                    GameObjFrameData.DecodeJsonData(newFrame, oldFrame);
                    return 0;
                }
                // When slot 2 is a LitJson.JsonData instead, the JSON overload parses that object
                // into the frame.
                if (top == 2 && translator.Assignable<GameObjFrameData>(L, 1) && translator.Assignable<LitJson.JsonData>(L, 2))
                {
                    GameObjFrameData newFrame = (GameObjFrameData)translator.GetObject(L, 1, typeof(GameObjFrameData));
                    LitJson.JsonData frameData = (LitJson.JsonData)translator.GetObject(L, 2, typeof(LitJson.JsonData));
                    GameObjFrameData.DecodeJsonData(newFrame, frameData);
                    return 0;
                }
            }
            catch (System.Exception e) { return Error(L, e); }
            // Any other argument count or types end here with a Lua error.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.GameObjFrameData.DecodeJsonData!");
        }

        /// <summary>
        /// Pushes sBeing as a Lua string; the JSON decoder reads it from key B with no presence
        /// check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_sBeing(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).sBeing); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes sFall, which the JSON decoder reads from key F with no presence check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_sFall(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).sFall); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes goon as a Lua integer; it is parsed from key N with ProtoConvert.ToInt.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_goon(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).goon); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes atkFeature, parsed from key A with ProtoConvert.ToInt.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_atkFeature(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).atkFeature); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes exHard, parsed from key H when a frame is decoded from JSON.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_exHard(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).exHard); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes exHitHard. It is 0 after every JSON decode and changes only through the frame
        /// copy or the setter below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_exHitHard(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).exHitHard); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes defHit, which is also reset to 0 by every JSON decode.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_defHit(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).defHit); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Enum getters go through the translator's typed push helper; depthUp comes from key P and
        /// defaults to Unknown.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_depthUp(RealStatePtr L)
        {
            try { Translator(L).PushGameTrueFalseState(L, Self(L).depthUp); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes atkFlr, read from key R or Unknown when not read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_atkFlr(RealStatePtr L)
        {
            try { Translator(L).PushGameTrueFalseState(L, Self(L).atkFlr); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ground, read from key G with 0 as its default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_ground(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).ground); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes sHitGo, which the JSON decoder fills from key O or with the empty string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_sHitGo(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).sHitGo); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes hitPosState through PushGameHitPosState; it comes from key C or
        /// HitPosState.Default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_hitPosState(RealStatePtr L)
        {
            try { Translator(L).PushGameHitPosState(L, Self(L).hitPosState); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes hitState, read from key J or HitState.Default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_hitState(RealStatePtr L)
        {
            try { Translator(L).PushGameHitState(L, Self(L).hitState); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes sHitShake, filled from key D or with the empty string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_sHitShake(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).sHitShake); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes hitX, read from key Q with 0 as its default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_hitX(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).hitX); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes hitY, read from key T with 0 as its default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_hitY(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).hitY); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_hitStopFrame(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).hitStopFrame); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes atkDistance, read from key K with 0 as its default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_atkDistance(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).atkDistance); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes wallReverse, read from key E or ReverseWallState.Unknown.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_wallReverse(RealStatePtr L)
        {
            try { Translator(L).PushGameReverseWallState(L, Self(L).wallReverse); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes blockFlipx, read from key S. Its value decides whether the frame copy clears,
        /// keeps or mirrors rcBody.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_blockFlipx(RealStatePtr L)
        {
            try { Translator(L).PushGameTrueFalseState(L, Self(L).blockFlipx); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes flipXState, read from key L or Unknown.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_flipXState(RealStatePtr L)
        {
            try { Translator(L).PushGameTrueFalseState(L, Self(L).flipXState); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes selfRL, read from key M. The frame copy mirrors rectangles only when it is True.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_selfRL(RealStatePtr L)
        {
            try { Translator(L).PushGameTrueFalseState(L, Self(L).selfRL); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes utkPosState, read from key U or UTKPosState.Default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_utkPosState(RealStatePtr L)
        {
            try { Translator(L).PushGameUTKPosState(L, Self(L).utkPosState); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes utkActive, read from key V or Unknown.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_utkActive(RealStatePtr L)
        {
            try { Translator(L).PushGameTrueFalseState(L, Self(L).utkActive); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes utkIndex, read from key X with 0 as its default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_utkIndex(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).utkIndex); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes sShake, filled from key Y or with the empty string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_sShake(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).sShake); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes atkRangeState, read from key Z with Obody as the default. This value picks which
        /// lists the frame copy shares or mirrors.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_atkRangeState(RealStatePtr L)
        {
            try { Translator(L).PushGameAtkRangeState(L, Self(L).atkRangeState); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes state, read from key 1 or RoleState.Standing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_state(RealStatePtr L)
        {
            try { Translator(L).PushGameRoleState(L, Self(L).state); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes bodyState, read from key 2 or BodyState.Standing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_bodyState(RealStatePtr L)
        {
            try { Translator(L).PushGameBodyState(L, Self(L).bodyState); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes bodyX, read from key 3 with 0 as its default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_bodyX(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).bodyX); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes bodyY, read from key 4 with 0 as its default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_bodyY(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).bodyY); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes moveTypeX, filled from key 5 or with the empty string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_moveTypeX(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).moveTypeX); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes moveTypeXArgs, filled from key 6. The JSON decoder does not split it into
        /// lsArgsX.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_moveTypeXArgs(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).moveTypeXArgs); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes moveTypeY, filled from key 7 or with the empty string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_moveTypeY(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).moveTypeY); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes moveTypeYArgs, filled from key 8. The JSON decoder leaves lsArgsY empty.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_moveTypeYArgs(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).moveTypeYArgs); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes fpsChangeArgs, filled from key 9. The JSON decoder leaves lsFpsChange empty.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_fpsChangeArgs(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).fpsChangeArgs); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes callBackName, filled from key a or with the empty string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_callBackName(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).callBackName); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes callBackArgs, filled from key b. The JSON decoder leaves lsArgsCbk empty.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_callBackArgs(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).callBackArgs); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes enemycallBackName, filled from key c or with the empty string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_enemycallBackName(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).enemycallBackName); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes enemycallBackArgs, filled from key d. The JSON decoder leaves lsArgsEcbk empty.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_enemycallBackArgs(RealStatePtr L)
        {
            try { LuaAPI.lua_pushstring(L, Self(L).enemycallBackArgs); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// A static getter, so there is no instance in slot 1 and the shared field is read
        /// directly.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_emptyFrameData(RealStatePtr L)
        {
            try { Translator(L).Push(L, GameObjFrameData.emptyFrameData); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes bClearKey as a Lua boolean; it is true only when key e parsed to 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_bClearKey(RealStatePtr L)
        {
            try { LuaAPI.lua_pushboolean(L, Self(L).bClearKey); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes rcBody through the GameRect push helper. After a JSON decode, its vertical
        /// position is the negated fourth part of the first Hittablebox entry.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_rcBody(RealStatePtr L)
        {
            try { Translator(L).PushGameGameRect(L, Self(L).rcBody); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes the throw rectangle list taken from the numeric Throwcollid keys; after a JSON
        /// decode it is never null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lsThrowData(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).lsThrowData); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes the list taken from the L-prefixed Throwcollid keys.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lsThrowLinkPos(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).lsThrowLinkPos); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes the hit box list built from Hitablebox, or mirrored and shared by the frame copy.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lsRcHitBody(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).lsRcHitBody); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes ptUtk through the GamePos push helper; it holds X, Z and negated Y from key XYZ.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_ptUtk(RealStatePtr L)
        {
            try { Translator(L).PushGameGamePos(L, Self(L).ptUtk); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes utkRotationZ, which the JSON decoder takes from uangle.angleX.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_utkRotationZ(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).utkRotationZ); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes utkRotationY, taken from uangle.angleY.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_utkRotationY(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).utkRotationY); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes utkFlipX, read from key uflipx with 0 as its default.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_utkFlipX(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).utkFlipX); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes utkScale, whose default is 100 when uscale is not read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_utkScale(RealStatePtr L)
        {
            try { LuaAPI.xlua_pushinteger(L, Self(L).utkScale); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes dicUtkPos, which is null for a frame decoded without XYZ2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_dicUtkPos(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).dicUtkPos); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes lsArgsX, an empty list after every JSON decode.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lsArgsX(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).lsArgsX); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes lsArgsY, an empty list after every JSON decode.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lsArgsY(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).lsArgsY); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes lsFpsChange, an empty list after every JSON decode.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lsFpsChange(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).lsFpsChange); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes lsArgsCbk, an empty list after every JSON decode.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lsArgsCbk(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).lsArgsCbk); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Pushes lsArgsEcbk, an empty list after every JSON decode.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_lsArgsEcbk(RealStatePtr L)
        {
            try { Translator(L).Push(L, Self(L).lsArgsEcbk); }
            catch (System.Exception e) { return Error(L, e); }
            return 1;
        }

        /// <summary>
        /// Setters take the new value from slot 2 and return no values; string fields use
        /// lua_tostring.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_sBeing(RealStatePtr L)
        {
            try { Self(L).sBeing = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Writes sFall from the Lua string in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_sFall(RealStatePtr L)
        {
            try { Self(L).sFall = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Integer fields convert slot 2 with xlua_tointeger; this one replaces goon.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_goon(RealStatePtr L)
        {
            try { Self(L).goon = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces atkFeature with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_atkFeature(RealStatePtr L)
        {
            try { Self(L).atkFeature = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces exHard with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_exHard(RealStatePtr L)
        {
            try { Self(L).exHard = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces exHitHard, which the frame copy then carries into the next frame.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_exHitHard(RealStatePtr L)
        {
            try { Self(L).exHitHard = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces defHit, which the frame copy then carries into the next frame.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_defHit(RealStatePtr L)
        {
            try { Self(L).defHit = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Enum setters read slot 2 into a local through Translator.Get before assigning it, so if
        /// Get throws, depthUp keeps its old value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_depthUp(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                TrueFalseState value;
                Translator(L).Get(L, 2, out value);
                self.depthUp = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces atkFlr through the same read-into-a-local pattern.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_atkFlr(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                TrueFalseState value;
                Translator(L).Get(L, 2, out value);
                self.atkFlr = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ground with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_ground(RealStatePtr L)
        {
            try { Self(L).ground = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces sHitGo with the Lua string in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_sHitGo(RealStatePtr L)
        {
            try { Self(L).sHitGo = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces hitPosState with the HitPosState read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_hitPosState(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                HitPosState value;
                Translator(L).Get(L, 2, out value);
                self.hitPosState = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces hitState with the HitState read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_hitState(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                HitState value;
                Translator(L).Get(L, 2, out value);
                self.hitState = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces sHitShake with the Lua string in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_sHitShake(RealStatePtr L)
        {
            try { Self(L).sHitShake = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces hitX with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_hitX(RealStatePtr L)
        {
            try { Self(L).hitX = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces hitY with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_hitY(RealStatePtr L)
        {
            try { Self(L).hitY = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces hitStopFrame with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_hitStopFrame(RealStatePtr L)
        {
            try { Self(L).hitStopFrame = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces atkDistance with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_atkDistance(RealStatePtr L)
        {
            try { Self(L).atkDistance = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces wallReverse with the ReverseWallState read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_wallReverse(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                ReverseWallState value;
                Translator(L).Get(L, 2, out value);
                self.wallReverse = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces blockFlipx. When this frame is later used as oldFrame, the new value decides
        /// how rcBody is copied.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_blockFlipx(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                TrueFalseState value;
                Translator(L).Get(L, 2, out value);
                self.blockFlipx = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces flipXState with the TrueFalseState read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_flipXState(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                TrueFalseState value;
                Translator(L).Get(L, 2, out value);
                self.flipXState = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces selfRL. Setting anything but True stops the frame copy from mirroring this
        /// frame's rectangles.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_selfRL(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                TrueFalseState value;
                Translator(L).Get(L, 2, out value);
                self.selfRL = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces utkPosState with the UTKPosState read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_utkPosState(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                UTKPosState value;
                Translator(L).Get(L, 2, out value);
                self.utkPosState = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces utkActive with the TrueFalseState read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_utkActive(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                TrueFalseState value;
                Translator(L).Get(L, 2, out value);
                self.utkActive = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces utkIndex with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_utkIndex(RealStatePtr L)
        {
            try { Self(L).utkIndex = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces sShake with the Lua string in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_sShake(RealStatePtr L)
        {
            try { Self(L).sShake = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces atkRangeState, which changes how a later frame copy from this frame shares or
        /// mirrors its lists.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_atkRangeState(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                AtkRangeState value;
                Translator(L).Get(L, 2, out value);
                self.atkRangeState = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces state with the RoleState read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_state(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                RoleState value;
                Translator(L).Get(L, 2, out value);
                self.state = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces bodyState with the BodyState read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_bodyState(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                BodyState value;
                Translator(L).Get(L, 2, out value);
                self.bodyState = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces bodyX with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_bodyX(RealStatePtr L)
        {
            try { Self(L).bodyX = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces bodyY with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_bodyY(RealStatePtr L)
        {
            try { Self(L).bodyY = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces moveTypeX with the Lua string in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_moveTypeX(RealStatePtr L)
        {
            try { Self(L).moveTypeX = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces moveTypeXArgs; lsArgsX is left as it is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_moveTypeXArgs(RealStatePtr L)
        {
            try { Self(L).moveTypeXArgs = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces moveTypeY with the Lua string in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_moveTypeY(RealStatePtr L)
        {
            try { Self(L).moveTypeY = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces moveTypeYArgs; lsArgsY is left as it is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_moveTypeYArgs(RealStatePtr L)
        {
            try { Self(L).moveTypeYArgs = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces fpsChangeArgs; lsFpsChange is left as it is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_fpsChangeArgs(RealStatePtr L)
        {
            try { Self(L).fpsChangeArgs = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces callBackName with the Lua string in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_callBackName(RealStatePtr L)
        {
            try { Self(L).callBackName = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces callBackArgs; lsArgsCbk is left as it is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_callBackArgs(RealStatePtr L)
        {
            try { Self(L).callBackArgs = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces enemycallBackName with the Lua string in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_enemycallBackName(RealStatePtr L)
        {
            try { Self(L).enemycallBackName = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces enemycallBackArgs; lsArgsEcbk is left as it is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_enemycallBackArgs(RealStatePtr L)
        {
            try { Self(L).enemycallBackArgs = LuaAPI.lua_tostring(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Static setter: the value is in slot 1, because no instance sits below it on the stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_emptyFrameData(RealStatePtr L)
        {
            try { GameObjFrameData.emptyFrameData = (GameObjFrameData)Translator(L).GetObject(L, 1, typeof(GameObjFrameData)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// lua_toboolean follows Lua truthiness, so any value other than nil or false sets
        /// bClearKey to true, including 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_bClearKey(RealStatePtr L)
        {
            try { Self(L).bClearKey = LuaAPI.lua_toboolean(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces rcBody with the GameRect read from slot 2 into a local first.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_rcBody(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                GameRect value;
                Translator(L).Get(L, 2, out value);
                self.rcBody = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// List and dictionary setters fetch slot 2 with GetObject and cast it, so an object of
        /// another type throws InvalidCastException, which becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lsThrowData(RealStatePtr L)
        {
            try { Self(L).lsThrowData = (List<ThrowData>)Translator(L).GetObject(L, 2, typeof(List<ThrowData>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces lsThrowLinkPos with the List&lt;ThrowData&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lsThrowLinkPos(RealStatePtr L)
        {
            try { Self(L).lsThrowLinkPos = (List<ThrowData>)Translator(L).GetObject(L, 2, typeof(List<ThrowData>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces lsRcHitBody with the List&lt;GameRect&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lsRcHitBody(RealStatePtr L)
        {
            try { Self(L).lsRcHitBody = (List<GameRect>)Translator(L).GetObject(L, 2, typeof(List<GameRect>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces ptUtk with the GamePos read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_ptUtk(RealStatePtr L)
        {
            try
            {
                GameObjFrameData self = Self(L);
                GamePos value;
                Translator(L).Get(L, 2, out value);
                self.ptUtk = value;
            }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces utkRotationZ with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_utkRotationZ(RealStatePtr L)
        {
            try { Self(L).utkRotationZ = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces utkRotationY with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_utkRotationY(RealStatePtr L)
        {
            try { Self(L).utkRotationY = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces utkFlipX with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_utkFlipX(RealStatePtr L)
        {
            try { Self(L).utkFlipX = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces utkScale with the integer in slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_utkScale(RealStatePtr L)
        {
            try { Self(L).utkScale = LuaAPI.xlua_tointeger(L, 2); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces dicUtkPos. A later JSON decode with XYZ2 writes into this same dictionary
        /// rather than making a new one.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_dicUtkPos(RealStatePtr L)
        {
            try { Self(L).dicUtkPos = (Dictionary<int, GamePos>)Translator(L).GetObject(L, 2, typeof(Dictionary<int, GamePos>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces lsArgsX; the next JSON decode swaps it for a new empty list.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lsArgsX(RealStatePtr L)
        {
            try { Self(L).lsArgsX = (List<string>)Translator(L).GetObject(L, 2, typeof(List<string>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces lsArgsY; the next JSON decode swaps it for a new empty list.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lsArgsY(RealStatePtr L)
        {
            try { Self(L).lsArgsY = (List<string>)Translator(L).GetObject(L, 2, typeof(List<string>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces lsFpsChange with the List&lt;int&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lsFpsChange(RealStatePtr L)
        {
            try { Self(L).lsFpsChange = (List<int>)Translator(L).GetObject(L, 2, typeof(List<int>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces lsArgsCbk with the List&lt;string&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lsArgsCbk(RealStatePtr L)
        {
            try { Self(L).lsArgsCbk = (List<string>)Translator(L).GetObject(L, 2, typeof(List<string>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }

        /// <summary>
        /// Replaces lsArgsEcbk with the List&lt;string&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_lsArgsEcbk(RealStatePtr L)
        {
            try { Self(L).lsArgsEcbk = (List<string>)Translator(L).GetObject(L, 2, typeof(List<string>)); }
            catch (System.Exception e) { return Error(L, e); }
            return 0;
        }
    }
}
