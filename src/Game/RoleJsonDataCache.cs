/*
 * Loads the battle configuration tables and each role's animation, hit, effect and sound data from
 * JSON, and keeps the results in a process-wide singleton. ClientDecodeBaseData reads the seven
 * base tables and hands them to DecodeBaseData, which rebuilds the shared dictionaries.
 * loadJsonData then builds a RoleJsonData per hero. Its Decode walks every animation frame, looks
 * up hit entries in the cache's dicHitData, and recursively loads any thrown sub-hero. On the
 * client, asset paths found along the way are appended to the caller's load list. The base tables
 * must therefore be decoded before any role is loaded.
 */
using Game.Util;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Assertions;

namespace Game
{

    /// <summary>
    /// Reached through Singleton&lt;RoleJsonDataCache&gt;.instance, including from
    /// RoleJsonData.Decode. Those calls read dicHitData, dicBaseThrowData and dicHeroData, so the
    /// base tables must be filled first.
    /// </summary>
    public class RoleJsonDataCache : Singleton<RoleJsonDataCache>
    {

        /// <summary>
        /// Set from baseconfig entry "3"; dmgPower and comboReduce below come from entries "4" and
        /// "24", all parsed as integers.
        /// </summary>
        public int beHitPower;
        public int dmgPower;
        public int comboReduce;
        /// <summary>
        /// The battle_version.json value read during the last DecodeBaseData; CheckBaseDataChange
        /// compares against it.
        /// </summary>
        public int version;
        /// <summary>
        /// Parsed from baseconfig entry "2", whose value has the form "k;v|k;v". For example
        /// "1;3|2;5" gives {1:3, 2:5}. A repeated key makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<int, int> dicAtkTimes;
        /// <summary>
        /// Keyed by full effect prefab path, each value a list of full sound paths. For example,
        /// key "boom" with ["s"] becomes "art/effect/effect/boom.prefab" mapped to
        /// ["art/model/sound/s.mp3"].
        /// </summary>
        public Dictionary<string, List<string>> dicHitSound;
        /// <summary>
        /// Outer key is the hit entry's roleid, inner key the hit name. A name containing "_0" is
        /// also stored without its last two characters, so "atk_0" can be found as "atk" too.
        /// </summary>
        public Dictionary<string, Dictionary<string, HitData>> dicHitData;
        /// <summary>
        /// Outer key is roleid, inner key is skill name, value is the useactpower number. A
        /// repeated roleid and skill pair keeps the last row read.
        /// </summary>
        public Dictionary<string, Dictionary<string, int>> dicUseActPowerData;
        public List<string> lsPre;
        /// <summary>
        /// Holds one RoleJsonData per roleid; loadJsonData keeps only the first one decoded for
        /// each id.
        /// </summary>
        public Dictionary<string, RoleJsonData> dicRoleJsonData;
        /// <summary>
        /// Keyed by the hero's effectdata file name rather than roleid, so heroes naming the same
        /// file share one decoded result.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<int, List<EffectData>>>> dicRoleEffectData;
        /// <summary>
        /// Keyed by the hero's sounddata file name, in the same way as dicRoleEffectData.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<int, List<string>>>> dicRoleSoundData;
        public Dictionary<string, HeroData> dicHeroData;
        /// <summary>
        /// Combo rows grouped by id / 100 as a string. Only ids from 10000 to 99999 are kept, so id
        /// 12345 lands in list "123".
        /// </summary>
        public Dictionary<string, List<ComboData>> dicComboData;
        /// <summary>
        /// Only throw.json rows with type 1, keyed by throwid. Decode uses them when a role has no
        /// override in its throw1s map.
        /// </summary>
        public Dictionary<string, HeroData> dicBaseThrowData;

        /// <summary>
        /// Only the client decodes on construction; the server must call ServerDecodeBaseData
        /// itself.
        /// </summary>
        public RoleJsonDataCache()
        {
            if (Fps.ISClient == true)
            {
                ClientDecodeBaseData();
            }
        }

        /// <summary>
        /// Re-reads battle_version.json and rebuilds every base table when its integer differs from
        /// the version stored by the last decode.
        /// </summary>
        public void CheckBaseDataChange()
        {
            string str = Fps.LoadJsonStr("jsondata/basedata/baseconfig.json");
            JsonData tmpData = JsonMapper.ToObject(str);
            // int.Parse throws if the file content is not a plain integer.
            var tmpVersion = int.Parse(Fps.LoadJsonStr("battlever/battle_version.json"));
            if (tmpVersion != version)
            {
                ClientDecodeBaseData();
            }
        }

