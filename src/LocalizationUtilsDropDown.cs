/*
 * Localizes a UI Dropdown whose options are each built from a list of keys, with each option's
 * label being those keys' localized strings joined with no separator. AddOption stores a key list
 * and appends its label. Translate runs on enable and whenever the manager calls it, and rebuilds
 * the shown options from the stored lists.
 */
using Game.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class LocalizationUtilsDropDown : LocalizationUtilsBase
{
    /// <summary>
    /// Each inner list is one option; Contains checks by reference, so an equal but distinct list
    /// is stored twice.
    /// </summary>
    private List<List<string>> options = new List<List<string>>();
    private Dropdown dropdown;
    private Dropdown Dropdown
    {
        get
        {
            if (dropdown == null)
            {
                dropdown = this.gameObject.GetComponent<Dropdown>();
            }
            return dropdown;
        }
    }

    void Awake()
    {
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        Translate();
    }

    public override void Translate()
    {
        if (options.Count > 0)
        {
            Dropdown.options.Clear();
        }
        foreach (var option in options)
        {
            // Each list is already stored, so AddOption only appends its freshly localized label
            // here.
            AddOption(option);
        }

        // Updates the caption for the selected index after the options were rebuilt.
        Dropdown.RefreshShownValue();
    }

    public void AddOption(List<string> op)
    {
        if (!options.Contains(op))
        {
            options.Add(op);
        }
        string strValue = "";
        foreach (string strKey in op)
        {
            strValue += LocalizationManager.instance.GetString(strKey, "0");
        }
        Dropdown.options.Add(new Dropdown.OptionData(strValue));
    }

    public void ClearOptions()
    {
        options.Clear();
        Dropdown.options.Clear();
    }
}
