// Stand-in for the xlua-framework AssetBundleUtility: where downloaded assets live.
using System.IO;
using UnityEngine;

namespace AssetBundles
{
    public static class AssetBundleUtility
    {
        public static string GetPersistentDataPath(string assetPath = null)
        {
            return string.IsNullOrEmpty(assetPath) ? Application.persistentDataPath : Path.Combine(Application.persistentDataPath, assetPath);
        }

        public static bool CheckPersistentFileExsits(string filePath)
        {
            return File.Exists(GetPersistentDataPath(filePath));
        }
    }
}