        /// <summary>
        /// Replaces every base table with new dictionaries rather than merging, so references
        /// obtained before the call keep pointing at the old data.
        /// </summary>
        public void DecodeBaseData(string strEffect, string strHit, string strBaseConfig,
            string strhero, string strthrow, string strUseActPower, string strCombo)
        {
            // Re-creating these also empties the per-role caches, which are not refilled here.
            dicComboData = new Dictionary<string, List<ComboData>>();
            dicHeroData = new Dictionary<string, HeroData>();
            dicHitSound = new Dictionary<string, List<string>>();
            dicRoleJsonData = new Dictionary<string, RoleJsonData>();
            dicRoleSoundData = new Dictionary<string, Dictionary<string, Dictionary<int, List<string>>>>();
            dicRoleEffectData = new Dictionary<string, Dictionary<string, Dictionary<int, List<EffectData>>>>();
            dicBaseThrowData = new Dictionary<string, HeroData>();

            // combo.json is an object of rows; only the row values are used, not their keys.
            Dictionary<string, ComboData> dicCombo = JsonMapper.ToObject<Dictionary<string, ComboData>>(strCombo);
            foreach (ComboData stCombo in dicCombo.Values)
            {
                // Rows outside the five-digit range are dropped silently.
                if (10000 <= stCombo.id && stCombo.id < 100000)
                {
                    List<ComboData> lsCombo;
                    if (dicComboData.TryGetValue(((stCombo.id / 100).ToString()), out lsCombo) == false)
                    {
                        lsCombo = new List<ComboData>();
                        dicComboData.Add((stCombo.id / 100).ToString(), lsCombo);
                    }
                    lsCombo.Add(stCombo);
                }
            }

            //特效声音配表
            Dictionary<string, List<string>> dicHitSoundData = JsonMapper.ToObject<Dictionary<string, List<string>>>(strEffect);
            // Each entry maps an effect name to the sound names that play with it. Both are
            // expanded to full asset paths, and a duplicate effect name would make Add throw.
            foreach (var item in dicHitSoundData)
            {
                List<string> lsHitSound = new List<string>();
                for (int i = 0; i < item.Value.Count; ++i)
                {
                    lsHitSound.Add("art/model/sound/" + item.Value[i] + ".mp3");
                }
                dicHitSound.Add("art/effect/effect/" + item.Key + ".prefab", lsHitSound);
            }

            //打击数据配表
            lsPre = new List<string>();
            Dictionary<string, Dictionary<string, HitData>> dicRoleIDHitData = new Dictionary<string, Dictionary<string, HitData>>();
            Dictionary<string, HitData> dicHitT = JsonMapper.ToObject<Dictionary<string, HitData>>(strHit);
            // The HitData objects are changed in place, so later readers see full prefab paths
            // rather than bare names.
            foreach (HitData hitT in dicHitT.Values)
            {
                // An empty effect name stays empty, letting callers test for "" before adding it
                // to a load list.
                hitT.hiteffect = hitT.hiteffect != "" ? "art/effect/effect/" + hitT.hiteffect + ".prefab" : "";
                hitT.defenseeffect = hitT.defenseeffect != "" ? "art/effect/effect/" + hitT.defenseeffect + ".prefab" : "";

                Dictionary<string, HitData> dicHitKTID;
                if (!dicRoleIDHitData.TryGetValue(hitT.roleid, out dicHitKTID))
                {
                    dicHitKTID = new Dictionary<string, HitData>();
                    dicRoleIDHitData[hitT.roleid] = dicHitKTID;
                }
                dicHitKTID[hitT.hit] = hitT;
                // The check matches "_0" anywhere in the name but always strips the final two
                // characters.
                if (hitT.hit.IndexOf("_0") != -1)
                {
                    string strNoIndex = hitT.hit.Substring(0, hitT.hit.Length - 2);
                    dicHitKTID[strNoIndex] = hitT;
                }
            }
            dicHitData = dicRoleIDHitData;
            // Rebuilt from useactpower.json, grouped by roleid the same way as the hit table.
            dicUseActPowerData = new Dictionary<string, Dictionary<string, int>>();
            var useActPower = JsonMapper.ToObject<Dictionary<string, UseActPowerData>>(strUseActPower);
            foreach (var item in useActPower.Values)
            {
                Dictionary<string, int> tmpTable;
                if (!dicUseActPowerData.TryGetValue(item.roleid, out tmpTable))
                {
                    tmpTable = new Dictionary<string, int>();
                    dicUseActPowerData[item.roleid] = tmpTable;
                }
                tmpTable[item.skill] = item.useactpower;
            }

            //击打次数
            dicAtkTimes = new Dictionary<int, int>();
            // baseconfig is read as loose JSON and indexed by fixed row keys; a missing key or
            // non-numeric value throws.
            JsonData baseJsonConfig = JsonMapper.ToObject(strBaseConfig);
            // Each "|"-separated pair must contain a ";"; otherwise strdiv[1] is out of range.
            string[] strAttackTimeArray = baseJsonConfig["2"]["value"].ToString().Split('|');
            foreach (string strTimeItem in strAttackTimeArray)
            {
                string[] strdiv = strTimeItem.Split(';');
                dicAtkTimes.Add(int.Parse(strdiv[0]), int.Parse(strdiv[1]));
            }
            // The same version file is read again here, so version matches what
            // CheckBaseDataChange compares.
            beHitPower = int.Parse(baseJsonConfig["3"]["value"].ToString());
            dmgPower = int.Parse(baseJsonConfig["4"]["value"].ToString());
            comboReduce = int.Parse(baseJsonConfig["24"]["value"].ToString());
            version = int.Parse(Fps.LoadJsonStr("battlever/battle_version.json"));
            // This replaces the empty dictionary created above with hero.json's rows, keyed by
            // that file's own keys.
            dicHeroData = JsonMapper.ToObject<Dictionary<string, HeroData>>(strhero);

            // DecodeThrow runs only for hero.json rows; rows merged from throw.json below skip it.
            foreach (var item in dicHeroData.Values)
            {
                item.DecodeThrow();
            }

            // throw.json rows join dicHeroData under their throwid, so Decode can load a thrown
            // object like a hero. A throwid equal to an existing hero key makes Add throw.
            var throw2 = JsonMapper.ToObject<Dictionary<string, HeroData>>(strthrow);
            foreach (HeroData tmpData in throw2.Values)
            {
                // Only type 1 throws count as base throws for the fallback lookup in Decode.
                if (tmpData.type == 1)
                {
                    dicBaseThrowData.Add(tmpData.throwid, tmpData);
                }
                // This runs for every throw row, not only type 1.
                dicHeroData.Add(tmpData.throwid, tmpData);
            }
        }
        /// <summary>
        /// The server decodes from the same files as the client, then loads every published hero up
        /// front. It passes a null load list, since no assets are queued on the server.
        /// </summary>
        public void ServerDecodeBaseData()
        {
            ClientDecodeBaseData();
            foreach (var item in dicHeroData)
            {
                // Heroes with any isPublish value other than 1 are not loaded here.
                if (item.Value.isPublish == 1)
                {
                    loadJsonData(item.Value, null);
                }
            }
        }
        /// <summary>
        /// Reads the seven base files in a fixed order matching DecodeBaseData's parameters. The
        /// decode stays the same whichever side supplies the strings.
        /// </summary>
        public void ClientDecodeBaseData()
        {
            string strEffect = Fps.LoadJsonStr("jsondata/basedata/effectsound.json");
            string strHit = Fps.LoadJsonStr("jsondata/basedata/hitdata.json");
            string strBaseConfig = Fps.LoadJsonStr("jsondata/basedata/baseconfig.json");
            string strhero = Fps.LoadJsonStr("jsondata/basedata/hero.json");
            string strthrow = Fps.LoadJsonStr("jsondata/basedata/throw.json");
            string strUseActPower = Fps.LoadJsonStr("jsondata/basedata/useactpower.json");
            string strCombo = Fps.LoadJsonStr("jsondata/basedata/combo.json");
            DecodeBaseData(strEffect, strHit, strBaseConfig, strhero, strthrow, strUseActPower, strCombo);
        }
        /// <summary>
        /// Returns null for an unknown id instead of throwing, unlike getRoleJsonData.
        /// </summary>
        public HeroData GetHeroDataByID(string strID)
        {
            if (dicHeroData.ContainsKey(strID) == true)
            {
                return dicHeroData[strID];
            }
            return null;
        }
        /// <summary>
        /// Drops per-role data only; base tables such as dicHeroData and dicHitData stay loaded.
        /// </summary>
        public void CleanCache()
        {
            dicRoleJsonData.Clear();
            dicRoleSoundData.Clear();
            dicRoleEffectData.Clear();
        }

