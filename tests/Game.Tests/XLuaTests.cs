using System.Collections.Generic;
using System.Text;
using Pomelo.DotNetClient;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class XLuaTests
    {
        [CSharpCallLua]
        public delegate string LuaShow(string strUIName, params object[] values);
        [CSharpCallLua]
        public delegate void LuaDictionaryToTable(Dictionary<string, string> dic);
        [CSharpCallLua]
        public delegate bool LuaIsConnected(NetWorkState state);

        const string Module = @"
M = {}
function M.Show(name, ...)
  local t = { name }
  for i = 1, select('#', ...) do t[#t + 1] = tostring((select(i, ...))) end
  return table.concat(t, ',')
end
function M.ToTable(dic)
  local t = {}
  for k, v in pairs(dic) do t[k] = v end
  last = t
end
function M.IsConnected(s) return s == CS.Pomelo.DotNetClient.NetWorkState.CONNECTED end
function M.Fail(name) error('坏了 ' .. name) end
return M";

        [Fact]
        public void LuaReadsEnumWraps()
        {
            using (var env = new LuaEnv())
            {
                env.Global.Set("state", NetWorkState.DISCONNECTED_BY_KICK);
                object[] r = env.DoString(@"
local S = CS.Pomelo.DotNetClient.NetWorkState
return S.CONNECTED, S.__CastFrom(2) == S.CONNECTED, S.__CastFrom('DISCONNECTED_BY_KICK') == state,
  state ~= S.DISCONNECTED, CS.Pomelo.DotNetClient.PackageType.PKG_TEST, CS.LeanTweenType.__CastFrom('easeOutQuad'),
  CS.KDragDirectionType.Vertical");
                Assert.Equal(new object[] { NetWorkState.CONNECTED, true, true, true, PackageType.PKG_TEST, LeanTweenType.easeOutQuad, KDragDirectionType.Vertical }, r);
            }
        }

        [Fact]
        public void CSharpCallsLuaThroughDelegates()
        {
            using (var env = new LuaEnv())
            {
                env.AddLoader((ref string path) => path == "CSharpCallLua" ? Encoding.UTF8.GetBytes(Module) : null);
                env.DoString("require 'CSharpCallLua'");
                LuaShow show = env.Global.GetInPath<LuaShow>("M.Show");
                Assert.Equal("界面,1,两,true", show("界面", 1, "两", true));
                Assert.Same(show, env.Global.GetInPath<LuaShow>("M.Show"));
                Assert.Null(env.Global.GetInPath<LuaShow>("M.Missing"));
                env.Global.GetInPath<LuaDictionaryToTable>("M.ToTable")(new Dictionary<string, string> { { "名字", "小明" } });
                Assert.Equal("小明", env.Global.GetInPath<string>("last.名字"));
                Assert.True(env.Global.GetInPath<LuaIsConnected>("M.IsConnected")(NetWorkState.CONNECTED));
            }
        }

        [Fact]
        public void ErrorsBecomeLuaErrorsAndExceptions()
        {
            using (var env = new LuaEnv())
            {
                env.DoString(Module);
                object[] r = env.DoString(@"
local S = CS.Pomelo.DotNetClient.NetWorkState
local ok1, e1 = pcall(S.__CastFrom, 'NOPE')
local ok2, e2 = pcall(S.__CastFrom, {})
for i = 1, 200 do pcall(S.__CastFrom, i % 2 == 0 and 'bad' or true) end
local ok3 = coroutine.wrap(function() return pcall(CS.KDragDirectionType.__CastFrom, 'x') end)()
collectgarbage()
return ok1, e1, ok2, e2, ok3");
                Assert.Equal(new object[] { false, "invalid string for Pomelo.DotNetClient.NetWorkState!", false }, r[..3]);
                Assert.Contains("Expect number or string", (string)r[3]);
                Assert.Equal(false, r[4]);
                var ex = Assert.Throws<LuaException>(() => env.DoString("CS.LeanTweenType.__CastFrom('nope')"));
                Assert.Contains("System.ArgumentException", ex.Message);
                ex = Assert.Throws<LuaException>(() => env.Global.GetInPath<LuaShow>("M.Fail")("甲"));
                Assert.Contains("坏了 甲", ex.Message);
                Assert.Throws<LuaException>(() => env.DoString("return ("));
                Assert.Equal(NetWorkState.ERROR, env.DoString("return CS.Pomelo.DotNetClient.NetWorkState.ERROR")[0]);
            }
        }
    }
}
