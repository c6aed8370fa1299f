// Stand-in for UnityEngine.Screen: size from the settings UNITY_SCREEN_WIDTH/UNITY_SCREEN_HEIGHT (default 1920x1080).
using System;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3,
        AutoRotation = 5,
    }

    public static class Screen
    {
        static int Setting(string name, int fallback)
        {
            return int.TryParse(Environment.GetEnvironmentVariable(name), out int v) ? v : fallback;
        }

        public static int width { get; set; } = Setting("UNITY_SCREEN_WIDTH", 1920);
        public static int height { get; set; } = Setting("UNITY_SCREEN_HEIGHT", 1080);
        public static bool fullScreen { get; set; } = true;
        /// <summary>
        /// The refresh rate is fixed at 60 here; Unity reports the display's own rate.
        /// </summary>
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        /// <summary>
        /// The refresh rate is ignored and the new size applies at once; Unity applies a resolution
        /// change at the end of the frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
