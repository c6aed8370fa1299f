/*
 * Localizes and wires a repair button under this object: the label follows the system language or
 * a saved override, and a click passes the persistent data path to GameUtility.SafeDeleteDir, then
 * a coroutine waits on AssetBundleManager cleanup before calling StartGameLaunch on the GameLuach
 * object. OnEnable adds the click listener and OnDisable removes it, so each enable attaches it
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AssetBundles;

public class AppRepair : MonoBehaviour
{
    void Start()
    {
        Transform text = this.gameObject.transform.Find("Button_Repair/Text");
        if (null != text)
        {
            Text content = text.GetComponent<Text>();
            if (null != content)
            {
                string language = Application.systemLanguage.ToString();
                // "0" means no saved choice; any other value replaces the system language and must
                // equal a SystemLanguage name such as "ChineseTraditional" to select a Chinese
                // label, otherwise the English label is used.
                string customLanguage = PlayerPrefs.GetString("LANGUAGE_SELECT", "0");
                if (customLanguage != "0")
                {
                    language = customLanguage;
                }
                if (language == SystemLanguage.ChineseTraditional.ToString())
                {
                    content.text = "修復";
                }
                else if (language == SystemLanguage.Chinese.ToString())
                {
                    content.text = "修复";
                }
                else
                {
                    content.text = "Repair";
                }
            }
        }
        Transform buttonNode = this.gameObject.transform.Find("Button_Repair");
        if (null != buttonNode)
        {
            Button btn = buttonNode.GetComponent<Button>();
            if (null != btn)
            {
                // Start runs after OnEnable, so the listener is already attached, but clicks
                // cannot reach onClickRepair until the button is made interactable again.
                btn.interactable = false;
            }
        }
    }

    void onClickRepair()
    {
        GameUtility.SafeDeleteDir(AssetBundleUtility.GetPersistentDataPath(null));
        StartCoroutine(ReStartGame());
    }

    IEnumerator ReStartGame()
    {
        // Cleanup is waited on first, so the launch starts only after the asset bundle state has
        // been torn down.
        yield return MonoSingleton<AssetBundleManager>.Instance.Cleanup();
        GameObject gameLaunchObj = GameObject.Find("GameLuach");
        if (gameLaunchObj != null)
        {
            GameLaunch gameLaunch = gameLaunchObj.GetComponent<GameLaunch>();
            if (gameLaunch != null)
            {
                gameLaunch.StartGameLaunch();
            }
        }
    }

    void OnEnable()
    {
        Transform buttonNode = this.gameObject.transform.Find("Button_Repair");
        if (null != buttonNode)
        {
            Button btn = buttonNode.GetComponent<Button>();
            if (null != btn)
            {
                btn.onClick.AddListener(onClickRepair);
            }
        }
    }

    void OnDisable()
    {
        // 移除 button listener.
        Transform buttonNode = this.gameObject.transform.Find("Button_Repair");
        if (null != buttonNode)
        {
            Button btn = buttonNode.GetComponent<Button>();
            if (null != btn)
            {
                // This removes every listener on the button, including ones not added by this
                // class, and it keeps repeated enables from stacking duplicate onClickRepair
                // handlers.
                btn.onClick.RemoveAllListeners();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
