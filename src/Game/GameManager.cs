/*
 * Replays one recorded round from battle JSON. RunGameLogic reads both players and the per-frame
 * inputs, feeds frames to GameKeyFrameData until a result is reached, and returns the final state
 * as JSON. GameKeyFrameData stores each input frame and advances the logic up to the frame that
 * input belongs to, where GameKeyBoard appends keys per object and hands them to GameLogicManager.
 * Each RealLogicUpdate runs the logic, judges the result, then raises framelogicEx. Init must run
 * first, since it creates GameData, the logic manager and the key store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace Game
{
public delegate GameObjData AddGameThrow(GameLogicManager logicManager, GameData gameData, ThrowInfo throwInfo);

public class GameManager
{
    protected GameData gameData;
  

    public List<PlayerInfo> lsRoleInfo;
    
    private GameLogicManager _logicManager;
    public GameLogicManager LogicManager { get { return _logicManager; } }
    public GameData GameData { get { return gameData; } }

    public event Action framelogicEx;
    /// <summary>
    /// Wires this manager and GameData to the logic manager's throw, key-clear and fps events;
    /// CleanCache and every run rely on the objects created here.
    /// </summary>
    public void Init()
    {
        gameData = new GameData();
        _logicManager = new GameLogicManager();
        _logicManager.onAddGameThrow += onAddThrow;
        _logicManager.onClearKeyBoard += this.ClearKeyBoard;
        _logicManager.onChangeFps += gameData.FpsChange;




        dicKey = new Dictionary<uint, List<uint>>();


        gameData.uniqueIDIndex = 0;

        // Frame numbering starts at 1, which the key-frame arithmetic in GameKeyFrameData relies
        // on.
        curFrameCount = 1;

    }



    public void CleanCache()
    {
        dicKey.Clear();

        gameData.CleanCache();

        curFrameCount = 1;

        _logicManager.CleanCache();

    }

    /// <summary>
    /// Each call builds a fresh manager, so runs share no state; an index of -1, as RunLogic
    /// passes, picks the last entry of battleRounds.
    /// </summary>
    public static string RunLogicWithIndex(string strJson, int index)
    {
        GameManager gameManager = new GameManager();

        gameManager.Init();

        return gameManager.RunGameLogic(strJson, index, false);
    }

	public static string RunLogic(string strJson)
	{
		GameManager gameManager = new GameManager();
        
		gameManager.Init();

        return gameManager.RunGameLogic(strJson, -1, false);
	}

    public GameObjData onAddThrow(GameLogicManager logicManager, GameData gameData,ThrowInfo throwInfo)
    {
         
         return logicManager.onAddThrow(gameData, throwInfo);
    }

    public void CreateRoles(List<PlayerInfo> lsRoleID)
	{
        // Reads lsRoleInfo, which Gamestart sets before calling this.
        _logicManager.CreateRoles(gameData, lsRoleInfo);
    }
    

	public void Gamestart(List<PlayerInfo> lsRoleID)
	{
        lsRoleInfo = lsRoleID;
        // Resets keys, GameData, the frame counter and the logic manager before roles are created.
        CleanCache ();
		gameData.resultState = GameResultState.GAMEING;
		CreateRoles (lsRoleInfo);
	}

    public void RealLogicUpdate()
    {
        // Runs only while GAMEING. framelogicEx fires after the result check, so listeners still
        // see the frame on which the game ended.
        if (gameData.resultState != GameResultState.GAMEING)
        {
            return;
        }
        FrameLogicUpdate();

        JudgeGameResult();

        if (framelogicEx != null)
        {
            framelogicEx.Invoke();
        }
    }

    public void FrameLogicUpdate()
    {
		_logicManager.LogicUpdate(gameData,curFrameCount);

        curFrameCount++;
    }
    //胜负判断
    public void JudgeGameResult()
    {
        if (gameData.resultState != GameResultState.GAMEING) return;

        // At the time limit, sides are compared by integer life percentage: 450/1000 gives 45 and
        // 300/700 gives 42, so left wins. Integer division makes 45.1% and 45.9% a draw.
        if (Fps.LOGIC * Fps.FIGHTDURATION <= curFrameCount)
        {
            if (gameData.lsGameObj[0].gameObjPropery.life * 100 / gameData.lsGameObj[0].gameObjPropery.maxlife
                > gameData.lsGameObj[1].gameObjPropery.life * 100 / gameData.lsGameObj[1].gameObjPropery.maxlife)
            {
                gameData.resultState = GameResultState.LeftWin;
            }
            else if (gameData.lsGameObj[0].gameObjPropery.life * 100 / gameData.lsGameObj[0].gameObjPropery.maxlife
                < gameData.lsGameObj[1].gameObjPropery.life * 100 / gameData.lsGameObj[1].gameObjPropery.maxlife)
            {
                gameData.resultState = GameResultState.RightWin;

            }
            else
            {
                gameData.resultState = GameResultState.Drawgame;
            }
        }
        else
        {
            // Before the limit, only life at or below zero ends the game, and both sides reaching
            // it is a draw.
            if (gameData.lsGameObj[0].gameObjPropery.life <= 0 && gameData.lsGameObj[1].gameObjPropery.life <= 0)
            {
                gameData.resultState = GameResultState.Drawgame;
            }
            else if (gameData.lsGameObj[0].gameObjPropery.life <= 0)
            {
                gameData.resultState = GameResultState.RightWin;
            }
            else if (gameData.lsGameObj[1].gameObjPropery.life <= 0)
            {
                gameData.resultState = GameResultState.LeftWin;
            }
            
        }
    }
    


    public void ClearKeyBoard(uint uniqueID)
    {
        List<uint> lsKey;
        // Raised by the logic manager; an ID with no stored keys is ignored.
        if (dicKey.TryGetValue(uniqueID, out lsKey))
        {
            lsKey.Clear();
        }
    }

    /// <summary>
    /// Per uniqueID, the number of stored key values that existed before the current key frame's
    /// input was appended.
    /// </summary>
    private Dictionary<uint, int> dicLastCmdCount = new Dictionary<uint, int>();

    public string RunGameLogic(string strJson, int index, bool bmaxPower = false)
    {
        Fps.Log(strJson);
        JsonData battleJson = JsonMapper.ToObject(strJson);
        JsonData json;

        if (index == -1)
        {
            json = battleJson["battleRounds"][battleJson["battleRounds"].Count - 1];
        }
        else
        {
            json = battleJson["battleRounds"][index];
        }

        uint curFrame = 1;
        int k = 0;


        List<PlayerInfo> lsRole = new List<PlayerInfo>();

        PlayerInfo role = new PlayerInfo();

        role.playerID = (uint)((int)json["users"]["red"]["userInfo"]["userId"]);
        role.playerRoleID = ((int)json["users"]["red"]["heroId"]).ToString();
        // bmaxPower replaces both sides' starting power with 100000.
        role.power = bmaxPower ? 100000 : (int)json["users"]["red"]["power"];
        role.hp = (int)json["users"]["red"]["hp"];
        role.energy = (int)json["users"]["red"]["energy"];

        lsRole.Add(role);

        PlayerInfo role2 = new PlayerInfo();
        role2.playerID = (uint)((int)json["users"]["blue"]["userInfo"]["userId"]);
        role2.playerRoleID = ((int)json["users"]["blue"]["heroId"]).ToString();
        role2.power = bmaxPower ? 100000 : (int)json["users"]["blue"]["power"];
        role2.hp = (int)json["users"]["blue"]["hp"];
        role2.energy = (int)json["users"]["blue"]["energy"];

        lsRole.Add(role2);

        Gamestart(lsRole);

        //游戏跑完得到一个json,用于保存其中的数据
        FrameRolesKeyData frameKeyData;

        // Builds one FrameRolesKeyData per counter value, left empty when nothing was recorded.
        // JSON frames are consumed in order and only when their "i" equals the counter, so they
        // must be sorted ascending. All "f" values of every "k" entry are flattened into ls.
        do
        {
            frameKeyData = new FrameRolesKeyData();
            frameKeyData.frameIndex = curFrame;
            if (json["frames"].Count > k && (int)json["frames"][k]["i"] == curFrame)
            {
                if (((IDictionary)json["frames"][k]).Contains("k"))
                {
                    for (int i = 0; i < json["frames"][k]["k"].Count; i++)
                    {
                        for (int j = 0; j < json["frames"][k]["k"][i]["f"].Count; j++)
                        {
                            frameKeyData.ls.Add((uint)((int)json["frames"][k]["k"][i]["f"][j]));
                        }
                    }
                }
                k++;
            }

            GameKeyFrameData(frameKeyData);
            curFrame++;


        }
		while ((gameData.resultState == GameResultState.GAMEING||gameData.resultState==GameResultState.UnDefine) );
		// The loop ends once the result is neither GAMEING nor UnDefine. Each side's "combo" comes
		// from the opponent object's maxComboCount.
		JsonData finalJson = new JsonData{
			["grs"]=gameData.resultState,
			["ef"]=(int)curFrameCount,
		};
		JsonData tempDic = new JsonData();
		tempDic ["hp"]=gameData.lsGameObj [0].gameObjPropery.life;
		tempDic ["power"]=gameData.lsGameObj [0].gameObjPropery.power;
		tempDic ["combo"]=gameData.lsGameObj [1].gameObjPropery.maxComboCount;
		tempDic ["energy"]=gameData.lsGameObj [0].gameObjPropery.energy;
		finalJson ["red"] = tempDic;

		tempDic = new JsonData();
		tempDic ["hp"]=gameData.lsGameObj [1].gameObjPropery.life;
		tempDic ["power"]=gameData.lsGameObj [1].gameObjPropery.power;
		tempDic ["combo"]=gameData.lsGameObj [0].gameObjPropery.maxComboCount;
		tempDic ["energy"]=gameData.lsGameObj [1].gameObjPropery.energy;
		finalJson ["blue"] = tempDic;

		return finalJson.ToJson();


	}

	//发送过来的按键信息储存
	public Dictionary <uint,List<uint>> dicKey;

	public void GameKeyBoard(List<uint> lsNeedKey)
	{
        // Each ID's key count before this frame's input is passed on as the count already handled.
        dicLastCmdCount.Clear();
        //记录释放技能的语句数量
        foreach (KeyValuePair<uint, List<uint>> pair in dicKey)
            dicLastCmdCount[pair.Key] = pair.Value.Count;

        // lsNeedKey is read in triples of a uniqueID followed by two values appended to that ID's
        // list; a length not divisible by 3 throws on the missing index.
        for (int j = 0; j < lsNeedKey.Count; j += 3)
        {
            List<uint> existingKeys;
            
            //如果没有储存键值，则建立新的序列
            if (!dicKey.TryGetValue (lsNeedKey [j], out existingKeys)) {
				existingKeys = new List<uint> ();
				dicKey [lsNeedKey [j]] = existingKeys;
			} 

			//将此次的遍历的角色对应信息加入
			existingKeys.Add (lsNeedKey [j + 1]);
			existingKeys.Add (lsNeedKey [j + 2]) ;
		}
        //处理每个角色的键盘信息
		for (int i = 0; i < gameData.lsGameObj.Count; i++) {
			GameObjData role = gameData.lsGameObj [i];
			List<uint> lsKey;
			// Dead objects and objects with no stored keys get no KeyBoard call; an ID first seen
			// this frame passes 0.
			if (dicKey.TryGetValue (role.gameObjPropery.uniqueID, out lsKey)
				&& role.IsDead () == false) {
                int lastRunedCount = 0;
                if (!dicLastCmdCount.TryGetValue(role.gameObjPropery.uniqueID,out lastRunedCount))
                {
                    lastRunedCount = 0;
                }

                _logicManager.KeyBoard (role, lsKey,gameData.lsGameObj,curFrameCount, lastRunedCount);
			}
		} 
	}

	public uint curFrameCount = 1;   
	public void GameKeyFrameData(FrameRolesKeyData rolesKeyData )
	{
		if (gameData.resultState != GameResultState.GAMEING)
			return;
		if(false==gameData.dicData.ContainsKey((int)rolesKeyData.frameIndex))
		{
			gameData.dicData.Add ((int)rolesKeyData.frameIndex, rolesKeyData);
		}
		else
		{
			gameData.dicData[(int)rolesKeyData.frameIndex] = rolesKeyData;
		}

         //取得游戏当前运行的帧数的下一个临近的操作帧数
		while(true)
		{
			// Key frame k is applied at logic frame k*NETDIS, so this maps the current frame to
			// the key frame due next, whose target frame is never behind curFrameCount.
			int curkeyframe = (int)(curFrameCount-1) / Fps.NETDIS + 1;
			FrameRolesKeyData lsRolesKeyData =null;
			if (false == gameData.dicData.TryGetValue (curkeyframe, out lsRolesKeyData)) 
			{
				break;
			}

            //操作帧数和实际运算的帧数之间的差值
            //如果操作帧数超前了N帧，则先跑N帧进入下一个临近帧数
            if (lsRolesKeyData.frameIndex * Fps.NETDIS - curFrameCount > 0)
            {
                for (int i = 0; i < lsRolesKeyData.frameIndex * Fps.NETDIS - curFrameCount; i++)
                {
                    RealLogicUpdate();
                    if (gameData.resultState != GameResultState.GAMEING)
                    {
                        return;
                    }
                }
            }
			if (lsRolesKeyData.frameIndex * Fps.NETDIS == curFrameCount) 
			{
				// Keys are applied before the update of the frame they belong to.
				GameKeyBoard (lsRolesKeyData.ls);

				RealLogicUpdate ();
                if (gameData.resultState != GameResultState.GAMEING)
                {
                    break;
                }
			}
		}
	}

}
}
