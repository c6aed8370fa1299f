/*
 * Numeric codes and states of the Pomelo client: the message and package kinds written onto the
 * wire, plus the connection, protocol and read states.
 */
namespace Pomelo.DotNetClient
{
    /// <summary>
    /// Kept in bits 1 to 3 of each message's flag byte.
    /// </summary>
    public enum MessageType
    {
        MSG_REQUEST = 0,
        MSG_NOTIFY = 1,
        MSG_RESPONSE = 2,
        MSG_PUSH = 3
    }

    public enum NetWorkState
    {
        CLOSED,
        CONNECTING,
        CONNECTED,
        DISCONNECTED,
        TIMEOUT,
        ERROR,
        DISCONNECTED_BYSELF,
        DISCONNECTED_BY_KICK
    }

    /// <summary>
    /// Written as the first byte of each package header.
    /// </summary>
    public enum PackageType
    {
        PKG_HANDSHAKE = 1,
        PKG_HANDSHAKE_ACK = 2,
        PKG_HEARTBEAT = 3,
        PKG_DATA = 4,
        PKG_KICK = 5,
        PKG_TEST = 6
    }

    public enum ProtocolState
    {
        start = 1,
        handshaking = 2,
        working = 3,
        closed = 4
    }

    public enum TransportState
    {
        readHead = 1,
        readBody = 2,
        closed = 3
    }
}
