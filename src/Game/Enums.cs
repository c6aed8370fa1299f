/*
 * Defines the integer codes that the fight logic and role data share: enums for attack, body, hit
 * and fighter states and for AI leaves and conditions, plus constant classes for keys, key timing,
 * results and action names. Many enums reserve UnDefine = -1 for a value the data leaves unset,
 * while GameResultState uses 0 for that. The key constants work together: a GAMEKEY id is also the
 * two-bit slot index of a packed key frame, a KeyState value fills that slot, and KeyFun tells
 * KeyAnimate how an entry's keys must be entered.
 */
namespace Game
{
    /// <summary>
    /// All and MidUp are plain values, not combinable flags: All (5) is not Up | Mid | Down |
    /// Floor, which would be 7.
    /// </summary>
    public enum AtkRangeState
    {
        UnDefine = -1,
        None = 0,
        Up = 1,
        Mid = 2,
        Down = 3,
        Floor = 4,
        All = 5,
        MidUp = 6,
    }

    /// <summary>
    /// Key into Fps.dicAtkDistance, where UnDefine gets the same 20000 reach as Near, so an unset
    /// distance reads as near.
    /// </summary>
    public enum AtkDistance
    {
        UnDefine = -1,
        Near = 0,
        Far = 1,
    }

    public enum BodyState
    {
        UnDefine = -1,
        None = 0,
        /// <summary>
        /// Null aliases None (both 0), so a switch cannot list them as separate cases and ToString
        /// may print either name.
        /// </summary>
        Null = None,
        All = 1,
        Up = 2,
        Mid = 3,
        Down = 4,
        OnlyMid = 5,
        OnlyUp = 6,
        OnlyDown = 7,
    }

    /// <summary>
    /// Chooses how KeyAnimate.JudgeCanChangeAni tests the current being: AllAct needs it in the
    /// role's allAct list, SubAct needs that and its absence from the entry's dicAct, AddAct
    /// accepts either list, OnlyAct accepts only the entry's dicAct, and HitBackAct needs the
    /// hit-back list and also skips the goon test.
    /// </summary>
    public enum MechineAct
    {
        AllAct = 0,
        SubAct = 1,
        AddAct = 2,
        OnlyAct = 3,
        HitBackAct = 4,
    }

    public enum HitPosState
    {
        UnDefine = -1,
        Up = 0,
        MidUp = 1,
        MidDown = 2,
        Down = 3,
    }

    public enum TrueFalseState
    {
        UnDefine = -1,
        False = 0,
        True = 1,
    }

    public enum ReverseWallState
    {
        UnDefine = -1,
        Ground = 0,
        AirAndGround = 1,
        No = 2,
    }

    public enum HitState
    {
        UnDefine = -1,
        HitNone = 0,
        None = HitNone,
        HitFlylit = 1,
        HitToGround = 2,
        HitBackHard = 3,
        HitFly = 4,
        HitFall = 5,
        HitRotate = 6,
        HitFlyHard = 7,
        HitFallHard = 8,
        HitInclined = 9,
        HitPunch = 10,
        HitNothing = 11,
        HitFlyLimit = 12,
        HitThrow = 13,
        HitDoge = 14,
    }

    public enum UTKPosState
    {
        UnDefine = -1,
        UTKPosNone = 0,
        UTKPosHead = 1,
        UTKPosFoot = 2,
        UTKPosMid = 3,
        UTKPosHand = 4,
        LastFrame = 5,
    }

    /// <summary>
    /// The numbered names alias the left and right ones, so RoleType1 == RoleTypeLeft and RoleType2
    /// == RoleTypeRight.
    /// </summary>
    public enum RoleType
    {
        RoleTypeLeft = 0,
        RoleType1 = RoleTypeLeft,
        RoleTypeRight = 1,
        RoleType2 = RoleTypeRight,
    }

