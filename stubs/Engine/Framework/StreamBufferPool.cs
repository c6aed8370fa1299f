// Stand-in for xlua-framework's CustomDataStruct.StreamBufferPool and StreamBuffer: pooled byte arrays.
using System;
using System.Collections.Generic;

namespace CustomDataStruct
{
    public class StreamBuffer
    {
        private readonly byte[] buffer;

        public StreamBuffer(int size)
        {
            buffer = new byte[size];
        }

        public byte[] GetBuffer()
        {
            return buffer;
        }

        public void ResetStream()
        {
            Array.Clear(buffer, 0, buffer.Length);
        }
    }

    public static class StreamBufferPool
    {
        private const int MaxPooledPerSize = 64;
        private static readonly Dictionary<int, Stack<byte[]>> pool = new Dictionary<int, Stack<byte[]>>();

        // The array is exactly len bytes long: callers treat its length as the message length.
        public static byte[] GetBuffer(int len)
        {
            lock (pool)
            {
                Stack<byte[]> stack;
                if (pool.TryGetValue(len, out stack) && stack.Count > 0)
                    return stack.Pop();
            }
            return new byte[len];
        }

        public static void RecycleBuffer(byte[] buffer)
        {
            if (buffer == null)
                return;
            Array.Clear(buffer, 0, buffer.Length);
            lock (pool)
            {
                Stack<byte[]> stack;
                if (!pool.TryGetValue(buffer.Length, out stack))
                    pool[buffer.Length] = stack = new Stack<byte[]>();
                if (stack.Count < MaxPooledPerSize)
                    stack.Push(buffer);
            }
        }
    }
}
