// Stand-in for the SimpleJson library used by the Pomelo client: JSON objects as dictionaries.
using System.Collections.Generic;

namespace SimpleJson
{
    public class JsonObject : Dictionary<string, object>
    {
    }
}
