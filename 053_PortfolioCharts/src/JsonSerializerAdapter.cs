/*
 * Adapts a Json.NET JsonSerializer to RestSharp's serializer and deserializer interfaces, so one
 * configured serializer handles both request bodies and response content. Serialize writes an
 * object to JSON text, and Deserialize reads a response's Content back into a type. Both
 * interfaces' RootElement and Namespace properties share the same two backing properties. A nested
 * class groups references to chart layout controls.
 */
using IxroLio.Portfolio.Import;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using System.IO;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;

namespace PortfolioCharts
{
    /// <summary>
    /// Default Serializer
    /// </summary>
    sealed class JsonSerializerAdapter : ISerializer, IDeserializer
    {
        /// <summary>
        /// Supplied once by the constructor and reused by every Serialize and Deserialize call, so
        /// its settings apply to both directions.
        /// </summary>
        private readonly JsonSerializer jsonSerializer;

        /// <summary>
        /// Default serializer, ignoring null values
        /// </summary>
        public static JsonSerializerAdapter CreateDefault
        {
            get
            {
                // Each read builds a new adapter and serializer; null members are left out of the
                // output, e.g. an object with A=1 and B=null becomes {"A":1}.
                return new JsonSerializerAdapter(new JsonSerializer()
                {
                    NullValueHandling = NullValueHandling.Ignore
                });
            }
        }

        /// <value><inheritdoc /></value>
        public string ContentType { get => AttributeReader.ႥႠ('\u000E', 4, typeof(GallalorImport.ႠႤႼ), 1188598184); set { } }

        /// <summary>
        /// Default serializer with overload for allowing custom Json.NET settings
        /// </summary>
        public JsonSerializerAdapter(JsonSerializer serializer)
        {
            // No null check here; a null serializer throws NullReferenceException at the first
            // Serialize or Deserialize.
            jsonSerializer = serializer;
        }

        /// <value><inheritdoc /></value>
        public string RootName { get; set; }
        /// <value><inheritdoc /></value>
        public string ExportPath { get; set; }
        /// <value><inheritdoc /></value>
        public string DateFormat { get; set; }

        /// <summary>
        /// Both interfaces forward RootElement to RootName, so a value set through ISerializer is
        /// also what IDeserializer reads.
        /// </summary>
        string ISerializer.RootElement { get => RootName; set => RootName = value; }
        /// <summary>
        /// Namespace is stored in ExportPath for both interfaces.
        /// </summary>
        string ISerializer.Namespace { get => ExportPath; set => ExportPath = value; }
        string IDeserializer.RootElement { get => RootName; set => RootName = value; }
        string IDeserializer.Namespace { get => ExportPath; set => ExportPath = value; }

        /// <inheritdoc/>
        public string Serialize(object obj)
        {
            using (var stringWriter = new StringWriter())
            {
                using (var jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    jsonSerializer.Serialize(jsonTextWriter, obj);
                    return stringWriter.ToString();
                }
            }
        }

        /// <inheritdoc/>
        public T Deserialize<T>(IRestResponse response)
        {
            // A null Content makes the StringReader constructor throw ArgumentNullException.
            using (var stringReader = new StringReader(response.Content))
            {
                using (var jsonTextReader = new JsonTextReader(stringReader))
                {
                    return jsonSerializer.Deserialize<T>(jsonTextReader);
                }
            }
        }

        /// <summary>
        /// Holds references to a table layout panel, four labels and six color picker buttons for
        /// one chart layout.
        /// </summary>
        internal sealed class LayoutControls
        {
            internal beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label UnitLabel;
            internal Label StatusLabel;
            internal ColorPickerButton LineColorPicker;
            internal ColorPickerButton FillColorPicker;
            internal ColorPickerButton GridColorPicker;
            internal ColorPickerButton TextColorPicker;
            internal ColorPickerButton AxisColorPicker;
            internal ColorPickerButton BorderColorPicker;
        }
    }
}
