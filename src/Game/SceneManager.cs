/*
 * Prepares fight resources. LoadRes gathers and deduplicates the asset paths that a set of heroes
 * needs, plus fixed sounds and data. analyzeLoadRes reduces a path list to one path per asset
 * bundle, and cacheAsset loads each listed path through AssetBundleManager. LoadJsonStr reads a
 * text asset through the same manager.
 */
using AssetBundles;
using Game.Util;
using LitJson;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class SceneManager : Singleton<SceneManager>
    {
        /// <summary>
        /// Result keeps the order of first appearance: hit sounds, then the fixed entries, then
        /// whatever loadJsonData appends for each hero ID in lsRes.
        /// </summary>
        public List<string> LoadRes(List<string> lsRes)
        {
            _ = Atan2LookupTable.COUNT;
            _ = AcosLookupTable.COUNT;
            _ = SinCosLookupTable.COUNT;
            Singleton<RoleJsonDataCache>.instance.CheckBaseDataChange();
            var res = new List<string>();
            var lsAudio = new List<string>();
            foreach (var hitkey in Singleton<RoleJsonDataCache>.instance.dicHitSound)
            {
                for(int i = 0; i < hitkey.Value.Count; i++)
                {
                    lsAudio.Add(hitkey.Value[i]);
                }
                
            }
            lsAudio.Add("jsondata/shakedata.json");
            lsAudio.Add(Fps.SOUND_LOSE);
            lsAudio.Add(Fps.SOUND_WIN);
            lsAudio.Add(Fps.EFFECT_PO);
            for (int i = 0; i < lsRes.Count; ++i)
            {
                HeroData heroData = Singleton<RoleJsonDataCache>.instance.GetHeroDataByID(lsRes[i]);
                // loadJsonData receives lsAudio and appends to it; the hero lookup result is
                // passed on unchecked.
                Singleton<RoleJsonDataCache>.instance.loadJsonData(heroData, lsAudio);
            }
            // Keeps only the first occurrence of each path; the Contains check makes this
            // quadratic in list length.
            for (int i = 0; i < lsAudio.Count; ++i)
            {
                if(!res.Contains(lsAudio[i]))
                {
                    res.Add(lsAudio[i]);
                }
            }
            return res;
        }

        public void cacheAsset(List<string> lsRes)
        {
            for (int i = 0; i < lsRes.Count; ++i)
            {
                MonoSingleton<AssetBundleManager>.Instance.LoadAsset(lsRes[i], typeof(Object));

            }
        }


        /// <summary>
        /// Returns the first path seen for each bundle, so loading the result touches each bundle
        /// once. A path that maps to no bundle is only logged and left out.
        /// </summary>
        public List<string> analyzeLoadRes(List<string> lsAllRes)
        {
            var dicLoad = new Dictionary<string, string>();
            var lsLoadRes = new List<string>();
            string bundleAssetName = null;
            string assetName = null;
            for (int i = 0; i < lsAllRes.Count; ++i)
            {
                var res = lsAllRes[i];
                // Both out values are reassigned on every call, so a previous path's bundle name
                // never carries over.
                MonoSingleton<AssetBundleManager>.Instance.MapAssetPath(res, out bundleAssetName, out assetName);
                if (bundleAssetName != null)
                {
                    if (!dicLoad.ContainsKey(bundleAssetName))
                    {
                       
                            lsLoadRes.Add(res);
                        
                        dicLoad.Add(bundleAssetName, bundleAssetName);
                    }
                }
                if (bundleAssetName == null)
                {
                    Debug.LogWarning("没有" + res);
                }
            }
            return lsLoadRes;
        }

        public static string LoadJsonStr(string strName)
        {
            var jsonTxt = MonoSingleton<AssetBundleManager>.Instance.LoadAsset(strName, typeof(TextAsset));
            // A missing asset yields an empty string rather than null.
            if (jsonTxt == null)
            {
                return "";
            }
            return (jsonTxt as TextAsset).text;
        }
        public static string LoadEditorJsonStr(string assetPath)
        {
            return "";
        }

        

        public static void Log(object message)
        {
            
            string log = string.Format("{0}:{1} {2}", STUtils.NormalizeTimpstamp0(STUtils.GetTimeStamp(true),
            "yyyy-MM-dd HH:mm:ss"), STUtils.GetTimeStamp(false) % 1000, message.ToString());
            
        }
        public static void ErrorLog(object message)
        {
           
        }
    }
}
