/*
 * Plays looping background music on one dedicated AudioSource and short sound effects on
 * AudioSources taken from a stack-based pool under this object. Clips are loaded by name through
 * AssetBundleManager, and SoundPlay and BGMPlay are the entry points that feed PlayClip and
 * PlayBGMAudioClip. Each playing effect is tracked at the same index in three parallel lists
 * holding its source, its OnlyType and its remaining time. FixedUpdate counts those times down and
 * pushes expired sources back onto the stack. Effect and music volume multipliers are applied when
 * a sound starts, and the music multiplier is also applied through BGMSetVolume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Awake must run before any play or stop call, because it creates the pool and the tracking lists
/// that every other method reads.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class AudioController : MonoSingleton<AudioController>
{
    /// <summary>
    /// 用于唯一音效控制
    /// </summary>
    public enum OnlyType
    {
        /// <summary>
        /// 重叠
        /// </summary>
        Non = 0,  

        /// <summary>
        /// 前面的继续
        /// </summary>
        Continue = 1 , 

        /// <summary>
        /// 重新播放
        /// </summary>
        Replay = 2,
    }

    /// <summary>
    /// 音效的数量
    /// </summary>
    protected const int AllocSound = 4;

    /// <summary>
    /// Bundles路径(暂时没用)
    /// </summary>
    protected const string StreamingAssetsPath = "";

    /// <summary>
    /// Chooses the load path in GetAudioClip. Only CLIP loads anything, so AB yields a null clip
    /// and nothing plays.
    /// </summary>
    private enum eResType
    {
        AB,
        CLIP,
    }

    /// <summary>
    /// 背景音乐
    /// </summary>
    AudioSource BGMAudioSource;

    /// <summary>
    /// 音效池
    /// </summary>
    Stack<AudioSource> objectStack = null;

    /// <summary>
    /// 已经播放的音效
    /// </summary>
    List<AudioSource> lsAudioSource = null;

    /// <summary>
    /// 音效的类型
    /// </summary>
    List<OnlyType> lsAudioOnlyType = null;

    /// <summary>
    /// 播放时间控制
    /// </summary>
    List<float> lsAudioSourceTime = null;

    AudioListener audioListener;


    /// <summary>
    /// The fade started by DonwBGMVolume, kept so that a new fade can stop the running one. It is
    /// cleared when a fade finishes.
    /// </summary>
    Coroutine fadeCoroutine;

    WaitForSeconds fadeWait;
    /// <summary>
    /// Multipliers applied to the volume passed in when a sound starts. Changing _fEffectVolume
    /// does not alter effects that are already playing.
    /// </summary>
    float _fEffectVolume = 1.0f, _fMusicVolume = 1.0f;

    void Awake()
    {
        // Reuses a listener already on this object and adds one only if none is there.
        if ((audioListener = base.gameObject.GetComponent<AudioListener>()) == null)
        {
            audioListener = base.gameObject.AddComponent<AudioListener>();
        }

        objectStack = new Stack<AudioSource>();

        lsAudioSource = new List<AudioSource>();
        lsAudioOnlyType = new List<OnlyType>();
        lsAudioSourceTime = new List<float>();
        Transform tran = null;
        GameObject tGo;
        AudioSource sound;
        // Pre-creates AllocSound (4) pooled sources. PlayClip builds more when the stack is empty,
        // and those are also pushed back later, so the pool can grow past four.
        for (int i = 0; i < AllocSound; i++)
        {
            tGo = new GameObject("SoundClip");
            tran = tGo.transform;
            tran.parent = base.transform;
            sound = tGo.AddComponent<AudioSource>();
            objectStack.Push(sound);
        }
    }

    /// <summary>
    /// 是否有相同的声音在播放
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool IsSoundPlaying(string name)
    {

        AudioSource target;
        for (int i = 0; i < lsAudioSource.Count; i++)
        {
            target = lsAudioSource[i];

            // Sources are named with '/' removed, so "Sound/Hit" matches a source named
            // "SoundHit". The match is exact, and only sources still in the active list count.
            if (target.name == name.Replace("/", ""))
            {

                return true;
            }

        }
        return false;
    }


    /// <summary>
    /// 播放英雄声音 声音来自Sound/Songs跟Sound/Voice目录
    /// 这个直接替换掉原来的SoundPlay
    /// </summary>
    /// <param name="audioname"></param>
    /// <param name="volume"></param>
    /// <param name="audioKey"></param>
    public void SoundPlay(string audioname, float volume = 1.0f, string audioKey = null, OnlyType onlyType = OnlyType.Non)
    {
        // Replay stops every active source whose name contains the key before playing again. It
        // passes the raw key, and SoundStop strips '/' itself.
        if (onlyType == OnlyType.Replay)
        {
            SoundStop(audioname, audioKey);
        }

        audioKey = audioKey == null ? audioname : audioKey;
        audioKey = audioKey.Replace("/", "");
        // Continue skips playback when an active source already has exactly this name, so the
        // earlier sound keeps running.
        if (onlyType == OnlyType.Continue)
        {
            var source = lsAudioSource.Find(delegate(AudioSource audio) { return audio.gameObject.name == audioKey; });
            if (source != null)
                return;
        }

        var audioClip = GetAudioClip(audioname, eResType.CLIP);
        if (audioClip != null)
        {
            PlayClip(audioClip, volume, audioKey, onlyType);
        }
    }


    /// <summary>
    /// 设置音效音量
    /// </summary>
    /// <param name="fVolume"></param>
    public void SetEffectVolume(float fVolume)
    {
        _fEffectVolume = fVolume;
    }

    /// <summary>
    /// 设置背景音量
    /// </summary>
    /// <param name="fVolume"></param>
    public void SetMusicVolume(float fVolume)
    {
        _fMusicVolume = fVolume;
        // Passing 1 sets the BGM volume to the multiplier itself. For example, 0.5 gives 0.5,
        // which replaces whatever volume BGMPlay was called with.
        BGMSetVolume(1);
    }

    public float GetMusicVolume()
    {
        // Reports the source's actual volume, which already includes the multiplier and any fade,
        // rather than _fMusicVolume. Returns 0 before any BGM has played.
        return BGMAudioSource != null ? BGMAudioSource.volume : 0;
    }

    /// <summary>
    /// 暂停所有的声音
    /// </summary>
    public void SoundAllPause()
    {
        // Pauses every AudioSource in the scene, including the BGM source and sources this class
        // does not own. Tracked effects stay in the lists, and FixedUpdate keeps counting their
        // time down.
        AudioSource[] audioArray = GameObject.FindObjectsOfType<AudioSource>();

        if (audioArray == null || audioArray.Length == 0)
        {

            return;
        }

        for (int i = 0; i < audioArray.Length; i++)
        {
            audioArray[i].Pause();
        }
    }

    /// <summary>
    /// 停止播放声音
    /// </summary>
    /// <param name="audioname"></param>
    /// <param name="audioKey"></param>
    public void SoundStop(string audioname, string audioKey = null)
    {
        audioKey = audioKey == null ? audioname : audioKey;
        audioKey = audioKey.Replace("/", "");
        // Walks backwards so that RemoveAt does not shift entries that are still unvisited. All
        // three lists are removed at the same index so they stay aligned.
        for (int i = lsAudioSourceTime.Count - 1; i >= 0; i--)
        {
            // This is a substring match, so the key "Hit" also stops "HitBig" and "BigHit".
            if (lsAudioSource[i].gameObject.name.IndexOf(audioKey) != -1)
            {
                lsAudioSource[i].Stop();
                lsAudioSource[i].clip = null;

                objectStack.Push(lsAudioSource[i]);//归还
                lsAudioSource.RemoveAt(i);
                lsAudioOnlyType.RemoveAt(i);
                lsAudioSourceTime.RemoveAt(i);
            }
        }
        return;
    }

    /// <summary>
    /// 停止所有音效
    /// </summary>
    public void StopAllAudio()
    {
        BGMStop();

        // Stops every AudioSource in the scene, not just pooled ones. Then every tracked effect is
        // returned to the pool and the three lists are emptied together.
        AudioSource[] audioArray = GameObject.FindObjectsOfType<AudioSource>();

        if (audioArray == null || audioArray.Length == 0)
        {

            return;
        }

        for (int i = 0; i < audioArray.Length; i++)
        {
            audioArray[i].Stop();
            audioArray[i].clip = null;
        }

        lsAudioSource.ForEach(objectStack.Push);
        lsAudioSource.Clear();
        lsAudioOnlyType.Clear();
        lsAudioSourceTime.Clear();
    }

    /// <summary>
    /// 设置BGM大小 
    /// </summary>
    /// <param name="volume"></param>
    public void BGMSetVolume(float volume)
    {
        // The given volume is scaled by the music multiplier. For example, 0.8 with a multiplier
        // of 0.5 sets 0.4.
        volume *= _fMusicVolume;
        if (BGMAudioSource != null)
            BGMAudioSource.volume = volume;
    }

    /// <summary>
    /// 设置播放BGM
    /// </summary>
    /// <param name="bgmname"></param>
    /// <param name="volume"></param>
    public void BGMPlay(string bgmname, float volume = 1.0f)
    {
        // The old track is stopped first, so a null name simply leaves the music silent.
        BGMStop();

        if (bgmname == null)
        {
            return;
        }
        AudioClip clip = GetAudioClip(bgmname, eResType.CLIP);
        if (clip != null)
        {
            PlayLoopBGMAudioClip(clip, volume, bgmname);
        }



    }

    /// <summary>
    /// 暂停BGM
    /// </summary>
    public void BGMPause()
    {

        if (BGMAudioSource != null)
        {
            BGMAudioSource.Pause();
        }
    }

    /// <summary>
    /// 停止BGM
    /// </summary>
    public void BGMStop()
    {
        // The second check uses Unity's destroyed-object test, so a BGM object destroyed elsewhere
        // is skipped.
        if (BGMAudioSource != null && BGMAudioSource.gameObject)
        {
            BGMAudioSource.Stop();
            BGMAudioSource.clip = null;
        }
    }

    /// <summary>
    /// bgm渐変
    /// </summary>
    public void DonwBGMVolume(float duration, Action<float> cb)
    {
        // Only one fade runs at a time. A fade stopped here never reaches its final callback.
        if (fadeCoroutine != null)
            StopCoroutine(fadeCoroutine);

        fadeCoroutine = StartCoroutine(_DonwBGMVolume(duration, cb));
    }

    IEnumerator _DonwBGMVolume(float duration, Action<float> cb)
    {
        float progress = 1.0f;
        string bgname = GetBGMName();
        // With no BGM source the loop is skipped, and the callback receives 1 at once.
        if (bgname != "")
        {
            int step = 10;
            fadeWait = new WaitForSeconds(duration / step);
            // Fades from the current actual volume in ten steps, each waiting duration/10. With
            // duration 2 and volume 0.8, the volume drops by 0.08 every 0.2 s, reaching 0.4 at
            // step 5 and 0 at step 10.
            float v = GetMusicVolume();

            for (int i = 1; i <= step; i++)
            {

                // If a track with a different name started in the meantime, the remaining steps
                // neither change the volume nor wait. The fade then ends at once and reports 1.
                if (bgname == GetBGMName())
                {
                    progress = (i * 1.0f / step);
                    float nv = v * (1 - progress);
                    BGMAudioSource.volume = nv;

                    // Steps 1 to 9 report progress 0.1 to 0.9 and then wait. The last step sets
                    // the volume to 0 without waiting or calling back, and the call after the loop
                    // supplies the final 1.
                    if (i < step)
                    {
                        cb(progress);
                        yield return fadeWait;
                    }

                }

            }
        }

        progress = 1.0f;
        cb(progress);
        fadeCoroutine = null;
    }

    string GetBGMName()
    {
        // The BGM object carries the track name given to BGMPlay with '/' removed, which is how
        // the fade detects a track change.
        if (BGMAudioSource != null)
            return BGMAudioSource.gameObject.name;

        return "";
    }

    /// <summary>
    /// 继续刚才的BGM
    /// </summary>
    public void BGMReplay()
    {

        // BGMStop clears the clip, so after a stop this has nothing to play. It only brings back
        // music that BGMPause paused.
        if (BGMAudioSource != null)
        {
            BGMAudioSource.Play();
        }


    }

    /// <summary>
    /// 获取播放类型
    /// </summary>
    /// <param name="aduioname"></param>
    /// <returns></returns>
    AudioClip GetAudioClip(string aduioname, eResType type = eResType.CLIP)
    {
        AudioClip audioClip = null;
        if (type == eResType.CLIP)
        {
            audioClip = GetResAudioClip(aduioname);
        }
        return audioClip;
    }

    /// <summary>
    /// 获取AB方式的
    /// </summary>
    /// <param name="aduioname"></param>
    /// <returns></returns>
    IEnumerator GetAbAudioClip(string aduioname)
    {
        yield return null;
    }

    /// <summary>
    /// 使用Resource方式加载
    /// </summary>
    /// <param name="aduioname"></param>
    /// <returns></returns>
    AudioClip GetResAudioClip(string aduioname)
    {
        // The as cast gives null for anything that is not an AudioClip, and the callers skip
        // playback on null.
        return MonoSingleton<AssetBundles.AssetBundleManager>.Instance.LoadAsset(aduioname, typeof(AudioClip)) as AudioClip;
    }

    /// <summary>
    /// 播放BGM音乐
    /// </summary>
    /// <param name="audioClip"></param>
    /// <param name="volume"></param>
    /// <param name="isloop"></param>
    /// <param name="name"></param>
    void PlayBGMAudioClip(AudioClip audioClip, float volume = 1.0f, bool isloop = false, string name = null)
    {
        // The music multiplier is applied before the null check. A null clip returns before any
        // object is created.
        volume *= _fMusicVolume;

        if (audioClip == null)
        {
            return;
        }

        name = name.Replace("/", "");
        // The BGM source is created once, on first play, and reused afterwards. Its object is
        // renamed for each track.
        if (BGMAudioSource == null)
        {
            Transform tran = null;
            GameObject tGo;
            AudioSource sound;

            tGo = new GameObject(name);
            tran = tGo.transform;
            tran.parent = base.transform;
            sound = tGo.AddComponent<AudioSource>();
            BGMAudioSource = sound;
        }

        BGMAudioSource.gameObject.name = name;
        BGMAudioSource.clip = audioClip;
        BGMAudioSource.volume = volume;
        BGMAudioSource.loop = true;
        BGMAudioSource.pitch = 1.0f;

        BGMAudioSource.Play();
    }

    /// <summary>
    /// 播放单次BGM
    /// </summary>
    /// <param name="audioClip"></param>
    /// <param name="volume"></param>
    void PlayOnceBGMAudioClip(AudioClip audioClip, float volume = 1.0f, string name = null)
    {

        // Supplies a default name because PlayBGMAudioClip calls Replace on it.
        PlayBGMAudioClip(audioClip, volume, false, name == null ? "BGMSound" : name);
    }

    /// <summary>
    /// 播放循环BGM
    /// </summary>
    /// <param name="audioClip"></param>
    /// <param name="volume"></param>
    void PlayLoopBGMAudioClip(AudioClip audioClip, float volume = 1.0f, string name = null)
    {

        PlayBGMAudioClip(audioClip, volume, true, name == null ? "LoopSound" : name);
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="audioClip"></param>
    /// <param name="volume"></param>
    public void PlayClip(AudioClip audioClip, float volume = 1.0f, string name = null, OnlyType onlyType = OnlyType.Non)
    {
        if (audioClip == null)
        {
            return;
        }
        volume *= _fEffectVolume;
        AudioSource a;
        // Reuses a pooled source when one is free. Otherwise it builds a new one under this
        // object.
        if (objectStack.Count > 0)
        {
            //pool中还有空闲对象
            a = objectStack.Pop();

        }
        else
        {
            //pool中已没有空对象时
            GameObject tGo = new GameObject();
            Transform tran = tGo.transform;
            tran.parent = base.transform;
            a = tGo.AddComponent<AudioSource>();
        }
        // This object name is the key that SoundStop, IsSoundPlaying and OnlyType.Continue look
        // up.
        a.gameObject.name = name == null ? "SoundClip" : name.Replace("/", "");

        // The three Add calls keep index i of every list describing the same sound.
        lsAudioSource.Add(a);
        // This lifetime is what FixedUpdate counts down: the clip length times timeScale plus 0.2
        // s. For example, a 1.5 s clip at timeScale 1 is held for 1.7 s.
        lsAudioSourceTime.Add(audioClip.length * Time.timeScale + 0.2f);
        lsAudioOnlyType.Add(onlyType);
        a.pitch = 1.0f;
        a.volume = volume;
        a.clip = audioClip;
        a.Play();
    }

    public void FixedUpdate()
    {
        //播放过的音频复原
        for (int i = lsAudioSourceTime.Count - 1; i >= 0; i--)
        {
            // Each physics step subtracts fixedDeltaTime. Expired entries have their clip cleared
            // and go back to the pool, and they are removed at the same index from all three
            // lists, walking backwards so that removals skip nothing.
            lsAudioSourceTime[i] -= Time.fixedDeltaTime;
            if (lsAudioSourceTime[i] <= 0)
            {
                lsAudioSource[i].clip = null;
                objectStack.Push(lsAudioSource[i]);//归还

                lsAudioSource.RemoveAt(i);
                lsAudioOnlyType.RemoveAt(i);
                lsAudioSourceTime.RemoveAt(i);
            }
        }


    }

    /// <summary>
    /// 播放音频
    /// </summary>
    /// <param name="audioclip"></param>
    /// <param name="soundobj"></param>
    /// <returns></returns>
    IEnumerator PlayClipEndDestroy(AudioClip audioclip, AudioSource soundobj)
    {
        // With a null source or a null clip, nothing goes back to the pool.
        if (soundobj == null || audioclip == null)
        {
            yield break;
        }
        yield return new WaitForSeconds(audioclip.length * Time.timeScale);
        objectStack.Push(soundobj);//归还
    }

}