    /// <summary>
    /// RoleSubTypeAll is 3, so (value &amp; RoleSubTypeThrow) != 0 tests the throw bit and is also
    /// true for All.
    /// </summary>
    [System.Flags]
    public enum RoleSubType
    {
        RoleSubTypeRole = 1,
        RoleSubTypeThrow = 2,
        RoleSubTypeAll = RoleSubTypeRole | RoleSubTypeThrow,
    }

    public enum RoleState
    {
        UnDefine = -1,
        Normal = 0,
        Defence = 1,
        Down = 2,
        HitBack = 3,
        HitFly = 4,
        Invincible = 5,
        Nihility = 6,
        Through = 7,
        ThroughNihility = 8,
        JumpThrough = 9,
        Block1 = 10,
        Block2 = 11,
        Block3 = 12,
        HardAttack1 = 13,
        HardAttack2 = 14,
        HardAttack3 = 15,
        DOGE = 16,
        DOGEUp = 17,
        DOGEMid = 18,
        DOGEDown = 19,
        DOGEThroughUp = 20,
        DOGEThroughMid = 21,
        DOGEThroughDown = 22,
    }

    public enum EffectState
    {
        Follow = 0,
        NoMove = 1,
    }

    public enum AILeafResultType
    {
        DoNothing = 0,
        DoCounter = 1,
        DoDefence = 2,
        DoCombo = 3,
        DoGoRight = 4,
        DoGoLeft = 5,
        DoStand = 6,
        DoRush = 7,
        DoOtherAct = 8,
        DoStateAct = 9,
        DoHitBackAtk = 10,
        DoBodyStateAtk = 11,
        DoGoneg = 12,
        DoComand = 13,
        DoMechineAct = 14,
    }

    public enum AIConditionType
    {
        IfReaction = 1,
        IfEnemyAtk = 2,
        IfEnemyNeedCounter = 3,
        IfEnemyBeginCombo = 4,
        IfTooNear = 5,
        IfOtherAct = 6,
        IfCanF = 7,
        IfNoFrame = 8,
        IfInrectAtk = 9,
        IfEnemyAtkAct = 10,
        IfSelfInAir = 11,
        IfBodyStateAtk = 12,
        IfCanDo = 13,
        IfInWall = 14,
        IfThrow = 15,
        IfEnemySpecialAct = 16,
        IfSelfCombo = 17,
        IfActInterval = 18,
        IfBeingAttack = 19,
    }

    //goon 1: the frame may start any action
    public enum RoleCreateTwoType
    {
        act = 1,
    }

    //StateLogic.HitBackState 2: a knock-back that recovers through its "_re" action
    public enum RoleCreateHitBackType
    {
        Upper = 2,
    }

    //StateLogic.BodyThroughState 0: bodies pass through
    public enum RoleBodyAttackType
    {
        Invincible = 0,
    }

    public enum AIXRectType
    {
        OutRect = -1,
    }

    /// <summary>
    /// Two bits per key in the packed key frame; the low bit is the held state.
    /// </summary>
    public class KeyState
    {
        /// <summary>
        /// Values 2 and 3 mark the frame in which the key changes (Up released, Down pressed);
        /// KeyBoardUtil.GetClientState folds them into Uped and Downed, and
        /// JoytackController.resetBtn does this after one frame.
        /// </summary>
        public const int Uped = 0;
        public const int Downed = 1;
        public const int Up = 2;
        public const int Down = 3;
    }

    /// <summary>
    /// Key ids in the order of the packed key frame (and of KeyBoardInput.P1Input).
    /// </summary>
    public class GAMEKEY
    {
        /// <summary>
        /// Id i occupies bits 2i and 2i+1 of a packed key frame, because KeyBoardUtil fills
        /// lsGameKey from D to B in order. For K (7) pressed, (frame &gt;&gt; 14) &amp; 3 is Down
        /// (3), and the 15 ids use 30 of a uint's 32 bits.
        /// </summary>
        public const int D = 0;
        public const int A = 1;
        public const int W = 2;
        public const int S = 3;
        public const int U = 4;
        public const int I = 5;
        public const int J = 6;
        public const int K = 7;
        public const int L = 8;
        public const int O = 9;
        public const int Z = 10;
        public const int X = 11;
        public const int C = 12;
        public const int V = 13;
        /// <summary>
        /// B is where KeyBoardUtil's loop stops, so an id above B gets no slot in the packed frame.
        /// </summary>
        public const int B = 14;
    }

