/*
 * Adapts a Newtonsoft JsonSerializer to RestSharp's serializer and deserializer interfaces, so
 * request bodies are written as JSON and response bodies are read from JSON with one shared
 * configuration. Create builds a serializer that leaves out null-valued members. The constructor
 * instead accepts any serializer the caller has already configured. Header, payload and footer
 * strings are kept in fields and are only stored and returned by plain accessor methods.
 */
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using System.IO;

namespace PortfolioCharts
{
    internal sealed partial class JsonSerializerAdapter : ISerializer, IDeserializer
    {
        private string header;

        private JsonSerializer serializer;
        private string payload;
        private string footer;

        public JsonSerializerAdapter(JsonSerializer serializer)
        {
            this.serializer = serializer;
        }

        /// <summary>
        /// The getter always returns application/json, whatever was assigned, so every body this
        /// adapter produces is labelled as JSON.
        /// </summary>
        public string ContentType
        {
            get
            {
                return "application/json";
            }
            set
            {}
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string get_Payload()
        {
            return payload;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Payload(string value)
        {
            payload = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string get_Header()
        {
            return header;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Header(string value)
        {
            header = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string get_Footer()
        {
            return footer;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Footer(string value)
        {
            footer = value;
        }

        public string Serialize(object obj)
        {
            // The nested using blocks dispose the JSON writer and then the string writer, even
            // when serialization throws.
            using (StringWriter stringWriter = new StringWriter())
            {
                using (JsonTextWriter jsonWriter = new JsonTextWriter(stringWriter))
                {
                    serializer.Serialize(jsonWriter, obj);
                    return stringWriter.ToString();
                }
            }
        }

        public T Deserialize<T>(IRestResponse response)
        {
            // response.Content is the raw body text. A null Content makes the StringReader
            // constructor throw ArgumentNullException before any parsing starts.
            using (StringReader stringReader = new StringReader(response.Content))
            {
                using (JsonTextReader jsonReader = new JsonTextReader(stringReader))
                {
                    // The JSON is bound to T with whatever settings the wrapped serializer
                    // carries.
                    return serializer.Deserialize<T>(jsonReader);
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static JsonSerializerAdapter Create()
        {
            JsonSerializer jsonSerializer = new JsonSerializer();
            // Null-valued properties are left out of the output. For example, an object with Name
            // null and Id 5 serializes as {"Id":5}.
            jsonSerializer.NullValueHandling = NullValueHandling.Ignore;
            return new JsonSerializerAdapter(jsonSerializer);
        }
    }
}
