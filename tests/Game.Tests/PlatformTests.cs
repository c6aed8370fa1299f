using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aliyun.OSS;
using GameChannel;
using Purchasing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PlatformTests : IDisposable
    {
        readonly string oldPersistent = Application.persistentDataPath;
        readonly string oldOss = OssClient.storePath;
        readonly RuntimePlatform oldPlatform = Application.platform;
        readonly SystemLanguage oldLanguage = Application.systemLanguage;
        readonly string dir = Path.Combine(Path.GetTempPath(), "plat-" + Guid.NewGuid().ToString("N"));

        public PlatformTests()
        {
            Application.persistentDataPath = Path.Combine(dir, "persistent");
            OssClient.storePath = Path.Combine(dir, "oss");
            Directory.CreateDirectory(Application.persistentDataPath);
            AndroidJavaObject.calls.Clear();
            Store.purchases.Clear();
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            Util.Singleton<ChannelManager>.Depose();
            Util.Singleton<LocalizationManager>.Depose();
            Application.platform = oldPlatform;
            Application.systemLanguage = oldLanguage;
            Application.persistentDataPath = oldPersistent;
            OssClient.storePath = oldOss;
            Directory.Delete(dir, true);
        }

        // Starts Lua and records the events it hears with ids, the Log and the Toast lines as "id,value".
        static List<string> ListenInLua(params string[] ids)
        {
            XLuaManager.Instance.StartLua();
            var log = new List<string>();
            XLua.LuaEnv env = XLuaManager.Instance.GetLuaEnv();
            env.Global.Set("log", log);
            env.DoString("for _, id in ipairs({'" + string.Join("','", ids) + "'}) do CSharpCallLua.AddListener(id, function(v) log:Add(id .. ',' .. tostring(v)) end) end");
            STCSharpCallLua.instance.Log = s => log.Add("Log," + s);
            STCSharpCallLua.instance.Toast = s => log.Add("Toast," + s);
            return log;
        }

        [Fact]
        public void LanguageFromChoiceOrSystemDrivesTextsFontsAndOptions()
        {
            Application.systemLanguage = SystemLanguage.ChineseSimplified;
            LocalizationManager lm = LocalizationManager.instance;
            Assert.Equal("Chinese", lm.strLocalizationName);
            Assert.Equal(new[] { "Chinese", "English", "ChineseTraditional", "Japanese" }, lm.GetSupportLanguages());
            Assert.Equal(("失败", "Defeat", "no_key"), (lm.GetString("fight_lose"), lm.GetString("fight_lose", "Japanese"), lm.GetString("no_key")));

            var label = new GameObject("label");
            Text text = label.AddComponent<Text>();
            text.font = new Font("yrd");
            text.fontSize = 24;
            Sprite title = new Sprite { name = "title" };
            label.AddComponent<Image>().sprite = title;
            LocalizationUtils lu = label.AddComponent<LocalizationUtils>();
            lu.isNotCNUseDefaultFont = true;
            lu.strImageKey = "title";
            lu.StrTextKey = "common_ok";
            var drop = new GameObject("drop");
            Dropdown dropdown = drop.AddComponent<Dropdown>();
            drop.AddComponent<LocalizationUtilsDropDown>().AddOption(new List<string> { "common_ok", "common_cancel" });
            Assert.Equal(("确定", "确定取消"), (text.text, dropdown.options[0].text));

            lm.systemFont = new Font("Arial");
            lm.SelectLanguage("Japanese");
            Assert.Equal(("決定", "Arial", 20, "決定キャンセル"), (text.text, text.font.name, text.fontSize, dropdown.options.Single().text));
            Assert.Equal("title", label.GetComponent<Image>().sprite.name);
            Assert.NotSame(title, label.GetComponent<Image>().sprite);
            Assert.Equal("ui/images/language/Chinese/title.png", lm.GetImagePath("title.png"));
            lm.SelectLanguage("Chinese");
            Assert.Equal(("确定", "yrd", 24), (text.text, text.font.name, text.fontSize));

            PlayerPrefs.SetString("LANGUAGE_SELECT", "English");
            Util.Singleton<LocalizationManager>.Depose();
            Assert.Equal("English", LocalizationManager.instance.strLocalizationName);
        }

        [Fact]
        public void PackageNameSelectsChannelAndPayEndsUnpaidInLua()
        {
            List<string> log = ListenInLua("OnPayFailCbk", "OnPaySuccessCbk");
            ChannelManager cm = ChannelManager.instance;
            cm.Init("AppStoreOverSea");
            BaseChannel ch = cm.channel;
            Assert.True(cm.isSDKInit);
            Assert.Equal(("AppStoreOverSeaChannel", "Ghost Fight", "com.tg.ios.gf", (int)PayType.app_store), (ch.GetType().Name, ch.GetPackageName(), ch.GetBundleID(), ch.GetPayType()));
            ch.Pay("gem_60", "order-1");
            ch.InitPurchaseList();
            ch.Pay("gem_60", "order-2");
            Assert.Equal(new[] { ("gem_60", "order-1"), ("gem_60", "order-2") }, Store.purchases);
            Assert.Equal(new[] { "OnPayFailCbk,{\"productId\":\"gem_60\",\"data\":\"order-1\",\"error\":\"store not connected\"}",
                "OnPayFailCbk,{\"productId\":\"gem_60\",\"data\":\"order-2\",\"error\":\"unpaid\"}" }, log);

            cm.Init("AppStore");
            Assert.Equal(("AppStoreChannel", "com.ixrezo.ios.dmf", "0"), (cm.channel.GetType().Name, cm.channel.GetBundleID(), cm.channel.GetPropertiesValue("x")));
            cm.Init("Steam");
            Assert.Equal(("BaseChannel", "Steam", (int)PayType.none, true), (cm.channel.GetType().Name, cm.channel.GetPackageName(), cm.channel.GetPayType(), cm.isSDKInit));
        }

        [Fact]
        public void NativeCallbacksReachLua()
        {
            List<string> log = ListenInLua("ON_USER_UPLOAD_ICON_SCUESS", "Enjoy_Login_CBK", "OnPlatformLoginCbk", "OnPlatformLoginFailedCbk",
                "OnLoginOutCbk", "OnPaySuccessCbk", "OnPayFailCbk");
            UnityMessagesUtils msg = UnityMessagesUtils.Instance;
            string photo = Path.Combine(dir, "head.jpg");
            File.WriteAllText(photo, "jpg");
            msg.OnTakePhotoCBK(photo);
            EngineLoop.Frame();
            msg.OnTakePhotoCBK(Path.Combine(dir, "gone.jpg"));
            EngineLoop.Frame();
            Assert.Equal("jpg", File.ReadAllText(Path.Combine(OssClient.storePath, "darkxiyou", "userhead", "head.jpg")));
            msg.OnEnjoyLoginCBK("e");
            msg.OnPlatformLoginCbk("p");
            msg.OnPlatformLoginFailedCbk("f");
            msg.OnLoginOutCbk("o");
            msg.OnPaySuccessCbk("s");
            msg.OnPayFailCbk("x");
            msg.OnPayCbk("ignored");
            msg.OnQuit("q");
            Assert.True(EngineLoop.quitRequested);
            Assert.Equal(new[] { "ON_USER_UPLOAD_ICON_SCUESS,head.jpg", "Toast,头像上传失败", "Log,e", "Enjoy_Login_CBK,e", "Log,p", "OnPlatformLoginCbk,p",
                "Log,f", "OnPlatformLoginFailedCbk,f", "Log,o", "OnLoginOutCbk,o", "OnPaySuccessCbk,s", "OnPayFailCbk,x", "Log,q" }, log);

            Application.platform = RuntimePlatform.Android;
            IEnumerator wait = msg.StartRequstePermission("android.permission.CAMERA");
            Assert.True(wait.MoveNext());
            Assert.Equal(("com.noname.xiyou.UnityUtil", "GetAndroidMainfestMeta", "android.permission.CAMERA"), (AndroidJavaObject.calls[0].className, AndroidJavaObject.calls[0].method, AndroidJavaObject.calls[0].args[0]));
            var until = (WaitUntil)wait.Current;
            Assert.True(until.keepWaiting);
            msg.OnRequstePermission(msg.PERMISSION_GRANTED);
            Assert.False(until.keepWaiting);
        }

        [Fact]
        public void WebViewsLogWhatTheyShow()
        {
            var go = new GameObject("web");
            KWebVideo video = go.AddComponent<KWebVideo>();
            TextWriter old = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                video.Show("<video src='a.mp4'/>");
                video.LoadUrl("http://127.0.0.1/");
                video.Close();
            }
            finally
            {
                Console.SetOut(old);
            }
            Assert.Equal("UniWebView #WebViewService#LoadHTMLString<video src='a.mp4'/>" + Environment.NewLine, output.ToString());
        }
    }
}
