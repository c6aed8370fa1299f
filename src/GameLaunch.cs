using UnityEngine;

/// <summary>
/// Sits on the launch scene's GameLuach object. Starting the launch picks the editor package's
/// channel, starts Lua (the region list is shown by Lua) and runs the launch sequence; starting
/// again replaces a launch sequence still running.
/// </summary>
public class GameLaunch : MonoBehaviour
{
    void Start()
    {
        StartGameLaunch();
    }

    public void StartGameLaunch()
    {
        GameChannel.ChannelManager.instance.Init(Setting.EDITOR_PACKAGENAME);
        MonoSingleton<XLuaManager>.Instance.StartLua();
        InsideUpdater old = GetComponent<InsideUpdater>();
        if (old != null)
        {
            DestroyImmediate(old);
        }
        gameObject.AddComponent<InsideUpdater>();
    }
}
