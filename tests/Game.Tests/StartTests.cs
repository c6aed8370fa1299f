/*
 * Drives the launch scene end to end. Each test builds the UI hierarchy the launcher is placed
 * under, steps frames through EngineLoop until a condition holds, and clicks buttons found by
 * their label. A local PassportServer, or a loopback port with nothing listening, decides whether
 * the region list loads or the offline dialog appears. Dispose puts back the globals the tests
 * change: the passport address, Setting fields, the channel manager, the persistent data folder
 * and the system language.
 */
using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own persistent data
        /// folder, which Dispose deletes.
        /// </summary>
        readonly TempData data = new TempData();
        /// <summary>
        /// Captured before any test runs so Dispose can restore the language the repair test
        /// overrides.
        /// </summary>
        readonly SystemLanguage oldLanguage = Application.systemLanguage;

        public void Dispose()
        {
            EngineLoop.Reset();
            Environment.SetEnvironmentVariable("PASSPORT_URL", null);
            // Clears the region settings that choosing a region writes; the first test expects
            // them to be 2 and the passport-based URLs.
            Setting.SERVER_PLAT_TYPE = 0;
            Setting.LOGIN_URL = Setting.PAY_URL = null;
            Setting.IS_REVIEW_SERVER = false;
            GameChannel.ChannelManager.Depose();
            data.Dispose();
            Application.systemLanguage = oldLanguage;
        }

        //the launch scene as stubs/Player builds it
        static GameLaunch Launch()
        {
            // These names form the path UIRoot/LuanchLayer that the tests later search for the
            // launch UI, so they must stay as spelled.
            GameObject layer = new GameObject("LuanchLayer");
            layer.AddComponent<RectTransform>();
            layer.transform.SetParent(new GameObject("UIRoot").transform, false);
            return new GameObject("GameLuach").AddComponent<GameLaunch>();
        }

        static Button Find(string label)
        {
            // Matches on the text of the first child Text, or on the object name when there is
            // none. It returns null when nothing matches, which Dialog and the RunUntil conditions
            // rely on.
            return UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => (b.GetComponentInChildren<Text>()?.text ?? b.name) == label);
        }

        static void Click(string label)
        {
            // Sends the click straight to the button's handlers without a raycast. Execute returns
            // false if no handler took the event, and a null Find result throws here.
            Assert.True(ExecuteEvents.Execute(Find(label).gameObject, new PointerEventData(null), ExecuteEvents.pointerClickHandler));
        }

        /// <summary>
        /// The offline dialog counts as shown only while both the 重试 and 单机模式 buttons exist.
        /// </summary>
        static bool Dialog() { return Find("重试") != null && Find("单机模式") != null; }

        static string ClosedPort()
        {
            // FreePort has already released the port, so requests to this address fail, which
            // stands in for an unreachable passport.
            return "http://127.0.0.1:" + TempData.FreePort() + "/";
        }

        [Fact]
        public void LaunchChoosesRegionFetchesServerAndStartsLua()
        {
            using (var passport = new PassportServer())
            {
                passport.Start();
                Environment.SetEnvironmentVariable("PASSPORT_URL", passport.Url);
                Launch();
                // The Europe button exists only after the region list has been fetched from the
                // server.
                Assert.True(EngineLoop.RunUntil(() => Find("Europe") != null, 10));
                Assert.NotNull(GameObject.Find("UIRoot/LuanchLayer/uilaunch(Clone)"));
                // Kept so the test can tell that choosing a region restarts Lua with a new
                // environment.
                XLua.LuaEnv first = XLuaManager.Instance.GetLuaEnv();
                Click("Europe");
                Assert.True(EngineLoop.RunUntil(() => XLuaManager.Instance.GetLuaEnv() != first, 10));
                Assert.Equal((2, "http://127.0.0.1:" + passport.Port + "/auth/2", passport.Url + "iap/2", false, 2),
                    (Setting.SERVER_PLAT_TYPE, Setting.LOGIN_URL, Setting.PAY_URL, Setting.IS_REVIEW_SERVER, PlayerPrefs.GetInt("Setting.DEFAULT_SERVER_PLAT_TYPE")));
                Assert.True(STCSharpCallLua.instance.isInit);
            }
        }

        [Fact]
        public void OfflineDialogRetriesOrEntersSingleMode()
        {
            string url = ClosedPort();
            Environment.SetEnvironmentVariable("PASSPORT_URL", url);
            Launch();
            EngineLoop.Frame();
            XLua.LuaEnv first = XLuaManager.Instance.GetLuaEnv();
            // Allows up to 20 seconds for the request to the closed port to fail and raise the
            // dialog.
            Assert.True(EngineLoop.RunUntil(Dialog, 20));
            //no update check without a login address
            EngineLoop.RunUntil(() => false, 0.5f);
            // The same environment shows that Lua was not restarted while offline.
            Assert.Same(first, XLuaManager.Instance.GetLuaEnv());
            Click("重试");
            // Clicking 重试 hides the dialog at once; it comes back when the retried request fails
            // again.
            Assert.False(Dialog());
            Assert.True(EngineLoop.RunUntil(Dialog, 20));
            //with the passport back, a retry fetches the region list again
            using (var passport = new PassportServer())
            {
                // Listens on the port already in PASSPORT_URL, so the retry reaches this server
                // without any setting changing.
                passport.Start(new Uri(url).Port);
                Click("重试");
                Assert.True(EngineLoop.RunUntil(() => Find("Europe") != null, 10));
            }
            Click("Europe");
            // The server was disposed when the using block ended, so the region choice fails and
            // the dialog returns.
            Assert.True(EngineLoop.RunUntil(Dialog, 20));
            Click("单机模式");
            Assert.True(XLuaManager.Instance.GetLuaEnv().Global.GetInPath<bool>("CSharpCallLua.singleMode"));
            Assert.True(CustomDataStruct.Helper.IsStarted);
            Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UIRoot/LuanchLayer/uilaunch(Clone)") == null, 5));
        }

        /// <summary>
        /// Builds UIRepair with a Button_Repair child holding a Text before adding AppRepair, and
        /// returns that Text so the test can read the label it receives.
        /// </summary>
        static Text Repair()
        {
            GameObject repair = new GameObject("UIRepair");
            GameObject button = new GameObject("Button_Repair");
            button.transform.SetParent(repair.transform, false);
            button.AddComponent<Button>();
            GameObject text = new GameObject("Text");
            text.transform.SetParent(button.transform, false);
            repair.AddComponent<AppRepair>();
            return text.AddComponent<Text>();
        }

        [Fact]
        public void RepairDeletesDataAndRestartsLaunch()
        {
            Environment.SetEnvironmentVariable("PASSPORT_URL", ClosedPort());
            GameLaunch launch = Launch();
            // The saved choice ChineseTraditional gives the label 修復. Later the choice is set to
            // "0" with the system language Chinese, which gives 修复.
            PlayerPrefs.SetString("LANGUAGE_SELECT", "ChineseTraditional");
            Text saved = Repair();
            EngineLoop.Frame();
            InsideUpdater first = launch.GetComponent<InsideUpdater>();
            Assert.Equal("修復", saved.text);
            Assert.True(Directory.Exists(Application.persistentDataPath));
            // Forced on so the click below reaches the handler whatever the button's starting
            // state.
            saved.transform.parent.GetComponent<Button>().interactable = true;
            //the panel hidden and shown again keeps its button working
            saved.transform.parent.parent.gameObject.SetActive(false);
            saved.transform.parent.parent.gameObject.SetActive(true);
            Click("修復");
            // The click deletes the whole persistent data folder, then a new InsideUpdater
            // replaces the first one.
            Assert.False(Directory.Exists(Application.persistentDataPath));
            Assert.True(EngineLoop.RunUntil(() => launch.GetComponent<InsideUpdater>() != first, 5));
            PlayerPrefs.SetString("LANGUAGE_SELECT", "0");
            Application.systemLanguage = SystemLanguage.Chinese;
            Text system = Repair();
            EngineLoop.Frame();
            Assert.Equal("修复", system.text);
        }
    }
}
