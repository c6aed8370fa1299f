/*
 * Checks the C# wraps Lua calls through. One script runs a headless fight and returns values, a
 * listener script logs every event C# posts to Lua through CSharpCallLua, and a bare LuaEnv shows
 * how enum casts and Lua errors surface as pcall failures or LuaException. The fight and listener
 * tests reset EngineLoop in finally, and the fight test also restores Fps.ISClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pomelo.DotNetClient;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class XLuaTests
    {
        /// <summary>
        /// Turns client mode off, decodes hero data the server way and runs 60 logic frames,
        /// pressing J at frame 5 and feeding AI input each frame. It returns, in order: the number
        /// of wrapped RoleAI methods taken from the metatable upvalue, whether Init is absent, the
        /// action after the press, the shake count, whether the AI sent keys, whether the cloned
        /// HitFly equals cast 4, red's resource name, whether MoveAI built a tree, and an enum
        /// value.
        /// </summary>
        const string Fight = @"
local G = CS.Game
G.Fps.ISClient = false
G.RoleJsonDataCache.instance:ServerDecodeBaseData()
local glm, gd = G.GameLogicManager(), G.GameData()
local red, blue = G.PlayerInfo(), G.PlayerInfo()
red.playerRoleID, red.hp, blue.playerRoleID, blue.hp = '1001', 1000, '1002', 1000
gd.resultState = G.GameResultState.GAMEING
glm:CreateRoles(gd, { red, blue })
local r, b = gd.lsGameObj[0], gd.lsGameObj[1]
local ai = G.RoleAI(b.gameObjPropery.uniqueID, 'normal')
local methods, n = nil, 0
for i = 1, 20 do
  local name, v = debug.getupvalue(getmetatable(ai).__index, i)
  if name == 'methods' then methods = v end
end
for _ in pairs(methods) do n = n + 1 end
local shakes = 0
local function onShake() shakes = shakes + 1 end
glm:onUpdateShake('+', onShake)
local act, aiKeys = nil, 0
for f = 1, 60 do
  if f == 5 then glm:KeyBoard(r, { f, 3 << (G.GAMEKEY.J * 2) }, gd.lsGameObj, f, 0) end
  if f == 6 then act = r.gameObjPropery.sActName end
  ai:InputFixUpdate(gd, f)
  aiKeys = aiKeys + ai:getNetData().Count
  ai:ClearInput()
  glm:LogicUpdate(gd, f)
end
glm:onUpdateShake('-', onShake)
glm:LogicUpdate(gd, 61)
local fd = G.GameObjFrameData()
fd.hitState = G.HitState.__CastFrom('HitFly')
local copy = fd:Clone()
r.gameObjFrameData = copy
local tree = G.AILeafBase.MoveAI(1, 2, 3, 4, 5, 6)
return n, rawget(getmetatable(ai), 'Init') == nil, act, shakes, aiKeys > 0, r.gameObjFrameData.hitState == G.HitState.__CastFrom(4),
  r.roleJsonData.strResName, tree.dicTree.Count > 0, G.RoleType.RoleTypeRight";

        [Fact]
        public void LuaDrivesFightThroughWraps()
        {
            try
            {
                object[] r = XLuaManager.Instance.GetLuaEnv().DoString(Fight);
                // Lua integers come back as long, hence 23L wrapped methods and 60L shakes, one
                // per frame.
                Assert.Equal(new object[] { 23L, true, "a1", 60L, true, true, "101", true, RoleType.RoleTypeRight }, r);
            }
            finally
            {
                // Restores client mode, which the script switched off.
                Fps.ISClient = true;
                EngineLoop.Reset();
            }
        }

        /// <summary>
        /// Registers one listener per event id that logs the id and its arguments, converted to
        /// strings and joined by commas. It then seeds netWaits, gameData and two input controllers
        /// for the C# side to read.
        /// </summary>
        const string Listen = @"
for _, id in ipairs({ 'EVENT_FIGHT_INPUT', 'ShowUI', 'NetDisconnect', 'SendIAPVerify', 'OnApplicationFocus', 'OnApplicationQuit', 'EnterSingleMode', 'LuaWillRestart' }) do
  CSharpCallLua.AddListener(id, function(...)
    local t = { id }
    for i = 1, select('#', ...) do t[#t + 1] = tostring((select(i, ...))) end
    log:Add(table.concat(t, ','))
  end)
end
CSharpCallLua.netWaits['7'] = true
CSharpCallLua.gameData = CS.Game.GameData()
CSharpCallLua.inputControllers = { CS.Game.RoleAI.StandAI(2), CS.Game.KeyBoardInput.P1Input() }";

        [Fact]
        public void StartBindsEveryCSharpCallLuaField()
        {
            STCSharpCallLua lua = STCSharpCallLua.instance;
            var log = new List<string>();
            // StartLua uses the persistent folder, so a throwaway one is used; the inner finally
            // resets EngineLoop before the folder is removed.
            using (new TempData())
            try
            {
                XLuaManager.Instance.StartLua();
                Assert.True(lua.isInit);
                // Every public delegate field must be bound once Lua has started; any field left
                // null fails the check.
                Assert.All(typeof(STCSharpCallLua).GetFields().Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)), f => Assert.NotNull(f.GetValue(lua)));
                LuaEnv env = XLuaManager.Instance.GetLuaEnv();
                env.Global.Set("log", log);
                env.DoString(Listen);
                // Each call below that has a listener adds one log line, in the order asserted at
                // the end; Toast and RemoveNetWait have none and add nothing.
                lua.PostEvent("EVENT_FIGHT_INPUT", "出拳");
                lua.ShowUI("界面", 1, "两", true);
                lua.NetDisconnect(true);
                lua.SendIAPVerify("收据");
                lua.Toast("提示");
                // Removes the key 7 seeded by the listener script; it is checked as null below.
                lua.RemoveNetWait("7");
                EngineLoop.SendToAll("OnApplicationFocus", false);
                XLuaManager.Instance.StartSingleMode();
                lua.DictionaryToTable(new Dictionary<string, string> { { "名字", "小明" } });
                Assert.Equal("小明", env.Global.GetInPath<string>("CSharpCallLua.table.名字"));
                Assert.Null(env.Global.GetInPath<object>("CSharpCallLua.netWaits.7"));
                Assert.Same(env.Global.GetInPath<GameData>("CSharpCallLua.gameData"), lua.GameGetGameData());
                List<GameInput> inputs = lua.GameGetInputController();
                // The stand AI reports type 2 and the P1 keyboard input type 0, in the order the
                // script listed them.
                Assert.Equal(new[] { 2, 0 }, inputs.Select(i => i.type));
                PlayerPrefs.SetString("LANGUAGE_SELECT", "English");
                Assert.True(lua.IsEnglish());
                // Quitting and running a frame fires OnApplicationQuit; restarting Lua then fires
                // LuaWillRestart before the fields are bound again.
                Application.Quit();
                EngineLoop.Frame();
                XLuaManager.Instance.StartLua();
                Assert.True(lua.isInit && lua.ShowHallList != null);
                Assert.Equal(new[] { "EVENT_FIGHT_INPUT,出拳", "ShowUI,界面,1,两,true", "NetDisconnect,true", "SendIAPVerify,收据",
                    "OnApplicationFocus,false", "EnterSingleMode", "OnApplicationQuit", "LuaWillRestart" }, log);
            }
            finally
            {
                EngineLoop.Reset();
            }
        }

        [Fact]
        public void ErrorsBecomeLuaErrorsAndExceptions()
        {
            // A separate LuaEnv, disposed at the end, so errors here don't touch the game's
            // environment.
            using (var env = new LuaEnv())
            {
                env.DoString("function Fail(name) error('坏了 ' .. name) end");
                // Defines a Lua function that raises an error, then casts bad values under pcall
                // 200 times and once inside a coroutine before collecting garbage.
                object[] r = env.DoString(@"
local S = CS.Pomelo.DotNetClient.NetWorkState
local ok1, e1 = pcall(S.__CastFrom, 'NOPE')
local ok2, e2 = pcall(S.__CastFrom, {})
for i = 1, 200 do pcall(S.__CastFrom, i % 2 == 0 and 'bad' or true) end
local ok3 = coroutine.wrap(function() return pcall(CS.KDragDirectionType.__CastFrom, 'x') end)()
collectgarbage()
return ok1, e1, ok2, e2, ok3");
                // r[..3] holds the first three results: a bad string fails with a message naming
                // the enum type, and a table fails with an Expect number or string error.
                Assert.Equal(new object[] { false, "invalid string for Pomelo.DotNetClient.NetWorkState!", false }, r[..3]);
                Assert.Contains("Expect number or string", (string)r[3]);
                Assert.Equal(false, r[4]);
                // Without pcall, the same kind of cast error throws LuaException carrying the
                // ArgumentException text.
                var ex = Assert.Throws<LuaException>(() => env.DoString("CS.LeanTweenType.__CastFrom('nope')"));
                Assert.Contains("System.ArgumentException", ex.Message);
                // A Lua function called through a C# delegate raises its Lua error as a
                // LuaException with the message.
                ex = Assert.Throws<LuaException>(() => env.Global.GetInPath<STCSharpCallLua.LuaToast>("Fail")("甲"));
                Assert.Contains("坏了 甲", ex.Message);
                Assert.Equal(NetWorkState.ERROR, env.DoString("return CS.Pomelo.DotNetClient.NetWorkState.ERROR")[0]);
            }
        }
    }
}
