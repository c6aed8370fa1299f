// Stand-in for UnityEngine.Debug: writes to the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Unity's Debug has no such field; there, Debug.unityLogger.logEnabled turns logging off.
        /// </summary>
        public static bool enabled = true;

        static void Write(string level, object message)
        {
            if (enabled)
                Console.WriteLine(level + (message == null ? "Null" : message.ToString()));
        }

        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }
}
