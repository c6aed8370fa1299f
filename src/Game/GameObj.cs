/*
 * Defines the data carried by game objects. ThrowInfo holds the parameters GameManager.onAddThrow
 * passes to the logic manager for a spawned object, and GameObjPropery holds one object's mutable
 * state. The constructor sets sentinel and default values and allocates the position and small
 * collections. AddPower, AddLife and AddEnergy clamp only at upper bounds, and damage through
 * AddLife also grants energy. Facing and side are read through FaceTo and IsRightSideByEnemy,
 * which freezes the side while IsSelfRL is set.
 */
using System.Collections.Generic;

namespace Game
{
public class ThrowInfo
{
    public string strAct;
    public bool bLink;
    public uint parentID;
    public string strResName;
    public RoleType type;
    public GamePos pos;
    public bool isFlipX;
    public bool isBottom;
    public bool isInScreen;
    public bool isInside;

    public ThrowInfo() { }
    public ThrowInfo(uint parentID, string strResName, string strAct, RoleType type, GamePos pos,bool isFlipX, bool bLink,bool isBottom ,bool isInside ,bool isInScreen)
    {
        this.parentID = parentID;
        this.strResName = strResName;
        this.strAct = strAct;
        this.type = type;
        this.pos = pos;
        this.isFlipX = isFlipX;
        this.bLink = bLink;
        this.isBottom = isBottom;
        this.isInside = isInside;
        this.isInScreen = isInScreen;

    }
}
//角色属性类
public class GameObjPropery {


	/// <summary>
	/// -1 marks no attacking role, no attacked role and no hit index; the lists start with capacity
	/// 4.
	/// </summary>
	public GameObjPropery() {
        isAIAtkAct = false;

        _defHitFrame = 0;


        utkAtkRoleID = -1;
        utkBeAtkRoleID = -1;
        hitHurtIdx = -1;

        _hitIndex = 1;

        sActName = "";
        sGuildActName = "";
        sJsName = "";
        sNextActName = "";




        hitHurtCoeff = Fps.FLASCALL;
        bInScreen = true;

        bFallDown = false;






        moveY = null;

        isActHit = false;
        isShake = false;
        canCounter = false;



        bLink = false;
        strThrowAct = "";


        pos = new GamePos();

        lsAtkEnemy = new System.Collections.Generic.List<uint>(4);

        lsLastActs = new System.Collections.Generic.List<string>(4);

        dicComboCountActs = new Dictionary<uint, Dictionary<string, Dictionary<int, int>>>();
    }



    public string strThrowAct { get; set; }
    public bool bInScreen { get; set; }
    public bool bLink { get; set; }


    public uint uniqueID { get; set; }
    public uint playerID { get; set; }
    public uint parentID { get; set; }

    public string roleid { get; set; }
    public RoleType roleType { get; set; }
    public RoleSubType roleSubType { get; set; }


    public int life { get; set; }
    public int maxlife { get; set; }
    public int energy { get; set; }
    public int maxenergy { get; set; }
    public int energyrecover { get; set; }


    public int hitHurtSum { get; set; }
    public int power { get; set; }
    public int maxpower { get; set; }

    public int gravity { get; set; }
    public int hitlevel { get; set; }

    //伤害倍率
    public int hitHurtCoeff { get; set; }


    //当前的ComboCount;
    public uint comboCount { get; set; }
    /// <summary>
    /// The result JSON reports each side's combo from the other object's maxComboCount, and
    /// GameComboManager treats comboCount above zero on object 1 as a combo against it, so counts
    /// live on the object being hit.
    /// </summary>
    public uint maxComboCount { get; set; }

    //当前的Combo造成的最大伤害
    public int maxhitHurtSum { get; set; }




    public int utkAtkRoleID { get; set; }
    public int utkBeAtkRoleID { get; set; }

    
    public bool viewFilpX { get; set; }


    public Dictionary<uint, Dictionary<string, Dictionary<int, int>>> dicComboCountActs { get; set; }

    /// <summary>
    /// GameComboManager reads this from index 2 onward when pulling earlier key actions into a
    /// combo.
    /// </summary>
    public List<string> lsLastActs { get; set; }


    public uint atkRoleID { get; set; }


    public bool isActHit { get; set; }
    /// <summary>
    /// GameComboManager marks the current action as a hit while this is set.
    /// </summary>
    public bool isActHitBlood { get; set; }
    public bool bWallReverse { get; set; }

    public bool isShake { get; set; }
    public bool canCounter { get; set; }

    public int hitHurtIdx { get; set; }

    public uint curFrameCount { get; set; }
    public string sNextActName { get; set; }
    public int sNextActPriority { get; set; }


    public string sActName { get; set; }
    public string sGuildActName { get; set; }

    public string sJsName { get; set; }

    public string sHeroID{get;set;}

    public int skinColor { get; set; }

    public bool isStopAni { get; set; }

