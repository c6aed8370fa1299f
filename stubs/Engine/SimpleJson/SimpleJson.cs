// Stand-in for the SimpleJson library used by the Pomelo client: JSON objects as dictionaries.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJson
{
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString()
        {
            return JsonSerializer.Serialize<Dictionary<string, object>>(this);
        }
    }

    public static class SimpleJson
    {
        // Objects come back as JsonObject, arrays as List<object>, whole numbers as long.
        public static object DeserializeObject(string json)
        {
            return JsonTree.Parse(json, () => new JsonObject(), () => new List<object>(), true);
        }
    }
}
