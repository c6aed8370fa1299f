using UnityEngine;

namespace GameChannel
{
    /// <summary>
    /// Holds the package name, channel id and app version, and starts the channel that the
    /// package name selects.
    /// </summary>
    public class ChannelManager : Game.Util.Singleton<ChannelManager>
    {
        public string packageName;
        public long channelId = -1;
        public string appVersion;
        public BaseChannel channel;
        public bool isSDKInit = false;

        public void Init(string packageName)
        {
            this.packageName = packageName;
            isSDKInit = false;
            // The desktop build ("Steam", the editor package) uses the default channel; the store
            // channels of BaseChannel.cs and GoogleChannel.cs are not built here.
            channel = new BaseChannel();
            channel.Init();
        }

        /// <summary>
        /// Each channel calls this when its platform kit has started.
        /// </summary>
        public void InitSDKComplete(string msg)
        {
            isSDKInit = true;
            Debug.Log("ChannelManager InitSDKComplete " + packageName + " " + msg);
        }
    }

    /// <summary>
    /// The default channel: no platform kit to start, so Init reports completion at once.
    /// </summary>
    public class BaseChannel
    {
        public virtual void Init()
        {
            Game.Util.Singleton<GameChannel.ChannelManager>.instance.InitSDKComplete("");
        }
    }
}
