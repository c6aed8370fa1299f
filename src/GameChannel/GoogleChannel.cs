/*
 * Google Play channel that reports SDK setup finished at once like the App Store channels, but
 * sends login, property lookups and ads to native code through PlatformHelper and
 * AndUnityUtil.STSDKHelper static calls. Pay only writes a log line and InitPurchaseList is empty.
 * IsGooglePlay returns true here.
 */
using UnityEngine;
using System;

namespace GameChannel
{
    public class GoogleChannel : BaseChannel
    {


        public override void Init()
        {
            Game.Util.Singleton<GameChannel.ChannelManager>.instance.InitSDKComplete("");

        }

        public override void InitPurchaseList()
        {
        }


        public override void Login()
        {
            // Plain Login is the same as LoginWithType(0).
            PlatformHelper.Login(0);
        }

        public override void LoginWithType(int nType)
        {
            // nType is passed through to PlatformHelper unchecked.
            PlatformHelper.Login(nType);
        }


        public override void Logout()
        {
        }

        public override void ShowUserCenter(int serverId, string roleId)
        {
        }

        public override void Pay(string strId, string strData)
        {
            Debug.Log("GoggleChannel Pay");
        }




        public override void SubmitUserConfig(params object[] paramList)
        {
        }

        public override string GetPackageName()
        {
            return "鬼斗";
        }


        public override bool IsGooglePlay()
        {
            return true;
        }


        public override bool IsInternalChannel()
        {
            return false;
        }

        public override void DownloadGame(params object[] paramList)
        {
        }

        public override string GetBundleID()
        {
            return "com.ixrezo.android.dmf";
        }

        public override string GetPrice(string strID)
        {
            // Defers to BaseChannel with no change.
            return base.GetPrice(strID);
        }

        public override int GetPayType()
        {
            return (int)PayType.Googlepay;
        }


        public override string GetPropertiesValue(string strParam)
        {
            // strParam is sent as the single argument of the static "GetPropertiesValue" call, and
            // its String result is returned as is.
            return AndUnityUtil.STSDKHelper.CallStatic<String>("GetPropertiesValue", new object[] {strParam });
        }



        public override void ShowAd(string strType, string strParam, Action<string> cb = null)
        {
            AndUnityUtil.STSDKHelper.CallStatic("ShowAd", new object[] { strType ,strParam});
            // cb gets "1" straight after the native call returns, whatever the ad outcome, since
            // nothing is read back from the native side.
            if (cb != null) { cb("1"); }
        }
    }
}
