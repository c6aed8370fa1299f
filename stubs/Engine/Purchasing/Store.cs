// Stand-in for the app store's in-app purchase service: no account can pay here, so every purchase answers unpaid.
using System;
using System.Collections.Generic;

namespace Purchasing
{
    public static class Store
    {
        public static bool isConnected;
        // Every purchase asked for, oldest first.
        public static readonly List<(string productId, string payload)> purchases = new List<(string, string)>();

        public static void Connect() { isConnected = true; }

        // Answers (receipt, null) when paid or (null, reason) when not; nothing is ever paid here.
        public static void Purchase(string productId, string payload, Action<string, string> onAnswer)
        {
            purchases.Add((productId, payload));
            onAnswer(null, isConnected ? "unpaid" : "store not connected");
        }
    }
}