        /// <summary>
        /// Decodes a hero's sound and effect files once per file name. Later heroes that name the
        /// same file reuse the cached result and add nothing to lsLoadRes.
        /// </summary>
        public void loadEffectSoundData(HeroData heroData, System.Collections.Generic.List<string> lsLoadRes)
        {
            // Sound and effect files are looked up under the hero's roleid folder, while the cache
            // key is the file name.
            if (dicRoleSoundData.ContainsKey(heroData.sounddata) == false)
            {
                dicRoleSoundData.Add(heroData.sounddata, DecodeSound(heroData.roleid, heroData.sounddata, lsLoadRes));
            }
            if (dicRoleEffectData.ContainsKey(heroData.effectdata) == false)
            {
                dicRoleEffectData.Add(heroData.effectdata, DecodeEffect(heroData.roleid, heroData.effectdata, lsLoadRes));
            }
        }

        /// <summary>
        /// On the client lsLoadRes must be non-null, since the model path is added to it directly.
        /// </summary>
        public void loadJsonData(HeroData heroData, System.Collections.Generic.List<string> lsLoadRes)
        {
            if (Fps.ISClient == true)
            {
                loadEffectSoundData(heroData, lsLoadRes);
                // For example, roleid "abc" with model "m" queues "art/model/abc/m.prefab".
                lsLoadRes.Add(RoleJsonDataCache.PrefabPath(heroData.roleid) + heroData.model + ".prefab");
            }
            // A new RoleJsonData is decoded on every call, even for a roleid already cached. Its
            // Decode may recurse back here for thrown objects and append their resources too.
            RoleJsonData roleJsonData = new RoleJsonData();
            roleJsonData.Init(heroData.roleid, heroData.throw1s, lsLoadRes);
            // The first decoded instance wins; later ones are discarded after decoding.
            if (dicRoleJsonData.ContainsKey(heroData.roleid) == false)
            {
                dicRoleJsonData.Add(heroData.roleid, roleJsonData);
            }
        }
        //roleid_npc_1
        public static string PrefabPath(string roleid)
        {
            // The part before the first "_" names the model folder. "abc_npc_1" gives
            // "art/model/abc/abc/abc_npc_1/", and "abc" gives "art/model/abc/".
            string strName = roleid;
            int indexof = strName.IndexOf("_");
            if (indexof != -1)
            {
                strName = strName.Substring(0, indexof);
                return "art/model/" + strName + "/" + strName + "/" + roleid + "/";
            }
            return "art/model/" + roleid + "/";
        }
        /// <summary>
        /// Throws KeyNotFoundException unless loadJsonData has already run for this id.
        /// </summary>
        public RoleJsonData getRoleJsonData(string strResName)
        {
            return dicRoleJsonData[strResName];
        }
        /// <summary>
        /// The text before the first "_" picks the folder. "abc_npc_1" gives
        /// "jsondata/roledata/abc/abc_npc_1/", and "abc" gives "jsondata/roledata/abc/".
        /// </summary>
        public static string getJsonPath(string strJsName)
        {
            string strName = strJsName;
            int indexof = strJsName.IndexOf("_");
            if (indexof != -1)
            {
                strName = strJsName.Substring(0, indexof);
                return "jsondata/roledata/" + strName + "/" + strJsName + "/";
            }
            return "jsondata/roledata/" + strName + "/";
        }


