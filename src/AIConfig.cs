/*
 * Holds AI tuning values that can be edited in the Unity inspector, and fills them either from a
 * JSON file or from one level between 1 and 100. LoadJson reads jsondata/aidata/<path>.json. When
 * that text is empty, LoadJson treats path as a level and passes it to CaculateAIArg, which sets
 * many fields by interpolating between fixed low and high bounds. AIConfig is a component that
 * exposes one AIArgs instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AIArgs
{
    #region
    [HideInInspector]
    public int AICaculate;

    [Header("自定义动作间隔")]
    public int defineiterval = 1;

    [Header("自定义动作")]
    public string defineAni = "";

    [Header("自定义动作结束延迟")]
    public int defineenditerval = 0;

    [Header("移动间隔")]
    public int moveinterval = 5;

    [Header("是否连续")]
    public int bOrder = 0;

    [Header("最小连击数")]
    public int minComboTimes = 3;

    [Header("最大连击数")]
    public int maxComboTimes = 10;

    [Header("防御类型 1站防 2 蹲防 3全防")]
    public int defenceType = 3;

    [Header("防御概率")]
    public int defencePre = 100;

    [Header("破招概率")]
    public int beatPre = 100;

    [Header("反击概率")]
    public int counterPre = 30;

    [Header("失误攻击概率")]
    public int mistakeAtkPre = 40;

    [Header("空中攻击概率")]
    public int atkInAirPre = 100;

    [Header("地面攻击概率")]
    public int atkfloorPre = 100;

    [Header("保守攻击概率")]
    public int firstPre = 50;

    [Header("段位攻击概率")]
    public int stateatkPre = 50;

    [Header("随意攻击概率")]
    public int normalPre = 20;

    [Header("最小攻击间隔")]
    public int minAtkInterval = 60;

    [Header("最大攻击间隔")]
    public int maxAtkInterval = 180;

    [Header("AI最小活动距离")]
    public int minDis = 1000;

    [Header("AI最大活动距离")]
    public int maxDis = 30000;

    [Header("AI回活动距离概率")]
    public int movepre = 30;

    [Header("AI不动概率")]
    public int standpre = 100;

    [Header("地面随机动作概率")]
    public int randomactpre = 10;

    [Header("冒险帧")]
    public int adventureFrame = 0;

    [Header("反应速度")]
    public int reactionSpeed = 0;

    [Header("闪避或防御抛出物")]
    public int dodgeordef = 50;

    [Header("能否HardAttack")]
    public bool canHardAttack = false;

    [Header("能否Counter")]
    public int canCounter = 0;

    [Header("能否放大")]
    public bool canBigSkill;

    /// <summary>
    /// Interpolates linearly from nMin at pre 0 to nMax at pre 100 and rounds up, so nMax can be
    /// below nMin to make a value fall as pre rises. Example: (300, 120, 33) gives 300 - 180*33/100
    /// = 240.6, returned as 241.
    /// </summary>
    static int CaculatePre(int nMin, int nMax, int pre)
    {
        return (int)Mathf.Ceil(nMin + (nMax - nMin) * pre / 100f);
    }

    public static void CaculateAIArg(AIArgs aiConfig,int AICaculate)
    {
        // A level outside 1 to 100, including 0, leaves every field as it was.
        if (AICaculate <= 0 || AICaculate > 100)
            return;
        // At level 50, for example, defencePre is 55, minAtkInterval is 30 and maxAtkInterval is
        // 210.
        aiConfig.defencePre = CaculatePre(10, 100, AICaculate);
        aiConfig.minAtkInterval = CaculatePre(60, 0, AICaculate);
        aiConfig.maxAtkInterval = CaculatePre(300, 120, AICaculate);
        aiConfig.beatPre = CaculatePre(0, 80, AICaculate);
        aiConfig.counterPre = CaculatePre(0, 100, AICaculate);
        aiConfig.mistakeAtkPre = CaculatePre(50, 0, AICaculate);
        aiConfig.reactionSpeed = CaculatePre(30, 0, AICaculate);
        aiConfig.minComboTimes = CaculatePre(1, 5, AICaculate);
        aiConfig.maxComboTimes = CaculatePre(5, 20, AICaculate);
        // The distance range is the same at every level, and randomactpre has equal bounds, so it
        // is 30 at any level.
        aiConfig.minDis = 5000;
        aiConfig.maxDis = 30000;
        aiConfig.standpre = CaculatePre(40, 60, AICaculate);
        aiConfig.movepre = CaculatePre(30, 0, AICaculate);
        aiConfig.randomactpre = CaculatePre(30, 30,AICaculate);
        aiConfig.canCounter = CaculatePre(0, 50, AICaculate);
        // Level 21 and above enables canBigSkill, and level 41 and above enables canHardAttack.
        aiConfig.canBigSkill = AICaculate > 20 ? true : false;
        aiConfig.canHardAttack = AICaculate > 40 ? true : false;
    }

    /// <summary>
    /// Keys read without a Contains check are read unconditionally, so the JSON must carry them.
    /// The checked keys fall back to literal defaults that can differ from the field initializers,
    /// for example 120 for maxAtkInterval against 180.
    /// </summary>
    public void LoadJson(string path)
    {
        string strLoadData = Game.Fps.LoadJsonStr("jsondata/aidata/" + path + ".json");
        if (strLoadData != "")
        {
            var data = LitJson.JsonMapper.ToObject(strLoadData);
            if (data.Keys.Contains("defineenditerval"))
                defineenditerval = (int)data["defineenditerval"];
            defineiterval = (int)data["defineiterval"];
            defineAni = (string)data["defineAni"];
            moveinterval = (int)data["moveinterval"];
            defencePre = (int)data["defencePre"];
            // Some JSON key names differ from the fields they fill: defineOrder fills bOrder, and
            // dogedef fills dodgeordef with a default of 100.
            bOrder = ((IDictionary)data).Contains("defineOrder") ? (int)data["defineOrder"] : 0;
            minAtkInterval = ((IDictionary)data).Contains("minAtkInterval") ? (int)data["minAtkInterval"] : 60;
            maxAtkInterval = ((IDictionary)data).Contains("maxAtkInterval") ? (int)data["maxAtkInterval"] : 120;
            minComboTimes = ((IDictionary)data).Contains("minComboTimes") ? (int)data["minComboTimes"] : 3;
            maxComboTimes = ((IDictionary)data).Contains("maxComboTimes") ? (int)data["maxComboTimes"] : 3;
            defenceType = ((IDictionary)data).Contains("defenceType") ? (int)data["defenceType"] : 3;
            beatPre = (int)data["beatPre"];
            counterPre = (int)data["counterPre"];
            atkInAirPre = (int)data["atkInAirPre"];
            atkfloorPre = (int)data["atkfloorPre"];
            firstPre = (int)data["firstPre"];
            stateatkPre = (int)data["stateatkPre"];
            normalPre = (int)data["normalPre"];
            minDis = (int)data["minDis"];
            maxDis = (int)data["maxDis"];
            movepre = (int)data["movepre"];
            standpre = (int)data["standpre"];
            randomactpre = (int)data["randomactpre"];
            adventureFrame = (int)data["adventureFrame"];
            reactionSpeed = ((IDictionary)data).Contains("reactionSpeed")? (int)data["reactionSpeed"] :0;
            dodgeordef = ((IDictionary)data).Contains("dogedef") ? (int)data["dogedef"] : 100;
            mistakeAtkPre = ((IDictionary)data).Contains("mistakeAtkPre") ? (int)data["mistakeAtkPre"] : 40;
            canHardAttack = ((IDictionary)data).Contains("canHardAttack") ? (bool)data["canHardAttack"] : false;
            // canCounter is taken only when the stored value is an integer; any other JSON type
            // gives 0.
            canCounter = ((IDictionary)data).Contains("canCounter")? (data["canCounter"].IsInt? (int)data["canCounter"] : 0):0;
            canBigSkill = ((IDictionary)data).Contains("canBigSkill") ? (bool)data["canBigSkill"] : true;
            return;
        }
        // With empty text, path is parsed as a level instead. For example, "60" applies
        // CaculateAIArg at level 60, while a non-numeric path changes nothing.
        int result = 0;
        if (int.TryParse(path, out result))
        {
            CaculateAIArg(this, result);
        }
    }
    #endregion
}

public class AIConfig : MonoBehaviour
{
    public AIArgs args;

    /// <summary>
    /// Start replaces args with a new instance that holds only the initializer defaults, so
    /// LoadJson or CaculateAIArg must be applied after Start has run.
    /// </summary>
    void Start()
    {
        args = new AIArgs();
    }
}
