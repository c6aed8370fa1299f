/*
 * Creates one persistent GameObject holding this component on the first GetInstance call, and
 * returns that same component on every later call.
 */
using UnityEngine;

public class NetHandlerManager : MonoBehaviour {

    private static NetHandlerManager _instance;

    public static NetHandlerManager GetInstance()
    {
        if (_instance == null)
        {
            GameObject obj = new GameObject("NetHandlerManager");
            DontDestroyOnLoad(obj);
            _instance = obj.AddComponent<NetHandlerManager>();
        }

        return _instance;
    }
}
