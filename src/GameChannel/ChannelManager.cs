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
            switch (packageName)
            {
                case "AppStore":
                    channel = new AppStoreChannel();
                    break;
                case "AppStoreOverSea":
                    channel = new AppStoreOverSeaChannel();
                    break;
                case "Google":
                case "GoogleOverSea":
                    channel = new GoogleChannel();
                    break;
                default:
                    // The desktop build ("Steam", the editor package) has no platform kit.
                    channel = new BaseChannel();
                    break;
            }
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
    /// The default channel: no platform kit to start, so Init reports completion at once; no
    /// store, sign-in or ads.
    /// </summary>
    public class BaseChannel
    {
        public virtual void Init()
        {
            Game.Util.Singleton<GameChannel.ChannelManager>.instance.InitSDKComplete("");
        }

        public virtual void InitPurchaseList() { }
        public virtual void Login() { }
        public virtual void LoginWithType(int nType) { }
        public virtual void Logout() { }
        public virtual void ShowUserCenter(int serverId, string roleId) { }
        public virtual void Pay(string strId, string strData) { }
        public virtual void SubmitUserConfig(params object[] paramList) { }
        public virtual void DownloadGame(params object[] paramList) { }
        public virtual bool IsInternalChannel() { return false; }
        public virtual bool IsGooglePlay() { return false; }

        public virtual string GetPackageName()
        {
            return Game.Util.Singleton<GameChannel.ChannelManager>.instance.packageName;
        }

        public virtual string GetBundleID()
        {
            return Game.Util.Singleton<GameChannel.ChannelManager>.instance.packageName;
        }

        public virtual int GetPayType()
        {
            return (int)PayType.none;
        }

        /// <summary>
        /// No store here to ask, so no price is known.
        /// </summary>
        public virtual string GetPrice(string strID)
        {
            return "";
        }

        public virtual string GetPropertiesValue(string strParam)
        {
            return "";
        }

        public virtual void ShowAd(string strType, string strParam, System.Action<string> cb = null) { }
    }
}
