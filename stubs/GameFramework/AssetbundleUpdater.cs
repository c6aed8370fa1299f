// Stand-in for the xlua-framework AssetbundleUpdater: there are no remote bundles here, so the update check
// finds nothing to download and hands over to Lua on the shipped scripts.
using System.Collections;
using UnityEngine;

public class AssetbundleUpdater : MonoBehaviour
{
    public void StartCheckUpdate()
    {
        StartCoroutine(CheckUpdate());
    }

    IEnumerator CheckUpdate()
    {
        Debug.Log("AssetbundleUpdater: no remote bundles, nothing to update");
        yield return null;
        MonoSingleton<XLuaManager>.Instance.StartLua();
    }
}