    public bool isRightSideByEnemy { get; set; }
    /// <summary>
    /// The setter's check only skips an identical write; isflipX is public and can also be set
    /// directly.
    /// </summary>
    public bool isFlipX
    {
        set
        {
            if (isflipX != value)
            {
                isflipX = value;
            }
        }
        get
        {
            return isflipX;
        }
    }

    bool IsLockRightSideByEnemy { get; set; }
    bool isSelfRL;
    /// <summary>
    /// On the change from false to true, the current isRightSideByEnemy is frozen into
    /// IsLockRightSideByEnemy; setting true again does not refresh it.
    /// </summary>
    public bool IsSelfRL 
    {
        set
        {
            if (value && isSelfRL==false)
            {
                IsLockRightSideByEnemy= isRightSideByEnemy;
            }
            isSelfRL = value;
        }
        get
        {
            return isSelfRL;
        }
    }
    /// <summary>
    /// While IsSelfRL is set this returns the frozen side, otherwise the live isRightSideByEnemy.
    /// </summary>
    public bool IsRightSideByEnemy { 
        get 
        {
            if (isSelfRL) 
            {
                return IsLockRightSideByEnemy;
            }
            return isRightSideByEnemy; 

        } 

    } 
    /// <summary>
    /// Returns the sign of the facing: +1 when not flipped, -1 when flipped.
    /// </summary>
    public int FaceTo()
    {
        if (isflipX == false)
        {
            return 1;
        }
        return -1;
    }

    public bool isflipX;


    public bool changeBeing { get; set; }

    public bool isAtkAct { get; set; }
    public bool isAIAtkAct { get; set; }
    public bool isAtkEnergy { get; set; }
    public bool bBeInHitRect { get; set; }


    public bool bConter { get; set; }

    public bool bFallDown { get; set; }
 


    public string sMoveXType { get; set; }
    public string sMoveYType { get; set; }

    public string sExActName { get; set; }
    public string sExMoveXType { get; set; }
    public string sExMoveYType { get; set; }

    public int _exReduceX { get; set; }
    public int _exVX { get; set; }
    public int _exFX { get; set; }
    public int _exVY { get; set; }
    public int _exFY { get; set; }

    public int _defHitFrame { get; set; }
    //受击后飞行的加速度
    public int _reduceX { get; set; }
    //横向初始速度
    public int _vX { get; set; }
    //横向运动(减速方式)数值
    public int _fX { get; set; }


    //飞行物受击初速度
    public int _vY{get; set;}
    //飞行物FY受击速度
    public int _fY { get; set; }
    //角色动作位移数值
    public int _frameMoveX { get; set; }
    public int _bodyPushX { get; set; }
    //飞行物Y轴的初速度
    public int _frameMoveY { get; set; }

    public int _reversevX { get; set; }

    public bool _stopFirstSound { get; set; }
    public int _stopFrame { get; set; }
    public int _invincibleThrowFrame { get; set; }
    public int _invincibleFrame { get; set; }
    public int _depth { get; set; }
    public int _hitIndex { get; set; }

    public GamePos pos;

    public GamePos lastPos;


    public GamePos utkPos;



    public GamePos utkBottomPos;

    public TrueFalseState lastUtkActive = TrueFalseState.UnDefine;
    public UTKPosState lastUtkPosState = UTKPosState.UnDefine;
    public GamePos lastUtkpt = GamePos.Zero;

    public Dictionary<string, HitData> dicHitData;
    public Dictionary<string, int> dicUsePowerData;


    public List<uint> lsAtkEnemy;

    public BaseMoveY moveY;



    public int nextIndex;
    /// <summary>
    /// GameComboManager treats 0 as the first frame of an action when logging key actions.
    /// </summary>
    public int actIndex;



    /// <summary>
    /// Only the upper bound maxpower*Fps.POWER_NUM is enforced, so negative amounts can take power
    /// below zero.
    /// </summary>
    public void AddPower(int addpower)
	{
		power +=addpower;
        if (power > maxpower*Fps.POWER_NUM)
        {
            power = maxpower*Fps.POWER_NUM;
        }


	}

	/// <summary>
	/// Damage first grants energy: j = damage*56*100/maxlife, then energy grows by
	/// (maxenergy/100)*j/100. For -100 with maxlife 1000 and maxenergy 1000, j is 560 and energy
	/// gains 10*560/100 = 56. Life is capped only at maxlife, so it can fall below zero, which
	/// JudgeGameResult ends on. A maxenergy below 100 gives no energy.
	/// </summary>
	public void AddLife(int addLife)
	{
        if (addLife < 0)
        {
            int j = -addLife*56 * 100 / this.maxlife;
            AddEnergy(this.maxenergy / 100 * j/100);
        }
		life +=addLife;
        if (life > maxlife)
        {
            life = maxlife;
        }

	}
    /// <summary>
    /// Capped at maxenergy, with no lower bound.
    /// </summary>
    public void AddEnergy(int addEnergy)
    {

        energy += addEnergy;
        if (energy> maxenergy)
        {
            energy = maxenergy;
        }
    }
    public bool isLastflipX;

}
}
