/*
 * Turns a pomelo-protobuf payload back into a JsonObject using the route's proto schema. decode
 * resets the buffer and offset fields. decodeMsg then reads a key varint, finds the field with
 * that tag and lets decodeProp read the value. A nested message recurses into decodeMsg with an
 * end taken from its length prefix. Every reader advances the one shared offset, so values must be
 * read in wire order, and an instance can decode only one payload at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SimpleJson;

namespace Pomelo.Protobuf
{
    /// <summary>
    /// pomelo-protobuf decoder, the reverse of MsgEncoder. Numbers come back as long (sInt as
    /// zigzag-decoded), float and double as double.
    /// </summary>
    public class MsgDecoder
    {
        private JsonObject protos;
        private byte[] buffer;
        /// <summary>
        /// Read position in buffer: decode sets it to 0, and each read moves it past the bytes it
        /// consumed.
        /// </summary>
        private int offset;

        public MsgDecoder(JsonObject protos)
        {
            this.protos = protos ?? new JsonObject();
        }

        public JsonObject decode(string route, byte[] buf)
        {
            object proto;
            if (!protos.TryGetValue(route, out proto))
            {
                return null;
            }
            buffer = buf;
            offset = 0;
            // The route proto serves both as the current scope and as the root for nested type
            // lookup, and the end is the whole buffer.
            return decodeMsg(new JsonObject(), (JsonObject)proto, (JsonObject)proto, buf.Length);
        }

        private JsonObject decodeMsg(JsonObject msg, JsonObject proto, JsonObject root, int end)
        {
            while (offset < end)
            {
                uint head = (uint)readVarint();
                // The low three bits, the wire type, are dropped, and the schema's type decides
                // how to read the value; head 0x12 (18) gives tag 2.
                uint tag = head >> 3;
                string name = null;
                JsonObject field = null;
                foreach (KeyValuePair<string, object> pair in proto)
                {
                    JsonObject f = pair.Value as JsonObject;
                    if (pair.Key != "__messages" && f != null && Convert.ToUInt32(f["tag"]) == tag)
                    {
                        name = pair.Key;
                        field = f;
                        break;
                    }
                }
                if (field == null)
                {
                    // Unknown fields are not skipped: one tag missing from the proto aborts the
                    // whole decode.
                    throw new Exception("unknown tag " + tag);
                }
                string type = (string)field["type"];
                if ((string)field["option"] == "repeated")
                {
                    object list;
                    if (!msg.TryGetValue(name, out list))
                    {
                        msg[name] = list = new List<object>();
                    }
                    // Repeated numbers carry an element count after a single key, while strings
                    // and messages come one per key, so a field seen again appends to the same
                    // list.
                    int count = ProtoUtil.isSimpleType(type) ? (int)readVarint() : 1;
                    for (int i = 0; i < count; i++)
                    {
                        ((List<object>)list).Add(decodeProp(type, proto, root));
                    }
                }
                else
                {
                    msg[name] = decodeProp(type, proto, root);
                }
            }
            return msg;
        }

        private object decodeProp(string type, JsonObject proto, JsonObject root)
        {
            switch (type)
            {
                case "uInt32":
                case "uInt64":
                case "int32":
                    return (long)readVarint();
                case "sInt32":
                case "sInt64":
                    ulong n = readVarint();
                    // Zigzag: 3 gives 1 ^ -1 = -2, and 4 gives 2 ^ 0 = 2.
                    return (long)(n >> 1) ^ -(long)(n & 1);
                case "float":
                    offset += 4;
                    return (double)BitConverter.ToSingle(buffer, offset - 4);
                case "double":
                    offset += 8;
                    return BitConverter.ToDouble(buffer, offset - 8);
                case "string":
                    int length = (int)readVarint();
                    offset += length;
                    return Encoding.UTF8.GetString(buffer, offset - length, length);
                default:
                    // Any other type name is a nested message, and its length prefix sets where
                    // this inner decodeMsg stops.
                    int end = offset + (int)readVarint();
                    return decodeMsg(new JsonObject(), ProtoUtil.message(type, proto, root), root, end);
            }
        }

        /// <summary>
        /// Base-128 varint, low group first: 0xAC 0x02 gives 44 | 2 &lt;&lt; 7 = 300.
        /// </summary>
        private ulong readVarint()
        {
            ulong value = 0;
            int shift = 0;
            byte b;
            do
            {
                b = buffer[offset++];
                value |= (ulong)(b & 0x7f) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            return value;
        }
    }
}
