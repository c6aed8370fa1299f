/*
 * The static constructor adds Init to LuaEnv's initers. Init runs wrapInit0, which pairs each
 * wrapped type with its wrap class's __Register through DelayWrapLoader on the translator it is
 * given.
 */
using System;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// One line per wrap class: the wrap registers its type the first time Lua reaches it.
    /// </summary>
    public class XLua_Gen_Initer_Register__
    {
        static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
        {
            // Wrap class names are the qualified type name with dots removed, plus "Wrap"; for
            // example, Game.HitState becomes GameHitStateWrap.
            translator.DelayWrapLoader(typeof(Game.AtkRangeState), GameAtkRangeStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.AtkDistance), GameAtkDistanceWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.BodyState), GameBodyStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.MechineAct), GameMechineActWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.HitPosState), GameHitPosStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.TrueFalseState), GameTrueFalseStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.ReverseWallState), GameReverseWallStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.HitState), GameHitStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.UTKPosState), GameUTKPosStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.AILeafBase), GameAILeafBaseWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.AILeafResult), GameAILeafResultWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.GAMEKEY), GameGAMEKEYWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.GameLogicManager), GameGameLogicManagerWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.GameObjData), GameGameObjDataWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.GameObjFrameData), GameGameObjFrameDataWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.RoleAI), GameRoleAIWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.RoleJsonData), GameRoleJsonDataWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.RoleSubType), GameRoleSubTypeWrap.__Register);
            translator.DelayWrapLoader(typeof(Game.RoleType), GameRoleTypeWrap.__Register);
            // This is a closed generic, so only Singleton<GameChannel.ChannelManager> gets this
            // wrap. The class name spells the arity as _1_ and puts the argument's qualified name
            // before a closing underscore.
            translator.DelayWrapLoader(typeof(Game.Util.Singleton<GameChannel.ChannelManager>), GameUtilSingleton_1_GameChannelChannelManager_Wrap.__Register);
            translator.DelayWrapLoader(typeof(UGUIUtils), UGUIUtilsWrap.__Register);
            // InputField.OnChangeEvent is a nested type, and its nesting is flattened into the
            // wrap name the same way as a namespace.
            translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField.OnChangeEvent), UnityEngineUIInputFieldOnChangeEventWrap.__Register);
            translator.DelayWrapLoader(typeof(KDragDirectionType), KDragDirectionTypeWrap.__Register);
            translator.DelayWrapLoader(typeof(LeanTweenType), LeanTweenTypeWrap.__Register);
            translator.DelayWrapLoader(typeof(TweenAction), TweenActionWrap.__Register);
            translator.DelayWrapLoader(typeof(Pomelo.DotNetClient.MessageType), PomeloDotNetClientMessageTypeWrap.__Register);
            translator.DelayWrapLoader(typeof(Pomelo.DotNetClient.NetWorkState), PomeloDotNetClientNetWorkStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Pomelo.DotNetClient.PackageType), PomeloDotNetClientPackageTypeWrap.__Register);
            translator.DelayWrapLoader(typeof(Pomelo.DotNetClient.ProtocolState), PomeloDotNetClientProtocolStateWrap.__Register);
            translator.DelayWrapLoader(typeof(Pomelo.DotNetClient.TransportState), PomeloDotNetClientTransportStateWrap.__Register);
        }

        /// <summary>
        /// Init matches the delegate type LuaEnv.AddIniter takes, because the static constructor
        /// passes it as a method group.
        /// </summary>
        static void Init(LuaEnv luaenv, ObjectTranslator translator)
        {
            wrapInit0(luaenv, translator);
        }

        /// <summary>
        /// A static constructor runs at most once, before the class is first used, so Init is added
        /// to LuaEnv's initers only a single time, and nothing in this class runs until that first
        /// use.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
            XLua.LuaEnv.AddIniter(Init);
        }
    }
}
