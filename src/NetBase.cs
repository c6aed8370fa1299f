/*
 * Downloads one URL to a file path with the asynchronous HttpWebRequest API and reports progress,
 * success or failure through optional callbacks. AsyDownLoad starts the request. ResponseCallback
 * checks the response, opens the output file through WebReqState and starts the first read.
 * ReadDataCallback writes each chunk and chains the next read until a read returns zero bytes,
 * then closes everything. The byte counters are per-instance state that is reset when a response
 * arrives.
 */
using System.IO;
using System.Net;
using System;
using LitJson;
using Game.Util;
using Game;

public class HttpHelper
{
    public Action downLoadGameSucceed;
    public Action downLoadGameFail;
    /// <summary>
    /// Receives nDownLength divided by nFileLength, so 512 KB of 2048 KB gives 0.25.
    /// </summary>
    public Action<float> downLoadGameProgress;
    private long nFileLength;
    private long nDownLength;
    private string path;
    public HttpHelper(string path)
    {
        this.path = path;
    }

    public void AsyDownLoad(string url)
    {
        // The request itself is passed as the async state so ResponseCallback can complete it.
        HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
        //这种方式会连接
        httpWebRequest.BeginGetResponse(ResponseCallback, httpWebRequest);//异步返回响应
    }

    private void ResponseCallback(IAsyncResult ar)
    {
        var httpWebRequest = ar.AsyncState as HttpWebRequest;
        if (httpWebRequest == null)
        {
            return;
        }
        HttpWebResponse httpWebResponse;
        try
        {
            httpWebResponse = httpWebRequest.EndGetResponse(ar) as HttpWebResponse;//获得一个异步操作的 System.Net.WebResponse，该响应已从 System.Net.HttpWebRequest的Internet 资源返回。
        }
        catch (WebException)
        {
            // Only WebException is caught here; the failure callback runs and nothing else
            // happens.
            if (downLoadGameFail != null)
            {
                downLoadGameFail();
            }
            return;
        }

        // A non-200 response is closed and reported before any file is created.
        if (httpWebResponse.StatusCode != HttpStatusCode.OK)
        {
            httpWebResponse.Close();
            if (downLoadGameFail != null)
            {
                downLoadGameFail();
            }
            return;
        }

        nDownLength = 0;
        // The response's ContentLength is the denominator for the progress fraction.
        nFileLength = httpWebResponse.ContentLength;

        // Creating the state opens the file with FileMode.Create, which replaces any existing file
        // at path.
        WebReqState wrs = new WebReqState(path);
        wrs.WebResponse = httpWebResponse;

        //读取文件文件流
        Stream os = httpWebResponse.GetResponseStream();
        wrs.OrginalStream = os;

        //实际请求——回调获取回来文件流
        os.BeginRead(wrs.Buffer, 0, WebReqState.BufferSize, ReadDataCallback, wrs);
    }

    private void ReadDataCallback(IAsyncResult ar)
    {
        WebReqState wrs = ar.AsyncState as WebReqState;

        // A zero-byte read means the response stream has ended.
        int nReadSize = wrs.OrginalStream.EndRead(ar);

        if (nReadSize > 0)
        {
            nDownLength += nReadSize;
            if (downLoadGameProgress != null)
            {
                downLoadGameProgress(nDownLength / (float)nFileLength);
            }

            //将获取的字符串写入输出流
            wrs.fs.Write(wrs.Buffer, 0, nReadSize);
            // Flushing after each chunk keeps the written file current with the bytes counted so
            // far.
            wrs.fs.Flush();
            //继续实际请求，
            wrs.OrginalStream.BeginRead(wrs.Buffer, 0, WebReqState.BufferSize, ReadDataCallback, wrs);
        }
        else
        {
            //文件回写完毕关闭流
            wrs.fs.Close();
            // Streams and the response are closed before the success callback runs.
            wrs.OrginalStream.Close();
            wrs.WebResponse.Close();
            if (downLoadGameSucceed != null)
            {
                downLoadGameSucceed();
            }
        }
    }
}

public class WebReqState
{
    /// <summary>
    /// Each read takes at most 1024 bytes, so a 1 MB file needs at least 1024 reads.
    /// </summary>
    public const int BufferSize = 1024;
    public byte[] Buffer = new byte[BufferSize];
    public HttpWebResponse WebResponse;
    public Stream OrginalStream;
    public FileStream fs;

    public WebReqState(string path)
    {
        fs = new FileStream(path, FileMode.Create);
    }
}
