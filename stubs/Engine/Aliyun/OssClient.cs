// Stand-in for the Aliyun OSS client: objects are kept as files under a local folder (setting OSS_STORE_PATH), bucket/key.
using System;
using System.IO;

namespace Aliyun.OSS
{
    public class OssClient
    {
        public static string storePath = Environment.GetEnvironmentVariable("OSS_STORE_PATH") ?? Path.Combine(Path.GetTempPath(), "GameUnity", "oss");

        // Throws when the file cannot be read, as the client does on a failed upload.
        public void PutObject(string bucketName, string key, string fileToUpload)
        {
            string target = Path.Combine(storePath, bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(fileToUpload, target, true);
        }
    }
}
