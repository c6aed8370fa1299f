/*
 * Extension methods that pass Hashtables, string dictionaries and JSON strings to XCModJSON's
 * encode and decode.
 */
using System.Collections;
using System.Collections.Generic;

public static class XCModJSONExtensions {

    public static string toJson(this Hashtable obj) {

        return XCModJSON.jsonEncode(obj);
    }

    public static string toJson(this Dictionary<string, string> obj) {

        return XCModJSON.jsonEncode(obj);
    }

    public static ArrayList arrayListFromJson(this string json) {

        // The as cast yields null, not an exception, when the decoded value is not an ArrayList.
        return XCModJSON.jsonDecode(json) as ArrayList;
    }

    public static Hashtable hashtableFromJson(this string json) {

        return XCModJSON.jsonDecode(json) as Hashtable;
    }
}
