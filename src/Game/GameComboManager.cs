/*
 * Records a combo that object 0 lands on object 1 during a replayed round as comma-joined strings
 * of action names, key strings, hit flags and a slice of the key-action log. RunComboLogic hooks
 * ComboCaculate onto framelogicEx, so it runs after every logic frame's update and result check.
 * While a combo lasts, ComboCaculate collects actions in three parallel lists and logs each newly
 * started key action in lsKeyAct. When the combo ends, it turns both into the string fields.
 * isKeyBoardAct decides what counts as a key action, and once strName is filled no further frames
 * are processed.
 */
using System.Collections.Generic;

namespace Game
{
public class GameComboManager : GameManager
{
    public int lastIndex;
    private bool bLastHit;

    /// <summary>
    /// Parallel lists where entry i of lsCombo, lsComboHit and lsActChangeIndex describes the same
    /// action, so every add, insert and remove below touches all three together.
    /// </summary>
    public List<string> lsCombo = new List<string>();
    public List<bool> lsComboHit = new List<bool>();
    public List<int> lsActChangeIndex = new List<int>();
    /// <summary>
    /// Grows by a triple for each started key action: the previous frame's action name, that
    /// action's actIndex as text, then the new action name, so slots with index%3 == 0 hold
    /// previous names.
    /// </summary>
    public List<string> lsKeyAct = new List<string>();

    private string strLastKeyBoardAct = "";
    private string strLastAct = "";
    /// <summary>
    /// Length of lsKeyAct when the current combo began, so the combo's first key action is searched
    /// only among earlier log entries.
    /// </summary>
    private int keyActComboStart;

    public string strName = "";
    public string strkey = "";
    public string strNeedHit = "";
    public string strActChangeIndex = "";
    public string strKeyBoard = "";

    public static GameComboManager RunComboLogic(string strJson)
    {
        GameComboManager comboManager = new GameComboManager();
        comboManager.framelogicEx += comboManager.ComboCaculate;
        comboManager.Init();
        comboManager.RunGameLogic(strJson, 0, true);
        return comboManager;
    }

    //查找由按键触发的动作
    public MeChineStateItem isKeyBoardAct(string strAct)
    {
        // Searching from the end means the last entry with a matching sAct wins; null means the
        // action is not key-driven.
        List<MeChineStateItem> lsMechine = gameData.lsGameObj[0].roleJsonData.lsMechine;
        for (int i = lsMechine.Count - 1; i >= 0; i--)
        {
            MeChineStateItem item = lsMechine[i];
            if (item.sAct == strAct)
            {
                return item;
            }
        }
        return null;
    }

