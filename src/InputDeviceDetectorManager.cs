/*
 * Gives out one InputDeviceDetector per name. The first request for a name adds a new detector
 * component to the singleton's own GameObject and caches it by that name.
 */
using XLua;
using System.Collections.Generic;
using InControl;
using UnityEngine;

[LuaCallCSharp(GenFlag.No)]
public class InputDeviceDetectorManager : MonoSingleton<InputDeviceDetectorManager>
{
    Dictionary<string,InputDeviceDetector> inputDeviceDetectors = new Dictionary<string, InputDeviceDetector>();

    /// <summary>
    /// The same name always returns the same component. Each new name adds another component to
    /// this one GameObject.
    /// </summary>
    public InputDeviceDetector Get(string name)
    {
        if (!inputDeviceDetectors.ContainsKey(name))
        {
            inputDeviceDetectors[name] = transform.gameObject.AddComponent<InputDeviceDetector>();
            inputDeviceDetectors[name].name = name;
        }
        return inputDeviceDetectors[name];
    }

    void Awake() { }
}
