/*
 * On construction, reads a resolution mode and a target frame rate through STCSharpCallLua and
 * applies both. For nFps 60 with nType 1, Update then samples the real frame rate and halves the
 * resolution once if it is 25 fps or lower. The first instance also records the screen size in
 * static fields that all instances share.
 */
using UnityEngine;
using Game;
using Game.Util;

namespace GameView
{
    public class GameResolutionManager
    {
        public static int originalWidth;
        public static int originalHeight;
        /// <summary>
        /// Static, so the original size is captured once per process, before any instance changes
        /// the resolution.
        /// </summary>
        private static bool bOriginal;
        float updateInterval = 3f;
        float lastInterval;
        int frames;
        private bool bStartRecord;
        private bool bChangeResolution;
        public int nType;
        public int nFps;

        public GameResolutionManager()
        {
            if (!bOriginal)
            {
                bOriginal = true;
                originalWidth = Screen.width;
                originalHeight = Screen.height;
            }

            nType = Singleton<STCSharpCallLua>.instance.Resolution();
            nFps = Singleton<STCSharpCallLua>.instance.GameFps();
            Application.targetFrameRate = nFps;
            // nType 2 quarters each side of the current resolution and nType 3 halves it, so
            // 1920x1080 becomes 480x270 or 960x540; any other value keeps it.
            if (nType == 2)
            {
                Screen.SetResolution(Screen.currentResolution.width / 4, Screen.currentResolution.height / 4, Screen.fullScreen, Screen.currentResolution.refreshRate);
            }
            if (nType == 3)
            {
                Screen.SetResolution(Screen.currentResolution.width / 2, Screen.currentResolution.height / 2, Screen.fullScreen, Screen.currentResolution.refreshRate);
            }
        }

        public void ChangeViewResolution(int fps)
        {
            if (bChangeResolution)
            {
                return;
            }

            if (fps <= 25)
            {
                Screen.SetResolution(Screen.currentResolution.width / 2, Screen.currentResolution.height / 2, Screen.fullScreen, Screen.currentResolution.refreshRate);

            }
            // Set even when fps is above 25, so only the first measurement decides; every later
            // call returns at once.
            bChangeResolution = true;
        }

        public void Update(GameData gameData, uint curFrameCount)
        {
            // Once started, recording never stops; waiting until frame 30 leaves the opening
            // frames out of the sample.
            if (nFps == 60 && nType == 1 && curFrameCount >= 30)
            {
                bStartRecord = true;
            }
            if (bStartRecord)
            {
                frames++;
                // A zero lastInterval means no window has started, so this first counted frame
                // only stamps the start time.
                if (lastInterval <= float.Epsilon)
                {
                    lastInterval = Time.realtimeSinceStartup;
                }
                else
                {
                    float now = Time.realtimeSinceStartup;
                    if (now > lastInterval + updateInterval)
                    {
                        // Average over the window: 80 frames in 3.2 seconds gives 25, which is low
                        // enough to halve the resolution.
                        int nowFps = (int)(frames / (now - lastInterval));
                        frames = 0;
                        lastInterval = now;
                        ChangeViewResolution(nowFps);
                    }
                }
            }
        }
    }
}
