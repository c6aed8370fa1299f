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
        /// <summary>
        /// The static settings the tests change, saved at construction so Dispose can put them
        /// back; xUnit builds a new instance for each test.
        /// </summary>
        readonly string oldOss = OssClient.storePath;
        readonly RuntimePlatform oldPlatform = Application.platform;
        readonly SystemLanguage oldLanguage = Application.systemLanguage;
        readonly TempData data = new TempData();
        readonly string dir;

        public PlatformTests()
        {
            dir = data.Dir;
            OssClient.storePath = Path.Combine(dir, "oss");
            Directory.CreateDirectory(dir);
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
            OssClient.storePath = oldOss;
            data.Dispose();
        }

        // The Java calls recorded so far, as "Class.method(arg,...)".
        static string[] JavaCalls()
        {
            return AndroidJavaObject.calls.Select(c => c.className.Split('.').Last() + "." + c.method + "(" + string.Join(",", c.args) + ")").ToArray();
        }

        // Starts Lua and records the events it hears with ids, the Log and the Toast lines as "id,value".
        static List<string> ListenInLua(params string[] ids)
        {
            XLuaManager.Instance.StartLua();
            var log = new List<string>();
            XLua.LuaEnv env = XLuaManager.Instance.GetLuaEnv();
            env.Global.Set("log", log);
            // Builds one Lua loop over the quoted ids: for ids A and B it registers a listener for
            // each that appends "A,value" or "B,value" to the C# list set as the global log. An id
            // containing a single quote would break the generated Lua.
            env.DoString("for _, id in ipairs({'" + string.Join("','", ids) + "'}) do CSharpCallLua.AddListener(id, function(v) log:Add(id .. ',' .. tostring(v)) end) end");
            // Log and Toast are routed into the same list, so their lines keep their order
            // relative to the Lua events.
            STCSharpCallLua.instance.Log = s => log.Add("Log," + s);
            STCSharpCallLua.instance.Toast = s => log.Add("Toast," + s);
            return log;
        }

        [Fact]
        public void LanguageFromChoiceOrSystemDrivesTextsFontsAndOptions()
        {
            Application.systemLanguage = SystemLanguage.ChineseSimplified;
            LocalizationManager lm = LocalizationManager.instance;
            // ChineseSimplified as the system language maps to the name "Chinese". A key with no
            // entry, such as no_key, comes back unchanged.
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
            // The two dropdown keys become a single option whose text is both translations run
            // together.
            Assert.Equal(("确定", "确定取消"), (text.text, dropdown.options[0].text));

            lm.systemFont = new Font("Arial");
            lm.SelectLanguage("Japanese");
            // With isNotCNUseDefaultFont, a non-Chinese language swaps in lm.systemFont at size
            // 20. Switching back to Chinese must restore the label's own "yrd" font at 24, so the
            // originals are kept somewhere.
            Assert.Equal(("決定", "Arial", 20, "決定キャンセル"), (text.text, text.font.name, text.fontSize, dropdown.options.Single().text));
            Assert.Equal("title", label.GetComponent<Image>().sprite.name);
            // The image gets a new sprite object that keeps the name "title". The image path asked
            // for while Japanese is selected still lands in the Chinese folder.
            Assert.NotSame(title, label.GetComponent<Image>().sprite);
            Assert.Equal("ui/images/language/Chinese/title.png", lm.GetImagePath("title.png"));
            lm.SelectLanguage("Chinese");
            Assert.Equal(("确定", "yrd", 24), (text.text, text.font.name, text.fontSize));

            // The saved choice under LANGUAGE_SELECT beats the system language (still
            // ChineseSimplified) once the manager is rebuilt.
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
            // The first Pay runs before InitPurchaseList connects the store, so it fails with
            // "store not connected". The second fails only as "unpaid". Both purchases are
            // recorded, and each failure reaches Lua as JSON with the order id under "data"; the
            // success event never fires.
            ch.Pay("gem_60", "order-1");
            ch.InitPurchaseList();
            ch.Pay("gem_60", "order-2");
            Assert.Equal(new[] { ("gem_60", "order-1"), ("gem_60", "order-2") }, Store.purchases);
            Assert.Equal(new[] { "OnPayFailCbk,{\"productId\":\"gem_60\",\"data\":\"order-1\",\"error\":\"store not connected\"}",
                "OnPayFailCbk,{\"productId\":\"gem_60\",\"data\":\"order-2\",\"error\":\"unpaid\"}" }, log);

            cm.Init("AppStore");
            Assert.Equal(("AppStoreChannel", "com.ixrezo.ios.dmf", "0"), (cm.channel.GetType().Name, cm.channel.GetBundleID(), cm.channel.GetPropertiesValue("x")));
            cm.Init("GoogleOverSea");
            // The platform switches to Android after Init, and the channel's calls still go
            // through STSDKHelper. Login() is recorded as Login(0), and ShowAd answers "1" before
            // the assertion reads it.
            Application.platform = RuntimePlatform.Android;
            string ad = null;
            cm.channel.Login();
            cm.channel.LoginWithType(2);
            cm.channel.GetPropertiesValue("region");
            cm.channel.ShowAd("video", "p1", r => ad = r);
            Assert.Equal(("GoogleChannel", true, (int)PayType.Googlepay, "", "1"), (cm.channel.GetType().Name, cm.channel.IsGooglePlay(), cm.channel.GetPayType(), cm.channel.GetPrice("gem_60"), ad));
            Assert.Equal(new[] { "STSDKHelper.Login(0)", "STSDKHelper.Login(2)", "STSDKHelper.GetPropertiesValue(region)", "STSDKHelper.ShowAd(video,p1)" }, JavaCalls());
            cm.Init("Steam");
            // An unknown name such as Steam falls back to BaseChannel with no payment type, and
            // the SDK still counts as initialised.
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
            // A frame runs after each photo so whatever the callback started finishes before the
            // next call. The copied head.jpg fires the upload event with its file name, and the
            // missing gone.jpg gives only a Toast line.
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
            // The login callbacks each write a Log line before their event; the pay callbacks
            // write none. OnPayCbk adds nothing, and OnQuit logs and sets quitRequested.
            Assert.Equal(new[] { "ON_USER_UPLOAD_ICON_SCUESS,head.jpg", "Toast,头像上传失败", "Log,e", "Enjoy_Login_CBK,e", "Log,p", "OnPlatformLoginCbk,p",
                "Log,f", "OnPlatformLoginFailedCbk,f", "Log,o", "OnLoginOutCbk,o", "OnPaySuccessCbk,s", "OnPayFailCbk,x", "Log,q" }, log);

            Application.platform = RuntimePlatform.Android;
            // On Android the request first asks Java for the manifest meta of the permission, then
            // yields a WaitUntil. It keeps waiting until OnRequstePermission receives
            // PERMISSION_GRANTED.
            IEnumerator wait = msg.StartRequstePermission("android.permission.CAMERA");
            Assert.True(wait.MoveNext());
            Assert.Equal(new[] { "UnityUtil.GetAndroidMainfestMeta(android.permission.CAMERA)" }, JavaCalls());
            var until = (WaitUntil)wait.Current;
            Assert.True(until.keepWaiting);
            msg.OnRequstePermission(msg.PERMISSION_GRANTED);
            Assert.False(until.keepWaiting);
        }

        [Fact]
        public void STUtilsTimeChannelCryptoComponentsScreenshotsAndUmeng()
        {
            // 3661 seconds is 1 h, 1 min and 1 s.
            Assert.Equal("01:01:01", new STUtils().GetSecondString(3661));
            // Version parts compare as numbers, so 1.10.0 stays below 2.0.0.
            Assert.True(STUtils.GetVerNum("1.10.0") < STUtils.GetVerNum("2.0.0"));
            // 86400 is one day after the Unix epoch, formatted in local time.
            Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(86400).LocalDateTime.ToString("yyyy-MM-dd HH:mm"), STUtils.NormalizeTimpstamp(86400, "yyyy-MM-dd HH:mm"));
            var utc = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            Assert.Equal(utc, STUtils.UnixTimestampToDateTime(utc, STUtils.DateTimeToUnixTimestamp(utc)));

            ChannelManager.instance.Init("GoogleOverSea");
            // GoogleOverSea maps to channel id 4 and AppStore to 2. After the singleton is rebuilt
            // for Taptap, the id is -1.
            Assert.Equal((4L, 4L, 2L), (STUtils.getChannelID(), ChannelManager.instance.channelId, STUtils.getChannelID("AppStore")));
            Util.Singleton<ChannelManager>.Depose();
            ChannelManager.instance.Init("Taptap");
            Assert.Equal(-1L, STUtils.getChannelID());

            byte[] plain = System.Text.Encoding.UTF8.GetBytes("出拳 punch");
            byte[] key = { 7, 42, 255 };
            // plain is cloned so the comparison still has the original bytes even if XOREncrypt
            // changes its input in place.
            Assert.Equal(plain, STUtils.XOREncrypt1(STUtils.XOREncrypt((byte[])plain.Clone(), key), key));
            byte[] secret = STUtils.AESEncrypt(plain, "key", "iv");
            Assert.NotEqual(plain, secret);
            Assert.Equal(plain, STUtils.AESDecrypt(secret, "key", "iv"));
            // Bytes that are not a valid ciphertext make AESDecrypt return null rather than throw.
            Assert.Null(STUtils.AESDecrypt(new byte[5], "key", "iv"));

            var root = new GameObject("UIRoot");
            for (int i = 0; i < 3; i++)
                new GameObject("child" + i).transform.SetParent(root.transform, false);
            Transform deep = root.transform.GetChild(2);
            Button button = STUtils.AddSingleComponent<Button>(deep.gameObject);
            int clicks = 0;
            button.onClick.AddListener(() => clicks++);
            STUtils.InvokeButton(deep.gameObject);
            STUtils.ResetLayer(root, 5);
            // A second AddSingleComponent returns the existing Button. The path is "UIRoot/child2"
            // from the top and "child2" relative to root, InvokeButton fired exactly one click,
            // and ResetLayer set layer 5 on the child.
            Assert.Equal((button, "UIRoot/child2", "child2", 1, 5), (STUtils.AddSingleComponent<Button>(deep.gameObject), STUtils.GetGameObjectPath(deep), STUtils.GetGameObjectPath(deep, root.transform), clicks, deep.gameObject.layer));
            Animator anim = root.AddComponent<Animator>();
            anim.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "idle", length = 1.5f }, new AnimationClip { name = "hit", length = 0.5f } } };
            Assert.Equal((0.5f, 1.5f, true, false), (STUtils.GetAnimatorTime(anim, "hit"), STUtils.GetAnimatorFirstAniTime(anim), STUtils.IsHaveAnimation(anim, "idle"), STUtils.IsHaveAnimation(anim, "walk")));
            STUtils.removeAllChild(root.transform);
            // A frame runs before the count is checked so the destroys queued by removeAllChild
            // take effect.
            EngineLoop.Frame();
            Assert.Equal(0, root.transform.childCount);

            var shot = new Texture2D(4, 2, TextureFormat.ARGB32, false);
            Assert.True(STUtils.WriteSpriteToFile(new Sprite { texture = shot, textureRect = new Rect(0, 0, 3, 2) }, "shots/head.png"));
            byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "shots", "head.png"));
            // Bytes 0–3 are the PNG signature, and bytes 16–23 are the IHDR width and height as
            // big-endian ints. Width 3 and height 2 show that only the sprite's 3×2 rect of the
            // 4×2 texture was written.
            Assert.Equal(new byte[] { 137, 80, 78, 71, 0, 0, 0, 3, 0, 0, 0, 2 }, png.Take(4).Concat(png.Skip(16).Take(8)));

            Application.platform = RuntimePlatform.Android;
            Umeng.GA.events.Clear();
            STUtils.UmengStartLevel("1-1");
            STUtils.UmengFailLevel("1-1");
            STUtils.UmengFinishLevel("1-1");
            // On Android each Umeng call reaches GA in the order made.
            Assert.Equal(new[] { ("StartLevel", "1-1"), ("FailLevel", "1-1"), ("FinishLevel", "1-1") }, Umeng.GA.events);
        }

        [Fact]
        public void PlatformHelpersReachJavaOrTheDesktop()
        {
            Application.platform = RuntimePlatform.Android;
            PlatformHelper.JoinQQGroup("123", "k");
            PlatformHelper.OpenUrl("http://127.0.0.1/");
            PlatformHelper.InstallApk("a.apk");
            PlatformHelper.ShowCamera("p");
            PlatformHelper.ShowAlbum("p");
            PlatformHelper.Login(1);
            PlatformHelper.Pay("gem_60", "order-3");
            PlatformHelper.AliPay("ali");
            PlatformHelper.WeChatPay("wx");
            PlatformHelper.GotoRate();
            PlatformHelper.CopyTextToClipboard("copied");
            // IsNotchfitEnable and GetIDFA still call Java (IsNotchfitEnable, GetAndroidId) yet
            // answer false and null. The clipboard round trip makes no Java call.
            Assert.Equal((false, null, "copied"), (PlatformHelper.IsNotchfitEnable(), PlatformHelper.GetIDFA(), PlatformHelper.GetTextFromClipboard()));
            // InstallApk, ShowCamera and ShowAlbum add the package name com.noname.xiyou as an
            // extra argument.
            Assert.Equal(new[] { "UnityUtil.JoinQQGroup(k)", "UnityUtil.openUrl(http://127.0.0.1/)", "UnityUtil.InstallApk(a.apk,com.noname.xiyou)",
                "UnityUtil.ShowCamera(com.noname.xiyou)", "UnityUtil.ShowAlbum(com.noname.xiyou)", "STSDKHelper.Login(1)", "STSDKHelper.Pay(gem_60,order-3)",
                "STSDKHelper.AliPay(ali)", "STSDKHelper.WeChatPay(wx)", "UnityUtil.GotoRate()", "UnityUtil.IsNotchfitEnable()", "UnityUtil.GetAndroidId()" }, JavaCalls());

            Application.platform = RuntimePlatform.LinuxPlayer;
            int oldW = Screen.width, oldH = Screen.height;
            Screen.SetResolution(2436, 1125, true, 60);
            int notch = PlatformHelper.GetNotchfitWidth();
            // The resolution is restored right after measuring so the rest of the test and later
            // tests see the old screen size.
            Screen.SetResolution(oldW, oldH, true, 60);
            PlatformHelper.Login(1);
            // On the desktop, the 2436×1125 screen gives a notch width of 44. Login adds no Java
            // call, since the count stays at the 12 recorded on Android.
            Assert.Equal((44, "Test", SystemInfo.deviceUniqueIdentifier, 12), (notch, PlatformHelper.getChannelName(), PlatformHelper.getDeviceID(), AndroidJavaObject.calls.Count));

            Assert.False(ShareHelper.Instance.IsClinetVailed("wechat"));
            PermissionManager pm = PermissionManager.Instance;
            pm.OnRequstePermission("PERMISSION_GRANTED");
            Assert.Equal((true, true, "PERMISSION_GRANTED"), (pm.CheckPermission("android.permission.CAMERA"), pm.CheckCameraEnable(), pm.PResult));

            KWebVideo video = new GameObject("web").AddComponent<KWebVideo>();
            TextWriter old = Console.Out;
            var output = new StringWriter();
            // Console output is captured and restored in finally even if a call throws. Only Show
            // prints a line; LoadUrl and Close print nothing.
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