        /// <summary>
        /// The result is keyed by action name, then by frame index, then holds the effects started
        /// on that frame. An empty file yields an empty dictionary.
        /// </summary>
        public static Dictionary<string, Dictionary<int, List<EffectData>>> DecodeEffect(string strJsonName,
            string strResName, List<string> lsLoadRes)
        {
            Dictionary<string, Dictionary<int, List<EffectData>>> dicEffectData = new Dictionary<string, Dictionary<int, List<EffectData>>>();
            // strJsonName selects the role folder and strResName the file inside it.
            string strJson = Fps.LoadJsonStr(getJsonPath(strJsonName) + strResName + ".json");
            if (strJson != "")
            {
                JsonData tmpJD = JsonMapper.ToObject(strJson);
                // Each top-level key is an action, and each nested key is a frame number whose
                // value is an array of effect objects.
                foreach (KeyValuePair<string, JsonData> kp in tmpJD)
                {
                    foreach (KeyValuePair<string, JsonData> kpAc in kp.Value)
                    {
                        Dictionary<int, List<EffectData>> dicIntEffect;
                        if (!dicEffectData.TryGetValue(kp.Key, out dicIntEffect))
                        {
                            dicIntEffect = new Dictionary<int, List<EffectData>>();
                            dicEffectData.Add(kp.Key, dicIntEffect);
                        }
                        // Frame keys must be integer strings, or int.Parse throws.
                        int intFrameIndex = int.Parse(kpAc.Key);
                        for (int i = 0; i < kpAc.Value.Count; ++i)
                        {
                            List<EffectData> lsEffectData;
                            if (!dicIntEffect.TryGetValue(intFrameIndex, out lsEffectData))
                            {
                                lsEffectData = new List<EffectData>();
                                dicIntEffect.Add(intFrameIndex, lsEffectData);
                            }
                            // An EffectData is added even when the object has none of the known
                            // fields, so the list length always equals the array length.
                            EffectData stData = new EffectData();
                            lsEffectData.Add(stData);
                            // The bare "ef" name is queued as-is, without the prefab path prefix
                            // used elsewhere.
                            if (((IDictionary)kpAc.Value[i]).Contains("ef"))
                            {
                                string strEffect = kpAc.Value[i]["ef"].ToString();
                                stData.name = strEffect;
                                lsLoadRes.Add(strEffect);
                            }
                            if (((IDictionary)kpAc.Value[i]).Contains("efs"))
                            {
                                stData.effectState = (EffectState)(int)kpAc.Value[i]["efs"];
                            }
                            // Any non-zero "efr" counts as true, while for "eff" below only
                            // exactly 1 does.
                            if (((IDictionary)kpAc.Value[i]).Contains("efr"))
                            {
                                stData.isRoleEff = (int)kpAc.Value[i]["efr"] == 0 ? false : true;
                            }
                            if (((IDictionary)kpAc.Value[i]).Contains("efb"))
                            {
                                stData.isBlock = (int)kpAc.Value[i]["efb"];
                            }
                            if (((IDictionary)kpAc.Value[i]).Contains("eff"))
                            {
                                stData.isFloor = (int)kpAc.Value[i]["eff"] == 1 ? true : false;
                            }
                            if (((IDictionary)kpAc.Value[i]).Contains("efx"))
                            {
                                stData.x = (float)(double)kpAc.Value[i]["efx"];
                            }
                            if (((IDictionary)kpAc.Value[i]).Contains("efy"))
                            {
                                stData.y = (float)(double)kpAc.Value[i]["efy"];
                            }
                        }
                    }
                }
            }

            return dicEffectData;
        }