    public void ComboCaculate()
    {
        // Once a finished combo has filled strName, every later frame returns here, so only that
        // combo is kept.
        if (strName != "")
        {
            return;
        }

        GameObjPropery attacker = gameData.lsGameObj[0].gameObjPropery;
        GameObjPropery defender = gameData.lsGameObj[1].gameObjPropery;

        if (defender.comboCount > 0)
        {
            if (lsCombo.Count == 0)
            {
                keyActComboStart = lsKeyAct.Count;
            }
            // The action that just ended is recorded with the hit flag and the actIndex it had on
            // the frame before it changed.
            if (attacker.sActName != strLastAct && strLastAct != "")
            {
                if (lsCombo.Count == 0)
                {
                    MeChineStateItem lastItem = isKeyBoardAct(strLastAct);
                    // When the combo opens with a non-key, in-air or Up action, earlier key
                    // actions from lsLastActs are pulled in front, starting at index 2 and
                    // stopping after the first grounded non-Up one. Insert(0) puts later-found
                    // actions first, so A (Up) at 2 and B (grounded) at 3 give [B, A].
                    if (lastItem == null || lastItem.inAir == 1 || lastItem.iFun == KeyFun.Up)
                    {
                        int actCount = attacker.lsLastActs.Count;
                        for (int i = 2; i < actCount; i++)
                        {
                            string prevAct = attacker.lsLastActs[i];
                            MeChineStateItem prevItem = isKeyBoardAct(prevAct);
                            if (prevItem != null)
                            {
                                lsCombo.Insert(0, prevAct);
                                lsComboHit.Insert(0, false);
                                lsActChangeIndex.Insert(0, 0);
                                if (prevItem.inAir != 1 && prevItem.iFun != KeyFun.Up)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                lsCombo.Add(strLastAct);
                lsComboHit.Add(bLastHit);
                lsActChangeIndex.Add(lastIndex);
                bLastHit = false;
            }
            // Set after the flush above, so the flag belongs to the action now current.
            if (attacker.isActHitBlood)
            {
                bLastHit = true;
            }
            strLastAct = attacker.sActName;
        }
        else if (strLastAct != "")
        {
            // The combo count just dropped to zero, so the last action is flushed for the
            // end-of-combo step below.
            lsCombo.Add(strLastAct);
            lsComboHit.Add(bLastHit);
            lsActChangeIndex.Add(lastIndex);
            strLastAct = "";
        }

        //连招结束，整理连招数据
        if (lsCombo.Count > 0 && defender.comboCount == 0)
        {
            // Trims the tail by walking back until the first hit, dropping unhit key actions and
            // keeping unhit non-key ones; [A hit, B key miss, C non-key miss, D key miss] becomes
            // [A, C].
            for (int i = lsCombo.Count - 1; i >= 0; i--)
            {
                if (lsComboHit[i])
                {
                    break;
                }
                if (isKeyBoardAct(lsCombo[i]) != null)
                {
                    lsComboHit.RemoveAt(i);
                    lsCombo.RemoveAt(i);
                    lsActChangeIndex.RemoveAt(i);
                }
            }

            List<string> keyActs = new List<string>();
            List<bool> keyHits = new List<bool>();
            string firstKeyAct = "";
            // firstKeyAct may be an Up action, but only non-Up key actions go into keyActs and the
            // output strings.
            for (int i = 0; i < lsCombo.Count; i++)
            {
                MeChineStateItem item = isKeyBoardAct(lsCombo[i]);
                if (item != null && string.IsNullOrEmpty(firstKeyAct))
                {
                    firstKeyAct = lsCombo[i];
                }
                if (item != null && item.iFun != KeyFun.Up)
                {
                    keyActs.Add(lsCombo[i]);
                    keyHits.Add(lsComboHit[i]);
                }
            }

            // LastIndexOf with a start index searches backwards; stepping back when the match is a
            // previous-name slot repeated by the slot before keeps the start on the new-name slot.
            // With log ["","0","A","A","5","B","B","7","C"], a combo start of 9 and last key
            // action C, start is 2, end is 8, and strActChangeIndex becomes "A,5,B,B,7,C".
            int startIndex = keyActComboStart > 0 ? lsKeyAct.LastIndexOf(firstKeyAct, keyActComboStart - 1) : -1;
            if (startIndex > 0 && startIndex % 3 == 0 && lsKeyAct[startIndex - 1] == firstKeyAct)
            {
                startIndex--;
            }
            // endIndex stays -1 when no non-Up key action remains.
            int endIndex = keyActs.Count > 0 ? lsKeyAct.LastIndexOf(keyActs[keyActs.Count - 1]) : -1;
            if (endIndex > 0 && lsKeyAct[endIndex] == lsKeyAct[endIndex - 1])
            {
                endIndex--;
            }
            for (int i = startIndex + 1; i <= endIndex; i++)
            {
                strActChangeIndex += lsKeyAct[i] + ",";
            }

            for (int i = 0; i < keyActs.Count; i++)
            {
                MeChineStateItem item = isKeyBoardAct(keyActs[i]);
                // hard_attack is written as the fixed string "ssu"; for other actions, commas are
                // stripped from strKey so that commas only separate entries.
                strkey += (item.sAct == "hard_attack" ? "ssu" : item.strKey.Replace(",", "")) + ",";
                strName += keyActs[i] + ",";
                strNeedHit += (keyHits[i] ? "1" : "0") + ",";
            }

            // Drops the trailing comma when at least one key action remains.
            if (keyActs.Count > 0)
            {
                strName = strName.Substring(0, strName.Length - 1);
                strkey = strkey.Substring(0, strkey.Length - 1);
                strNeedHit = strNeedHit.Substring(0, strNeedHit.Length - 1);
            }
            if (strActChangeIndex.Length > 0)
            {
                strActChangeIndex = strActChangeIndex.Substring(0, strActChangeIndex.Length - 1);
            }

            lsCombo.Clear();
            lsComboHit.Clear();
        }

        //记录按键动作的切换
        if (isKeyBoardAct(attacker.sActName) != null && attacker.actIndex == 0)
        {
            lsKeyAct.Add(strLastKeyBoardAct);
            lsKeyAct.Add(lastIndex.ToString());
            lsKeyAct.Add(attacker.sActName);
        }
        // Updated every frame, so on the next frame these hold the previous frame's action name
        // and actIndex, whether or not it was a key action.
        strLastKeyBoardAct = attacker.sActName;
        lastIndex = attacker.actIndex;
    }
}
}
