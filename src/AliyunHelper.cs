/*
 * Sends one local file to a storage bucket through a single shared OssClient; PutObject returns
 * true on success and logs a warning and returns false when anything throws.
 */
using System;
using Aliyun.OSS;
using UnityEngine;

/// <summary>
/// Uploads files to Aliyun OSS.
/// </summary>
public class AliyunHelper : Game.Util.Singleton<AliyunHelper>
{
    OssClient client = new OssClient();

    public bool PutObject(string bucketName, string key, string localFile)
    {
        try
        {
            client.PutObject(bucketName, key, localFile);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogWarning("AliyunHelper PutObject " + key + " failed: " + e.Message);
            return false;
        }
    }
}
