/*
 * Adapts a Newtonsoft JsonSerializer to RestSharp's ISerializer and IDeserializer, turning request
 * objects into JSON text and response content into typed objects. Settings and the serializer live
 * in one shared state object.
 */
using RestSharp;
using Newtonsoft.Json;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using System.IO;

namespace App.Instruments
{
    internal sealed class NewtonsoftJsonAdapter : ISerializer, IDeserializer
    {
        /// <summary>
        /// Holds the serializer plus the DateFormat, Culture and ErrorPath values, which the
        /// properties below only forward.
        /// </summary>
        private Fendetix.Resources.beeBook.SerializerState state = new Fendetix.Resources.beeBook.SerializerState();
        public NewtonsoftJsonAdapter(JsonSerializer serializer) => state.Serializer = serializer;
        public string DateFormat
        {
            get => state.DateFormat;
            set => state.DateFormat = value;
        }
        public string Culture
        {
            get => state.Culture;
            set => state.Culture = value;
        }
        public string ErrorPath
        {
            get => state.ErrorPath;
            set => state.ErrorPath = value;
        }
        public static NewtonsoftJsonAdapter CreateDefault()
        {
            var serializer = new JsonSerializer();
            // The new serializer is passed to ControlStyler together with NullValueHandling.Ignore
            // before being wrapped.
            ControlStyler.SetNullValueHandling(serializer, Newtonsoft.Json.NullValueHandling.Ignore, '˧', 674);
            return new NewtonsoftJsonAdapter(serializer);
        }
        public T Deserialize<T>(IRestResponse response)
        {
            T result;
            // The whole response Content is read as text, and both readers are disposed once
            // deserialization finishes.
            using (var stringReader = new StringReader(response.Content))
            using (var jsonReader = new Newtonsoft.Json.JsonTextReader(stringReader) as JsonTextReader)
                result = this.state.Serializer.Deserialize<T>(jsonReader);
            return result;
        }
        /// <summary>
        /// The setter discards assignments, so the value always comes from the GetString lookup.
        /// </summary>
        public string ContentType { get => HandlerContainer.Identifiers.GetString(3, 554746835, null, '\u0095'); set { } }
        public string Serialize(object obj)
        {
            string json;
            using (var stringWriter = new StringWriter())
            using (var jsonWriter =
                new Newtonsoft.Json.JsonTextWriter(stringWriter) as JsonTextWriter)
            {
                state.Serializer.Serialize(jsonWriter, obj);
                // Read inside the using block, after Serialize returns and before the writers are
                // disposed.
                json = stringWriter.ToString();
            }
            return json;
        }
    }
}