    /// <summary>
    /// Direction keys as seen by a fighter on the left; RoleKeyState swaps forward and backward
    /// for a fighter on the right.
    /// </summary>
    public class KeyType
    {
        public const int FORWARD = GAMEKEY.D;
        public const int BACKWARD = GAMEKEY.A;
        /// <summary>
        /// KeyBoardUtil.SideKey swaps only D and A, so DOWN (the same key as CKEY.K_DOWN) stays S
        /// on either side.
        /// </summary>
        public const int DOWN = GAMEKEY.S;
    }

    public class CKEY
    {
        public const int K_DOWN = GAMEKEY.S;
    }

    /// <summary>
    /// How a state-machine entry's keys are entered: Action holds the other keys and presses the
    /// last one, Up releases the key, Double presses the key twice, SericeKey presses the keys one
    /// after another and TwoKey presses them together.
    /// </summary>
    public class KeyFun
    {
        public const int Action = 0;
        public const int Up = 1;
        public const int Double = 2;
        public const int SericeKey = 3;
        public const int TwoKey = 4;

        /// <summary>
        /// Matches the data's fun name case-sensitively; any other string, including "Action",
        /// "double" or null, falls through to Action (0).
        /// </summary>
        public static int GetIntValue(string fun)
        {
            switch (fun)
            {
                case "Up":
                    return Up;
                case "Double":
                    return Double;
                case "SericeKey":
                    return SericeKey;
                case "TwoKey":
                    return TwoKey;
            }
            return Action;
        }
    }

    /// <summary>
    /// Priority added by hit reactions so that they replace any queued action.
    /// </summary>
    public class Invincible
    {
        public const int ALL = 1000;
    }

    /// <summary>
    /// Plain int constants rather than an enum; unset is 0 here, unlike the enums' -1.
    /// </summary>
    public class GameResultState
    {
        public const int UnDefine = 0;
        public const int GAMEING = 1;
        public const int LeftWin = 2;
        public const int RightWin = 3;
        public const int Drawgame = 4;
    }

    /// <summary>
    /// A role's dicAni is keyed by action name (KeyAnimate checks item.sAct against it), so a name
    /// here only finds an action that the role's data defines under that same name.
    /// </summary>
    public class PlayActState
    {
        public const string STAND = "stand";
        public const string TURN = "turn";
        public const string MOVE_FORWARD = "move_forward";
        public const string MOVE_BACKWARD = "move_backward";
        public const string CROUCH = "crouch";
        public const string CROUCHING = "crouching";
        public const string CROUCH_END = "crouch_end";
        public const string CROUCH_TURN = "crouch_turn";
        public const string RUSH = "rush";
        public const string RUSH_END = "rush_end";
        public const string RELAX = "relax";
        public const string BUFFER = "buffer";
        public const string FALLDOWN = "falldown";
        public const string FALL_DRAG = "fall_drag";
        public const string SD = "sd";
        public const string CD = "cd";
        public const string AD = "ad";
        public const string SD_END = "sd_end";
        public const string SD_HIT = "sd_hit";
        public const string CD_HIT = "cd_hit";
        public const string AD_HIT = "ad_hit";
        public const string SD_HIT_RE = "sd_hit_re";
        public const string CD_HIT_RE = "cd_hit_re";
        public const string BACK_OFF = "back_off";
        public const string BACK_OFF_END = "back_off_end";
        public const string GET_UP_FRONT = "get_up_front";
        public const string HIT_ENEMY = "hit_enemy";
        public const string JUMP = "jump";
        public const string JUMP_BACK = "jump_back";
        public const string JUMP_FRONT = "jump_front";
        public const string COUNTER = "counter";
        public const string COUNTER_AIR = "counter_air";
        public const string DB = "db";
        public const string NOTHING = "nothing";
        public const string UTK = "utk";
    }
}
