/*
 * Turns queued game-logic events into Unity objects for one match. onAddGameRole,
 * onRemoveGameRole, OnAddGameEffect and RecordRoleView only fill lists. Update then builds role
 * objects from pooled prefabs, returns removed ones to their pools, spawns queued effects and
 * applies the newest recorded role snapshot to every ViewObj. Role and effect prefabs are pooled
 * per name in two dictionaries, while snapshot dictionaries and effect data are recycled through
 * ObjectPoolWithReset. CleanCache empties the queues and destroys live objects; Release also
 * empties every GameObjectPool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game;
using Game.Util;

namespace GameView
{
    /// <summary>
    /// Per-role view state for one recorded frame, filled by RecordRoleView and passed to
    /// ViewObj.Update.
    /// </summary>
    public class RoleViewProperty
    {
        /// <summary>
        /// Euler angles in degrees; RecordRoleView sets (0, 180, 0) unless the role is in the utk
        /// action.
        /// </summary>
        public Vector3 vecRotation;

        public RoleViewProperty() { }

        public uint curFrame { get; set; }
        public string sActName { get; set; }
        public int actIndex { get; set; }
        public int depth { get; set; }
        public bool isFlipX { get; set; }
        public int rotationY { get; set; }
        public int rotationZ { get; set; }
        public bool isShake { get; set; }
        /// <summary>
        /// 100 is the default, and RecordRoleView also maps an unset utkScale of -1 to 100.
        /// </summary>
        public int scale { get; set; }
        public GamePos pos { get; set; }
        public int BaoAddFrame { get; set; }
    }

    public class GameViewManager
    {
        //用于特效3d图形播放缓存
        public Dictionary<string, GameObjectPool> dicEffectCache;
        //人物模型数据缓存
        public Dictionary<string, GameObjectPool> dicRoleCache;
        /// <summary>
        /// Frame dictionaries are recycled through this pool and come back empty.
        /// </summary>
        public ObjectPoolWithReset<Dictionary<uint, RoleViewProperty>> poolRoleViewData;
        /// <summary>
        /// OnAddGameEffect takes an item from this pool, and Update stores it back right after
        /// AddEffect has used it.
        /// </summary>
        private ObjectPoolWithReset<EffectObjData> poolEffectObjData;

        /// <summary>
        /// Counts calls to the Update overload that applies a snapshot; CleanCache resets it to 0.
        /// </summary>
        public int canJumpFrame = 0;

        ~GameViewManager()
        {
            // Runs on garbage collection, not on Release, so this line shows when the manager was
            // actually collected.
            Fps.Log("Release:GameViewManager");
        }

        /// <summary>
        /// 一局结束后，对象池释放
        /// </summary>
        public void Release()
        {
            // CleanCache destroys live role objects and hands particles to RemoveEffect first; the
            // pool Release calls then destroy only the instances that were stored.
            CleanCache();
            foreach (var cc in dicEffectCache)
            {
                cc.Value.Release();
            }
            dicEffectCache.Clear();
            foreach (var cc in dicRoleCache)
            {
                cc.Value.Release();
            }
            dicRoleCache.Clear();
        }

        public void CleanCache()
        {
            canJumpFrame = 0;
            // Every queued snapshot goes back to poolRoleViewData, whose reset action clears it.
            removeViewPool(lsRealRoleViewPro, lsRealRoleViewPro.Count);
            lsRealRoleViewPro.Clear();

            lsAddObjdata.Clear();
            lsRemoveObjID.Clear();
            lsEffdata.Clear();

            dicLastHitSoundIdx.Clear();

            // Backward loops let RemoveAt run without skipping entries.
            for (int i = lsParticle.Count - 1; i >= 0; i--)
            {
                ParticleAutoDestruction p = lsParticle[i];
                p.RemoveEffect(this);
                lsParticle.RemoveAt(i);
            }
            for (int i = lsViewOjb.Count - 1; i >= 0; i--)
            {
                ViewObj viewObj = lsViewOjb[i];
                viewObj.CleanCache();

                // Live role objects are destroyed rather than stored, so their pools keep only
                // instances that were already stored.
                GameObject.Destroy(viewObj.gameGo);

                lsViewOjb.RemoveAt(i);
            }
        }

        /// <summary>
        /// Live effect components; an entry leaves once RemoveEffect has been called on it.
        /// </summary>
        private List<ParticleAutoDestruction> lsParticle;
        public List<ViewObj> lsViewOjb;
        /// <summary>
        /// Recorded role snapshots, newest at index 0, because RecordRoleView inserts at the front.
        /// </summary>
        public List<Dictionary<uint, RoleViewProperty>> lsRealRoleViewPro;
        public List<GameObjData> lsAddObjdata;
        /// <summary>
        /// An ID with no matching ViewObj stays queued and is tried again on later Updates.
        /// </summary>
        public List<uint> lsRemoveObjID;
        public List<EffectObjData> lsEffdata;

        /// <summary>
        /// Last played index per hit-sound name, which lets OnAddGameEffect avoid repeating a
        /// sound.
        /// </summary>
        public Dictionary<string, int> dicLastHitSoundIdx;
        /// <summary>
        /// Parent for every spawned role and effect; Init must run before AddRole or AddEffect,
        /// which both use it.
        /// </summary>
        GameObject ARGo;
        /// <summary>
        /// Chooses between the born and stand animations for new roles with uniqueID up to 2.
        /// </summary>
        public bool bAppearAni = true;

        public GameViewManager()
        {
            lsParticle = new List<ParticleAutoDestruction>();
            lsViewOjb = new List<ViewObj>();
            lsAddObjdata = new List<GameObjData>();
            lsRemoveObjID = new List<uint>();
            lsEffdata = new List<EffectObjData>();
            dicLastHitSoundIdx = new Dictionary<string, int>();
            dicEffectCache = new Dictionary<string, GameObjectPool>();
            dicRoleCache = new Dictionary<string, GameObjectPool>();
            lsRealRoleViewPro = new List<Dictionary<uint, RoleViewProperty>>(8);

            // Both pools start with 4 items, but only the snapshot dictionaries get a reset
            // action; EffectObjData is refilled by its Init each time instead.
            poolRoleViewData = new ObjectPoolWithReset<Dictionary<uint, RoleViewProperty>>(4, d => d.Clear(), null);
            poolEffectObjData = new ObjectPoolWithReset<EffectObjData>(4, null, null);
        }

        public void Init()
        {
            // GameObject.Find returns null when no active object is named AR.
            ARGo = GameObject.Find("AR");
        }

        /// <summary>
        /// Linear scan over the live views; returns null for an unknown ID.
        /// </summary>
        public ViewObj getViewObjByID(uint uniqueID)
        {
            int sum = lsViewOjb.Count;
            for (int i = 0; i < sum; i++)
            {
                ViewObj viewObj = lsViewOjb[i];
                if (viewObj.uniqueID == uniqueID)
                {
                    return viewObj;
                }
            }
            return null;
        }

        public void Update(GameData gameData, uint curFrameCount)
        {
            // Each queued role is built here. Its position is divided by Fps.SCALE, the sign of
            // its X scale follows isFlipX, and it is turned 180 degrees around Y.
            for (int i = 0; i < lsAddObjdata.Count; i++)
            {
                GameObjData objData = lsAddObjdata[i];

                ViewObj viewObj = new ViewObj();
                viewObj.viewPos = objData.gameObjPropery.pos;
                HeroData heroData = Singleton<RoleJsonDataCache>.instance.GetHeroDataByID(objData.gameObjPropery.sHeroID);
                viewObj.Init(objData.gameObjPropery.playerID, objData.gameObjPropery.uniqueID,
                    AddRole(objData.gameObjPropery.sJsName, heroData.model), objData.gameObjPropery.sJsName,
                    heroData.model, objData.roleJsonData.szBody, objData.gameObjPropery.skinColor
                );

                // The 1f factor forces float division, so pos.x 250 with a SCALE of 100 gives 2.5
                // rather than 2.
                viewObj.gameGo.transform.localPosition = new Vector3(objData.gameObjPropery.pos.x * 1f / Fps.SCALE, objData.gameObjPropery.pos.y * 1f / Fps.SCALE, 0);
                // Abs keeps the prefab's scale magnitude and sets only the sign, which also
                // corrects a pooled object that was flipped earlier.
                viewObj.gameGo.transform.localScale = objData.gameObjPropery.isFlipX ? new Vector3(-Mathf.Abs(viewObj.gameGo.transform.localScale.x)
                    , viewObj.gameGo.transform.localScale.y, viewObj.gameGo.transform.localScale.z)
                    : new Vector3(Mathf.Abs(viewObj.gameGo.transform.localScale.x), viewObj.gameGo.transform.localScale.y, viewObj.gameGo.transform.localScale.z);

                viewObj.gameGo.transform.eulerAngles = new Vector3(0, 180f, 0);

                // Only IDs up to 2 get their animator speed reset and an entry animation; other
                // roles keep what the prefab plays.
                if (objData.gameObjPropery.uniqueID <= 2)
                {
                    viewObj.animator.speed = 1;
                    if (bAppearAni)
                        viewObj.animator.Play("born");
                    else
                        viewObj.animator.Play("stand");
                }
                lsViewOjb.Add(viewObj);
            }
            lsAddObjdata.Clear();
            // Thanks to the break, each queued ID removes at most one ViewObj, and it leaves the
            // queue only when a match was found.
            for (int i = lsRemoveObjID.Count - 1; i >= 0; i--)
            {
                uint removeViewID = lsRemoveObjID[i];
                for (int j = lsViewOjb.Count - 1; j >= 0; j--)
                {
                    ViewObj viewObj = lsViewOjb[j];
                    if (viewObj.uniqueID == removeViewID)
                    {
                        viewObj.CleanCache();

                        // AddRole keys dicRoleCache by model name, so strSkinName must match a key
                        // already there, or the indexer throws KeyNotFoundException.
                        dicRoleCache[viewObj.strSkinName].Store(viewObj.gameGo);

                        // Only role-bound effects belonging to this role are removed with it;
                        // other effects keep running.
                        for (int z = lsParticle.Count - 1; z >= 0; z--)
                        {
                            ParticleAutoDestruction p = lsParticle[z];
                            if (p.isRoleEff)
                            {
                                if (viewObj.uniqueID == p.uniqueID)
                                {
                                    p.RemoveEffect(this);
                                    lsParticle.RemoveAt(z);
                                }
                            }
                        }
                        lsViewOjb.RemoveAt(j);
                        lsRemoveObjID.RemoveAt(i);
                        break;
                    }
                }
            }


            // Effects spawn newest-queued first. Each data object goes back to the pool right
            // after AddEffect, so the next OnAddGameEffect may hand it out again.
            for (int i = lsEffdata.Count - 1; i >= 0; i--)
            {
                AddEffect(lsEffdata[i]);
                poolEffectObjData.Store(lsEffdata[i]);
                lsEffdata.RemoveAt(i);
            }

            // Role views change only on Updates that follow at least one RecordRoleView.
            if (lsRealRoleViewPro.Count > 0)
            {
                UpdateRoleView(lsRealRoleViewPro, curFrameCount, gameData);
            }
        }

        private void UpdateRoleView(List<Dictionary<uint, RoleViewProperty>> lsRoleViewPro, uint curFrame, GameData gameData)
        {
            int roleIndexFromQueue = canJumpFrame % 2 == 0 ? lsRoleViewPro.Count - 2 : lsRoleViewPro.Count - 1;
            roleIndexFromQueue = roleIndexFromQueue > 0 ? roleIndexFromQueue : 0;
            roleIndexFromQueue = 0;
            // The index ends at 0, the newest snapshot; bJump is true when at least one older
            // snapshot is also queued.
            Dictionary<uint, RoleViewProperty> dicRoleView = lsRoleViewPro[roleIndexFromQueue];
            Update(dicRoleView, roleIndexFromQueue + 1 < lsRoleViewPro.Count, curFrame, gameData);

            // With the index at 0, removeCount is the whole list. For example, with three
            // snapshots queued, all three go back to the pool and the list ends empty.
            int removeCount = lsRoleViewPro.Count - roleIndexFromQueue;
            removeViewPool(lsRoleViewPro, removeCount);
        }

        public void removeViewPool(List<Dictionary<uint, RoleViewProperty>> lsRoleViewPro, int count)
        {
            // A count larger than the list, or zero or negative, removes nothing; otherwise
            // removal starts from the end, where the oldest snapshots sit.
            if (lsRoleViewPro.Count >= count)
            {
                for (int i = 0; i < count; i++)
                {
                    // The pool's reset clears the dictionary here, so a snapshot must not be read
                    // after it is removed.
                    poolRoleViewData.Store(lsRoleViewPro[lsRoleViewPro.Count - 1]);
                    lsRoleViewPro.RemoveAt(lsRoleViewPro.Count - 1);
                }
            }
        }

        /// <summary>
        /// Applies the snapshot to each ViewObj that has an entry for its uniqueID, leaving roles
        /// without one unchanged this frame, then ages every effect.
        /// </summary>
        public void Update(Dictionary<uint, RoleViewProperty> dicRoleView, bool bJump, uint curFrame, GameData gameData)
        {
            canJumpFrame++;
            RoleViewProperty roleViewProperty;
            for (int i = 0; i < lsViewOjb.Count; i++)
            {
                if (dicRoleView != null && dicRoleView.TryGetValue(lsViewOjb[i].uniqueID, out roleViewProperty))
                {
                    lsViewOjb[i].Update(roleViewProperty, bJump, this, gameData, curFrame);
                }
            }

            for (int i = lsParticle.Count - 1; i >= 0; i--)
            {
                ParticleAutoDestruction p = lsParticle[i];
                ViewObj viewObj = getViewObjByID(p.uniqueID);
                // A role effect whose role is gone is removed at once. Other role effects advance
                // on their role's curFrame, and the rest advance on the global frame.
                if (p.isRoleEff && viewObj == null)
                {
                    p.RemoveEffect(this);
                    lsParticle.RemoveAt(i);
                }
                else if (p.UpdateFrameAndRemove(p.isRoleEff ? viewObj.curFrame : curFrame, this, viewObj))
                {
                    p.RemoveEffect(this);
                    lsParticle.RemoveAt(i);
                }
            }

        }

        private void Quality(Transform transform)
        {
            // -1 marks an unset BattleModelQuality preference, which leaves renderers as they are;
            // any other value is cast to SkinQuality for the object and all its children.
            int quality = PlayerPrefs.GetInt("BattleModelQuality", -1);
            if (quality != -1)
            {
                SkinnedMeshRenderer m = transform.GetComponent<SkinnedMeshRenderer>();
                if (m != null)
                {
                    m.quality = (SkinQuality)quality;
                }
                SkinnedMeshRenderer[] ms = transform.GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int j = 0; j < ms.Length; j++)
                {
                    ms[j].quality = (SkinQuality)quality;
                }
            }
        }

        public GameObject AddRole(string strRoleName, string strModelName)
        {
            GameObjectPool cache;
            // Pools are keyed by model name only. Roles sharing a model name therefore share one
            // pool, built from the prefab path of the first role seen.
            if (!dicRoleCache.TryGetValue(strModelName, out cache))
            {
                string strPath = RoleJsonDataCache.PrefabPath(strRoleName) + strModelName + ".prefab";
                // No init, renew or restore actions are passed, so stored role objects are only
                // moved to x = 1000.
                cache = new GameObjectPool(4, (GameObject)Singleton<STCSharpCallLua>.instance.TryGetFromCache(strPath));
                dicRoleCache.Add(strModelName, cache);
            }
            GameObject go = cache.New(strModelName);
            // SetParent with false keeps the local transform values, which Update then overwrites
            // for roles.
            go.transform.SetParent(ARGo.transform, false);
            UpdateShader(go.transform);
            return go;
        }
        private void SetShader(Renderer renderer)
        {
        }
        private void UpdateShader(Transform transform)
        {
        }

        public bool AddEffect(EffectObjData effectData)
        {
            // Every path returns true; with effects switched off, the effect is simply dropped.
            if (!Fps.DRAWEFFECT)
            {
                return true;
            }
            GameObjectPool cache;
            if (!dicEffectCache.TryGetValue(effectData.sName, out cache))
            {

                string strPath = effectData.sName;
                // The effect name is both the pool key and the resource path.
                // ParticleAutoDestruction's callbacks handle the one-time setup and the renewing
                // and storing of instances.
                cache = new GameObjectPool(4, (GameObject)Singleton<STCSharpCallLua>.instance.TryGetFromCache(strPath),
                    ParticleAutoDestruction.addEffectComponent, ParticleAutoDestruction.ReNew, ParticleAutoDestruction.Store);
                dicEffectCache.Add(effectData.sName, cache);
            }
            GameObject go = cache.New(effectData.sName);
            // A missing prefab makes New log an error and return null, and the effect is then
            // skipped.
            if (go == null)
            {
                return true;
            }
            go.transform.SetParent(ARGo.transform, false);
            UpdateShader(go.transform);
            // Init binds the pooled object to this effect's data before lsParticle starts tracking
            // it.
            ParticleAutoDestruction par = go.GetComponent<ParticleAutoDestruction>();
            par.Init(effectData);
            lsParticle.Add(par);
            return true;
        }

        public void OnAddRoleEffect(uint uniqueID, string strHeroID, string strAniName, int nIndex, uint curFrameCount, uint curFrame, bool isFlipX, GamePos pos, string sActName, int layerIndex)
        {
            // The indexer throws for an unknown strHeroID, while missing effect tables further
            // down are skipped quietly.
            HeroData heroData = Singleton<RoleJsonDataCache>.instance.dicHeroData[strHeroID];
            Dictionary<string, Dictionary<int, List<EffectData>>> dicRoleEffect;
            Dictionary<int, List<EffectData>> dicActNameList;
            List<EffectData> ls;
            if (Singleton<RoleJsonDataCache>.instance.dicRoleEffectData.TryGetValue(heroData.effectdata, out dicRoleEffect))
            {
                if (dicRoleEffect.TryGetValue(strAniName, out dicActNameList))
                {
                    if (dicActNameList.TryGetValue(nIndex, out ls))
                    {
                        for (int i = 0; i < ls.Count; i++)
                        {
                            // Role effects are timed by curFrameCount and the others by curFrame,
                            // matching how Update ages them.
                            uint realFrameIndex = 0;
                            if (ls[i].isRoleEff)
                            {
                                realFrameIndex = curFrameCount;
                            }
                            else
                            {
                                realFrameIndex = curFrame;
                            }
                            // A floor effect is placed at y = 0.
                            OnAddGameEffect(ls[i].name, uniqueID, realFrameIndex, isFlipX, ls[i].isFloor ? new GamePos(pos.x, 0, pos.z) : pos, ls[i].x, ls[i].y, layerIndex, strAniName, ls[i].isRoleEff, ls[i].effectState, 0, ls[i].isBlock);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues the effect for the next Update and, if dicHitSound lists sounds for its name,
        /// plays a hit sound at once.
        /// </summary>
        public void OnAddGameEffect(string sName, uint uniqueID, uint curRoleIndex, bool isFlipx, GamePos pos, float efX, float efY, int layerIndex,
            string sActName, bool isRoleEff, EffectState effectState, int rotation, int isBlock)
        {
            if (sName == null)
            {
                return;
            }
            EffectObjData effData = poolEffectObjData.New();
            effData.Init(sName, uniqueID, curRoleIndex, isFlipx, pos, efX, efY, layerIndex, sActName, isRoleEff, effectState, rotation, isBlock);
            lsEffdata.Add(effData);
            List<string> lsSound = null;
            if (Singleton<RoleJsonDataCache>.instance.dicHitSound.TryGetValue(effData.sName, out lsSound) && lsSound.Count > 0)
            {
                if (lsSound.Count == 1)
                {
                    // A single sound plays every time, with no repeat check.
                    MonoSingleton<AudioController>.Instance.SoundPlay(lsSound[0], 1f, null, AudioController.OnlyType.Non);
                }
                else
                {
                    int lastSoundIdx = 0;
                    int playSoundIdx = 0;
                    if (dicLastHitSoundIdx.TryGetValue(effData.sName, out lastSoundIdx))
                    {
                        // Rerolls until the index differs from the last one, so the same hit sound
                        // never plays twice in a row for a name; this needs at least two sounds,
                        // which the checks above ensure.
                        do
                        {
                            playSoundIdx = UnityEngine.Random.Range(0, lsSound.Count);
                        }
                        while (playSoundIdx == lastSoundIdx);
                    }
                    else
                    {
                        // The first hit for a name may pick any index; that choice is then
                        // remembered below.
                        playSoundIdx = UnityEngine.Random.Range(0, lsSound.Count);
                    }
                    MonoSingleton<AudioController>.Instance.SoundPlay(lsSound[playSoundIdx], 1f, null, AudioController.OnlyType.Non);
                    dicLastHitSoundIdx[effData.sName] = playSoundIdx;
                }
            }
        }


        public void onStopVoice(uint uID)
        {
            MonoSingleton<AudioController>.Instance.SoundStop("", uID.ToString() + "voice");
        }

        public void onAddGameSoundEffect(uint uniqueID, string strHeroID, string strAni, int actIndex)
        {
            HeroData heroData = Singleton<RoleJsonDataCache>.instance.dicHeroData[strHeroID];
            Dictionary<string, Dictionary<int, List<string>>> dicRoleSound;
            Dictionary<int, List<string>> dicActNameList;
            List<string> ls;
            if (Singleton<RoleJsonDataCache>.instance.dicRoleSoundData.TryGetValue(heroData.sounddata, out dicRoleSound))
            {
                if (dicRoleSound.TryGetValue(strAni, out dicActNameList))
                {
                    if (dicActNameList.TryGetValue(actIndex, out ls))
                    {
                        int start = 0;
                        int sum = ls.Count;
                        // Provoke animations play one random entry: sum is start + 1, so the loop
                        // runs once; with four sounds and start 2, only ls[2] plays.
                        if (strAni.Contains("provoke"))
                        {
                            start = UnityEngine.Random.Range(0, ls.Count);
                            sum = start + 1;
                        }
                        for (int i = start; i < sum; i++)
                        {
                            // hit_voice_ and yell_voice_ both contain voice_, so they have to be
                            // tested before the plain voice_ case.
                            if (ls[i].IndexOf("hit_voice_") != -1)
                            {

                                // Plays with a 70 percent chance, or always in the Windows editor,
                                // and only if the same tagged voice is not already playing for
                                // this role.
                                if ((UnityEngine.Random.Range(0, 100) < 70 || Application.platform == RuntimePlatform.WindowsEditor) && !MonoSingleton<AudioController>.Instance.IsSoundPlaying(ls[i] + uniqueID + "voice"))
                                {
                                    MonoSingleton<AudioController>.Instance.SoundPlay(ls[i], 1f, ls[i] + uniqueID + "voice", AudioController.OnlyType.Non);
                                }

                            }
                            else if (ls[i].IndexOf("yell_voice_") != -1)
                            {
                                int ran = UnityEngine.Random.Range(0, 100);
                                // Yell voices also need Fps.DUBBING, and they are not held back
                                // when the same voice is already playing.
                                if (Fps.DUBBING && (ran < 70 || Application.platform == RuntimePlatform.WindowsEditor))
                                {
                                    MonoSingleton<AudioController>.Instance.SoundPlay(ls[i], 1f, ls[i] + uniqueID + "voice", AudioController.OnlyType.Non);
                                }
                            }
                            else if (ls[i].IndexOf("voice_") != -1)
                            {
                                MonoSingleton<AudioController>.Instance.SoundPlay(ls[i], 1f, ls[i] + uniqueID + "voice", AudioController.OnlyType.Non);

                            }
                            else
                            {
                                // Sounds without voice_ in their name play untagged.
                                MonoSingleton<AudioController>.Instance.SoundPlay(ls[i], 1f, null, AudioController.OnlyType.Non);
                            }

                        }
                    }
                }
            }
        }
        public void onRemoveGameRole(uint uniqueID)
        {
            // Only queued; the view object is removed in the next Update.
            lsRemoveObjID.Add(uniqueID);
        }
        public void onAddGameRole(GameObjData objData)
        {
            // Only queued; the view object is built in the next Update.
            lsAddObjdata.Add(objData);
        }

        public void RecordRoleView(List<GameObjData> lsGameObj, List<Dictionary<uint, RoleViewProperty>> lsRoleViewPro, bool bReal, uint curFrame)
        {

            // Trims from the oldest end down to five before inserting, so the list holds at most
            // six snapshots; with five or fewer queued, the count is zero or negative and nothing
            // is removed.
            int removeCounter = lsRoleViewPro.Count - 5;
            removeViewPool(lsRoleViewPro, removeCounter);

            // The dictionary comes back from the pool empty; if lsGameObj repeats a uniqueID, both
            // share one entry and the later object's values win.
            Dictionary<uint, RoleViewProperty> dicRoleView = poolRoleViewData.New();
            for (int i = 0; i < lsGameObj.Count; i++)
            {
                GameObjData objData = lsGameObj[i];
                RoleViewProperty roleViewProperty;
                if (!dicRoleView.TryGetValue(objData.gameObjPropery.uniqueID, out roleViewProperty))
                {
                    roleViewProperty = new RoleViewProperty();
                    dicRoleView.Add(objData.gameObjPropery.uniqueID, roleViewProperty);
                }
                // Defaults for a role outside the utk action: facing 180 degrees, no tilt, scale
                // 100.
                roleViewProperty.depth = objData.gameObjPropery._depth;
                roleViewProperty.sActName = objData.gameObjPropery.sActName;
                roleViewProperty.actIndex = objData.gameObjPropery.actIndex;
                roleViewProperty.vecRotation = new Vector3(0, 180, 0);
                roleViewProperty.rotationZ = 0;
                roleViewProperty.rotationY = 0;
                roleViewProperty.scale = 100;
                roleViewProperty.pos = objData.gameObjPropery.pos;
                // When utk is the current or next action, the view takes its action index, angles
                // and scale from the utk frame data.
                if (objData.gameObjPropery.sActName == "utk" || objData.gameObjPropery.sNextActName == "utk")
                {
                    // An unset utkRotationY (-1) counts as 0; the Z angle is stored in hundredths,
                    // so 4500 becomes 45 degrees.
                    roleViewProperty.vecRotation = new Vector3(0, (objData.gameObjPropery.isFlipX ? 1 : -1) * ((objData.gameObjFrameData.utkRotationY == -1 ? 0 : objData.gameObjFrameData.utkRotationY) + 180), (objData.gameObjPropery.isFlipX ? 1 : -1) * 0.01f * objData.gameObjFrameData.utkRotationZ);
                    roleViewProperty.sActName = "utk";
                    roleViewProperty.actIndex = objData.gameObjFrameData.utkIndex;
                    roleViewProperty.rotationZ = objData.gameObjFrameData.utkRotationZ;
                    roleViewProperty.rotationY = objData.gameObjFrameData.utkRotationY;
                    roleViewProperty.scale = objData.gameObjFrameData.utkScale == -1 ? 100 : objData.gameObjFrameData.utkScale;

                    // With nofalldown, or with utk coming next, the bottom point is rotated about
                    // utkPos by the Z tilt and then by the Y angle, and truncated to whole units.
                    // Otherwise the position is tilted around a point half the body height above
                    // it.
                    if (objData.gameObjFrameData.sFall == "nofalldown" || objData.gameObjPropery.sNextActName == "utk")
                    {

                        Vector3 pos = Quaternion.Euler(new Vector3(0, 0, (objData.gameObjPropery.isFlipX ? -1 : 1) * objData.gameObjFrameData.utkRotationZ * 0.01f)) * (new Vector3(objData.gameObjPropery.utkBottomPos.x, objData.gameObjPropery.utkBottomPos.y, objData.gameObjPropery.utkBottomPos.z) - new Vector3(objData.gameObjPropery.utkPos.x, objData.gameObjPropery.utkPos.y, objData.gameObjPropery.utkPos.z)) + new Vector3(objData.gameObjPropery.utkPos.x, objData.gameObjPropery.utkPos.y, objData.gameObjPropery.utkPos.z);
                        pos = Quaternion.Euler(new Vector3(0, objData.gameObjFrameData.utkRotationY == -1 ? 0 : objData.gameObjFrameData.utkRotationY, 0)) * (pos - new Vector3(objData.gameObjPropery.utkPos.x, objData.gameObjPropery.utkPos.y, objData.gameObjPropery.utkPos.z)) + new Vector3(objData.gameObjPropery.utkPos.x, objData.gameObjPropery.utkPos.y, objData.gameObjPropery.utkPos.z);

                        roleViewProperty.pos = new GamePos((int)pos.x, (int)pos.y, (int)pos.z);
                    }
                    else
                        roleViewProperty.pos = GameMath.rotatePoint(objData.gameObjPropery.pos, new GamePos(objData.gameObjPropery.pos.x, objData.gameObjPropery.pos.y + objData.szBody().height / 2, 0), (objData.gameObjPropery.isFlipX ? -1 : 1) * objData.gameObjFrameData.utkRotationZ);
                }
                else if (objData.gameObjPropery.sNextActName != "")
                {
                    // A hurt role, or a next action that starts with sd, cd or ad or equals the
                    // fall action, shows the next action now, from index 0.
                    if (objData.gameObjPropery.hitHurtSum > 0 ||
                        objData.gameObjPropery.sNextActName.IndexOf("sd") == 0 || objData.gameObjPropery.sNextActName.IndexOf("cd") == 0 ||
                        objData.gameObjPropery.sNextActName.IndexOf("ad") == 0 || objData.gameObjPropery.sNextActName == objData.gameObjFrameData.sFall)
                    {
                        roleViewProperty.sActName = objData.gameObjPropery.sNextActName;
                        roleViewProperty.actIndex = 0;
                    }
                    // Entering the fall action grounds the view: y and z become 0 and x is kept.
                    if (objData.gameObjPropery.sNextActName == objData.gameObjFrameData.sFall)
                    {
                        roleViewProperty.pos = new GamePos(roleViewProperty.pos.x, 0, 0);
                    }
                }
                // viewFilpX inverts the logic flip for display only.
                if (objData.gameObjPropery.viewFilpX)
                {
                    roleViewProperty.isFlipX = !objData.gameObjPropery.isFlipX;
                }
                else
                {
                    roleViewProperty.isFlipX = objData.gameObjPropery.isFlipX;
                }
                roleViewProperty.isShake = objData.gameObjPropery.isShake;
                roleViewProperty.curFrame = objData.gameObjPropery.curFrameCount;
            }
            // Front insertion keeps the newest snapshot at index 0, where UpdateRoleView reads it.
            lsRoleViewPro.Insert(0, dicRoleView);
        }
    }

}
