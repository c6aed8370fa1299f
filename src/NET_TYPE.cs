/// <summary>
/// Kind of network the device is on, sent as a number with pings and ping reports.
/// </summary>
public enum NET_TYPE
{
    NET_TYPE_WIFI = 1,
    NET_TYPE_4G = 2,
}
