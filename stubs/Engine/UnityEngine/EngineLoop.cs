// Stand-in for the Unity player loop: hosts and tests run frames with Frame() and clear the scene with Reset().
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        // Seconds of game time each frame advances (Time.deltaTime at timeScale 1).
        public static float frameTime = 1f / 60f;
        // Set by Application.Quit(); the host ends its loop when it sees it.
        public static bool quitRequested;

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> s_Destroys = new List<(Object, float)>();
        static readonly ConcurrentQueue<Action> s_Posted = new ConcurrentQueue<Action>();
        static bool s_QuitSent;

        // Runs an action on the frame loop's thread at the start of the next frame (for other threads).
        public static void Post(Action action) { s_Posted.Enqueue(action); }

        // One frame: posted actions, Start, FixedUpdate, Update, coroutines, LateUpdate, end-of-frame
        // coroutines, then the destroys that are due.
        public static void Frame()
        {
            while (s_Posted.TryDequeue(out Action a))
                Run(a);
            Time.BeginFrame(frameTime);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.m_Started && Live(mb)) mb.RunStart();
            Send("FixedUpdate");
            Send("Update");
            StepCoroutines(false);
            Send("LateUpdate");
            StepCoroutines(true);
            foreach (var d in s_Destroys.ToArray())
                if (Time.time >= d.time)
                {
                    s_Destroys.Remove(d);
                    Object.DestroyImmediate(d.obj);
                }
            Input.EndFrame();
            behaviours.RemoveAll(mb => mb.m_Destroyed);
            coroutines.RemoveAll(co => co.done);
            if (quitRequested && !s_QuitSent)
            {
                s_QuitSent = true;
                SendToAll("OnApplicationQuit");
            }
        }

        // Runs frames until done() holds or the real-time limit passes; returns done().
        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(maxSeconds);
            while (!done())
            {
                if (DateTime.UtcNow > end || quitRequested) return done();
                Frame();
                Thread.Sleep(1);
            }
            return true;
        }

        // Sends a message (e.g. "OnApplicationFocus", true) to every script on an active object.
        public static void SendToAll(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb != null && mb.m_Awoken && mb.gameObject.activeInHierarchy) mb.SendMessageLocal(message, args);
        }

        // Destroys every object (also those that scripts make while being destroyed, such as a
        // singleton looked up in OnDisable) and clears coroutines, pending destroys, input, time and the quit flag.
        public static void Reset()
        {
            for (int pass = 0; pass < 10 && roots.Count > 0; pass++)
                foreach (Transform root in roots.ToArray())
                    Object.DestroyImmediate(root.gameObject);
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            s_Destroys.Clear();
            while (s_Posted.TryDequeue(out _)) { }
            Input.Reset();
            Time.Reset();
            quitRequested = false;
            s_QuitSent = false;
        }

        internal static void QueueDestroy(Object obj, float t) { s_Destroys.Add((obj, Time.time + t)); }

        static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.isActiveAndEnabled; }

        static void Send(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.m_Started && Live(mb)) mb.SendMessageLocal(message);
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.Ready(endOfFrame)) co.Step();
        }

        static void Run(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
