/*
 * Holds the four Selectable targets that UI navigation uses for up, down, left and right, and
 * gives each one out as a JoystickControlUI.CacheData built from the target and its RectTransform.
 * Each getter rebuilds its own private cache field on every read, so the result follows the
 * current target. If a target is unset, its getter returns the cached entry with rectTransform
 * cleared. The isNavigation flag only controls whether the Odin inspector shows the four targets.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomNavigation : MonoBehaviour
{
    /// <summary>
    /// Each target has a paired cache field below; only that direction's getter writes the field.
    /// </summary>
    [Sirenix.OdinInspector.ShowIf("isNavigation", true)]
    public Selectable up;
    JoystickControlUI.CacheData m_cdup;

    [Sirenix.OdinInspector.ShowIf("isNavigation", true)]
    public Selectable down;
    JoystickControlUI.CacheData m_cddown;

    [Sirenix.OdinInspector.ShowIf("isNavigation", true)]
    public Selectable left;
    JoystickControlUI.CacheData m_cdleft;

    [Sirenix.OdinInspector.ShowIf("isNavigation", true)]
    public Selectable right;
    JoystickControlUI.CacheData m_cdright;

    public JoystickControlUI.CacheData cdup
    {
        get
        {
            // Clearing rectTransform first means an unset target does not yield data that still
            // points at an earlier target. Unity's bool test on up also counts a destroyed
            // Selectable as unset.
            m_cdup.rectTransform = null;
            if (up)
            {
                m_cdup  = new JoystickControlUI.CacheData(up, up.transform as RectTransform);
            }
            return m_cdup;
        }
    }

    public JoystickControlUI.CacheData cddown
    {
        get
        {
            m_cddown.rectTransform = null;
            if (down)
            {
                m_cddown  = new JoystickControlUI.CacheData(down, down.transform as RectTransform);
            }
            return m_cddown;
        }
    }

    public JoystickControlUI.CacheData cdleft
    {
        get
        {
            m_cdleft.rectTransform = null;
            if (left)
            {
                m_cdleft  = new JoystickControlUI.CacheData(left, left.transform as RectTransform);
            }
            return m_cdleft;
        }
    }

    public JoystickControlUI.CacheData cdright
    {
        get
        {
            m_cdright.rectTransform = null;
            if (right)
            {
                m_cdright  = new JoystickControlUI.CacheData(right, right.transform as RectTransform);
            }
            return m_cdright;
        }
    }

    /// <summary>
    /// Only the ShowIf attributes read this flag; the cd getters build their data whatever its
    /// value.
    /// </summary>
    public bool isNavigation = true;
}
