/*
 * Exposes a static call taking a method name and any number of arguments.
 */
using UnityEngine;

public class AndroidSDKHelper
{
    public static void FuncCall(string methodName, params object[] param)
    {
    }
}
