using System;
using System.Collections.Generic;
using System.IO;
using Game.Util;

namespace Game
{
    /// <summary>
    /// The fight's fixed tuning values, in game units (FLASCALL per unit of speed) and logic
    /// frames, plus the data folder the logic reads its json from.
    /// </summary>
    public class Fps : Singleton<Fps>
    {
        public const int LOGIC = 60;                //logic frames per second
        public const float VIEWFPS = LOGIC;         //animation frames per second at speed 1
        public const int ANIFPS = 30;
        public const int FLAFPS = 60;
        public const int FIGHTDURATION = 60;        //seconds per round
        public const int NETDIS = 3;                //logic frames per key frame
        public const int KEYBOARD_RECORD = 15;      //frames a key press stays in the command buffer
        public const int FLASCALL = 100;            //fixed-point base, also the launch gravity
        public const int GRAVITY = 100;
        public const int POWER_NUM = 3;             //power bars
        public const int LASTANICOUNT = 4;
        public const float SCALE = 10000f;          //game units per view unit

        public const int MAX_LENGTH = 200000;
        public const int VIEW_MAXLENGTH = 100000;
        public const int VIEW_WALLLBLOCK = 2000;
        public const int ROLE_DISTANCE = 32000;
        public const int THROW_MAX_LENGTH = 20000;

        public const int HITRECOVER1 = 8;
        public const int HITRECOVER2 = 12;
        public const int HITRECOVER3 = 16;
        public const int HITRECOVERAIR = 10;
        public const int HITRECOVERSPEED = 1;

        //"not set" values of frame data
        public const int DFT_INT_VALUE = -99999;
        public const int DFT_INT_VALUE1 = -99998;
        public const string DFT_STRING_VALUE = "dft";

        public const bool DRAWEFFECT = true;
        public const bool DUBBING = true;
        public const string SOUND_WIN = "art/model/sound/win.mp3";
        public const string SOUND_LOSE = "art/model/sound/lose.mp3";
        public const string EFFECT_PO = "art/effect/effect/counter.prefab";

        public static bool MUSTPO = false;
        public static bool ISClient = true;
        /// <summary>
        /// Folder LoadJsonStr reads from; the build copies assets/ beside the assemblies.
        /// </summary>
        public static string dataPath = Path.Combine(AppContext.BaseDirectory, "assets");

        /// <summary>
        /// Reach of an attack by the frame's atkDistance, measured between the fighters' centres.
        /// </summary>
        public Dictionary<int, int> dicAtkDistance = new Dictionary<int, int>
        {
            { (int)AtkDistance.UnDefine, 20000 },
            { (int)AtkDistance.Near, 20000 },
            { (int)AtkDistance.Far, 50000 },
        };

        /// <summary>
        /// Returns "" when the file does not exist.
        /// </summary>
        public static string LoadJsonStr(string path)
        {
            string file = Path.Combine(dataPath, path);
            if (!File.Exists(file))
            {
                return "";
            }
            return File.ReadAllText(file);
        }

        public static void Log(string str)
        {
            UnityEngine.Debug.Log(str);
        }

        public static void ErrorLog(string str)
        {
            UnityEngine.Debug.LogError(str);
        }
    }
}
