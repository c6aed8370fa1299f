// Stand-in for UnityEngine.WWW (GET by constructor) and UnityEngine.WWWForm, over UnityWebRequest.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly UnityWebRequest m_Request;

        public WWW(string url)
        {
            m_Request = UnityWebRequest.Get(url);
            m_Request.SendWebRequest();
        }

        public override bool keepWaiting { get { return !m_Request.isDone; } }
    }

    public class WWWForm
    {
    }
}
