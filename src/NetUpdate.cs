/*
 * Drives the cached Pomelo TCP clients from Unity: every frame each client in listTcpClient gets
 * update with the frame's delta time, and when this object is destroyed each client is told to
 * disconnect.
 */
using UnityEngine;
using System.Collections.Generic;
using XLua;
using Pomelo.DotNetClient;
using AssetBundles;

[LuaCallCSharp(GenFlag.No)]
public class NetUpdate : MonoSingleton<NetUpdate>
{
    //缓存游戏、聊天的tcpclient

    public List<PomeloClientTcp> listTcpClient = new List<PomeloClientTcp>();

	void Start ()
    {
	
	}

    void OnDestroy()
    {
        foreach (PomeloClientTcp tcp in listTcpClient)
        {
            tcp.SelfDisconnect();
        }
    }

	void Update ()
    {
        foreach (PomeloClientTcp tcp in listTcpClient)
        {
            tcp.update(Time.deltaTime);
        }
    }
}
