using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using AssetBundles;
using LitJson;
using Game;
using Game.Util;
using Umeng;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XLua;
using CustomDataStruct;
using Random = UnityEngine.Random;
using GameChannel;

[LuaCallCSharp(GenFlag.No)]
[Hotfix(HotfixFlag.Stateless)]
public class STUtils
{
    static DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
    /// <summary>
    /// 异常捕获
    /// </summary>
    public static string FormatException(Exception e)
    {
        string source = string.IsNullOrEmpty(e.Source) ? "<no source>" : e.Source.Substring(0, e.Source.Length - 2);
        return string.Format("{0}\nLua (at {2})", e.Message, string.Empty, source);
    }
 

   public static byte[] XOREncrypt1(byte[] data, byte[] keys)
    {
        if (data.Length != 0)
        {
            int index1 = 0;
            int index2 = 0;
            while (index1 < data.Length)
            {
                data[index1] = (byte) ((uint) data[index1] ^ (uint) keys[index2]);
                ++index1;
                ++index2;
                if (index2 >= keys.Length)
                    index2 = 0;
            }
        }

        return data;
    }

    public static byte[] XOREncrypt(byte[] data, byte[] keys)
    {
        if (data.Length > 0)
        {
            int index1 = 0;
            int index2 = 0;
            while (index1 < data.Length)
            {
                data[index1] = (byte) ((uint) data[index1] ^ (uint) keys[index2]);
                ++index1;
                ++index2;
                if (index2 >= keys.Length)
                    index2 = 0;
            }
        }

        return data;
    }

    public static byte[] AESEncrypt(byte[] Data, string Key, string Vector)
    {
        Byte[] bKey = new Byte[32];
        Array.Copy(Encoding.UTF8.GetBytes(Key.PadRight(bKey.Length)), bKey, bKey.Length);

        Byte[] bVector = new Byte[16];
        Array.Copy(Encoding.UTF8.GetBytes(Vector.PadRight(bVector.Length)), bVector, bVector.Length);

        Byte[] Cryptograph = null; // 加密后的密文

        Rijndael Aes = Rijndael.Create();
        try
        {
            // 开辟一块内存流
            using (MemoryStream Memory = new MemoryStream())
            {
                // 把内存流对象包装成加密流对象
                using (CryptoStream Encryptor = new CryptoStream(Memory, 
                    Aes.CreateEncryptor(bKey, bVector), CryptoStreamMode.Write))
                {
                    // 明文数据写入加密流
                    Encryptor.Write(Data, 0, Data.Length);
                    Encryptor.FlushFinalBlock();

                    Cryptograph = Memory.ToArray();
                }
            }
        }
        catch
        {
            Cryptograph = null;
        }

        return Cryptograph;
    }

