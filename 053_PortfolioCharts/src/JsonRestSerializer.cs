/*
 * Adapts one Newtonsoft JsonSerializer to RestSharp's serializer and deserializer interfaces, so
 * outgoing bodies and incoming responses share the same settings. Create builds an instance whose
 * serializer skips null values. Serialize renders an object to a JSON string, and Deserialize
 * parses the text content of a RestSharp response. The file also holds a nested class of fields
 * that refer to menu items, panels and other controls for a chart view.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using RestSharp;

namespace PortfolioCharts
{
    internal sealed partial class JsonRestSerializer : RestSharp.Serializers.ISerializer, RestSharp.Deserializers.IDeserializer
    {
        /// <summary>
        /// The one serializer that both directions use, so any setting on it affects both Serialize
        /// and Deserialize.
        /// </summary>
        private readonly JsonSerializer serializer;
        private string dateFormat;
        private string namespaceName;
        private string rootElement;

        /// <summary>
        /// The serializer is stored as given without a null check, so a null argument only fails at
        /// the first Serialize or Deserialize call.
        /// </summary>
        public JsonRestSerializer(JsonSerializer serializer)
        {
            this.serializer = serializer;
        }

        public string ContentType
        {
            get
            {
                // The content type is produced by this call on every read rather than from a
                // stored field.
                return TextBuilder.ႨႨ(5, 9L, 12, 1133357190);
            }
            set
            {
            }
        }

        /// <summary>
        /// DateFormat, Namespace and RootElement only store what RestSharp assigns; Serialize and
        /// Deserialize here do not consult them, so date formatting comes from the wrapped
        /// serializer's own settings.
        /// </summary>
        public string DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
            }
        }

        public string Namespace
        {
            get
            {
                return namespaceName;
            }
            set
            {
                namespaceName = value;
            }
        }

        public string RootElement
        {
            get
            {
                return rootElement;
            }
            set
            {
                rootElement = value;
            }
        }

        /// <summary>
        /// Writes the JSON into an in-memory StringWriter through a JsonTextWriter and returns the
        /// accumulated text.
        /// </summary>
        public string Serialize(object value)
        {
            using (StringWriter writer = new StringWriter())
            {
                using (JsonTextWriter jsonWriter = new JsonTextWriter(writer))
                {
                    serializer.Serialize(jsonWriter, value);
                    return writer.ToString();
                }
            }
        }

        /// <summary>
        /// Parses response.Content as JSON into T. A null Content makes the StringReader
        /// constructor throw ArgumentNullException before any parsing is attempted.
        /// </summary>
        public T Deserialize<T>(IRestResponse response)
        {
            using (StringReader reader = new StringReader(response.Content))
            {
                using (JsonTextReader jsonReader = new JsonTextReader(reader))
                {
                    return serializer.Deserialize<T>(jsonReader);
                }
            }
        }

        public static JsonRestSerializer Create()
        {
            JsonSerializer jsonSerializer = new JsonSerializer();
            // With Ignore, a property holding null is left out of the output, so an object whose
            // Name is null serializes as {} rather than {"Name":null}. When reading, JSON nulls do
            // not overwrite a member's existing value.
            jsonSerializer.NullValueHandling = NullValueHandling.Ignore;
            return new JsonRestSerializer(jsonSerializer);
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member such as Create is
        /// used, so the resolver is attached before any serialization happens.
        /// </summary>
        static JsonRestSerializer()
        {
            ChartPartControl.AttachResourceResolver();
        }

        /// <summary>
        /// Holds references to the controls of a chart view, including its context menu entries,
        /// separators, panels, logo and tooltip. The empty constructor leaves every field null
        /// until other code assigns it.
        /// </summary>
        internal sealed class ChartViewControls
        {
            internal List<SuspendedStrategyPair> Items;
            internal System.ComponentModel.IContainer ComponentContainer;
            internal System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
            internal System.Windows.Forms.ToolStripSeparator FirstSeparator;
            internal System.Windows.Forms.ToolStripSeparator SecondSeparator;
            internal System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
            internal System.Windows.Forms.ToolStripSeparator ThirdSeparator;
            internal System.Windows.Forms.ToolStripMenuItem PrintMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem SaveMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem OpenMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ZoomInMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ZoomOutMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ResetZoomMenuItem;
            internal System.Windows.Forms.ToolStripSeparator FourthSeparator;
            internal System.Windows.Forms.ToolStripSeparator FifthSeparator;
            internal System.Windows.Forms.ToolStripMenuItem FitMenuItem;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal System.Windows.Forms.ToolStripMenuItem ShowLegendMenuItem;
            internal System.Windows.Forms.ToolStripSeparator SixthSeparator;
            internal System.Windows.Forms.ToolStripMenuItem ShowGridMenuItem;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Panel ChartPanel;
            internal System.Windows.Forms.Panel LegendPanel;
            internal System.Windows.Forms.Panel AxisPanel;
            internal System.Windows.Forms.PictureBox LogoPictureBox;
            internal System.Windows.Forms.Panel FooterPanel;
            internal System.Windows.Forms.ToolStripMenuItem ExportImageMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem ExportDataMenuItem;
            internal System.Windows.Forms.ToolStripSeparator SeventhSeparator;
            internal System.Windows.Forms.ContextMenuStrip ContextMenu;
            internal System.Windows.Forms.ToolStripMenuItem RefreshMenuItem;
            internal System.Windows.Forms.ToolStripSeparator EighthSeparator;
            internal System.Windows.Forms.ToolStripMenuItem SettingsMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
            internal DevComponents.DotNetBar.SuperTooltip HelpTooltip;
            internal System.Windows.Forms.ToolStripMenuItem CloseMenuItem;
            internal ChartViewControls()
            {
            }
        }
    }
}
