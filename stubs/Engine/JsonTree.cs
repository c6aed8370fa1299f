// Shared by the JSON stand-ins (SimpleJson, MiniJSON, XCModJSON): JSON text parsed into each library's containers.
using System;
using System.Collections;
using System.Text.Json;

internal static class JsonTree
{
    public static object Parse(string json, Func<IDictionary> newObject, Func<IList> newArray, bool wholeAsLong)
    {
        using (JsonDocument doc = JsonDocument.Parse(json))
        {
            return Convert(doc.RootElement, newObject, newArray, wholeAsLong);
        }
    }

    static object Convert(JsonElement e, Func<IDictionary> newObject, Func<IList> newArray, bool wholeAsLong)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                IDictionary obj = newObject();
                foreach (JsonProperty p in e.EnumerateObject())
                    obj[p.Name] = Convert(p.Value, newObject, newArray, wholeAsLong);
                return obj;
            case JsonValueKind.Array:
                IList list = newArray();
                foreach (JsonElement item in e.EnumerateArray())
                    list.Add(Convert(item, newObject, newArray, wholeAsLong));
                return list;
            case JsonValueKind.String:
                return e.GetString();
            case JsonValueKind.Number:
                long l;
                if (wholeAsLong && e.TryGetInt64(out l))
                    return l;
                return e.GetDouble();
            case JsonValueKind.True:
                return true;
            case JsonValueKind.False:
                return false;
            default:
                return null;
        }
    }
}
