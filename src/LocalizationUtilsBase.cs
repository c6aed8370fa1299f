using UnityEngine;
using XLua;
using Game.Util;

[LuaCallCSharp(GenFlag.No)]
public class LocalizationUtilsBase : MonoBehaviour {
    /// <summary>
    /// Adds our Instance to be Localized when the Localizer sends the call.
    /// </summary>
    protected virtual void OnEnable ()
    {
        // Registers this component with the manager while it is enabled. OnDisable removes it, so
        // the manager's list holds only enabled components.
        Singleton<LocalizationManager>.instance.lsLocalizationUtils.Add (this);
    }

    /// <summary>
    /// Removes our Instance from the Localization since it is being disabled.
    /// </summary>
    protected virtual void OnDisable()
    {
        Singleton<LocalizationManager>.instance.lsLocalizationUtils.Remove(this);
    }

    /// <summary>
    /// Translate the Text. This should be overridden by inherited classes.
    /// </summary>
    public virtual void Translate()
    {

    }
}
