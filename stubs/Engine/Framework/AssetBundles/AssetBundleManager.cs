// Stand-in for the xlua-framework AssetBundleManager: assets come from the data folder, art as blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AssetBundles
{
    public class AssetBundleManager : MonoSingleton<AssetBundleManager>
    {
        public static string ManifestBundleName;

        readonly Dictionary<string, UnityEngine.Object> assetsCaching = new Dictionary<string, UnityEngine.Object>();
        GameObject placeholders;

        public UnityEngine.Object GetAssetCache(string assetPath)
        {
            UnityEngine.Object target;
            assetsCaching.TryGetValue(assetPath, out target);
            return target;
        }

        // Text assets are read from the data folder; anything else is art: a blank GameObject (with a
        // RectTransform under ui/) kept under an inactive holder, so only its clones take part in the scene,
        // or a blank font or sprite named after the file.
        public UnityEngine.Object LoadAsset(string assetPath, Type assetType)
        {
            UnityEngine.Object target = GetAssetCache(assetPath);
            if (target != null)
            {
                return target;
            }
            if (typeof(TextAsset).IsAssignableFrom(assetType))
            {
                string file = Path.Combine(Application.streamingAssetsPath, assetPath);
                if (!File.Exists(file))
                {
                    return null;
                }
                target = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(assetPath) };
            }
            else if (assetType == typeof(GameObject))
            {
                if (placeholders == null)
                {
                    placeholders = new GameObject("Placeholders");
                    placeholders.SetActive(false);
                    placeholders.transform.SetParent(transform, false);
                }
                GameObject go = new GameObject(Path.GetFileNameWithoutExtension(assetPath));
                if (assetPath.StartsWith("ui/"))
                {
                    go.AddComponent<RectTransform>();
                }
                go.transform.SetParent(placeholders.transform, false);
                target = go;
            }
            else if (assetType == typeof(Font) || assetType == typeof(Sprite))
            {
                target = (UnityEngine.Object)Activator.CreateInstance(assetType);
                target.name = Path.GetFileNameWithoutExtension(assetPath);
            }
            else
            {
                return null;
            }
            assetsCaching[assetPath] = target;
            return target;
        }

        // Only the data folder's files exist; art is not shipped.
        public bool isFileExists(string assetPath)
        {
            return File.Exists(Path.Combine(Application.streamingAssetsPath, assetPath));
        }

        public BaseAssetAsyncLoader LoadAssetAsync(string assetPath, Type assetType)
        {
            return new BaseAssetAsyncLoader(LoadAsset(assetPath, assetType));
        }

        // streamingAssetsOnly false lets a file in the persistent data folder win, as a downloaded update would.
        public ResourceWebRequester RequestAssetFileAsync(string filePath, bool streamingAssetsOnly = true)
        {
            string file = AssetBundleUtility.GetPersistentDataPath(filePath);
            if (streamingAssetsOnly || !File.Exists(file))
            {
                file = Path.Combine(Application.streamingAssetsPath, filePath);
            }
            return new ResourceWebRequester(file);
        }

        public IEnumerator Cleanup()
        {
            assetsCaching.Clear();
            if (placeholders != null)
            {
                Destroy(placeholders);
                placeholders = null;
            }
            yield return null;
        }
    }

    // Loads finish at once; yielding one waits no frame.
    public class BaseAssetAsyncLoader : CustomYieldInstruction, IDisposable
    {
        public UnityEngine.Object asset { get; private set; }

        public BaseAssetAsyncLoader(UnityEngine.Object asset) { this.asset = asset; }
        public override bool keepWaiting { get { return false; } }
        public void Dispose() { asset = null; }
    }

    public class ResourceWebRequester : CustomYieldInstruction, IDisposable
    {
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public string text { get { return bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes); } }

        public ResourceWebRequester(string file)
        {
            if (File.Exists(file))
            {
                bytes = File.ReadAllBytes(file);
            }
            else
            {
                error = "file not found: " + file;
            }
        }

        public override bool keepWaiting { get { return false; } }
        public void Dispose() { bytes = null; }
    }
}
