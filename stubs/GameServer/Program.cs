// Stand-in for the game's servers, started by hand: dotnet run --project stubs/GameServer [tcp tls udp kcp passport ports]
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int[] ports = new int[5];
            for (int i = 0; i < args.Length && i < ports.Length; i++)
                ports[i] = int.Parse(args[i]);
            using (PomeloServer server = new PomeloServer())
            using (PassportServer passport = new PassportServer())
            {
                server.Start(ports[0], ports[1], ports[2], ports[3]);
                passport.Start(ports[4]);
                Console.WriteLine("Passport on {0} (PASSPORT_URL={0})", passport.Url);
                Console.WriteLine("Pomelo on 127.0.0.1: tcp {0} tls {1} udp {2} kcp {3}; Ctrl+C stops",
                    server.TcpPort, server.TlsPort, server.UdpPort, server.KcpPort);
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
