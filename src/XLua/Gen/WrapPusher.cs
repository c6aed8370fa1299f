/*
 * Extension methods on ObjectTranslator, each taking a value of one fixed type and handing it,
 * with L as given, to translator.PushAny. The bodies are identical and only the parameter type
 * differs, so a caller picks the method matching the static type it holds.
 */
using System;

namespace XLua
{
    /// <summary>
    /// The Push methods the wraps call, one per enum or struct they return; enums keep one userdata per value.
    /// </summary>
    public static class WrapPusher
    {
        /// <summary>
        /// Each name is "Push" plus the namespace-qualified type name with its dots removed, the
        /// same pattern the wrap classes in XLua_Gen_Initer_Register__ follow with "Wrap" appended.
        /// Because dots are simply dropped, types such as A.BC and AB.C would map to the same name.
        /// </summary>
        public static void PushGameAtkDistance(this ObjectTranslator translator, IntPtr L, Game.AtkDistance val) { translator.PushAny(L, val); }
        public static void PushGameAtkRangeState(this ObjectTranslator translator, IntPtr L, Game.AtkRangeState val) { translator.PushAny(L, val); }
        public static void PushGameBodyState(this ObjectTranslator translator, IntPtr L, Game.BodyState val) { translator.PushAny(L, val); }
        /// <summary>
        /// Game.RoleState, GamePos, GameRect, GameSize and UnityEngine.Vector2 have a Push method
        /// here but no DelayWrapLoader line in the register class. Many registered classes have no
        /// Push method here, so the two lists do not mirror each other.
        /// </summary>
        public static void PushGameGamePos(this ObjectTranslator translator, IntPtr L, Game.GamePos val) { translator.PushAny(L, val); }
        public static void PushGameGameRect(this ObjectTranslator translator, IntPtr L, Game.GameRect val) { translator.PushAny(L, val); }
        public static void PushGameGameSize(this ObjectTranslator translator, IntPtr L, Game.GameSize val) { translator.PushAny(L, val); }
        public static void PushGameHitPosState(this ObjectTranslator translator, IntPtr L, Game.HitPosState val) { translator.PushAny(L, val); }
        public static void PushGameHitState(this ObjectTranslator translator, IntPtr L, Game.HitState val) { translator.PushAny(L, val); }
        public static void PushGameMechineAct(this ObjectTranslator translator, IntPtr L, Game.MechineAct val) { translator.PushAny(L, val); }
        public static void PushGameReverseWallState(this ObjectTranslator translator, IntPtr L, Game.ReverseWallState val) { translator.PushAny(L, val); }
        public static void PushGameRoleState(this ObjectTranslator translator, IntPtr L, Game.RoleState val) { translator.PushAny(L, val); }
        public static void PushGameRoleSubType(this ObjectTranslator translator, IntPtr L, Game.RoleSubType val) { translator.PushAny(L, val); }
        public static void PushGameRoleType(this ObjectTranslator translator, IntPtr L, Game.RoleType val) { translator.PushAny(L, val); }
        public static void PushGameTrueFalseState(this ObjectTranslator translator, IntPtr L, Game.TrueFalseState val) { translator.PushAny(L, val); }
        public static void PushGameUTKPosState(this ObjectTranslator translator, IntPtr L, Game.UTKPosState val) { translator.PushAny(L, val); }
        public static void PushUnityEngineVector2(this ObjectTranslator translator, IntPtr L, UnityEngine.Vector2 val) { translator.PushAny(L, val); }
        public static void PushKDragDirectionType(this ObjectTranslator translator, IntPtr L, KDragDirectionType val) { translator.PushAny(L, val); }
        public static void PushLeanTweenType(this ObjectTranslator translator, IntPtr L, LeanTweenType val) { translator.PushAny(L, val); }
        /// <summary>
        /// These five Pomelo.DotNetClient types are the same five registered in
        /// XLua_Gen_Initer_Register__.
        /// </summary>
        public static void PushPomeloDotNetClientMessageType(this ObjectTranslator translator, IntPtr L, Pomelo.DotNetClient.MessageType val) { translator.PushAny(L, val); }
        public static void PushPomeloDotNetClientNetWorkState(this ObjectTranslator translator, IntPtr L, Pomelo.DotNetClient.NetWorkState val) { translator.PushAny(L, val); }
        public static void PushPomeloDotNetClientPackageType(this ObjectTranslator translator, IntPtr L, Pomelo.DotNetClient.PackageType val) { translator.PushAny(L, val); }
        public static void PushPomeloDotNetClientProtocolState(this ObjectTranslator translator, IntPtr L, Pomelo.DotNetClient.ProtocolState val) { translator.PushAny(L, val); }
        public static void PushPomeloDotNetClientTransportState(this ObjectTranslator translator, IntPtr L, Pomelo.DotNetClient.TransportState val) { translator.PushAny(L, val); }
        public static void PushTweenAction(this ObjectTranslator translator, IntPtr L, TweenAction val) { translator.PushAny(L, val); }
    }
}
