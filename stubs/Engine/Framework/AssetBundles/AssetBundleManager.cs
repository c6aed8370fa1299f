// Stand-in for the xlua-framework AssetBundleManager: assets come from the data folder, art as blank placeholders.
using System.Collections.Generic;

namespace AssetBundles
{
    public class AssetBundleManager : MonoSingleton<AssetBundleManager>
    {
        readonly Dictionary<string, UnityEngine.Object> assetsCaching = new Dictionary<string, UnityEngine.Object>();

        public UnityEngine.Object GetAssetCache(string assetPath)
        {
            UnityEngine.Object target;
            assetsCaching.TryGetValue(assetPath, out target);
            return target;
        }
    }
}