        /// <summary>
        /// The result has the same action then frame shape as DecodeEffect. Each value is a
        /// comma-separated list of sound names that is turned into full paths.
        /// </summary>
        public static Dictionary<string, Dictionary<int, List<string>>> DecodeSound(string strJsonName,
            string strResName, List<string> lsLoadRes)
        {
            Dictionary<string, Dictionary<int, List<string>>> dicSoundData = new Dictionary<string, Dictionary<int, List<string>>>();
            string strJson = Fps.LoadJsonStr(getJsonPath(strJsonName) + strResName + ".json");

            if (strJson != "")
            {
                //数据里面的声音
                JsonData tmpJD = JsonMapper.ToObject(strJson);
                foreach (KeyValuePair<string, JsonData> kp in tmpJD)
                {
                    foreach (KeyValuePair<string, JsonData> kpAc in kp.Value)
                    {
                        Dictionary<int, List<string>> dicIntSound;
                        if (!dicSoundData.TryGetValue(kp.Key, out dicIntSound))
                        {
                            dicIntSound = new Dictionary<int, List<string>>();
                            dicSoundData.Add(kp.Key, dicIntSound);
                        }
                        // Frames whose sound string is empty get no entry, so lookups must
                        // tolerate a missing frame.
                        if ((string)kpAc.Value != "")
                        {
                            string[] strSoundsArray = ((string)kpAc.Value).Split(',');
                            List<string> lsSound = new List<string>();
                            for (int i = 0; i < strSoundsArray.Length; ++i)
                            {
                                // For role "abc" and value "s1,s2", this yields
                                // "art/model/abc/sound/s1.mp3" and "art/model/abc/sound/s2.mp3".
                                string strRes = PrefabPath(strJsonName) + "sound/" + strSoundsArray[i] + ".mp3";
                                lsSound.Add(strRes);
                                if (lsLoadRes != null)
                                {
                                    lsLoadRes.Add(strRes);
                                }
                            }
                            // Add is used, so each frame key may appear once per action.
                            dicIntSound.Add(int.Parse(kpAc.Key), lsSound);
                        }
                    }
                }
            }
            return dicSoundData;
        }
    }
    /// <summary>
    /// Plain holder of comma-separated action lists and their state items; it has no logic of its
    /// own.
    /// </summary>
    public class MechineData
    {
        public string attackAct = ""; // 攻击动作
        public string allAct = ""; // 所有动作
        public string hitbackAct = ""; // 受击动作
        public List<MeChineStateItem> actState = null;
    }
    /// <summary>
    /// One role's decoded animation data. It is filled by Init, which sets strResName and then
    /// calls Decode.
    /// </summary>
    public class RoleJsonData
    {
        /// <summary>
        /// Body width and height, taken from "rlsz" as "w,h".
        /// </summary>
        public GameSize szBody;
        public int gravity;
        public string strResName;
        /// <summary>
        /// Keyed by animation name; each AniInfo stores decoded frames by index plus attack and
        /// throw markers derived while decoding.
        /// </summary>
        public Dictionary<string, AniInfo> dicAni = new Dictionary<string, AniInfo>();
        public List<MeChineStateItem> lsMechine = new List<MeChineStateItem>();
        /// <summary>
        /// State items grouped by the key code of the last key in their key sequence.
        /// </summary>
        public Dictionary<int, List<MeChineStateItem>> dicMechine = new Dictionary<int, List<MeChineStateItem>>();
        /// <summary>
        /// Same mapping as RoleJsonDataCache.getJsonPath, so role data and effect files resolve to
        /// one folder.
        /// </summary>
        public static string getJsonPath(string strRes)
        {
            string strName = strRes;
            int indexof = strRes.IndexOf("_");
            if (indexof != -1)
            {
                strName = strRes.Substring(0, indexof);
                return "jsondata/roledata/" + strName + "/" + strRes + "/";
            }
            return "jsondata/roledata/" + strName + "/";
        }
        /// <summary>
        /// Filled only from the "mechinestate" lists, so they stay empty when that section or a
        /// list is missing.
        /// </summary>
        public Dictionary<string, bool> dicAtkActs { get; set; } // 攻击动作 key value(是否连接技)
        public Dictionary<string, int> dicAllActs { get; set; } // 所有动作    key value(index)
        public Dictionary<string, bool> dicHitBackActs { get; set; } // 受击动作 key value(是否被击打动作[打飞])
        public Dictionary<string, bool> dicEnergyActs { get; set; } // 能量动作 key value

        /// <summary>
        /// Applied to the baseline previous frame and to frame 0 before its JSON is read. Fields
        /// the JSON omits therefore start from these defaults.
        /// </summary>
        public static void FirstFrameInit(GameObjFrameData frameData)
        {
            frameData.sFall = "falldown";
            frameData.utkActive = TrueFalseState.True;
            frameData.flipXState = TrueFalseState.True;
            frameData.wallReverse = ReverseWallState.Ground;
            frameData.blockFlipx = TrueFalseState.False;
            frameData.selfRL = TrueFalseState.False;
            frameData.lsFpsChange = null;
            frameData.lsRcHitBody = null;
            frameData.utkRotationY = 0;
            frameData.utkPosState = UTKPosState.UnDefine;
            frameData.hitState = HitState.HitNone;
            frameData.depthUp = TrueFalseState.UnDefine;
            frameData.atkFlr = TrueFalseState.False;
            frameData.exHard = 0;
            frameData.defHit = 100;
            frameData.exHitHard = 0;
            frameData.sHitGo = "";
        }


