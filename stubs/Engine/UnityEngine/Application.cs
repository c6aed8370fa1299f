// Stand-in for UnityEngine.Application: paths and device facts from settings (environment variables), Quit.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Japanese = 22,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public enum UserAuthorization
    {
        WebCam = 1,
    }

    public static class Application
    {
        static string Setting(string name, string fallback)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        // UNITY_PERSISTENT_DATA_PATH, default <temp>/GameUnity/persistent.
        public static string persistentDataPath { get; set; } = Setting("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "GameUnity", "persistent"));
        // UNITY_STREAMING_ASSETS_PATH, default the assets folder copied beside the program.
        public static string streamingAssetsPath { get; set; } = Setting("UNITY_STREAMING_ASSETS_PATH", Path.Combine(AppContext.BaseDirectory, "assets"));

        /// <summary>
        /// An unknown UNITY_PLATFORM name makes Enum.Parse throw when the class starts up; Unity's
        /// platform is read-only and real.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = Enum.Parse<RuntimePlatform>(Setting("UNITY_PLATFORM", "LinuxPlayer"));
        public static string version { get; set; } = Setting("UNITY_APP_VERSION", "1.0");
        /// <summary>
        /// An unknown name throws here too.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = Enum.Parse<SystemLanguage>(Setting("UNITY_SYSTEM_LANGUAGE", CultureLanguage()));
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;

        static string CultureLanguage()
        {
            string c = CultureInfo.CurrentUICulture.Name;
            if (c.StartsWith("zh-TW") || c.StartsWith("zh-HK") || c.StartsWith("zh-Hant")) return "ChineseTraditional";
            if (c.StartsWith("zh")) return "ChineseSimplified";
            return c.StartsWith("ja") ? "Japanese" : "English";
        }

        /// <summary>
        /// Only raises the flag, where Unity ends the app; OnApplicationQuit goes out at the next
        /// Frame().
        /// </summary>
        public static void Quit() { EngineLoop.quitRequested = true; }

        // There is no browser here: the address is logged.
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        // No camera or microphone here: the request ends at once, without the right.
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            var op = new AsyncOperation();
            op.SetDone();
            return op;
        }

        /// <summary>
        /// Always false here; Unity answers whether the user granted it.
        /// </summary>
        public static bool HasUserAuthorization(UserAuthorization mode) { return false; }
    }
}
