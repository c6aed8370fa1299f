using UnityEngine;
#if UNITY_ANDROID
using UnityEngine.Android;
#endif

[AddComponentMenu("KEngine/KWebVideo")]
public class KWebVideo : KWebView
{
    Vector2 GetSize()
    {
        return new Vector2(240,160);
    }

    /// <summary>
    /// 显示当前页面
    /// </summary>
    public void Show(string str)
    {
        LoadHTMLString(str);
    }
}
