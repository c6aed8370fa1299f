/*
 * A component that plays sounds through the AudioController singleton. PlaySound uses the given
 * clip, or the inspector-set _audioClip when that is null, and plays nothing if both are null.
 */
using UnityEngine;

public class GameSound : MonoBehaviour 
{

	/// <summary>
	/// 请用Unity自带的组件.
	/// </summary>
    #region 数值设定
    public AudioClip _audioClip;

    #endregion

    #region 函数

    public void PlaySound(AudioClip audioclip)
    {
        if (audioclip != null)
        {
            MonoSingleton<AudioController>.Instance.PlayClip(audioclip, 1, null, AudioController.OnlyType.Non);
        }
        else
        {
           if (_audioClip != null)
           {
               MonoSingleton<AudioController>.Instance.PlayClip(_audioClip, 1, null, AudioController.OnlyType.Non);
           }
        }
    }
    #endregion
}
