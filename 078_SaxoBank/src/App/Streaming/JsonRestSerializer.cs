/*
 * Adapts a Newtonsoft JsonSerializer to RestSharp's ISerializer and IDeserializer interfaces, so
 * request bodies are written and response bodies are read by one shared serializer instance.
 * Create builds that instance so that null-valued properties are left out of the output. Serialize
 * turns an object into a JSON string, and Deserialize parses a response's Content into the type
 * the caller asks for.
 */
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DataFeed;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using WebSocketSharp;

namespace App.Streaming
{
    internal sealed partial class JsonRestSerializer : ISerializer, IDeserializer
    {
        /// <summary>
        /// Serialize and Deserialize both use this instance, so any settings applied to it before
        /// construction affect both directions.
        /// </summary>
        private readonly JsonSerializer serializer;

        private string _dateFormat;

        private string _rootElement;

        private string _namespace;

        public JsonRestSerializer(JsonSerializer serializer)
        {
            this.serializer = serializer;
        }

        public string ContentType
        {
            get
            {
                // The value comes from AccountSelector.DecodeString with fixed arguments. The
                // empty setter discards any assignment, so RestSharp cannot override it.
                return AccountSelector.DecodeString(8, 15, 985544065, 8);
            }
            set { }
        }

        /// <summary>
        ///     Unused for JSON Serialization
        /// </summary>
        public string DateFormat {
            get {
                return this._dateFormat;
            }
            set {
                this._dateFormat = value;
            }
        }

        /// <summary>
        ///     Unused for JSON Serialization
        /// </summary>
        public string RootElement {
            get {
                return this._rootElement;
            }
            set {
                this._rootElement = value;
            }
        }

        /// <summary>
        ///     Unused for JSON Serialization
        /// </summary>
        public string Namespace {
            get {
                return this._namespace;
            }
            set {
                this._namespace = value;
            }
        }

        public string Serialize(object obj)
        {
            string strInfo;
            using(var stringWriter = new StringWriter())
            {
                using(var jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    serializer.Serialize(jsonTextWriter, obj);
                    strInfo = stringWriter.ToString();
                }
            }
            return strInfo;
        }

        public T Deserialize<T>(IRestResponse response)
        {
            // The whole Content string is parsed in one pass. The caller chooses T, and members
            // missing from the JSON keep their default values.
            using(var stringReader = new StringReader(response.Content))
            {
                using(var jsonReader = new JsonTextReader(stringReader))
                {
                    return serializer.Deserialize<T>(jsonReader);
                }
            }
        }

        public static JsonRestSerializer Create()
        {
            var settings = new JsonSerializer();
            // Null members are omitted when serializing. For example, an object whose Name is null
            // is written without a Name key.
            settings.NullValueHandling = NullValueHandling.Ignore;
            return new JsonRestSerializer(settings);
        }
    }
}