        /// <summary>
        /// Rebuilds the act dictionaries, then walks every animation frame in order. It derives
        /// attack windows, hit entries and throw loads, and finally decodes the state machine. The
        /// base tables in RoleJsonDataCache must already be decoded.
        /// </summary>
        public void Decode(Dictionary<string, string> throw1s, List<string> lsLoadRes)
        {
            // Reads "<role folder><role>data.json", for example
            // "jsondata/roledata/abc/abcdata.json".
            string str = Fps.LoadJsonStr(getJsonPath(strResName) + strResName + "data.json");
            JsonData templeJsonData = JsonMapper.ToObject(str);

            dicAtkActs = new Dictionary<string, bool>();
            dicAllActs = new Dictionary<string, int>();
            dicHitBackActs = new Dictionary<string, bool>();
            dicEnergyActs = new Dictionary<string, bool>();
            // Each act list is comma-separated; a repeat keeps its first occurrence.
            if (((IDictionary)templeJsonData).Contains("mechinestate"))
            {
                if (((IDictionary)templeJsonData["mechinestate"]).Contains("attackAct"))
                {
                    string[] strArray = templeJsonData["mechinestate"]["attackAct"].ToString().Split(',');
                    for (int i = 0; i < strArray.Length; ++i)
                    {
                        if (dicAtkActs.ContainsKey(strArray[i]) == false)
                        {
                            dicAtkActs.Add(strArray[i], true);
                        }
                    }
                }
                if (((IDictionary)templeJsonData["mechinestate"]).Contains("allAct"))
                {
                    // Each action maps to its position in the list; with "a,b,a", a stays at 0 and
                    // b gets 1.
                    string[] strArray = templeJsonData["mechinestate"]["allAct"].ToString().Split(',');
                    for (int i = 0; i < strArray.Length; ++i)
                    {
                        if (dicAllActs.ContainsKey(strArray[i]) == false)
                        {
                            dicAllActs.Add(strArray[i], i);
                        }
                    }
                }
                if (((IDictionary)templeJsonData["mechinestate"]).Contains("hitbackAct"))
                {
                    string[] strArray = templeJsonData["mechinestate"]["hitbackAct"].ToString().Split(',');
                    for (int i = 0; i < strArray.Length; ++i)
                    {
                        if (dicHitBackActs.ContainsKey(strArray[i]) == false)
                        {
                            dicHitBackActs.Add(strArray[i], true);
                        }
                    }
                }
            }

            // The gravity field is optional and falls back to Fps.GRAVITY.
            gravity = Fps.GRAVITY;
            if (((IDictionary)templeJsonData).Contains("gravity"))
            {
                gravity = (int)templeJsonData["gravity"];
            }

            // "rlsz" is required and needs at least two comma-separated integers.
            List<string> sBodyData = new List<string>(templeJsonData["rlsz"].ToString().Split(','));
            szBody = new GameSize();
            szBody.width = int.Parse(sBodyData[0]);
            szBody.height = int.Parse(sBodyData[1]);


            // The animator controller path is queued only when a load list is given.
            if (lsLoadRes != null)
            {
                lsLoadRes.Add(RoleJsonDataCache.PrefabPath(strResName) + strResName + ".controller");
            }
            // Frames not listed in "framedic" use the shared GameObjFrameData.emptyFrameData and
            // are not added to the AniInfo.
            foreach (KeyValuePair<string, JsonData> a in templeJsonData["aniDic"])
            {
                int tmpHittIndex = 0;
                string ckey = a.Key;
                dicAni[a.Key] = new AniInfo();
                dicAni[a.Key].sAct = a.Key;
                dicAni[a.Key].frameCount = (int)a.Value["framecount"];
                GameObjFrameData formerFrame = new GameObjFrameData();
                FirstFrameInit(formerFrame);
                // formerFrame is passed with currFrame to GameObjFrameData.DecodeJsonData at the
                // end of each pass. It is what the next pass compares against as the previous
                // frame.
                for (int i = 0; i < dicAni[a.Key].frameCount; ++i)
                {
                    string tmpStr = (i).ToString();
                    GameObjFrameData currFrame = null;
                    if (!((IDictionary)a.Value["framedic"]).Contains(tmpStr))
                    {
                        currFrame = GameObjFrameData.emptyFrameData;
                    }
                    else
                    {
                        currFrame = new GameObjFrameData();
                        // Frame 0 alone gets the defaults before its own fields are decoded.
                        if (i == 0)
                        {
                            FirstFrameInit(currFrame);
                        }
                        GameObjFrameData.DecodeJsonData(currFrame, a.Value["framedic"][tmpStr]);
                        if (i == 0)
                        {
                            if (dicAtkActs != null && dicAtkActs.ContainsKey(currFrame.sBeing))
                            {
                                dicAni[a.Key].bAtkAct = true;
                            }
                        }

                        dicAni[a.Key].Add(i, currFrame);
                    }
                    // A new hit segment starts when the hit state changes to something other than
                    // HitNone or UnDefine. Each segment uses the next hit entry, so two segments
                    // in "atk" use "atk_0" then "atk_1".
                    if (formerFrame.hitState != currFrame.hitState && currFrame.hitState != HitState.HitNone && currFrame.hitState != HitState.UnDefine)
                    {
                        if (currFrame.hitPosState == HitPosState.UnDefine && formerFrame.hitPosState == HitPosState.UnDefine)
                        {
                            Fps.ErrorLog(strResName + ":" + ckey + "第" + tmpStr + "帧没有hitposstate");
                        }
                        HitData tmpHitData = null;
                        // This check only logs; the index on the next line still requires the
                        // role's entry to exist.
                        if (!Singleton<RoleJsonDataCache>.instance.dicHitData.ContainsKey(strResName))
                        {
                            Fps.ErrorLog(strResName + "hit数据不存在");
                        }

                        // On a match, the animation takes that entry's combohit and hittype, and
                        // its effects are queued once each.
                        if (Singleton<RoleJsonDataCache>.instance.dicHitData[strResName].TryGetValue(ckey + "_" + tmpHittIndex.ToString(), out tmpHitData))
                        {
                            dicAni[a.Key].combohit = tmpHitData.combohit;
                            dicAni[a.Key].hittype = tmpHitData.hittype;

                            if (tmpHitData.defenseeffect != null && tmpHitData.defenseeffect != "" && lsLoadRes != null && lsLoadRes.Contains(tmpHitData.defenseeffect) == false)
                            {
                                lsLoadRes.Add(tmpHitData.defenseeffect);
                            }
                            if (tmpHitData.hiteffect != null && tmpHitData.hiteffect != "" && lsLoadRes != null && lsLoadRes.Contains(tmpHitData.hiteffect) == false)
                            {
                                lsLoadRes.Add(tmpHitData.hiteffect);
                            }
                        }
                        else
                        {
                            // A missing entry is logged and replaced by a default with combohit 1.
                            // The default is stored in the shared table so later lookups find it.
                            Fps.ErrorLog("hit表缺失:" + ckey + "_" + tmpHittIndex.ToString());
                            tmpHitData = new HitData();
                            tmpHitData.combohit = 1;
                            Singleton<RoleJsonDataCache>.instance.dicHitData[strResName][ckey + "_" + tmpHittIndex.ToString()] = tmpHitData;
                        }



                        ++tmpHittIndex;

                        // Any hitlevel above 4 turns off bCanDefence for the whole animation.
                        if (tmpHitData.hitlevel > 4)
                        {
                            dicAni[a.Key].bCanDefence = false;
                        }

                        // The current frame's range state wins unless undefined, in which case the
                        // previous frame's is used.
                        dicAni[a.Key].atkRangeState = (currFrame.atkRangeState != AtkRangeState.UnDefine ? currFrame.atkRangeState : formerFrame.atkRangeState);

                        // Only the first hit segment sets the start index. If frame 0 did not
                        // already mark an attack, the animation becomes an attack that cannot be
                        // defended.
                        if (dicAni[a.Key].atkStartIndex == -1)
                        {
                            dicAni[a.Key].atkStartIndex = i;
                            if (dicAni[a.Key].bAtkAct == false)
                            {
                                dicAni[a.Key].bCanDefence = false;
                                dicAni[a.Key].bAtkAct = true;
                            }
                        }
                    }

                    // Runs whenever the previous frame was in a hit state, so the end index
                    // follows the last such frame.
                    if (formerFrame.hitState != HitState.HitNone && formerFrame.hitState != HitState.UnDefine)
                    {
                        dicAni[a.Key].atkEndIndex = i - 1;
                    }

                    // Throw starts are marked one frame after the throwing frame, and sThrow takes
                    // only the first throw's name.
                    if (currFrame.lsThrowData != null)
                    {
                        dicAni[a.Key].throwAtkStartIndex = i + 1;
                        dicAni[a.Key].bThrow = true;
                        dicAni[a.Key].sThrow = currFrame.lsThrowData[0].name;
                        // Each thrown object is resolved to a hero id and loaded, which may
                        // recurse into another Decode.
                        for (int j = 0; j < currFrame.lsThrowData.Count; ++j)
                        {
                            string thrid = null;
                            if (throw1s != null)
                            {
                                throw1s.TryGetValue(currFrame.lsThrowData[j].name, out thrid);
                            }

                            // Without a role-specific entry, the throw name must be a key in
                            // dicBaseThrowData.
                            if (thrid == null)
                            {
                                //使用基础的技能
                                thrid = "" + Singleton<RoleJsonDataCache>.instance.dicBaseThrowData[currFrame.lsThrowData[j].name].throwid;
                            }
                            HeroData subHero;
                            // Ids absent from dicHeroData are skipped without a log.
                            if (Singleton<RoleJsonDataCache>.instance.dicHeroData.TryGetValue(thrid, out subHero))
                            {
                                Singleton<RoleJsonDataCache>.instance.loadJsonData(subHero, lsLoadRes);
                            }


                        }
                    }

                    // This must run after the checks above, which still need the previous frame's
                    // state.
                    GameObjFrameData.DecodeJsonData(formerFrame, currFrame);

                    // lsAtkRect is taken once, from the first frame whose state has hit rectangles
                    // while in a hit state.
                    if (dicAni[a.Key].lsAtkRect == null)
                    {
                        if (formerFrame.lsRcHitBody != null && formerFrame.hitState != HitState.HitNone)
                        {
                            dicAni[a.Key].lsAtkRect = formerFrame.lsRcHitBody;
                        }
                    }

                    // The first callback argument is parsed as the stop time; the log only warns
                    // when it is missing.
                    if (currFrame.callBackName == "StopTime")
                    {
                        if (currFrame.lsArgsCbk == null || currFrame.lsArgsCbk.Count == 0)
                        {
                            Fps.Log(ckey + "StopTime参数缺");
                        }
                        dicAni[a.Key].stopTime = int.Parse(currFrame.lsArgsCbk[0]);
                    }

                    // For the "sc" animation these callbacks override the general attack window:
                    // "rlsgo" moves the start to the previous frame, and goon 2 sets the end to
                    // this frame.
                    if (a.Key == "sc" && currFrame.callBackName == "rlsgo")
                    {
                        dicAni[a.Key].atkStartIndex = i - 1;
                    }
                    if (a.Key == "sc" && currFrame.goon == 2)
                    {
                        dicAni[a.Key].atkEndIndex = i;
                    }
                }
            }
            // Runs after all animations; the state items it fills are then scanned for energy
            // actions.
            DecodeMeChine(templeJsonData, lsMechine, dicMechine);
            // Any state item with non-zero energy marks its action as an energy action once.
            for (int i = 0; i < lsMechine.Count; ++i)
            {
                MeChineStateItem stMechine = lsMechine[i];
                if (stMechine.energy != 0 && dicEnergyActs.ContainsKey(stMechine.sAct) == false)
                {
                    dicEnergyActs.Add(stMechine.sAct, true);
                }
            }
        }

