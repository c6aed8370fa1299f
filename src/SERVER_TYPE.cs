/// <summary>
/// Server a PingData measures, sent as a number in its report; 0 is a PingData made by name.
/// </summary>
public enum SERVER_TYPE
{
    SERVER_TYPE_ALI = 1,
    SERVER_TYPE_BAIDU = 2,
    SERVER_TYPE_TENCENT = 3,
}
