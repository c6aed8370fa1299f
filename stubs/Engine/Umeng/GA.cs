// Stand-in for the Umeng analytics SDK (GA): the events are kept in a list instead of being sent.
using System.Collections.Generic;

namespace Umeng
{
    public class GA
    {
        // Every event, oldest first, e.g. ("StartLevel", "1-1").
        public static readonly List<(string eventName, string level)> events = new List<(string, string)>();

        public static void StartLevel(string level) { events.Add(("StartLevel", level)); }
        public static void FinishLevel(string level) { events.Add(("FinishLevel", level)); }
        public static void FailLevel(string level) { events.Add(("FailLevel", level)); }
    }
}
