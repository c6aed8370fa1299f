/*
 * Bundles one HTTP request's URL, type, form or raw body, completion callback and timeout value.
 */
using System;
using UnityEngine.Networking;
using UnityEngine;
using UnityEngine.SceneManagement;
public class HttpInfo
{
    public string url;
    public HTTP_TYPE type;
    public WWWForm formData;
    public byte[] byteData;
    public Action<UnityWebRequest> callbackDel;
    public float timeOut = 10f;
}
