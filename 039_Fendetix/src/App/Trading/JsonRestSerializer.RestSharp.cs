/*
 * Adapts a Newtonsoft.Json JsonSerializer to RestSharp's serializer and deserializer interfaces,
 * so request bodies are written and response content is read as JSON by the same serializer
 * instance. That serializer is held inside a JsonContext object, whose raw JSON string is also
 * exposed through the Body property.
 */
namespace App.Trading
{
    using System.IO;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using RestSharp;
    using RestSharp.Deserializers;
    using RestSharp.Serializers;

    using IDeserializer = RestSharp.Deserializers.IDeserializer;
    using ISerializer = RestSharp.Serializers.ISerializer;

    internal sealed class JsonRestSerializer: ISerializer, IDeserializer
    {
        private          string                   _RootElement;
        private          string                   _DateFormat;
        private readonly ProgressForm.JsonContext _serializer = new ProgressForm.JsonContext();

        public JsonRestSerializer(JsonSerializer serializer)
        {
            this._serializer.serializer = serializer;
        }

        public string ContentType {
            get { return "application/json"; }

            // The setter discards any value, so the content type stays application/json whatever
            // RestSharp assigns.
            set { }
        }

        public string Body       { get => this._serializer.rawJson; set => this._serializer.rawJson = value; }
        public string DateFormat { get => this._DateFormat; set => this._DateFormat = value; }

        public string RootElement { get => this._RootElement; set => this._RootElement = value; }

        public static JsonRestSerializer Create()
        {
            JsonSerializer serializer = new JsonSerializer();
            // Null-valued members are left out of the output, so an object whose only property
            // Name is null serializes as {} rather than {"Name":null}.
            serializer.NullValueHandling = NullValueHandling.Ignore;
            return new JsonRestSerializer(serializer);
        }

        public T Deserialize<T>(IRestResponse response)
        {
            using(TextReader reader = new StringReader(response.Content))
            using(JsonReader json   = new JsonTextReader(reader))
            {
                // Input comes straight from the response content string; the Body property is not
                // read here.
                return this._serializer.serializer.Deserialize<T>(json);
            }
        }

        public string Serialize(object obj)
        {
            using(var stringWriter = new StringWriter())
            using(var jsonTextWriter = new JsonTextWriter(stringWriter))
            {
                this._serializer.serializer.Serialize(jsonTextWriter, obj);
                // The text is taken inside the using block, before either writer is disposed.
                return stringWriter.ToString();
            }
        }
    }
}
