// Stand-in for the xlua-framework AssetBundleManager: assets come from the data folder, art as blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace AssetBundles
{
    public class AssetBundleManager : MonoSingleton<AssetBundleManager>
    {
        public static string ManifestBundleName;

        readonly Dictionary<string, UnityEngine.Object> assetsCaching = new Dictionary<string, UnityEngine.Object>();
        // A bundle is the folder of its assets; loading one asset loads the bundle, as on the client.
        readonly HashSet<string> loadedBundles = new HashSet<string>();
        GameObject placeholders;

        // Cached assets, and the art of bundles already loaded.
        public UnityEngine.Object GetAssetCache(string assetPath)
        {
            UnityEngine.Object target;
            if (!assetsCaching.TryGetValue(assetPath, out target) && IsArt(assetPath) && loadedBundles.Contains(BundleName(assetPath)))
            {
                target = LoadAsset(assetPath, typeof(UnityEngine.Object));
            }
            return target;
        }

        public bool isFileExists(string assetPath)
        {
            return assetsCaching.ContainsKey(assetPath) || File.Exists(DataFile(assetPath));
        }

        // The bundle name is null for a path that is neither a data file nor art.
        public void MapAssetPath(string assetPath, out string assetbundleName, out string assetName)
        {
            assetName = assetPath;
            assetbundleName = IsArt(assetPath) || File.Exists(DataFile(assetPath)) ? BundleName(assetPath) : null;
        }

        static string DataFile(string assetPath) { return Path.Combine(Application.streamingAssetsPath, assetPath); }

        static string BundleName(string assetPath) { return (Path.GetDirectoryName(assetPath) ?? "").Replace('\\', '/').ToLowerInvariant() + ".assetbundle"; }

        static readonly string[] artExtensions = { ".prefab", ".controller", ".mp3", ".wav", ".ogg", ".mat" };

        static bool IsArt(string assetPath) { return Array.IndexOf(artExtensions, Path.GetExtension(assetPath).ToLowerInvariant()) >= 0; }

        // Text assets are read from the data folder; anything else is art: a blank GameObject (with a
        // RectTransform under ui/) kept under an inactive holder, so only its clones take part in the scene,
        // or a blank font or sprite named after the file.
        public UnityEngine.Object LoadAsset(string assetPath, Type assetType)
        {
            UnityEngine.Object target;
            if (assetsCaching.TryGetValue(assetPath, out target))
            {
                return target;
            }
            string ext = Path.GetExtension(assetPath).ToLowerInvariant();
            if (typeof(TextAsset).IsAssignableFrom(assetType) || (assetType == typeof(UnityEngine.Object) && !IsArt(assetPath)))
            {
                string file = Path.Combine(Application.streamingAssetsPath, assetPath);
                if (!File.Exists(file))
                {
                    return null;
                }
                target = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(assetPath) };
            }
            else if (assetType == typeof(GameObject) || ext == ".prefab")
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
                if (assetPath.StartsWith("art/model/"))
                {
                    go.AddComponent<Animator>();
                }
                go.transform.SetParent(placeholders.transform, false);
                target = go;
            }
            else if (assetType == typeof(Font) || assetType == typeof(Sprite))
            {
                target = (UnityEngine.Object)Activator.CreateInstance(assetType);
                target.name = Path.GetFileNameWithoutExtension(assetPath);
            }
            else if (ext == ".controller")
            {
                target = Controller(Path.GetFileNameWithoutExtension(assetPath));
            }
            else if (ext == ".mat")
            {
                target = new Material { name = Path.GetFileNameWithoutExtension(assetPath) };
            }
            else if (IsArt(assetPath) || assetType == typeof(AudioClip))
            {
                // Unlike a real bundle load, any other sound, or art that reaches this branch,
                // becomes a silent mono clip of 44100 samples at 44100 Hz, so one second long,
                // whatever the file holds.
                target = AudioClip.Create(Path.GetFileNameWithoutExtension(assetPath), 44100, 1, 44100, false);
            }
            else
            {
                return null;
            }
            assetsCaching[assetPath] = target;
            loadedBundles.Add(BundleName(assetPath));
            return target;
        }

        // A role's controller has one state (clip) per action of the role's frame data (<role>data.json),
        // a frame lasting 1/60 s, as its art was made for those actions.
        static RuntimeAnimatorController Controller(string role)
        {
            var clips = new List<AnimationClip>();
            string dir = DataFile("jsondata/roledata");
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, role + "data.json", SearchOption.AllDirectories) : new string[0];
            if (files.Length > 0)
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(files[0])))
                {
                    JsonElement acts;
                    if (doc.RootElement.TryGetProperty("aniDic", out acts))
                    {
                        foreach (JsonProperty act in acts.EnumerateObject())
                        {
                            clips.Add(new AnimationClip { name = act.Name, length = act.Value.GetProperty("framecount").GetInt32() / 60f });
                        }
                    }
                }
            }
            return new RuntimeAnimatorController { name = role, animationClips = clips.ToArray() };
        }

        public BaseAssetAsyncLoader LoadAssetAsync(string assetPath, Type assetType)
        {
            Debug.Log("[AssetBundleManager] " + assetPath);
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

        // A GET of a whole URL; yielding the requester waits until the answer is in.
        public ResourceWebRequester RequestAssetFileAsyncByFullPath(string url)
        {
            return new ResourceWebRequester(UnityWebRequest.Get(url));
        }

        public IEnumerator Cleanup()
        {
            assetsCaching.Clear();
            loadedBundles.Clear();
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

        UnityWebRequest request;

        public ResourceWebRequester(UnityWebRequest request)
        {
            this.request = request;
            request.SendWebRequest();
        }

        public override bool keepWaiting { get { return request != null && !Finish(); } }
        public void Dispose() { bytes = null; }

        bool Finish()
        {
            if (!request.isDone)
            {
                return false;
            }
            if (request.isNetworkError || request.isHttpError)
            {
                error = request.error;
            }
            else
            {
                bytes = request.downloadHandler.m_Data;
            }
            request = null;
            return true;
        }
    }
}
