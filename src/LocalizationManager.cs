/*
 * Loads a translation table from language.json once and picks the active language from a saved
 * PlayerPrefs choice or the system language. It answers text lookups with fallbacks.
 * SelectLanguage switches the language, resets defaultFont and asks each registered
 * LocalizationUtilsBase to Translate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using XLua;
using Game.Util;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[Hotfix]
public class LocalizationManager : Singleton<LocalizationManager>
{
    private JsonData jsonLanguageData = null;
    private List<string> lsSpportLanguages = new List<string>();
    
    private Dictionary<string, JsonData> dicLanguage = new Dictionary<string, JsonData>();

    public string strLocalizationName = null;
    public List<LocalizationUtilsBase> lsLocalizationUtils = new List<LocalizationUtilsBase>();

    public const string strDefaultLocalizationName = "Chinese";
    public Font defaultFont = null;

    public Font systemFont = null;

    public FontStyle defaultFontStyle = FontStyle.Normal;

    public LocalizationManager()
    {
        
        TextAsset ta = AssetBundles.AssetBundleManager.Instance.LoadAsset("jsondata/basedata/language.json", typeof(TextAsset)) as TextAsset;
        jsonLanguageData = JsonMapper.ToObject(ta.text);
        strLocalizationName = Application.systemLanguage.ToString();
        // A saved LANGUAGE_SELECT other than "0" overrides the system language. ChineseSimplified
        // is then folded into Chinese, so both use one column.
        string lang = PlayerPrefs.GetString("LANGUAGE_SELECT", "0");
        if (lang != "0")
        {
            strLocalizationName = lang;
        }
        if (strLocalizationName == SystemLanguage.ChineseSimplified.ToString())
        {
            strLocalizationName = SystemLanguage.Chinese.ToString();
        }
        foreach (string key in jsonLanguageData.Keys)
        {
            JsonData jd = jsonLanguageData[key];
            // Only the first entry defines the supported languages: its columns except index and
            // key.
            if (lsSpportLanguages.Count == 0)
            {
                foreach (string strLang in jd.Keys)
                {
                    if (strLang != "index" && strLang != "key")
                    {
                        lsSpportLanguages.Add(strLang);
                    }
                    
                }
            }
            // When two entries share a key value, the first one wins.
            if(!dicLanguage.ContainsKey(jd["key"].ToString()))
                dicLanguage.Add(jd["key"].ToString(), jd);
        }
    }

    /// <summary>
    /// Traditional and simplified Chinese each load their own font. Any other language gets
    /// systemFont, which is null until assigned. The constructor does not call this method.
    /// </summary>
    public void ResetFont()
    {
        if (SystemLanguage.ChineseTraditional.ToString() == strLocalizationName)
        {
            defaultFont = AssetBundles.AssetBundleManager.Instance.LoadAsset("ui/fonts/wbz.ttf", typeof(Font)) as Font;
            return;
        }
        else if (SystemLanguage.Chinese.ToString() == strLocalizationName)
        {
            defaultFont = AssetBundles.AssetBundleManager.Instance.LoadAsset("ui/fonts/yrd.TTF", typeof(Font)) as Font;
            return;
        }

        defaultFont = systemFont;
    }



    public List<string> GetSupportLanguages()
    {
        return lsSpportLanguages;
    }


    /// <summary>
    /// The lookup order is the requested language, then English, then Chinese, and finally the key
    /// itself, which is also what unknown keys return. "0" means the current language. Example:
    /// asked for French, an entry that has only English returns its English text.
    /// </summary>
    public string GetString(string strKey, string strLanguage = "0")
    {
        if (strLanguage == "0")
        {
            strLanguage = strLocalizationName;
        }
        string strRet = strKey;
        if (dicLanguage.ContainsKey(strKey))
        {
            JsonData jd = dicLanguage[strKey];
            if (jd.Keys.Contains(strLanguage))
            {
                strRet = jd[strLanguage].ToString();
            }
            else if(jd.Keys.Contains(SystemLanguage.English.ToString()))
            {
                strRet = jd[SystemLanguage.English.ToString()].ToString();
            }
            else if (jd.Keys.Contains(SystemLanguage.Chinese.ToString()))
            {
                strRet = jd[SystemLanguage.Chinese.ToString()].ToString();
            }
        }
        return strRet;
    }

    public string GetImagePath(string imageName)
    {
        // If the localized image is missing, this falls back to the Chinese folder without
        // checking that file.
        string imgPath = "ui/images/language/" + LocalizationManager.instance.strLocalizationName + "/" + imageName;
        if (!AssetBundles.AssetBundleManager.Instance.isFileExists(imgPath))
        {
            imgPath = "ui/images/language/Chinese/" + imageName;
        }
        return imgPath;
    }
    public void SelectLanguage(string strLanguage)
    {
        strLocalizationName = strLanguage;
        // The font is reset before the Translate calls, so defaultFont already matches the new
        // language when they run.
        ResetFont();
        foreach (LocalizationUtilsBase lc in lsLocalizationUtils)
        {
            lc.Translate();
        }
    } 
}
