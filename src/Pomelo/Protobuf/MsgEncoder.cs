/*
 * Writes a JsonObject as pomelo-protobuf bytes using the route's proto, in the form MsgDecoder
 * reads. encode starts encodeMsg on a fresh stream. encodeMsg walks the message's entries in the
 * order the message enumerates them, writes each field's key and passes the value to encodeProp.
 * encodeProp encodes nested messages into a separate stream so their length can go ahead of them.
 * ProtoUtil holds the type tests, wire types and nested-type lookup that both classes use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SimpleJson;

namespace Pomelo.Protobuf
{
    /// <summary>
    /// pomelo-protobuf encoder. A route's proto maps each field name to {"option", "type", "tag"}; nested
    /// message types sit under "__messages". Each field is written as key (tag &lt;&lt; 3 | wire type) and
    /// value; repeated numbers as one key, the element count, then the values.
    /// </summary>
    public class MsgEncoder
    {
        private JsonObject protos;

        public MsgEncoder(JsonObject protos)
        {
            this.protos = protos ?? new JsonObject();
        }

        public byte[] encode(string route, JsonObject msg)
        {
            object proto;
            // A null message or an unknown route gives null rather than an empty array.
            if (msg == null || !protos.TryGetValue(route, out proto))
            {
                return null;
            }
            MemoryStream stream = new MemoryStream();
            encodeMsg(stream, msg, (JsonObject)proto, (JsonObject)proto);
            return stream.ToArray();
        }

        private void encodeMsg(MemoryStream stream, JsonObject msg, JsonObject proto, JsonObject root)
        {
            foreach (KeyValuePair<string, object> pair in msg)
            {
                object value;
                // Null values, names the proto lacks and a "__messages" entry are skipped
                // silently, whereas the decoder throws on a tag it cannot find.
                if (pair.Value == null || !proto.TryGetValue(pair.Key, out value) || pair.Key == "__messages")
                {
                    continue;
                }
                JsonObject field = (JsonObject)value;
                string type = (string)field["type"];
                uint tag = Convert.ToUInt32(field["tag"]);
                if ((string)field["option"] == "repeated")
                {
                    List<object> list = (List<object>)pair.Value;
                    if (list.Count == 0)
                    {
                        // An empty list writes nothing, so the decoded message has no entry for it
                        // rather than an empty list.
                        continue;
                    }
                    if (ProtoUtil.isSimpleType(type))
                    {
                        // For a uInt32 field with tag 3 holding [1, 300]: key 24 (3 << 3 | 0),
                        // count 2, then 0x01 and 0xAC 0x02.
                        writeVarint(stream, tag << 3 | ProtoUtil.wireType(type));
                        writeVarint(stream, (ulong)list.Count);
                        foreach (object item in list)
                        {
                            encodeProp(stream, item, type, proto, root);
                        }
                    }
                    else
                    {
                        // Strings and messages repeat the key before every element and write no
                        // count.
                        foreach (object item in list)
                        {
                            writeVarint(stream, tag << 3 | ProtoUtil.wireType(type));
                            encodeProp(stream, item, type, proto, root);
                        }
                    }
                }
                else
                {
                    writeVarint(stream, tag << 3 | ProtoUtil.wireType(type));
                    encodeProp(stream, pair.Value, type, proto, root);
                }
            }
        }

        private void encodeProp(MemoryStream stream, object value, string type, JsonObject proto, JsonObject root)
        {
            switch (type)
            {
                case "uInt32":
                case "uInt64":
                case "int32":
                    // A negative value is cast to ulong and so takes ten bytes: -1 becomes 2^64 -
                    // 1, which the decoder's cast to long turns back into -1.
                    writeVarint(stream, (ulong)Convert.ToInt64(value));
                    break;
                case "sInt32":
                case "sInt64":
                    long n = Convert.ToInt64(value);
                    // Zigzag: -2 gives -4 ^ -1 = 3, and 2 gives 4 ^ 0 = 4, matching the decoder.
                    writeVarint(stream, (ulong)((n << 1) ^ (n >> 63)));
                    break;
                case "float":
                    stream.Write(BitConverter.GetBytes(Convert.ToSingle(value)), 0, 4);
                    break;
                case "double":
                    stream.Write(BitConverter.GetBytes(Convert.ToDouble(value)), 0, 8);
                    break;
                case "string":
                    byte[] bytes = Encoding.UTF8.GetBytes((string)value);
                    writeVarint(stream, (ulong)bytes.Length);
                    stream.Write(bytes, 0, bytes.Length);
                    break;
                // Any type not listed above, such as "bool", is treated as the name of a nested
                // message type.
                default:
                    // The inner message goes to its own stream first so that its byte length can
                    // be written before it.
                    MemoryStream inner = new MemoryStream();
                    encodeMsg(inner, (JsonObject)value, ProtoUtil.message(type, proto, root), root);
                    writeVarint(stream, (ulong)inner.Length);
                    inner.WriteTo(stream);
                    break;
            }
        }

        private static void writeVarint(MemoryStream stream, ulong value)
        {
            // This is a do-while, so zero still writes one 0x00 byte; 300 writes 0xAC (44 with the
            // continue bit) and then 0x02.
            do
            {
                byte b = (byte)(value & 0x7f);
                value >>= 7;
                stream.WriteByte(value > 0 ? (byte)(b | 0x80) : b);
            } while (value > 0);
        }
    }

    internal static class ProtoUtil
    {
        /// <summary>
        /// Exactly these types get one key plus a count when repeated; strings do not.
        /// </summary>
        public static bool isSimpleType(string type)
        {
            return type == "uInt32" || type == "sInt32" || type == "int32" || type == "uInt64" || type == "sInt64"
                || type == "float" || type == "double";
        }

        public static uint wireType(string type)
        {
            // Protobuf wire types: 0 is varint, 1 is fixed 64-bit, 5 is fixed 32-bit, and 2 is
            // length-prefixed for strings and messages.
            switch (type)
            {
                case "uInt32":
                case "sInt32":
                case "int32":
                case "uInt64":
                case "sInt64":
                    return 0;
                case "double":
                    return 1;
                case "float":
                    return 5;
                default:
                    return 2;
            }
        }

        // A message type is looked up in the enclosing proto's "__messages", then in the route's.
        public static JsonObject message(string type, JsonObject proto, JsonObject root)
        {
            // Only the current message's proto and the route's root are searched, so a type
            // declared at an in-between nesting level is not found from deeper inside it.
            foreach (JsonObject scope in new[] { proto, root })
            {
                object messages, found;
                if (scope.TryGetValue("__messages", out messages) && ((JsonObject)messages).TryGetValue(type, out found))
                {
                    return (JsonObject)found;
                }
            }
            throw new Exception("unknown message type: " + type);
        }
    }
}
