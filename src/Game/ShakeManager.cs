/*
 * Plays named screen shakes from offset tables in jsondata/shakedata.json. The constructor parses
 * each entry's "x,y" strings into GamePos offsets. AddShake queues a pooled ShakeData, and each
 * updateShake call adds every active shake's current step to posShake and retires the finished
 * ones. CameraManager adds posShake to the camera position.
 */
using LitJson;
using System;
using System.Collections.Generic;

namespace Game
{
    public class ShakeData
    {
        public ShakeData()
        {
            index = 0;
        }
        public ShakeData(string sName)
        {
            index = 0;
            sShakeName = sName;
        }
        public int index { get; set; }
        public string sShakeName { get; set; }
    }
    public class ShakeManager
    {
        ~ShakeManager()
        {
            Fps.Log("Release:ShakeManager");
        }
        public GamePos posShake;
        public Dictionary<string, List<GamePos>> dicShake = new Dictionary<string, List<GamePos>>();
        private List<ShakeData> lsShake = new List<ShakeData>();
        private ObjectPoolWithReset<ShakeData> poolShakeData = new ObjectPoolWithReset<ShakeData>(4);
        public ShakeManager()
        {
            JsonData shakeData = JsonMapper.ToObject(Fps.LoadJsonStr("jsondata/shakedata.json"));
            foreach (KeyValuePair<string, JsonData> content in shakeData)
            {
                dicShake[content.Key] = new List<GamePos>();
                for (int i = 0; i < content.Value.Count; ++i)
                {
                    string[] strS = content.Value[i].ToString().Split(',');
                    // An entry with no comma or with a non-integer part throws here.
                    dicShake[content.Key].Add(new GamePos(int.Parse(strS[0]), int.Parse(strS[1]), 0));

                }

            }
        }
        public void CleanCache()
        {
            // posShake adds up across updateShake calls and is zeroed only here.
            posShake = GamePos.Zero;
            for (int i = lsShake.Count - 1; i >= 0; i--)
            {
                poolShakeData.Store(lsShake[i]);
                lsShake.RemoveAt(i);
            }
        }
        public void AddShake(string sName)
        {
            var shakeData = poolShakeData.New();
            shakeData.index = 0;
            shakeData.sShakeName = sName;
            lsShake.Add(shakeData);
        }
        public void updateShake()
        {
            // Iterating backwards lets RemoveAt run without skipping a shake. A name not in
            // dicShake throws on lookup.
            for (int i = lsShake.Count - 1; i >= 0; i--)
            {
                var shake = lsShake[i];
                List<GamePos> shakeGp = dicShake[shake.sShakeName];
                posShake += shakeGp[shake.index];
                shake.index += 1;
                // A shake with 3 offsets adds on three calls and goes back to the pool on the
                // third.
                if (shake.index >= shakeGp.Count)
                {
                    poolShakeData.Store(shake);
                    lsShake.RemoveAt(i);
                }
            }
        }
    }

}
