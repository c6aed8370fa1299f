/*
 * Turns Pomelo messages into bytes and back in two layers. PackageProtocol frames any body with a
 * type and a length. MessageProtocol builds the body of data packages from a route, a request id
 * and a JSON payload, using the route dictionary and protos that the handshake delivered. encode
 * remembers each request's route by id, so decode can name the route of the response, which
 * carries none.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SimpleJson;

namespace Pomelo.DotNetClient
{
    public class Package
    {
        public PackageType type;
        public byte[] body;

        public Package(PackageType type, byte[] body)
        {
            this.type = type;
            this.body = body;
        }
    }

    /// <summary>
    /// A package is [type:1][body length:3, big-endian][body].
    /// </summary>
    public class PackageProtocol
    {
        /// <summary>
        /// One type byte plus three length bytes; the length field caps a body at 16,777,215 bytes.
        /// </summary>
        public const int HEADER_LENGTH = 4;

        public static byte[] encode(PackageType type, byte[] body)
        {
            int length = body == null ? 0 : body.Length;
            byte[] buf = new byte[HEADER_LENGTH + length];
            buf[0] = (byte)type;
            // Big-endian length: a 300-byte body gives 0x00, 0x01, 0x2C.
            buf[1] = (byte)(length >> 16);
            buf[2] = (byte)(length >> 8);
            buf[3] = (byte)length;
            if (length > 0)
            {
                Buffer.BlockCopy(body, 0, buf, HEADER_LENGTH, length);
            }
            return buf;
        }

        public static Package decode(byte[] buf)
        {
            // The three length bytes decide how many bytes after the header are copied; any bytes
            // past that are not part of the body.
            int length = (buf[1] << 16) + (buf[2] << 8) + buf[3];
            byte[] body = new byte[length];
            Buffer.BlockCopy(buf, HEADER_LENGTH, body, 0, length);
            return new Package((PackageType)buf[0], body);
        }
    }

    public class Message
    {
        public MessageType type;
        public string route;
        public uint id;
        public JsonObject data;

        public Message(MessageType type, uint id, string route, JsonObject data)
        {
            this.type = type;
            this.id = id;
            this.route = route;
            this.data = data;
        }
    }

    /// <summary>
    /// Message body: flag byte (type &lt;&lt; 1 | route compressed), then the id as a base-128 varint for
    /// requests and responses, then the route (2-byte code from the handshake dictionary, or length byte
    /// and UTF-8) for requests, notifies and pushes, then the payload: JSON, or pomelo-protobuf when the
    /// handshake gave protos for the route.
    /// </summary>
    public class MessageProtocol
    {
        private Dictionary<string, ushort> dict = new Dictionary<string, ushort>();
        private Dictionary<ushort, string> abbrs = new Dictionary<ushort, string>();
        private JsonObject encodeProtos;
        private JsonObject decodeProtos;
        private Dictionary<uint, string> reqMap = new Dictionary<uint, string>();
        private Protobuf.Protobuf protobuf;

        /// <summary>
        /// A route sent as text has a one-byte length, so its UTF-8 form may be at most 255 bytes.
        /// </summary>
        public const int MSG_Route_Limit = 255;
        public const int MSG_Route_Mask = 0x01;
        /// <summary>
        /// Three bits for the message type once the flag byte is shifted right by one.
        /// </summary>
        public const int MSG_Type_Mask = 0x07;

        public MessageProtocol(JsonObject dict, JsonObject serverProtos, JsonObject clientProtos)
        {
            // Each dictionary entry maps a route to its numeric code; both directions are kept so
            // encode can compress routes and decode can expand them.
            foreach (KeyValuePair<string, object> pair in dict)
            {
                ushort code = Convert.ToUInt16(pair.Value);
                this.dict[pair.Key] = code;
                abbrs[code] = pair.Key;
            }
            encodeProtos = clientProtos;
            decodeProtos = serverProtos;
            protobuf = new Protobuf.Protobuf(clientProtos, serverProtos);
        }

        public byte[] encode(string route, uint id, JsonObject msg)
        {
            // A nonzero id makes a request, which expects a response; id 0 makes a notify.
            MessageType type = id > 0 ? MessageType.MSG_REQUEST : MessageType.MSG_NOTIFY;
            List<byte> buf = new List<byte>();
            ushort code;
            bool compressed = dict.TryGetValue(route, out code);
            // Flag byte example: a compressed notify gives (1 << 1) | 1 = 0x03, and an
            // uncompressed request gives 0x00.
            buf.Add((byte)(((int)type << 1) | (compressed ? MSG_Route_Mask : 0)));
            if (id > 0)
            {
                // Remembered so the response, which carries only the id, can be decoded with this
                // route's protos.
                reqMap[id] = route;
                do
                {
                    // Seven bits per byte, low bits first, with the high bit set while more bytes
                    // follow: id 300 becomes 0xAC, 0x02.
                    byte b = (byte)(id & 0x7f);
                    id >>= 7;
                    buf.Add(id > 0 ? (byte)(b | 0x80) : b);
                } while (id > 0);
            }
            if (compressed)
            {
                buf.Add((byte)(code >> 8));
                buf.Add((byte)code);
            }
            else
            {
                byte[] bytes = Encoding.UTF8.GetBytes(route);
                if (bytes.Length > MSG_Route_Limit)
                {
                    throw new Exception("Route is too long!");
                }
                buf.Add((byte)bytes.Length);
                buf.AddRange(bytes);
            }
            // Protobuf only when the client protos name this route; otherwise the JSON text of msg
            // in UTF-8.
            buf.AddRange(encodeProtos.ContainsKey(route) ? protobuf.encode(route, msg) : Encoding.UTF8.GetBytes(msg.ToString()));
            return buf.ToArray();
        }

        public Message decode(byte[] buffer)
        {
            int offset = 0;
            byte flag = buffer[offset++];
            MessageType type = (MessageType)((flag >> 1) & MSG_Type_Mask);
            uint id = 0;
            // Notifies and pushes carry no id, so id stays 0 for them.
            if (type == MessageType.MSG_REQUEST || type == MessageType.MSG_RESPONSE)
            {
                int shift = 0;
                byte b;
                do
                {
                    b = buffer[offset++];
                    id |= (uint)(b & 0x7f) << shift;
                    shift += 7;
                } while ((b & 0x80) != 0);
            }
            string route = null;
            if (type == MessageType.MSG_RESPONSE)
            {
                // The route entry is used once; an unknown id leaves route null.
                reqMap.TryGetValue(id, out route);
                reqMap.Remove(id);
            }
            else if ((flag & MSG_Route_Mask) == 1)
            {
                // Compressed route: a big-endian two-byte code looked up in the handshake
                // dictionary; an unknown code leaves route null.
                abbrs.TryGetValue((ushort)((buffer[offset] << 8) + buffer[offset + 1]), out route);
                offset += 2;
            }
            else
            {
                int length = buffer[offset++];
                route = Encoding.UTF8.GetString(buffer, offset, length);
                offset += length;
            }
            byte[] body = new byte[buffer.Length - offset];
            Buffer.BlockCopy(buffer, offset, body, 0, body.Length);
            // With no route, or no server protos for it, the rest of the buffer is parsed as JSON.
            JsonObject data = route != null && decodeProtos.ContainsKey(route) ? protobuf.decode(route, body)
                : (JsonObject)SimpleJson.SimpleJson.DeserializeObject(Encoding.UTF8.GetString(body));
            return new Message(type, id, route, data);
        }
    }
}
