using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameView;
using InControl;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    public class ViewTests : IDisposable
    {
        readonly string oldPath = Application.persistentDataPath;

        public ViewTests()
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "view-" + Guid.NewGuid().ToString("N"));
            XLuaManager.Instance.StartLua();
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
            Application.persistentDataPath = oldPath;
        }

        static T Lua<T>(string path) { return XLuaManager.Instance.GetLuaEnv().Global.GetInPath<T>("CSharpCallLua." + path); }

        static bool Until(Func<bool> done, float seconds = 30) { return EngineLoop.RunUntil(done, seconds); }

        static void Frames(int n) { for (int i = 0; i < n; i++) EngineLoop.Frame(); }

        [Fact]
        public void SingleModeFightsToResultWithView()
        {
            XLuaManager.Instance.StartSingleMode();
            GameData gd = STCSharpCallLua.instance.GameGetGameData();
            GameViewManager vm = Lua<GameViewManager>("fight.vm");
            CameraManager cm = Lua<CameraManager>("fight.cm");
            Transform cam = GameObject.Find("Main Camera").transform;
            var seen = new HashSet<string>();
            Assert.True(Until(() =>
            {
                if (vm.lsViewOjb.Count < 2) return false;
                for (int i = 0; i < 2; i++)
                {
                    ViewObj v = vm.lsViewOjb[i];
                    if (Math.Abs(v.transform.localPosition.x * Fps.SCALE - gd.lsGameObj[i].gameObjPropery.pos.x) > 201) seen.Add("apart");
                    if (v.animator.GetCurrentAnimatorStateInfo(0).IsName(v.sActName)) seen.Add(i + v.sActName);
                }
                float mid = (vm.lsViewOjb[0].viewPos.x + vm.lsViewOjb[1].viewPos.x) / 2f / Fps.SCALE, w = CameraPropery.Instance.cameraWidth / 2f / Fps.SCALE;
                if (Math.Abs(cam.position.x - Math.Clamp(mid, w, Fps.MAX_LENGTH / Fps.SCALE - w)) > cm.widthDis + 0.01f) seen.Add("lost");
                if (cm.shakeManager.posShake.y != 0) seen.Add("shake");
                if (vm.dicEffectCache.Keys.Any(k => k.StartsWith("art/effect/effect/hit"))) seen.Add("effect");
                if (UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(a => a.isPlaying && a.clip.name.StartsWith("hit"))) seen.Add("sound");
                return gd.resultState != GameResultState.GAMEING;
            }, 60));
            Assert.DoesNotContain("apart", seen);
            Assert.DoesNotContain("lost", seen);
            Assert.Contains("1a1", seen);
            Assert.Subset(seen, new HashSet<string> { "shake", "effect", "sound" });
            JsonData frames = JsonMapper.ToObject(STCSharpCallLua.instance.GameReplayJson())["battleRounds"][0]["frames"];
            Assert.Contains(frames.Cast<JsonData>(), f => (int)f["k"][0]["f"][0] == 2);
            Assert.True(Until(() => Lua<bool>("fight.done"), 10));
            Assert.Equal(0, GameObject.Find("AR").transform.childCount);
        }

        [Fact]
        public void KeyboardMakesHeroWalkGuardAndAttack()
        {
            XLuaManager.Instance.StartSingleMode();
            GameObjPropery hero = STCSharpCallLua.instance.GameGetGameData().lsGameObj[0].gameObjPropery;
            Input.SetKey(KeyCode.J, true);
            Assert.True(Until(() => hero.sActName == "a1", 1));
            Input.SetKey(KeyCode.J, false);
            int x = hero.pos.x;
            Input.SetKey(KeyCode.D, true);
            Assert.True(Until(() => hero.pos.x > x + 3000, 1));
            Input.SetKey(KeyCode.D, false);
            Input.SetKey(KeyCode.A, true);
            Assert.True(Until(() => hero.sActName == "sd"));
        }
    }
}
