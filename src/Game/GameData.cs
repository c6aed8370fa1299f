/*
 * Holds the shared match state: the game objects, result, current logic fps and its remaining
 * duration, a unique-ID counter and the received input frames. CleanCache returns all of it except
 * cameraPosX to its start values.
 */
using System.Collections.Generic;

namespace Game
{
public class FrameRolesKeyData
{
    public uint frameIndex;
    /// <summary>
    /// Flattened input for one key frame, which GameKeyBoard reads in triples of a uniqueID and two
    /// values.
    /// </summary>
    public List<uint> ls = new List<uint> ();
}

public class PlayerInfo
{
    public uint playerID;
    public string playerRoleID;
    public int hp;
    public int power;
    public int energy;
    public int heroSkinColor;
}


public class GameData{
	public List<GameObjData >lsGameObj=new List<GameObjData>();//战斗实例
   
    public int fpsDuration = 0;
    public int resultState = GameResultState.UnDefine;  //胜负状态
    public int curFps = Fps.LOGIC;

    public int ConterFrame = 0;

    public int ConterFrameReduce = 0;

    public uint uniqueIDIndex = 0;

    public int cameraPosX = 0;


    public void FpsChange(int newfps, int duration)
    {
        curFps = newfps;
        fpsDuration = duration;
    }

    public void CleanCache()
    {
        resultState = GameResultState.UnDefine;
        lsGameObj.Clear();

        dicData.Clear();

        
        curFps = Fps.LOGIC;
        fpsDuration = 0;
        ConterFrame = 0;
        ConterFrameReduce = 0;
        uniqueIDIndex = 0;
    }

    /// <summary>
    /// Key frames are stored by frameIndex, and a frame received twice replaces the earlier entry.
    /// </summary>
    public Dictionary<int, FrameRolesKeyData> dicData = new Dictionary<int, FrameRolesKeyData>();
}
}
