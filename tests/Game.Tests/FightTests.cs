/*
 * Tests of the fight logic, run as the server side: before each test the constructor sets
 * Fps.ISClient to false and decodes role data, and Dispose sets the flag back to true after it.
 * Replay tests build a battle as JSON with Round and Battle, using packed key frames from Press
 * and Hold. They pass it to GameManager.RunLogicWithIndex, GameManager.RunLogic or
 * GameComboManager.RunComboLogic and read fields of the result. The other tests start a
 * two-fighter game through Arena, a GameManager subclass, and call KeyAnimate, GameLogicManager,
 * the result judgement and CreateInitMoveTypeFactory on its objects directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game;
using LitJson;
using Xunit;

namespace Game.Tests
{
    public class FightTests : IDisposable
    {
        //packed key frames: two bits per key, slot = GAMEKEY id
        static uint Press(int key) { return (uint)KeyState.Down << (key * 2); }
        /// <summary>
        /// Hold sets the same two-bit slot to Downed instead of Down. OR-ing results packs several
        /// keys into one frame value: Hold(GAMEKEY.D) | Press(GAMEKEY.J) marks D as held and J as
        /// just pressed.
        /// </summary>
        static uint Hold(int key) { return (uint)KeyState.Downed << (key * 2); }

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test and Dispose
        /// runs after it; ISClient is a static flag, so Dispose restores it for whatever runs next.
        /// </summary>
        public FightTests()
        {
            Fps.ISClient = false;
            RoleJsonDataCache.instance.ServerDecodeBaseData();
        }

        public void Dispose()
        {
            Fps.ISClient = true;
        }

        //red (uid 1, hero 1001) and blue (uid 2, hero 1002); keys are (key frame, uid, packed keys)
        static string Round(int blueHp, params (int i, uint uid, uint keys)[] keys)
        {
            // Groups the tuples by key frame i, in order of first appearance, into one frame
            // object per i. That object's single "f" array lists, for each tuple, the uid, the
            // logic frame i * Fps.NETDIS and the packed keys, so two tuples at key frame 13 give
            // six numbers in one array.
            string frames = string.Join(",", keys.GroupBy(k => k.i).Select(g => "{\"i\":" + g.Key + ",\"k\":[{\"f\":["
                + string.Join(",", g.Select(k => k.uid + "," + k.i * Fps.NETDIS + "," + k.keys)) + "]}]}"));
            // Only blue's starting hp varies; red always starts at 1000, and both start with zero
            // power and energy.
            return "{\"users\":{\"red\":{\"userInfo\":{\"userId\":11},\"heroId\":1001,\"power\":0,\"hp\":1000,\"energy\":0},"
                + "\"blue\":{\"userInfo\":{\"userId\":12},\"heroId\":1002,\"power\":0,\"hp\":" + blueHp + ",\"energy\":0}},\"frames\":[" + frames + "]}";
        }

        /// <summary>
        /// Rounds keep the order given, and each one's position is the index RunLogicWithIndex
        /// takes.
        /// </summary>
        static string Battle(params string[] rounds)
        {
            return "{\"battleRounds\":[" + string.Join(",", rounds) + "]}";
        }

        //walk in, a1 at key frame 13, a2 buffered at 17 and cancelled into
        static readonly (int, uint, uint)[] Combo = { (1, 1, Press(GAMEKEY.D)), (13, 1, Press(GAMEKEY.J)), (17, 1, Press(GAMEKEY.K)) };

        [Fact]
        public void ReplayReturnsResultOfRound()
        {
            //round 0: blue (hero 1002) swings a1 into a2 out of reach, gaining a2's action power
            string json = Battle(Round(1000, (13, 2, Press(GAMEKEY.J)), (17, 2, Press(GAMEKEY.K))), Round(100, (1, 1, Press(GAMEKEY.D)), (13, 1, Press(GAMEKEY.J))));

            // Replays round 0 alone: neither fighter falls, so the round ends as a draw on the
            // last frame, Fps.LOGIC * Fps.FIGHTDURATION.
            JsonData idle = JsonMapper.ToObject(GameManager.RunLogicWithIndex(json, 0));
            Assert.Equal((GameResultState.Drawgame, Fps.LOGIC * Fps.FIGHTDURATION), ((int)idle["grs"], (int)idle["ef"]));
            Assert.Equal(20, (int)idle["blue"]["power"]);

            // Round 0 was just shown to end in a draw at time out, so the knockout asserted here
            // comes from round 1, where blue starts at 100 hp and red's combo count reaches 1.
            JsonData ko = JsonMapper.ToObject(GameManager.RunLogic(json));
            Assert.Equal((GameResultState.LeftWin, 1), ((int)ko["grs"], (int)ko["red"]["combo"]));
            Assert.True((int)ko["ef"] < Fps.LOGIC * Fps.FIGHTDURATION && (int)ko["blue"]["hp"] <= 0);
            // Blue presses no key in round 1 yet still ends it with energy above zero.
            Assert.True((int)ko["red"]["power"] > 0 && (int)ko["blue"]["energy"] > 0);
        }

        [Fact]
        public void ComboRecordsAttackerActs()
        {
            // RunComboLogic takes the same battle JSON and records red's acts as comma-joined
            // lists, with names, keys and needed hits lined up one entry per act.
            GameComboManager combo = GameComboManager.RunComboLogic(Battle(Round(1000, Combo)));

            Assert.Equal("a1,a2", combo.strName);
            Assert.Equal("J,K", combo.strkey);
            Assert.Equal("1,1", combo.strNeedHit);
            Assert.Equal("a1,10,a2", combo.strActChangeIndex);

            //an a1 swung out of reach before walking in stays out of the combo's switches
            combo = GameComboManager.RunComboLogic(Battle(Round(1000, (1, 1, Press(GAMEKEY.J)), (8, 1, Press(GAMEKEY.D)), (20, 1, Press(GAMEKEY.J)), (24, 1, Press(GAMEKEY.K)))));
            Assert.Equal(("a1,a2", "a1,10,a2"), (combo.strName, combo.strActChangeIndex));
        }

        [Fact]
        public void GuardTakesOnlyChipDamage()
        {
            //blue holds back (D, it stands on the right) as red's a1 starts
            string json = Battle(Round(1000, (1, 1, Press(GAMEKEY.D)), (13, 1, Press(GAMEKEY.J)), (13, 2, Press(GAMEKEY.D))));

            JsonData result = JsonMapper.ToObject(GameManager.RunLogic(json));

            // Blue starts at 1000 and loses only 10 hp to red's a1, and the guarded hit leaves
            // red's combo count at 0.
            Assert.Equal(990, (int)result["blue"]["hp"]);
            Assert.Equal(0, (int)result["red"]["combo"]);
        }

        /// <summary>
        /// Gives the tests GameManager's setup and result judgement. Each Start call runs Init and
        /// Gamestart again, so every Judge call begins from fresh fighters.
        /// </summary>
        class Arena : GameManager
        {
            public List<GameObjData> Start()
            {
                Init();
                // The tests read index 0 of the returned list as red (role 1001) and index 1 as
                // blue (role 1002).
                Gamestart(new List<PlayerInfo> { new PlayerInfo { playerRoleID = "1001", hp = 1000 }, new PlayerInfo { playerRoleID = "1002", hp = 1000 } });
                return gameData.lsGameObj;
            }

            public int Judge(int redLife, int blueLife, uint frame)
            {
                List<GameObjData> ls = Start();
                // Lives and the frame count are overwritten after setup, so JudgeGameResult
                // decides on exactly these values.
                ls[0].gameObjPropery.life = redLife;
                ls[1].gameObjPropery.life = blueLife;
                curFrameCount = frame;
                JudgeGameResult();
                return gameData.resultState;
            }
        }

        /// <summary>
        /// Six commands, one for each fun name the test checks; NextAnimateKeyIndex returns the
        /// matching entry's position, 0 to 5, or -1 when none matches.
        /// </summary>
        const string Commands = "{\"mechinestate\":{\"actState\":["
            + "{\"fun\":\"Action\",\"act\":\"a1\",\"gn\":1,\"isair\":0,\"key\":\"J\"},"
            + "{\"fun\":\"Action\",\"act\":\"a2\",\"gn\":1,\"isair\":0,\"key\":\"D,J\"},"
            + "{\"fun\":\"SericeKey\",\"act\":\"a2\",\"gn\":1,\"isair\":0,\"key\":\"S,D,K\"},"
            + "{\"fun\":\"Double\",\"act\":\"a1\",\"gn\":1,\"isair\":0,\"key\":\"D\"},"
            + "{\"fun\":\"Up\",\"act\":\"a1\",\"gn\":1,\"isair\":0,\"key\":\"L\"},"
            + "{\"fun\":\"TwoKey\",\"act\":\"a2\",\"gn\":1,\"isair\":0,\"key\":\"U,I\"}]}}";

        [Fact]
        public void KeyAnimateMatchesCommandForms()
        {
            List<GameObjData> ls = new Arena().Start();
            GameObjData red = ls[0];
            red.roleJsonData = new RoleJsonData();
            red.roleJsonData.Init("101", null, null);
            // Clearing the decoded list first makes each command's index equal to its position in
            // Commands.
            red.roleJsonData.lsMechine.Clear();
            RoleJsonData.DecodeMeChine(JsonMapper.ToObject(Commands), red.roleJsonData.lsMechine, null);
            RoleKeyState keys = red.KeyStateInfo;
            // Arguments are the frame's packed keys, the key that changed, its new state and the
            // current frame.
            Func<uint, int, int, uint, int> match = (packed, key, state, frame) => KeyAnimate.NextAnimateKeyIndex(packed, key, state, frame, null, red, ls);

            // J alone matches a1 at index 0, and D held with J pressed matches the D,J command at
            // index 1.
            Assert.Equal(0, match(Press(GAMEKEY.J), GAMEKEY.J, KeyState.Down, 3));
            Assert.Equal(1, match(Hold(GAMEKEY.D) | Press(GAMEKEY.J), GAMEKEY.J, KeyState.Down, 3));
            // With red on the enemy's right side the direction key mirrors: A with J now matches
            // index 1, and D with J falls back to plain J at index 0.
            red.gameObjPropery.isRightSideByEnemy = true;
            Assert.Equal(1, match(Hold(GAMEKEY.A) | Press(GAMEKEY.J), GAMEKEY.J, KeyState.Down, 3));
            Assert.Equal(0, match(Hold(GAMEKEY.D) | Press(GAMEKEY.J), GAMEKEY.J, KeyState.Down, 3));
            red.gameObjPropery.isRightSideByEnemy = false;

            // S, D and K down on frames 10, 11 and 12 complete the S,D,K command at index 2.
            // Moving only K's press to frame 40 makes the same sequence fail.
            keys.SetKeyDownFrameIndex(GAMEKEY.S, 10);
            keys.SetKeyDownFrameIndex(GAMEKEY.D, 11);
            keys.SetKeyDownFrameIndex(GAMEKEY.K, 12);
            Assert.Equal(2, match(Press(GAMEKEY.K), GAMEKEY.K, KeyState.Down, 12));
            keys.SetKeyDownFrameIndex(GAMEKEY.K, 40);
            Assert.Equal(-1, match(Press(GAMEKEY.K), GAMEKEY.K, KeyState.Down, 40));

            // Only D's recorded frame differs between these two checks: at 20 the Double command
            // at index 3 matches, and at 60 nothing does.
            keys.SetKeyDownFrameIndex(GAMEKEY.D, 20);
            Assert.Equal(3, match(Press(GAMEKEY.D), GAMEKEY.D, KeyState.Down, 20));
            keys.SetKeyDownFrameIndex(GAMEKEY.D, 60);
            Assert.Equal(-1, match(Press(GAMEKEY.D), GAMEKEY.D, KeyState.Down, 60));

            Assert.Equal(4, match((uint)KeyState.Up << (GAMEKEY.L * 2), GAMEKEY.L, KeyState.Up, 3));
            Assert.Equal(5, match(Hold(GAMEKEY.U) | Press(GAMEKEY.I), GAMEKEY.I, KeyState.Down, 3));
            Assert.Equal(-1, match(Press(GAMEKEY.I), GAMEKEY.I, KeyState.Down, 3));
        }

        [Fact]
        public void KeyAnimateJudgesWhenAnActMayStart()
        {
            List<GameObjData> ls = new Arena().Start();
            GameObjData red = ls[0];
            // Asks whether red, right after game start, may begin the given command item; the last
            // argument is checked against the item's goon.
            Func<MeChineStateItem, int, bool> can = (item, goon) => KeyAnimate.JudgeCanChangeAni(item, red, ls, true, false, goon);

            // In these four cases the item's goon must equal the argument: 1 with 1 and 2 with 2
            // pass, while 1 with 0 or 2 fails.
            Assert.True(can(new MeChineStateItem { goon = 1 }, 1));
            Assert.False(can(new MeChineStateItem { goon = 1 }, 0));
            Assert.False(can(new MeChineStateItem { goon = 1 }, 2));
            Assert.True(can(new MeChineStateItem { goon = 2 }, 2));
            Assert.False(can(new MeChineStateItem { goon = 1, inAir = 1 }, 1));
            Dictionary<string, bool> stand = new Dictionary<string, bool> { { "stand", true } };
            Assert.True(can(new MeChineStateItem { goon = 1, actType = MechineAct.OnlyAct, dicAct = stand }, 1));
            Assert.False(can(new MeChineStateItem { goon = 1, actType = MechineAct.SubAct, dicAct = stand }, 1));
            Assert.False(can(new MeChineStateItem { goon = 1, actType = MechineAct.HitBackAct }, 1));
            // PlayerInfo gives red no energy at start, so an item asking for 5 energy is refused.
            Assert.False(can(new MeChineStateItem { goon = 1, energy = 5 }, 1));
            MeChineStateItem super = new MeChineStateItem { goon = 1, lsCdtFun = new List<string> { "NeedPower" }, lsCdtArgs = new List<List<string>> { new List<string> { "power", "30" } } };
            // The NeedPower condition fails until AddPower(300) is called on red, and the same
            // item passes afterwards.
            Assert.False(can(super, 1));
            red.AddPower(300);
            Assert.True(can(super, 1));
        }

        [Fact]
        public void DamageDecaysOverCombo()
        {
            GameLogicManager logic = new GameLogicManager();
            List<GameObjData> ls = new Arena().Start();
            GameObjData red = ls[0], blue = ls[1];
            red.gameObjPropery.hitHurtIdx = 0;

            // The first hit costs its full 100 hp, 1000 - 100 = 900.
            logic.CaculateDmg(new HitData { hurt = 100, cankill = 1 }, red, blue, GameResultState.GAMEING, 100);
            Assert.Equal(900, blue.gameObjPropery.life);
            //comboReduce 300: coefficient 100 * 300 / (101 + 300)
            Assert.Equal(74, blue.gameObjPropery.hitHurtCoeff);
            // The second hit matches 150 * 74 / 100 = 111, giving 900 - 111 = 789, and the combo
            // count reaches 2.
            logic.CaculateDmg(new HitData { hurt = 150, cankill = 1 }, red, blue, GameResultState.GAMEING, 100);
            Assert.Equal(789, blue.gameObjPropery.life);
            Assert.Equal(2u, blue.gameObjPropery.comboCount);

            // A guarded hit of 10 takes blue from 789 to 779 and resets both the coefficient, to
            // Fps.FLASCALL, and the combo count, to 0.
            logic.CaculateDfsDmg(new HitData { defensehurt = 10 }, red, blue, GameResultState.GAMEING);
            Assert.Equal(779, blue.gameObjPropery.life);
            Assert.Equal(Fps.FLASCALL, blue.gameObjPropery.hitHurtCoeff);
            Assert.Equal(0u, blue.gameObjPropery.comboCount);

            // With cankill 0, even 5000 damage leaves blue at 1 hp.
            logic.CaculateDmg(new HitData { hurt = 5000, cankill = 0 }, red, blue, GameResultState.GAMEING, 100);
            Assert.Equal(1, blue.gameObjPropery.life);
        }

        [Fact]
        public void ResultIsKnockoutOrLifeShareAtTimeOut()
        {
            Arena arena = new Arena();
            // This is the same end frame that ReplayReturnsResultOfRound expects for a round that
            // runs out.
            uint timeOut = Fps.LOGIC * Fps.FIGHTDURATION;

            // Before time out only a knockout decides: one side at 0 loses and both at 0 is a
            // draw. At time out the side with more life wins, and equal life is a draw.
            Assert.Equal(GameResultState.GAMEING, arena.Judge(500, 500, 100));
            Assert.Equal(GameResultState.LeftWin, arena.Judge(500, 0, 100));
            Assert.Equal(GameResultState.RightWin, arena.Judge(0, 500, 100));
            Assert.Equal(GameResultState.Drawgame, arena.Judge(0, 0, 100));
            Assert.Equal(GameResultState.LeftWin, arena.Judge(300, 250, timeOut));
            Assert.Equal(GameResultState.RightWin, arena.Judge(250, 300, timeOut));
            Assert.Equal(GameResultState.Drawgame, arena.Judge(300, 300, timeOut));
        }

        [Fact]
        public void MoveSpeedKeepsSignAndFxeComparesMagnitudes()
        {
            GameObjPropery p = new GameObjPropery { _vX = 800 };

            // Results match 800 * 50 / 100 = 400 with the minus kept, -800 + 5 = -795, and 600 *
            // 50 / 100 = 300 negated.
            Assert.Equal(-400, CreateInitMoveTypeFactory.SpeedXValue(p, "-vx*50"));
            Assert.Equal(-795, CreateInitMoveTypeFactory.SpeedXValue(p, "-vx+5"));
            p._vY = 600;
            Assert.Equal(-300, CreateInitMoveTypeFactory.SpeedYValue(p, "-vy*50"));

            p._vX = -800;
            // fx_e against -800: 300 leaves it unchanged and 900 replaces it, which fits keeping
            // whichever value has the larger magnitude.
            CreateInitMoveTypeFactory.InitMoveXTypeAndFun("fx_e", p, 300, 0);
            Assert.Equal(-800, p._vX);
            CreateInitMoveTypeFactory.InitMoveXTypeAndFun("fx_e", p, 900, 0);
            Assert.Equal(900, p._vX);
        }
    }
}
