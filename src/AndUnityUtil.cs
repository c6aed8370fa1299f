using UnityEngine;

/// <summary>
/// The Java classes of the Android build that the C# side calls.
/// </summary>
public static class AndUnityUtil
{
    public static readonly AndroidJavaClass UnityUtil = new AndroidJavaClass("com.noname.xiyou.UnityUtil");
    public static readonly AndroidJavaClass STSDKHelper = new AndroidJavaClass("com.noname.xiyou.STSDKHelper");
}
