using LitJson;

namespace Game
{
    public static class JsonDataExtensions
    {
        /// <summary>
        /// True when data is an object holding key.
        /// </summary>
        public static bool Contains(this JsonData data, string key)
        {
            return data.IsObject && data.ContainsKey(key);
        }
    }
}
