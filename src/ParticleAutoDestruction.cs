/*
 * Steps a pooled visual effect by the game's logical frame counter rather than by real time.
 * addEffectComponent measures the effect's length in frames, Init places the effect from an
 * EffectObjData, and UpdateFrameAndRemove is called each frame to scrub animators, step particles
 * and report when the effect should end. RemoveEffect either destroys the effect or returns it to
 * the view manager's cache.
 */
using System;
using UnityEngine;

public class ParticleAutoDestruction : MonoBehaviour 
{
	#region 字段
	public ParticleSystem[] particleSystems;
    public Animator[] animatorSystems;
	public string strName;
    public string sActName;
    public bool bLoop;
    public uint nLength;
    public int nCurIndex;
    public bool bOnce = true;
    public uint curRoleIndex;
    public Game.EffectState effectState;
    public bool isFlipX;
    public float efX;
    public float efY;
    public bool isRoleEff = true;
    public int isBlock = 1;//0 block 1 正常特效 2 打击盒特效
    public uint startLifetime;
    public uint uniqueID;
    public int _depth;

	#endregion
	
	#region 函数

	void Start () 
	{
		
	}

    /// <summary>
    /// Needs strName to be set first, as addEffectComponent does. Position is pos divided by
    /// Game.Fps.SCALE, with the efX offset mirrored when the effect is flipped; z is -0.5 on layer
    /// 10.
    /// </summary>
    public void Init(Game.EffectObjData effectData)
    {
        isFlipX = effectData.isFlipx;
        nCurIndex = 0;
        efX = effectData.efX;
        efY = effectData.efY;
        curRoleIndex = effectData.curRoleIndex;
        effectState = effectData.effectState;
        sActName = effectData.sActName;
        uniqueID = effectData.uniqueID;
        isRoleEff = effectData.isRoleEff;
        isBlock = effectData.isBlock;
        this.transform.localScale = new Vector3(effectData.isFlipx ? -1 : 1, 1, 1);
        this.transform.localPosition = new Vector3((float)effectData.pos.x / Game.Fps.SCALE + (isFlipX ? -effectData.efX : effectData.efX), (float)effectData.pos.y / Game.Fps.SCALE + effectData.efY, 0);
        
        if (effectData.layerIndex == 10)
        {
            // Layer-10 effects whose name does not contain "block" get a random uniform scale from
            // 0.9 to 1.1, keeping the flip sign on x, and a z rotation mirrored with the flip.
            if (strName.IndexOf("block") == -1)
            {
                float sV = UnityEngine.Random.Range(0.9f, 1.1f);
                this.gameObject.transform.localScale = new Vector3(effectData.isFlipx ? -sV : sV, sV, sV);
                float angle = effectData.isFlipx ? -effectData.rotation:effectData.rotation;

                this.transform.localEulerAngles = new Vector3(0, 0, angle);
            }
        }
        if (effectData.layerIndex == 10)
        {
            this.transform.localPosition = new Vector3((float)effectData.pos.x / Game.Fps.SCALE + (isFlipX ? -effectData.efX : effectData.efX), (float)effectData.pos.y / Game.Fps.SCALE + effectData.efY, -0.5f);
        }
        else
        {
            this.transform.localPosition = new Vector3((float)effectData.pos.x / Game.Fps.SCALE + (isFlipX ? -effectData.efX : effectData.efX), (float)effectData.pos.y / Game.Fps.SCALE + effectData.efY, 0);
        }
        ChangeDepth(effectData.layerIndex);
    }

    void ChangeDepth(int layerIndex)
    {
        // Once _depth reaches 10 or more, later layer requests are ignored; only the particle
        // system objects are re-layered along with this one.
        if (layerIndex != _depth &&_depth< 10)
        {
            this.gameObject.layer = layerIndex;
            foreach (var item in particleSystems)
            {
                item.gameObject.layer = layerIndex;
            }
            this._depth = layerIndex;
        }
    }

    public static void ReNew(UnityEngine.GameObject gameObj)
	{
		gameObj.SetActive (true);
	}
	public static void Store(UnityEngine.GameObject gameObj)
	{
        gameObj.SetActive(false);
	}	
	
