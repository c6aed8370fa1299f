// Stand-in for the community TaskManager helper: coroutines run on one hidden MonoBehaviour, with pause, stop and a Finished event.
using System.Collections;
using UnityEngine;

public class TaskManager : MonoBehaviour
{
    static TaskManager s_Instance;

    public class TaskState
    {
        public delegate void FinishedHandler(bool manual);
        public event FinishedHandler Finished;

        readonly IEnumerator m_Coroutine;
        bool m_Running;
        bool m_Paused;
        bool m_Stopped;

        public bool Running { get { return m_Running; } }
        public bool Paused { get { return m_Paused; } }

        public TaskState(IEnumerator c)
        {
            m_Coroutine = c;
        }

        public void Pause()
        {
            m_Paused = true;
        }

        public void Unpause()
        {
            m_Paused = false;
        }

        public void Start()
        {
            m_Running = true;
            s_Instance.StartCoroutine(CallWrapper());
        }

        public void Stop()
        {
            m_Stopped = true;
            m_Running = false;
        }

        IEnumerator CallWrapper()
        {
            yield return null;
            while (m_Running)
            {
                if (m_Paused)
                    yield return null;
                else if (m_Coroutine != null && m_Coroutine.MoveNext())
                    yield return m_Coroutine.Current;
                else
                    m_Running = false;
            }
            FinishedHandler handler = Finished;
            if (handler != null)
                handler(m_Stopped);
        }
    }

    public static TaskState CreateTask(IEnumerator coroutine)
    {
        if (s_Instance == null)
        {
            GameObject go = new GameObject("TaskManager");
            s_Instance = go.AddComponent<TaskManager>();
        }
        return new TaskState(coroutine);
    }
}
