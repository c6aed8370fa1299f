/*
 * Provides a singleton whose permission checks report granted for any input and whose request
 * methods do nothing. It keeps the last result string passed to OnRequstePermission in PResult for
 * later reading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class PermissionManager : MonoSingleton<PermissionManager>
{
    public string PResult { get; set; }

    public virtual IEnumerator CorRequstePermission(string permission)
    {
        yield break;
    }

    public void RequstePermission(string permission)
    {
    }

    public virtual bool CheckPermission(string permission)
    {
        return true;
    }
    public virtual bool CheckCameraEnable()
    {
        return true;
    }
    /// <summary>
    /// Overwrites any earlier result; nothing here clears PResult.
    /// </summary>
    public void OnRequstePermission(string result)
    {
        PResult = result;
    }

    public void GotoSettingPanel()
    {
    }
}
