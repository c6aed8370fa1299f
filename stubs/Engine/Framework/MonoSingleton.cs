// Stand-in for the xlua-framework MonoSingleton<T>: one T, found in the scene or made on its own GameObject.
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : Component
{
    static T s_Instance;

    public static T Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<T>();
                if (s_Instance == null)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<T>();
                }
            }
            return s_Instance;
        }
    }

    public void DestroySelf()
    {
        if (ReferenceEquals(s_Instance, this)) s_Instance = null;
        Destroy(gameObject);
    }
}