    public static byte[] AESDecrypt(byte[] Data, string Key, string Vector)
    {
        Byte[] bKey = new Byte[32];
        Array.Copy(Encoding.UTF8.GetBytes(Key.PadRight(bKey.Length)), bKey, bKey.Length);

        Byte[] bVector = new Byte[16];
        Array.Copy(Encoding.UTF8.GetBytes(Vector.PadRight(bVector.Length)), bVector, bVector.Length);

        Byte[] original = null; // 解密后的明文

        Rijndael Aes = Rijndael.Create();
        try
        {
            using (MemoryStream Memory = new MemoryStream(Data))
            {
                using (CryptoStream Decryptor = new CryptoStream(Memory, 
                    Aes.CreateDecryptor(bKey, bVector), CryptoStreamMode.Read))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] bytes = new byte[1024];
                        int len = 0;
                        while ((len = Decryptor.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            ms.Write(bytes, 0, len);
                        }
                        original = ms.ToArray();
                    }
                }
            }
        }
        catch
        {
            original = null;
        }

        return original;
    }

    public static  bool Windows { get { return true; } }

    public static bool OSX { get { return false; } }

    public static bool iPhone { get { return false; } }

    public static bool Android { get { return false; } }

    public static long GetTimeStamp(bool bflag = true)
    {
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        long timeStamp;

        if (bflag)
        {
            timeStamp = Convert.ToInt64(ts.TotalSeconds);
        }
        else
        {
            timeStamp = Convert.ToInt64(ts.TotalMilliseconds);
        }

        return timeStamp;
    }
    /// <summary>
    /// 时间戳转本地时间
    /// </summary>
    /// <param name="timpStamp"></param>
    /// <returns></returns>
    public static string NormalizeTimpstamp0(long timpStamp, string formate = "yyyy-MM-dd HH:mm:ss")
    {
        // 把原始时间戳转化为100nS为单位，加上startTime
        long bigNumer = timpStamp * 10000000;
        TimeSpan newSpan = new TimeSpan(bigNumer);
        return dtStart.Add(newSpan).ToString(formate);
    }

    public static string NormalizeTimpstamp(long timpStamp, string strFormate)
    {
        // 把原始时间戳转化为100nS为单位，加上startTime
        long bigNumer = timpStamp * 10000000;
        TimeSpan newSpan = new TimeSpan(bigNumer);
        return dtStart.Add(newSpan).ToString(strFormate);
    }

    public string GetSecondString(int second)
    {
        return (((string.Format("{0:D2}", second / 3600) + ":" + string.Format("{0:D2}", (second % 3600) / 60)) + ":") + string.Format("{0:D2}", second % 60));
    }

    public static DateTime ConvertIntDateTime(double d)
    {
        return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0)).AddSeconds(d);
    }

    public static double ConvertDateTimeInt(DateTime time)
    {
        double intResult = 0;
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        intResult = (time - startTime).TotalSeconds;
        return intResult;
    }

    public static long DateTimeToUnixTimestamp(DateTime dateTime)
    {
        var start = new DateTime(1970, 1, 1, 0, 0, 0, dateTime.Kind);
        return Convert.ToInt64((dateTime - start).TotalSeconds);
    }

    public static DateTime UnixTimestampToDateTime(DateTime target, long timestamp)
    {
        var start = new DateTime(1970, 1, 1, 0, 0, 0, target.Kind);
        return start.AddSeconds(timestamp);
    }

    public static Color StringToColor(string color)
    {
        char[] csArray;
        int r;
        int g = 0, b = 0;
        color = color.TrimStart('#');
        color = Regex.Replace(color.ToLower(), "[g-zG-Z]", "");
        switch (color.Length)
        {
            case 3:
                csArray = color.ToCharArray();
                r = Convert.ToInt32(csArray[0].ToString() + csArray[0].ToString(), 16);
                g = Convert.ToInt32(csArray[1].ToString() + csArray[1].ToString(), 16);
                b = Convert.ToInt32(csArray[2].ToString() + csArray[2].ToString(), 16);
                return new Color(r / 255f, g / 255f, b / 255f, 1);

            case 6:
                csArray = color.ToCharArray();
                r = Convert.ToInt32(csArray[0].ToString() + csArray[1].ToString(), 16);
                g = Convert.ToInt32(csArray[2].ToString() + csArray[3].ToString(), 16);
                b = Convert.ToInt32(csArray[4].ToString() + csArray[5].ToString(), 16);
                return new Color(r / 255f, g / 255f, b / 255f, 1);
            default:
                return Color.white;
        }
    }

    public static int[] ints(int i)
    {
        return new int[] { i };
    }

    public static void removeAllChild(Transform tran)
    {
        int count = tran.childCount;
        for (int i = 0; i < count; ++i)
        {
            UnityEngine.Object.Destroy(tran.GetChild(i).gameObject);
        }
    }

    public static string getFileParentDir(string strFilePath)
    {
        DirectoryInfo directoryInfo = new DirectoryInfo(strFilePath);
        return directoryInfo.Parent.Name;
    }

    public static string getFileParentDir(string strFilePath, int deepth)
    {
        DirectoryInfo currentDirInfo = new DirectoryInfo(strFilePath);
        string resultDirPath = currentDirInfo.Parent.Name;
        if (deepth > 0)
        {
            if (currentDirInfo.Parent != null)
            {
                resultDirPath = getFileParentDir(currentDirInfo.Parent.FullName, --deepth) + "/" + resultDirPath;
            }
        }
        return resultDirPath;
    }

    /// 验证手机号
    public static bool IsPhoneNumber(string str_handset)
    {
        return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"^0?(13[0-9]|14[5-9]|15[012356789]|166|17[0-8]|18[0-9]|19[89])[0-9]{8}$");
    }

    public static string ReplaceEmoji(string str_handset)
    {
        return System.Text.RegularExpressions.Regex.Replace(str_handset, @"\p{Cs}", "");
    }

    public static double GetVerNum(string strVer)
    {
        double result = 0;
        string[] arrayVersionNum = strVer.Split('.');
        for (int i = 0; i < arrayVersionNum.Length; i++)
        {
            double weight = 1000;
            double scale = arrayVersionNum.Length - i - 1;
            result += Math.Pow(weight, scale) * Convert.ToInt32(arrayVersionNum[i]);
        }
        return result;
    }

    public static bool isEditor()
    {
#if UNITY_EDITOR
        return true;
#else
        return false;
#endif
    }

    public static void GetAllFiles(string strDic, List<string> lsFiles)
    {
        if (strDic == null)
        {
            return;
        }

        string[] aryFilePath1 = Directory.GetFiles(strDic, "*");

        for (int i = 0; i < aryFilePath1.Length; i++)
        {

            lsFiles.Add(aryFilePath1[i]); //物理路径  
        }

        try
        {
            string[] aryFilePath = Directory.GetDirectories(strDic);
            foreach (string path in aryFilePath)
            {
                try
                {
                    GetAllFiles(path, lsFiles); ;
                }
                catch (Exception)
                {


                }
            }
        }
        catch (System.Exception)
        {

        }
    }

    //翻译文字
    public static string Translation(string strContent)
    {
        return strContent;
    }
    public static void OpenCamera()
    {
        CoroutineUtils.Instance.OpenCamera();
    }

    public static WebCamTexture m_currentCamTexture;

    public static IEnumerator StartOpenCamera()
    {
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            WebCamDevice[] devices = WebCamTexture.devices;
            if (devices != null && devices.Length > 0)
            {
                m_currentCamTexture = new WebCamTexture(devices[0].name, Screen.width, Screen.height, 60);
                m_currentCamTexture.Play();
            }
            else
            {
                Singleton<STCSharpCallLua>.instance.Toast(Translation("找不到相机"));
            }
        }
    }
 

    public static long getChannelID()
    {
        if (Singleton<ChannelManager>.instance.channelId != -1)
        {
            return Singleton<ChannelManager>.instance.channelId;
        }
        TextAsset jsonTxt = AssetBundleManager.Instance.LoadAsset("jsondata/interface/channels_id.json", typeof(TextAsset)) as TextAsset;
        JsonData data = JsonMapper.ToObject(jsonTxt.text);
        string strChanId = GetChannelName();
        if (data.Contains(strChanId))
        {
            Singleton<ChannelManager>.instance.channelId = Convert.ToInt64(data[strChanId].ToString());
        }
        if (Singleton<ChannelManager>.instance.channelId == -1)
        {
            strChanId = Singleton<ChannelManager>.instance.packageName;
            if (data.Contains(strChanId))
            {
                Singleton<ChannelManager>.instance.channelId = Convert.ToInt64(data[strChanId].ToString());
            }
        }
        return Singleton<ChannelManager>.instance.channelId;
    }

    public static long getChannelID(string strCh)
    {
        TextAsset jsonTxt = AssetBundleManager.Instance.LoadAsset("jsondata/interface/channels_id.json", typeof(TextAsset)) as TextAsset;
        JsonData data = JsonMapper.ToObject(jsonTxt.text);
        if (data.Contains(strCh))
        {
            return Convert.ToInt64(data[strCh].ToString());
        }

        return Singleton<ChannelManager>.instance.channelId;

    }

    public static void ResetLayer(GameObject go, int nLayer)
    {
        Transform[] childs = go.GetComponentsInChildren<Transform>();
        foreach (Transform childTranform in childs)
        {
            childTranform.gameObject.layer = nLayer;
        }
    }

    public static string GetChannelName()
    {
        return Singleton<ChannelManager>.instance.packageName;
    }

    /// <summary>
    /// 调用按钮
    /// </summary>
    /// <param name="go"></param>
    public static void InvokeButton(GameObject go)
    {
        ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
    }

    /// <summary>
    /// 获取GameObject全路径
    /// </summary>
    /// <param name="transform"></param>
    /// <returns></returns>
    public static string GetGameObjectPath(Transform transform, Transform cutTransform = null)
    {
        if (transform == cutTransform)
        {
            return "";
        }
        string path = transform.name;
        while (transform.parent != null)
        {
            transform = transform.parent;
            if (cutTransform != null)
            {
                if (transform == cutTransform)
                {
                    break;
                }
            }
            path = transform.name + "/" + path;
        }
        return path;
    }

    /// <summary>
    /// 当前网络是否异常
    /// </summary>
    /// <param name="www"></param>
    /// <returns></returns>
    public static bool IsHttpError(UnityWebRequest www, bool isLog = true)
    {
        if (www == null)
        {
            return true;
        }
        if (www.isNetworkError || www.isHttpError)
        {
            return true;
        }
        return false;
    }

    public static float GetAnimatorTime(Animator animator, string name)
    {
        float result = 0f;
        foreach (var clip in animator.runtimeAnimatorController.animationClips)
        {
            if (clip.name.Equals(name) == true)
            {
                result = clip.length;
                return result;
            }
        }
        return result;
    }

    public static float GetAnimatorFirstAniTime(Animator animator)
    {
        float result = 0f;
        foreach (var clip in animator.runtimeAnimatorController.animationClips)
        {
            result = clip.length;
            return result;
        }
        return result;
    }

    public static string ConvertJsonString(string str)
    {
        return str;
    }

    public static bool IsHaveAnimation(Animator anitor, string strName)
    {
        bool blHave = false;
        if (anitor != null && anitor.runtimeAnimatorController != null)
        {
            for (int i = 0; i < anitor.runtimeAnimatorController.animationClips.Length; ++i)
            {
                if (anitor.runtimeAnimatorController.animationClips[i].name == strName)
                {
                    blHave = true;
                    break;
                }
            }
        }

        return blHave;
    }

    public static void SetModelMaterial(GameObject model, string matPath)
    {
        var skinModel = model.GetComponent<SkinnedMeshRenderer>();
        if (skinModel != null)
        {
            var material = AssetBundleManager.Instance.GetAssetCache(matPath) as Material;
            if (material != null)
            {
                skinModel.material = material;
            }
        }
    }

    /// <summary>
    /// 运行在编辑器 返回 true
    /// 否则 返回 false
    /// </summary>
    /// <returns></returns>
    public static bool IsEditorMode()
    {
#if UNITY_EDITOR_WIN || UNITY_EDITOR_MAC
        {
            return true;
        }
#endif

        return false;
    }
    public static bool WriteSpriteToFile(Sprite sprite, string path)
    {
        Rect rect = new Rect(sprite.textureRect);
        return WriteTextureToFile(sprite.texture, rect, path);
    }

    public static bool WriteTextureToFile(Texture2D texture, Rect textureRect, string path)
    {
        RenderTexture outRT = RenderTexture.GetTemporary(texture.width, texture.height, 0, RenderTextureFormat.ARGB32);
        RenderTexture oldRT = RenderTexture.active;

        Texture2D firstScreenShotTexture2D = new Texture2D((int)textureRect.width, (int)textureRect.height, TextureFormat.ARGB32, false);

        Graphics.Blit(texture, outRT);
        RenderTexture.active = outRT;
        firstScreenShotTexture2D.ReadPixels(textureRect, 0, 0);
        firstScreenShotTexture2D.Apply();
        byte[] bytes = firstScreenShotTexture2D.EncodeToPNG();

        bool result = GameUtility.SafeWriteAllBytes(AssetBundleUtility.GetPersistentDataPath(path), bytes);

        GameObject.DestroyImmediate(firstScreenShotTexture2D);

        RenderTexture.active = oldRT;
        RenderTexture.ReleaseTemporary(outRT);
        return result;
    }




    public static void CopyTextToClipboard(string input)
    {
        GUIUtility.systemCopyBuffer = input;
    }

    public static string GetTextFromClipboard()
    {
        return GUIUtility.systemCopyBuffer;
    }

    public static int EnumToInt(System.Object e)
    {
        Type type1 = e.GetType();
        return (int)Enum.Parse(type1, type1.GetEnumName(e));
    }

    public static byte[] CopyDataFromIntptr(IntPtr buf, int len)
    {
        byte[] bytes = StreamBufferPool.GetBuffer(len);
        System.Runtime.InteropServices.Marshal.Copy(buf, bytes, 0, len);
        return bytes;
    }

    public static string ParseGuid(string input)
    {
        Guid g;
        Guid.TryParse(input, out g);
        return g.ToString();
    }

    //进入某个关卡
    public static void UmengStartLevel(string strLevel)
    {
        Debug.Log("进入关卡:" + strLevel);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GA.StartLevel(strLevel);
        }
    }

    //完成某个关卡
    public static void UmengFinishLevel(string strLevel)
    {
        Debug.Log("完成关卡:" + strLevel);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GA.FinishLevel(strLevel);
        }
    }

    //关卡失败
    public static void UmengFailLevel(string strLevel)
    {
        Debug.Log("关卡失败:" + strLevel);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GA.FailLevel(strLevel);
        }
    }

    public static T AddSingleComponent<T>(GameObject go) where T : Component
    {
        var item = go.GetComponent<T>();
        if (item == null)
        {
            item = go.AddComponent<T>();
        }
        return item;
    }
}