	// Use this for initialization
	public static void addEffectComponent(UnityEngine.GameObject gameObj, string strName)
	{
		// nLength becomes the longest animator clip or particle lifetime-plus-delay, in view
		// frames. Example: 1 s of lifetime plus 0.5 s of delay at 30 view frames per second gives
		// 45.
		gameObj.AddComponent<ParticleAutoDestruction> ();
		ParticleAutoDestruction paticle = gameObj.GetComponent<ParticleAutoDestruction> ();
			paticle.strName = strName;
        float totallength = 0;
        paticle.animatorSystems = paticle.GetComponentsInChildren<Animator>();
        foreach (var animatorPS in paticle.animatorSystems)
        {
            AnimationClip[] ACs = animatorPS.runtimeAnimatorController.animationClips;

            foreach (AnimationClip clip in ACs)
            {
                paticle.nLength = (uint)System.Math.Max(Mathf.Round(clip.length * Game.Fps.VIEWFPS), paticle.nLength);
            } 
        }
        paticle.particleSystems = paticle.GetComponentsInChildren<ParticleSystem>();
		
        foreach (var eachPS in paticle.particleSystems)
		{
            // Autoplay is turned off so that particles advance only through Simulate.
            eachPS.playOnAwake = false;
            eachPS.Stop();
            totallength = Math.Max((eachPS.main.startLifetime.constantMax + eachPS.main.startDelay.constantMax ) * 1.0f, totallength);
            paticle.startLifetime = (uint)Math.Max((eachPS.main.startLifetime.constantMax) * Game.Fps.VIEWFPS, paticle.startLifetime);
		}
        paticle.nLength = (uint)Math.Max(totallength * Game.Fps.VIEWFPS, paticle.nLength);
	}

    public bool UpdateFrameAndRemove(uint nCurRoleIndex, GameView.GameViewManager viewManager, GameView.ViewObj obj)
    {
        if (obj != null)
        {
            ChangeDepth(obj.depth);
        }
        // Going backward, or repeating the same frame after the first call, returns false without
        // advancing; a zero delta on the first call still starts the effect.
        int deltaIndex = (int)(nCurRoleIndex - curRoleIndex);

        if (deltaIndex < 0 || (deltaIndex == 0 && nCurIndex != 0))
        {
            return false;
        }
        //快帧我们要快速追上，做特殊处理
        curRoleIndex = nCurRoleIndex;
        if(effectState == Game.EffectState.Follow && obj != null)//attach的要随主体移动
        {
            Vector3 vec = obj.transform.localPosition;
            this.transform.localPosition = new Vector3(vec.x + (isFlipX ? -efX : efX), vec.y + efY, 0);
        }
        //如果已经播放过了，之后每次重置即可
        if ((nCurIndex >= nLength) || (isBlock == 1 && (obj == null || sActName != obj.sActName) && deltaIndex > 0))
        {
            return true;
        }
        
        // Hit-box effects instead cut nLength once to the current frame plus startLifetime and
        // zero their emission, so the particles already emitted fade out.
        if(isBlock == 2)
        {
            if((obj == null || sActName != obj.sActName) && deltaIndex > 0)
            {
                if(bOnce == true)
                {
                    bOnce = false;
                    nLength = (uint)(nCurIndex + startLifetime);
                    foreach (var eachPS in particleSystems)
                    {
                        if (eachPS.emission.enabled)
                        {
                            ParticleSystem.EmissionModule module = eachPS.emission;
                            module.rateOverTime = 0;
                            System.Reflection.MethodInfo mi = eachPS.GetType().GetMethod("set_emission");
                            if (mi != null)
                            {
                                mi.Invoke(eachPS, new object[] { module });
                            }
                            
                        }
                    }
                }
                
            }
        }
        
        foreach (var animatorPS in animatorSystems)
        {
            AnimationClip[] ACs = animatorPS.runtimeAnimatorController.animationClips;

            foreach (AnimationClip clip in ACs)
            {
                int totalIndex = (int)Mathf.Round(clip.length * Game.Fps.VIEWFPS);
                // Each clip is set to the target frame's normalized time, capped at 1, with speed
                // 0. Example: a 30-frame clip at frame 10 plus 5 is placed at 0.5.
                float t = 1f * (nCurIndex + deltaIndex) / totalIndex;
                t = t > 1 ? 1 : t;
                animatorPS.Play(clip.name, -1, t);
                animatorPS.speed = 0;
            }                
        }

        foreach (var eachPS in particleSystems)
		{
            if (nCurIndex == 0)
            {
                eachPS.Play();
            }
            // The simulated step is clipped at nLength. Example: with nLength 40, frame 38 and a
            // delta of 5, only 2 frames are simulated.
            eachPS.Simulate(1 / Game.Fps.VIEWFPS * ( nCurIndex + deltaIndex >= nLength ? ((float)nLength - nCurIndex) : deltaIndex), false, false);
        }
        nCurIndex += deltaIndex;

        //对循环的处理
        if (bLoop && (nCurIndex >= nLength))
        {
            // Looping effects wrap instead of ending; for example, nLength 30 and frame 34
            // continue at frame 4.
            nCurIndex %= (int)nLength;
        }
        return false;
    }

	public void RemoveEffect(GameView.GameViewManager viewManager)
	{
        // Hit-box effects are destroyed. Others are cleared, stopped and stored back under
        // strName, which must be a key in dicEffectCache.
        if (isBlock == 2)
        {
            Destroy(this.gameObject);
        }
        else
        {
            foreach (var eachPS in particleSystems)
            {
                eachPS.Clear();
                eachPS.Stop();
            }
            viewManager.dicEffectCache[strName].Store(this.gameObject);
        }        
	}		    

	#endregion
}
