// Stand-in for the xlua-framework UINoticeTip: the launch notice dialog (title, text, two buttons) built in its UI object.
using System;
using UnityEngine;
using UnityEngine.UI;

public class UINoticeTip : MonoSingleton<UINoticeTip>
{
    GameObject uiGo;
    Text titleText, noticeText, buttonOneText, buttonTwoText;
    GameObject largeBg;
    Action callbackOne, callbackTwo;

    // The notice-tip prefab's instance; the dialog's parts are made in it, and it stays hidden until shown.
    public GameObject UIGameObject
    {
        get { return uiGo; }
        set
        {
            uiGo = value;
            largeBg = Part("LargeBg").gameObject;
            titleText = Part("Title").gameObject.AddComponent<Text>();
            noticeText = Part("Text").gameObject.AddComponent<Text>();
            buttonOneText = MakeButton("ButtonOne", () => OnClick(callbackOne));
            buttonTwoText = MakeButton("ButtonTwo", () => OnClick(callbackTwo));
            uiGo.SetActive(false);
        }
    }

    Transform Part(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(uiGo.transform, false);
        return go.transform;
    }

    Text MakeButton(string name, Action onClick)
    {
        Transform button = Part(name);
        button.gameObject.AddComponent<Button>().onClick.AddListener(() => onClick());
        var label = new GameObject("Text");
        label.transform.SetParent(button, false);
        return label.AddComponent<Text>();
    }

    public void ShowTwoButtonTip(string title, string content, string btnText1, string btnText2, Action callback1, Action callback2, bool isShowLargeBg = true)
    {
        if (uiGo == null)
        {
            UIGameObject = new GameObject("UINoticeTip");
        }
        titleText.text = title;
        noticeText.text = content;
        buttonOneText.text = btnText1;
        buttonTwoText.text = btnText2;
        callbackOne = callback1;
        callbackTwo = callback2;
        largeBg.SetActive(isShowLargeBg);
        uiGo.SetActive(true);
        Debug.Log("[UINoticeTip] " + title + ": " + content + " [" + btnText1 + "] [" + btnText2 + "]");
    }

    void OnClick(Action callback)
    {
        uiGo.SetActive(false);
        if (callback != null)
        {
            callback();
        }
    }

    void OnDestroy()
    {
        if (uiGo != null)
        {
            Destroy(uiGo);
        }
    }
}