        /// <summary>
        /// Unlike Decode, this indexes "mechinestate" directly, so that section must exist. Either
        /// output collection may be null to skip filling it.
        /// </summary>
        public static void DecodeMeChine(JsonData templeJsonData, List<MeChineStateItem> lsMechine, Dictionary<int, List<MeChineStateItem>> dicMechine)
        {
            // Without "actState" both collections are left unchanged.
            if (((IDictionary)templeJsonData["mechinestate"]).Contains("actState"))
            {
                for (int i = 0; i < templeJsonData["mechinestate"]["actState"].Count; ++i)
                {
                    // fun, act, gn, isair and key are required on every item; engy, cdt, ActType
                    // and Actls are optional.
                    string strFun = templeJsonData["mechinestate"]["actState"][i]["fun"].ToString();
                    MeChineStateItem roleMechine = new MeChineStateItem();
                    roleMechine.index = i;
                    roleMechine.sFun = strFun;
                    roleMechine.iFun = KeyFun.GetIntValue(strFun);
                    roleMechine.sAct = templeJsonData["mechinestate"]["actState"][i]["act"].ToString();
                    roleMechine.goon = (int)templeJsonData["mechinestate"]["actState"][i]["gn"];
                    roleMechine.inAir = (int)templeJsonData["mechinestate"]["actState"][i]["isair"];

                    if (((IDictionary)templeJsonData["mechinestate"]["actState"][i]).Contains("engy"))
                    {
                        roleMechine.energy = (int)templeJsonData["mechinestate"]["actState"][i]["engy"];
                    }
                    // The condition fun is kept both raw and split on commas.
                    if (((IDictionary)templeJsonData["mechinestate"]["actState"][i]).Contains("cdt"))
                    {
                        roleMechine.sCdtFun = templeJsonData["mechinestate"]["actState"][i]["cdt"]["fun"].ToString();
                        roleMechine.lsCdtFun = new List<string>(templeJsonData["mechinestate"]["actState"][i]["cdt"]["fun"].ToString().Split(','));

                        if (((IDictionary)templeJsonData["mechinestate"]["actState"][i]["cdt"]).Contains("args"))
                        {
                            roleMechine.sCdtArgs = templeJsonData["mechinestate"]["actState"][i]["cdt"]["args"].ToString();
                            // Args split on ";" into groups and then on ",", so "1,2;3" becomes
                            // [["1","2"],["3"]].
                            List<string> heroMechineCdtArgs = new List<string>(templeJsonData["mechinestate"]["actState"][i]["cdt"]["args"].ToString().Split(';'));
                            roleMechine.lsCdtArgs = new List<List<string>>();
                            for (int j = 0; j < heroMechineCdtArgs.Count; ++j)
                            {
                                List<string> lsTmpCdtArgs = new List<string>(heroMechineCdtArgs[j].Split(','));
                                roleMechine.lsCdtArgs.Add(lsTmpCdtArgs);
                            }
                        }
                    }

                    // Every key name must exist in KeyBoardUtil's dicKeyMap, or the lookup throws.
                    roleMechine.strKey = templeJsonData["mechinestate"]["actState"][i]["key"].ToString();
                    var tmpKeys = new List<string>(roleMechine.strKey.Split(','));
                    roleMechine.lsKey = new List<int>();
                    for (int j = 0; j < tmpKeys.Count; ++j)
                    {
                        roleMechine.lsKey.Add(Singleton<KeyBoardUtil>.instance.dicKeyMap[tmpKeys[j]]);
                    }

                    if (((IDictionary)templeJsonData["mechinestate"]["actState"][i]).Contains("ActType"))
                    {
                        roleMechine.actType = (MechineAct)(int)templeJsonData["mechinestate"]["actState"][i]["ActType"];
                    }

                    // Names in Actls must be distinct, since Dictionary.Add rejects a repeated
                    // key.
                    if (((IDictionary)templeJsonData["mechinestate"]["actState"][i]).Contains("Actls"))
                    {
                        roleMechine.lsAct = new List<string>(templeJsonData["mechinestate"]["actState"][i]["Actls"].ToString().Split(','));
                        roleMechine.dicAct = new Dictionary<string, bool>();
                        for (int j = 0; j < roleMechine.lsAct.Count; ++j)
                        {
                            roleMechine.dicAct.Add(roleMechine.lsAct[j], true);
                        }
                    }
                    if (lsMechine != null)
                    {
                        lsMechine.Add(roleMechine);
                    }

                    // Items are grouped by their final key, so key "a,b" files the item under the
                    // code mapped for "b".
                    if (dicMechine != null)
                    {
                        List<MeChineStateItem> tmpls;
                        if (dicMechine.TryGetValue(roleMechine.lsKey[roleMechine.lsKey.Count - 1], out tmpls) == false)
                        {
                            tmpls = new List<MeChineStateItem>();
                            dicMechine.Add(roleMechine.lsKey[roleMechine.lsKey.Count - 1], tmpls);
                        }
                        tmpls.Add(roleMechine);
                    }
                }
            }
        }

        /// <summary>
        /// strResName must be set before Decode, which builds the JSON path from it.
        /// </summary>
        public void Init(string roleid, Dictionary<string, string> throw1s, List<string> lsLoadRes)
        {
            strResName = roleid;
            Decode(throw1s, lsLoadRes);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an animation name not in aniDic.
        /// </summary>
        public int AniFrameCount(string sAni)
        {
            return dicAni[sAni].frameCount;
        }

    }

    /// <summary>
    /// Pairs a frame index with the key data recorded for that frame, both held as unsigned values.
    /// </summary>
    public struct InputData
    {
        public uint frameIndex { get; set; }
        public uint frameKeyData { get; set; }
    }
}
