/*
 * A lazily created singleton that connects the store and starts purchases. It packs each store
 * answer, together with the product id and the caller's data, into a JSON string for the success
 * or fail callback.
 */
using System.Collections.Generic;
using LitJson;
using Purchasing;

namespace StickGame
{
    /// <summary>
    /// In-app purchases of the App Store channels. The store's answer reaches Lua the way the native
    /// SDKs' answers do, through UnityMessagesUtils.
    /// </summary>
    public class PurchaseManager
    {
        static PurchaseManager instance;

        public static PurchaseManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PurchaseManager();
                }
                return instance;
            }
        }

        public void InitPurchase()
        {
            Store.Connect();
        }

        public void pay(string strId, string strData)
        {
            Store.Purchase(strId, strData, delegate (string receipt, string error)
            {
                // productId and data echo the request so the receiver can tell which purchase this
                // answer belongs to.
                var result = new Dictionary<string, string> { { "productId", strId }, { "data", strData } };
                // A non-null receipt counts as success whatever error holds; otherwise the error
                // goes to the fail callback.
                if (receipt != null)
                {
                    result["receipt"] = receipt;
                    MonoSingleton<UnityMessagesUtils>.Instance.OnPaySuccessCbk(JsonMapper.ToJson(result));
                }
                else
                {
                    result["error"] = error;
                    MonoSingleton<UnityMessagesUtils>.Instance.OnPayFailCbk(JsonMapper.ToJson(result));
                }
            });
        }
    }
}
