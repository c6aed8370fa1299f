/*
 * Pairs a route-based message encoder and decoder, each built from its own proto definition
 * object, so callers convert between JSON and bytes by route.
 */
using SimpleJson;

namespace Pomelo.Protobuf
{
    public class Protobuf
    {
        private MsgDecoder decoder;
        private MsgEncoder encoder;

        public Protobuf(JsonObject encodeProtos, JsonObject decodeProtos)
        {
            encoder = new MsgEncoder(encodeProtos);
            decoder = new MsgDecoder(decodeProtos);
        }

        public byte[] encode(string route, JsonObject msg)
        {
            return encoder.encode(route, msg);
        }

        public JsonObject decode(string route, byte[] buffer)
        {
            return decoder.decode(route, buffer);
        }
    }
}
