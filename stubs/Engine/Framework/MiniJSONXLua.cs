// Stand-in for MiniJSON as shipped with xlua-framework: JSON text to Dictionary<string, object>, List<object>,
// long, double, string, bool or null; invalid text gives null.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSONXLua
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            try
            {
                return JsonTree.Parse(json ?? "", () => new Dictionary<string, object>(), () => new List<object>(), true);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
