/*
 * Exercises the fight view, input, audio and resolution layers against a running Lua environment.
 * The constructor starts Lua with a fresh persistent data folder. Tests start single mode or a
 * replay, step frames through EngineLoop until the game leaves GAMEING, and then compare view and
 * logic state. Input tests push a key frame through a GameInput and decode the last queued net
 * frame with KeyBoardUtil. Lua<T> reads objects kept under the Lua table CSharpCallLua, which is
 * how the tests reach the view and camera managers Lua holds.
 */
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
        readonly TempData data = new TempData();

        public ViewTests()
        {
            // Every test starts Lua afresh, so CSharpCallLua values are not carried over from an
            // earlier test.
            XLuaManager.Instance.StartLua();
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            data.Dispose();
        }

        /// <summary>
        /// For example, Lua&lt;GameViewManager&gt;("fight.vm") reads CSharpCallLua.fight.vm from
        /// the current environment.
        /// </summary>
        static T Lua<T>(string path) { return XLuaManager.Instance.GetLuaEnv().Global.GetInPath<T>("CSharpCallLua." + path); }

        /// <summary>
        /// Steps frames until done returns true or the time runs out; the default budget is 30
        /// seconds.
        /// </summary>
        static bool Until(Func<bool> done, float seconds = 30) { return EngineLoop.RunUntil(done, seconds); }

        [Fact]
        public void SingleModeFightsToResultWithView()
        {
            XLuaManager.Instance.StartSingleMode();
            GameData gd = STCSharpCallLua.instance.GameGetGameData();
            GameViewManager vm = Lua<GameViewManager>("fight.vm");
            CameraManager cm = Lua<CameraManager>("fight.cm");
            Transform cam = GameObject.Find("Main Camera").transform;
            var seen = new HashSet<string>();
            // Samples the view every frame until the result leaves GAMEING and collects a tag for
            // each thing observed. The assertions after the loop check which tags appeared.
            Assert.True(Until(() =>
            {
                if (vm.lsViewOjb.Count < 2) return false;
                for (int i = 0; i < 2; i++)
                {
                    ViewObj v = vm.lsViewOjb[i];
                    // The view x is in scene units and the logic pos is scaled by Fps.SCALE. A gap
                    // over 201 after rescaling marks the view as drifted from the logic.
                    if (Math.Abs(v.transform.localPosition.x * Fps.SCALE - gd.lsGameObj[i].gameObjPropery.pos.x) > 201) seen.Add("apart");
                    // A tag such as 1a1 records that object 1's animator was actually in the a1
                    // state it was told to play.
                    if (v.animator.GetCurrentAnimatorStateInfo(0).IsName(v.sActName)) seen.Add(i + v.sActName);
                }
                // mid is the midpoint between the two fighters and w is half the camera width,
                // both in scene units.
                float mid = (vm.lsViewOjb[0].viewPos.x + vm.lsViewOjb[1].viewPos.x) / 2f / Fps.SCALE, w = CameraPropery.Instance.cameraWidth / 2f / Fps.SCALE;
                // The camera is expected at mid, clamped so half its width stays between 0 and
                // MAX_LENGTH. Being further off than widthDis plus 0.01 marks it as lost.
                if (Math.Abs(cam.position.x - Math.Clamp(mid, w, Fps.MAX_LENGTH / Fps.SCALE - w)) > cm.widthDis + 0.01f) seen.Add("lost");
                // The shake, effect and sound tags record a camera shake, a hit effect loaded into
                // the cache, and a hit clip playing.
                if (cm.shakeManager.posShake.y != 0) seen.Add("shake");
                if (vm.dicEffectCache.Keys.Any(k => k.StartsWith("art/effect/effect/hit"))) seen.Add("effect");
                if (UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(a => a.isPlaying && a.clip.name.StartsWith("hit"))) seen.Add("sound");
                return gd.resultState != GameResultState.GAMEING;
            }, 60));
            Assert.DoesNotContain("apart", seen);
            Assert.DoesNotContain("lost", seen);
            Assert.Contains("1a1", seen);
            // seen is the superset here, so all three of shake, effect and sound must have been
            // observed at least once.
            Assert.Subset(seen, new HashSet<string> { "shake", "effect", "sound" });
            // The replay recorded during the fight must hold a frame in its first round whose
            // first key entry starts with 2.
            JsonData frames = JsonMapper.ToObject(STCSharpCallLua.instance.GameReplayJson())["battleRounds"][0]["frames"];
            Assert.Contains(frames.Cast<JsonData>(), f => (int)f["k"][0]["f"][0] == 2);
            // After the result, Lua must mark the fight done, and the object named AR must be left
            // with no children.
            Assert.True(Until(() => Lua<bool>("fight.done"), 10));
            Assert.Equal(0, GameObject.Find("AR").transform.childCount);
        }

        [Fact]
        public void KeyboardMakesHeroWalkGuardAndAttack()
        {
            XLuaManager.Instance.StartSingleMode();
            // Reads the logic object directly, so the test sees the action and position the
            // keyboard produces.
            GameObjPropery hero = STCSharpCallLua.instance.GameGetGameData().lsGameObj[0].gameObjPropery;
            Input.SetKey(KeyCode.J, true);
            Assert.True(Until(() => hero.sActName == "a1"));
            Input.SetKey(KeyCode.J, false);
            int x = hero.pos.x;
            Input.SetKey(KeyCode.D, true);
            // Holding D must move the logic x more than 3000 units from where the attack left it.
            Assert.True(Until(() => hero.pos.x > x + 3000));
            Input.SetKey(KeyCode.D, false);
            Input.SetKey(KeyCode.A, true);
            // Holding A must end in the sd action, the guard in the test's name.
            Assert.True(Until(() => hero.sActName == "sd"));
        }

        //the state of a game key in the last key frame an input queued (-1: none, a held key repeats nothing)
        static int KeyState(GameInput input, int key, uint frame)
        {
            // A fresh GameData is enough for the input to sample its keys. ClearInput empties the
            // queue, so the next call sees only what changed since.
            input.InputUpdate(new GameData(), frame);
            List<uint> net = input.getNetData();
            input.ClearInput();
            // The key's index in lsGameKey selects its slot in the packed state of the last queued
            // frame.
            return net.Count == 0 ? -1 : KeyBoardUtil.GetKeyBoardState(net[net.Count - 1], KeyBoardUtil.instance.lsGameKey.IndexOf(key));
        }

        [Fact]
        public void TouchButtonReachesTouchInput()
        {
            var go = new GameObject("J");
            // Registers the button as the J key of the on-screen joystick; one frame passes before
            // the touch input is read.
            JoytackController.instance.SetBtn(GAMEKEY.J, go.AddComponent<GameBtnClick>());
            EngineLoop.Frame();
            var touch = new TouchInput();
            // Pointer down must read as Down at frame 1, and pointer up as Up at frame 2.
            ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
            Assert.Equal(Game.KeyState.Down, KeyState(touch, GAMEKEY.J, 1));
            ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            Assert.Equal(Game.KeyState.Up, KeyState(touch, GAMEKEY.J, 2));
        }

        [Fact]
        public void PadButtonReachesJoystickInput()
        {
            var pad = new InputDevice();
            // A virtual pad appended to InControl's device list; the finally block removes it so
            // later tests don't see it.
            InputManager.Devices.Add(pad);
            try
            {
                // P1Input takes the device index, here the pad that was just appended.
                JoystickInput joy = JoystickInput.P1Input(InputManager.Devices.Count - 1);
                pad.GetControl(InputControlType.Action1).SetPressed(true);
                EngineLoop.Frame();
                // Action1 drives J: pressed gives Down, still held gives no frame (-1), released
                // gives Up. Each Frame lets InControl update the control first.
                Assert.Equal(Game.KeyState.Down, KeyState(joy, GAMEKEY.J, 1));
                EngineLoop.Frame();
                Assert.Equal(-1, KeyState(joy, GAMEKEY.J, 2));
                pad.GetControl(InputControlType.Action1).SetPressed(false);
                EngineLoop.Frame();
                Assert.Equal(Game.KeyState.Up, KeyState(joy, GAMEKEY.J, 3));
            }
            finally
            {
                InputManager.Devices.Remove(pad);
            }
        }

        [Fact]
        public void ReplayWithViewEndsAsRunLogic()
        {
            //red walks in and hits once; blue has 100 hp left
            string json = "{\"battleRounds\":[{\"users\":{\"red\":{\"userInfo\":{\"userId\":11},\"heroId\":1001,\"power\":0,\"hp\":1000,\"energy\":0},"
                + "\"blue\":{\"userInfo\":{\"userId\":12},\"heroId\":1002,\"power\":0,\"hp\":100,\"energy\":0}},\"frames\":["
                + "{\"i\":1,\"k\":[{\"f\":[1,3," + (Game.KeyState.Down << GAMEKEY.D * 2) + "]}]},{\"i\":13,\"k\":[{\"f\":[1,39," + (Game.KeyState.Down << GAMEKEY.J * 2) + "]}]}]}]}";
            // Each key entry packs a state shifted into its key's two-bit slot, so Down <<
            // GAMEKEY.D * 2 presses D. The replay runs with the view until the round ends.
            STCSharpCallLua.instance.GamePlayReplay(json);
            GameData gd = STCSharpCallLua.instance.GameGetGameData();
            Assert.True(Until(() => gd.resultState != GameResultState.GAMEING, 10));
            // RunLogic replays the same JSON without a view; the view run must reach the same
            // result and the same hp on both sides.
            JsonData expected = JsonMapper.ToObject(GameManager.RunLogic(json));
            Assert.Equal(((int)expected["grs"], (int)expected["red"]["hp"], (int)expected["blue"]["hp"]),
                (gd.resultState, gd.lsGameObj[0].gameObjPropery.life, gd.lsGameObj[1].gameObjPropery.life));
            // With blue at 100 hp and one hit in the replay, the round must end as LeftWin.
            Assert.Equal(GameResultState.LeftWin, gd.resultState);
            string file = Path.Combine(Application.persistentDataPath, "replay.json");
            // The fresh TempData folder may not exist yet. The written file must match the input
            // JSON exactly.
            Directory.CreateDirectory(Application.persistentDataPath);
            STCSharpCallLua.instance.GameWriteJson(file);
            Assert.Equal(json, File.ReadAllText(file));
        }

        [Fact]
        public void AudioControllerPlaysFadesAndStops()
        {
            AudioController audio = AudioController.Instance;
            // Looping background music at volume 0.5, found below as the only looping source.
            audio.BGMPlay("art/model/sound/bgm.mp3", 0.5f);
            AudioSource bgm = audio.GetComponentsInChildren<AudioSource>().Single(a => a.loop);
            Assert.True(bgm.isPlaying);
            var steps = new List<float>();
            // The fade reports each step to the callback. It must end after 10 steps, with a step
            // value of 1 and the volume at 0.
            audio.DonwBGMVolume(0.5f, steps.Add);
            Assert.True(Until(() => steps.Contains(1f)));
            Assert.Equal((10, 0f), (steps.Count, bgm.volume));
            // Playing again after a fade must restore the requested volume.
            audio.BGMPlay("art/model/sound/bgm.mp3", 0.5f);
            Assert.Equal(0.5f, bgm.volume);

            var button = new GameObject("button").AddComponent<GameSound>();
            // A half-second mono clip: 22050 samples at 44100 Hz.
            button._audioClip = AudioClip.Create("click", 22050, 1, 44100, false);
            button.PlaySound(null);
            audio.SoundPlay("art/model/sound/hit1.mp3");
            Assert.True(audio.IsSoundPlaying("art/model/sound/hit1.mp3"));
            Assert.Contains(audio.GetComponentsInChildren<AudioSource>(), a => a.isPlaying && a.clip == button._audioClip);
            // Stopping by the short name hit1 must stop the clip that was played by its full path.
            audio.SoundStop("hit1");
            Assert.False(audio.IsSoundPlaying("art/model/sound/hit1.mp3"));
            // The 0.5 s click ends on its own, and no source keeps its clip afterwards.
            Assert.True(Until(() => audio.GetComponentsInChildren<AudioSource>().All(a => a.clip != button._audioClip)));

            // Counted before two rounds of four sounds plus StopAllAudio. The count must not grow,
            // so repeated rounds do not add sources.
            int sources = audio.GetComponentsInChildren<AudioSource>().Length;
            for (int round = 0; round < 2; round++)
            {
                for (int i = 0; i < 4; i++) audio.SoundPlay("art/model/sound/hit" + i + ".mp3");
                audio.StopAllAudio();
            }
            Assert.False(bgm.isPlaying);
            Assert.Equal(sources, audio.GetComponentsInChildren<AudioSource>().Length);
        }

        [Fact]
        public void ResolutionFollowsLuaSettings()
        {
            int w = Screen.width, h = Screen.height;
            // ResolutionLV 3 must halve the screen size and GameFps 30 must set the frame rate;
            // the finally block restores the size and the rate -1.
            PlayerPrefs.SetInt("ResolutionLV", 3);
            PlayerPrefs.SetInt("GameFps", 30);
            try
            {
                new GameResolutionManager();
                Assert.Equal((30, w / 2, h / 2), (Application.targetFrameRate, Screen.width, Screen.height));
            }
            finally
            {
                Screen.SetResolution(w, h, true, 60);
                Application.targetFrameRate = -1;
            }
        }

        [Fact]
        public void AIAndViewRulesBehindTheFight()
        {
            RoleJsonDataCache cache = RoleJsonDataCache.instance;
            // Hero data for both ids must be loaded before Gamestart creates the roles.
            foreach (string id in new[] { "1001", "1002" }) cache.loadJsonData(cache.GetHeroDataByID(id), new List<string>());
            var gm = new GameManager();
            gm.Init();
            gm.Gamestart(new List<PlayerInfo> { new PlayerInfo { playerRoleID = "1001", hp = 1000 }, new PlayerInfo { playerRoleID = "1002", hp = 1000 } });
            List<GameObjData> objs = gm.GameData.lsGameObj;

            //the AI's own attack is not an enemy attack to guard against
            var ai = new RoleAI(objs[1].gameObjPropery.uniqueID, "normal");
            // Clears queued next actions, so only the sActName set below decides the check.
            objs.ForEach(o => o.gameObjPropery.sNextActName = "");
            objs[0].gameObjPropery.sActName = "stand";
            objs[1].gameObjPropery.sActName = "a1";
            // The AI's own a1 returns no enemy; once the enemy is in a1, GetAtkEnemy returns that
            // enemy.
            Assert.Null(ai.GetAtkEnemy(objs[1], gm.GameData));
            objs[0].gameObjPropery.sActName = "a1";
            Assert.Same(objs[0], ai.GetAtkEnemy(objs[1], gm.GameData));

            //a recycled frame snapshot holds only the objects of its own frame
            var vm = new GameViewManager();
            // Records at frame 1, recycles frame 1's snapshot, then records one object at frame 2.
            // Slot 0 must then hold just that object, with nothing left over from frame 1.
            vm.RecordRoleView(objs, vm.lsRealRoleViewPro, true, 1);
            vm.removeViewPool(vm.lsRealRoleViewPro, 1);
            vm.RecordRoleView(objs.GetRange(0, 1), vm.lsRealRoleViewPro, true, 2);
            Assert.Single(vm.lsRealRoleViewPro[0]);
        }
    }
}
