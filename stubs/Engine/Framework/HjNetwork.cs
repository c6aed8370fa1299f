// Stand-in for xlua-framework's network helpers: socket status, send semaphore, message queue interface.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Networks
{
    public enum SOCKSTAT
    {
        CLOSED = 0,
        CONNECTED = 2,
    }

    public class HjSemaphore
    {
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(0);

        public void WaitResource()
        {
            semaphore.Wait();
        }

        public void ProduceResrouce()
        {
            semaphore.Release();
        }
    }

    public interface IMessageQueue : IDisposable
    {
        void Add(byte[] o);
        void MoveTo(List<byte[]> bytesList);
        bool Empty();
    }
}
