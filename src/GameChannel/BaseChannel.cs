/*
 * Two App Store channels built on BaseChannel, which report SDK setup finished at once and hand
 * purchase setup and payments to the shared PurchaseManager singleton. Login, logout, user center,
 * config submission and download do nothing. The two classes share a package name and pay type and
 * differ in bundle ID. Only AppStoreChannel also overrides GetPropertiesValue and ShowAd;
 * AppStoreOverSeaChannel keeps BaseChannel's versions of those.
 */
using System;
using UnityEngine;

namespace GameChannel
{
    public class AppStoreChannel :BaseChannel 
    {
        public override void Init()
        {
            // InitSDKComplete is called synchronously with an empty string, so ChannelManager's
            // completion handling runs inside Init, before Init returns.
            Game.Util.Singleton<GameChannel.ChannelManager>.instance.InitSDKComplete("");
        }


        public override void InitPurchaseList() 
        {
            // Purchase setup is left entirely to PurchaseManager; this channel keeps no product
            // list of its own.
            StickGame.PurchaseManager.Instance.InitPurchase();
        }


        public override void Login()
        {
        }

        public override void Logout()
        {
        }

        public override void ShowUserCenter(int serverId, string roleId)
        {
        }

        public override void  Pay(string strId, string strData)
        {
            // Id and data are forwarded unchanged; any purchase result has to come back through
            // PurchaseManager, since this method returns nothing.
            StickGame.PurchaseManager.Instance.pay(strId,strData);
        }

        public override void SubmitUserConfig(params object[] paramList)
        {
        }

        public override string GetPackageName()
        {
            return "Ghost Fight";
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
            return "com.ixrezo.ios.dmf";
        }

        public override int GetPayType()
        {
            // The PayType enum value is returned as an int.
            return (int)PayType.app_store;
        }

        public override string GetPropertiesValue(string strParam)
        {
            // Every parameter name gets "0", whatever strParam is.
            return "0";
        }

        /// <summary>
        /// The body is empty, so cb is never invoked by this channel.
        /// </summary>
        public override void ShowAd(string strType, string strParam, Action<string> cb = null)
        {

        }
    }


    public class AppStoreOverSeaChannel : BaseChannel
    {
        public override void Init()
        {
            // Same immediate completion as AppStoreChannel.Init.
            Game.Util.Singleton<GameChannel.ChannelManager>.instance.InitSDKComplete("");
        }


        public override void InitPurchaseList()
        {
            StickGame.PurchaseManager.Instance.InitPurchase();
        }


        public override void Login()
        {
        }

        public override void Logout()
        {
        }

        public override void ShowUserCenter(int serverId, string roleId)
        {
        }

        public override void Pay(string strId, string strData)
        {
            StickGame.PurchaseManager.Instance.pay(strId, strData);
        }

        public override void SubmitUserConfig(params object[] paramList)
        {
        }

        public override string GetPackageName()
        {
            return "Ghost Fight";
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
            // This bundle ID is the only returned value that tells this channel apart from
            // AppStoreChannel.
            return "com.tg.ios.gf";
        }

        public override int GetPayType()
        {
            return (int)PayType.app_store;
        }
    }



}
