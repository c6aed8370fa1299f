/*
 * Localizes a UI Text's font, font size and string, and an Image's sprite, using the current
 * language and resources held by LocalizationManager. Awake caches the Text, records the original
 * font size and name once, and may swap the font. OnEnable registers the component through the
 * base class and then calls Translate, which runs ReloadFont, ReloadText and ReloadImage in that
 * order. Setting StrTextKey or StrTextKeylist reruns ReloadText at once, and a non-empty key list
 * takes priority over the single key.
 */
using AssetBundles;
using Game.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class LocalizationUtils : LocalizationUtilsBase
{
    /// <summary>
    /// When set and the language is not Chinese, both Awake and ReloadFont replace the font with
    /// the manager's systemFont.
    /// </summary>
    public bool isNotCNUseDefaultFont = false;
    public Font systemFont;
    /// <summary>
    /// Because ReloadText prefers a non-empty key list, a new key set here shows only while the
    /// list is empty.
    /// </summary>
    public string StrTextKey
    {
        get { return strTextKey; }
        set
        {
            strTextKey = value;
            ReloadText();
        }
    }
    public List<string> StrTextKeylist
    {
        set
        {
            strTextKeylist = value;
            ReloadText();
        }
    }

    /// <summary>
    /// ReloadText compares against this exact string and leaves the Text unchanged while it still
    /// matches.
    /// </summary>
    public string strTextKey = "-9999";    //默认空值，等待填充

    /// <summary>
    /// ReloadImage does nothing while this still equals "-9999"; beyond that comparison the value
    /// is not read.
    /// </summary>
    public string strImageKey = "-9999";    //默认空值，等待填充

    private Text text;
    private Image image;
    /// <summary>
    /// "0" means the name has not been recorded yet, so Awake captures it only once.
    /// </summary>
    private string oriFontName = "0";

    /// <summary>
    /// Zero means not yet captured; sizes are always derived from this baseline, so an original 24
    /// becomes 20 in Japanese and returns to 24 otherwise, and repeated Translate calls do not
    /// shrink it further.
    /// </summary>
    private int oriFontSize;
    private List<string> strTextKeylist = new List<string>();
    private LocalizationUtils() { }
    void Awake()
    {
        if (text == null)
        {
            text = this.gameObject.GetComponent<Text>();
        }

        if (text != null)
        {
            if (oriFontSize == 0)
                oriFontSize = text.fontSize;
        }
        if (text != null)
        {
            if (text != null && text.font != null && oriFontName == "0")
            {
                oriFontName = text.font.name;
            }
        }
        //记载配置是app端中文就使用字体资源不是app端中文就使用新字体资源
        if (SystemLanguage.Chinese.ToString() != LocalizationManager.instance.strLocalizationName && LocalizationManager.instance.defaultFont != null &&
            text != null && oriFontName == "yrd")
        {
            // The swap happens only for a non-Chinese language, when a default font exists and the
            // original font is named "yrd".
            text.font = LocalizationManager.instance.defaultFont;
        }
        // Runs after the swap above, so systemFont wins over defaultFont when both apply.
        if (isNotCNUseDefaultFont)
        {
            if (SystemLanguage.Chinese.ToString() != LocalizationManager.instance.strLocalizationName)
            {
                text.font = LocalizationManager.instance.systemFont;
            }
        }
        image = this.gameObject.GetComponent<Image>();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Translating after registration keeps the component in the manager's list and shows
        // current content immediately on enable.
        Translate();
    }

    public override void Translate()
    {
        ReloadFont();
        ReloadText();
        ReloadImage();
    }

    /// <summary>
    /// Loads the font
    /// </summary>
    private void ReloadFont()
    {
        // The whole font step, including the size change, is skipped when the manager has no
        // default font.
        if (LocalizationManager.instance.defaultFont != null)
        {
            if (text == null)
            {
                text = this.gameObject.GetComponent<Text>();
            }
            //添加日文特殊处理   当原始字体不一样发现特殊字体情况下就替换掉特殊字体 避免开始界面第一次赋值导致正则游戏内依然乱码
            if (text != null && oriFontName == "yrd" && text.font.name != LocalizationManager.instance.defaultFont.name)
            {
                // Replaces the font only when it is not already the default, and unlike Awake this
                // check does not look at the language.
                text.font = LocalizationManager.instance.defaultFont;
            }
            if (isNotCNUseDefaultFont)
            {
                if (SystemLanguage.Chinese.ToString() != LocalizationManager.instance.strLocalizationName)
                {
                    text.font = LocalizationManager.instance.systemFont;
                }
            }
            if (text != null)
            {
                if (SystemLanguage.Japanese.ToString() == LocalizationManager.instance.strLocalizationName)
                {
                    // Japanese text is drawn 4 points smaller than the recorded original size.
                    text.fontSize = oriFontSize - 4;
                }
                else
                {
                    text.fontSize = oriFontSize;
                }
            }

        }
    }

    /// <summary>
    /// Loads the text
    /// </summary>
    private void ReloadText()
    {
        if (text == null)
        {
            text = this.gameObject.GetComponent<Text>();
        }

        if (text == null)
            return;
        // Keys are looked up in order and joined with no separator, so keys giving "Hello" and
        // "World" show "HelloWorld".
        if (strTextKeylist.Count > 0)
        {
            string strValue = "";
            foreach (string strKey in strTextKeylist)
            {
                strValue += LocalizationManager.instance.GetString(strKey, "0");
            }
            text.text = strValue;
        }
        else if (!strTextKey.Equals("-9999"))
        {
            text.text = LocalizationManager.instance.GetString(strTextKey, "0");
        }
    }

    private void ReloadImage()
    {
        if (strImageKey != "-9999")
        {
            if (image == null)
            {
                image = this.gameObject.GetComponent<Image>();
            }
            if (image != null && image.sprite != null)
            {
                // The path is built from the current sprite's name plus ".png", so after one swap
                // the next lookup uses the loaded sprite's name.
                string path = LocalizationManager.instance.GetImagePath(image.sprite.name + ".png");
                Sprite sprite = AssetBundles.AssetBundleManager.Instance.LoadAsset(path, typeof(Sprite)) as Sprite;
                image.sprite = sprite;

            }
        }
    }
}
