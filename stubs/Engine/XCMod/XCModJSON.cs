// Stand-in for XUPorter's XCModJSON: objects decode to Hashtable, arrays to ArrayList, numbers to double.
using System.Collections;
using System.Text.Json;

public class XCModJSON
{
    public static string jsonEncode(object json)
    {
        return JsonSerializer.Serialize(json);
    }

    // null when the text is not JSON.
    public static object jsonDecode(string json)
    {
        try
        {
            return JsonTree.Parse(json, () => new Hashtable(), () => new ArrayList(), false);
        }
        catch (JsonException)
        {
            return null;
        }
    }
}
