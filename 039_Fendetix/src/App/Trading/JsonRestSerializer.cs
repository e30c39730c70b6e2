/*
 * Adapts a Newtonsoft JsonSerializer to RestSharp's serializer and deserializer interfaces, so one
 * object turns request objects into JSON text and response content back into typed objects. The
 * serializer sits in a shared context object next to the root name, so Create or the constructor
 * must supply it before Serialize or Deserialize run. Payload and accept values are only stored
 * and handed back.
 */
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using System.IO;
namespace App.Trading
{
    internal sealed class JsonRestSerializer : ISerializer, IDeserializer
    {
        private string payload;

        private string accept;

        /// <summary>
        /// Holds the JSON serializer and the root name label; it is created inline so the
        /// constructor can assign into it.
        /// </summary>
        private OrderAmountRequest.SerializationContext context = new OrderAmountRequest.SerializationContext();

        public string GetPayload()
        {
            return payload;
        }

        public void SetPayload(string value)
        {
            payload = value;
        }

        public string GetAccept()
        {
            return accept;
        }

        public void SetAccept(string value)
        {
            accept = value;
        }

        public string GetRootName()
        {
            return context.Label;
        }

        public void SetRootName(string value)
        {
            context.Label = value;
        }

        /// <summary>
        /// Null-valued properties are left out of the output, so an object whose properties are all
        /// null serializes to {}.
        /// </summary>
        public static JsonRestSerializer Create()
        {
            JsonSerializer jsonSerializer = new JsonSerializer();
            jsonSerializer.NullValueHandling = NullValueHandling.Ignore;
            return new JsonRestSerializer(jsonSerializer);
        }

        public JsonRestSerializer(JsonSerializer serializer)
        {
            context.Serializer = serializer;
        }

        public T Deserialize<T>(IRestResponse response)
        {
            // Reads the whole response body as text; both readers are disposed before the result
            // is returned.
            using (StringReader stringReader = new StringReader(response.Content))
            {
                using (JsonReader reader = new JsonTextReader(stringReader))
                {
                    return context.Serializer.Deserialize<T>(reader);
                }
            }
        }

        public string ContentType
        {
            get
            {
                return ControlHelper.DecodeString(2, 8, null, 706866164);
            }
            // Assignments have no effect; reads always go through the getter's computed value.
            set
            {
            }
        }

        public string Serialize(object obj)
        {
            string result;
            using (StringWriter stringWriter = new StringWriter())
            {
                using (JsonTextWriter jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    context.Serializer.Serialize(jsonTextWriter, obj);
                    // Taken once Serialize has written the whole object, while the writers are
                    // still open.
                    result = stringWriter.ToString();
                }
            }
            return result;
        }
    }
}
