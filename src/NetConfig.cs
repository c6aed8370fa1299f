/*
 * Parses protocol.json once when the singleton is built and returns the string form of a value by
 * its top-level key.
 */
using Game.Util;
using LitJson;

/// <summary>
/// protocol.json 配置文件
/// </summary>
public class NetConfig : Singleton<NetConfig>
{
    JsonData _netInterfaceData;

    public NetConfig()
    {
        _netInterfaceData = JsonMapper.ToObject(Game.Fps.LoadJsonStr("jsondata/interface/protocol.json"));
    }

    public string GetInterface(string strKey)
    {
        return _netInterfaceData[strKey].ToString();
    }
}
