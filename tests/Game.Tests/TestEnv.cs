using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace Game.Tests
{
    // A fresh persistent data folder for one test; removed afterwards and the old path restored.
    sealed class TempData : IDisposable
    {
        readonly string old = Application.persistentDataPath;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "gt-" + Guid.NewGuid().ToString("N"));

        public TempData()
        {
            Application.persistentDataPath = Dir;
        }

        public void Dispose()
        {
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Application.persistentDataPath = old;
        }

        // A port on 127.0.0.1 that the system just handed out and nothing listens on.
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
