/*
 * Keeps two tables for the client. The first holds one callback per request id, run when the
 * matching response arrives. The second holds a list of handlers per push route, each run for
 * every push on that route. Both keep their entries until ClearAllEvent empties them.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

namespace Pomelo.DotNetClient
{
    /// <summary>
    /// Request callbacks by request id, and push handlers by route.
    /// </summary>
    public class EventManager
    {
        private Dictionary<uint, Action<JsonObject>> callBackMap = new Dictionary<uint, Action<JsonObject>>();
        private Dictionary<string, List<Action<JsonObject>>> eventMap = new Dictionary<string, List<Action<JsonObject>>>();

        public void AddCallBack(uint id, Action<JsonObject> callback)
        {
            // Id 0 marks a notify, which gets no response, so neither it nor a null callback is
            // stored; a repeated id replaces the earlier callback.
            if (id > 0 && callback != null)
            {
                callBackMap[id] = callback;
            }
        }

        // A callback runs once, for the response to its request.
        public void InvokeCallBack(uint id, JsonObject data)
        {
            Action<JsonObject> callback;
            if (callBackMap.TryGetValue(id, out callback))
            {
                // Removed before the call, so a second response with the same id finds nothing.
                callBackMap.Remove(id);
                callback(data);
            }
        }

        public void AddOnEvent(string eventName, Action<JsonObject> callback)
        {
            List<Action<JsonObject>> list;
            if (!eventMap.TryGetValue(eventName, out list))
            {
                eventMap[eventName] = list = new List<Action<JsonObject>>();
            }
            list.Add(callback);
        }

        public void InvokeOnEvent(string route, JsonObject msg)
        {
            List<Action<JsonObject>> list;
            if (eventMap.TryGetValue(route, out list))
            {
                // Runs over a copy, so a handler may add handlers for the same route without
                // disturbing this loop; added ones run from the next push.
                foreach (Action<JsonObject> action in list.ToArray())
                {
                    action(msg);
                }
            }
        }

        /// <summary>
        /// Forgets every pending request callback and every push handler.
        /// </summary>
        public void ClearAllEvent()
        {
            callBackMap.Clear();
            eventMap.Clear();
        }
    }
}
