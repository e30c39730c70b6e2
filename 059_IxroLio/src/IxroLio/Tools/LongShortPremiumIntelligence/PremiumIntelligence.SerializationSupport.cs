/*
 * Writes and reads optional values on binary streams by putting a boolean null marker in front of
 * each payload: true means the value is null and nothing follows, false means the payload follows,
 * produced by the value type's own write method and consumed by its matching static reader. Each
 * Write method has a Read counterpart, and a stream only reads back correctly when the reads run
 * in the same order and with the same types as the writes. The same class also nests a holder
 * class of UI control fields and two structs of per-selection and chart-form state, which no
 * method here touches.
 */
using System;
using System.IO;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public static partial class SerializationSupport
    {
        /// <summary>
        /// A null writer returns before anything is written, so not even the marker reaches the
        /// stream; otherwise the marker goes first and the definition serializes itself only when
        /// present.
        /// </summary>
        internal static void WriteSymbolDefinition(this BinaryWriter writer, SymbolDefinition value, bool withOptionsChain = false)
        {
            if (writer is null) return;

            // ReadSymbolDefinition reads this boolean first and stops on true. For example, a null
            // value writes just one byte (BinaryWriter stores a bool as a single byte), and no
            // payload follows it.
            writer.Write(value == null);

            if (value == null)
            {
                return;
            }

            // withOptionsChain is only passed through to the definition's own serializer;
            // ReadSymbolDefinition takes no such flag.
            value.Serialize(writer, withOptionsChain);
        }

        /// <summary>
        /// Same marker-then-payload pattern for a whole list, whose body comes from WriteSymbols;
        /// it pairs with ReadSymbolDefinitionList.
        /// </summary>
        internal static void WriteSymbolDefinitionList(this BinaryWriter writer, SymbolDefinitionList value, bool withOptionsChain = false)
        {
            if (writer is null) return;

            writer.Write(value == null);

            if (value == null)
            {
                return;
            }

            value.WriteSymbols(writer, withOptionsChain);
        }

        /// <summary>
        /// Here the marker is !HasValue, so true still means absent. For example, 1.5 writes false
        /// followed by 8 bytes for the double (9 bytes in all), and null writes the single byte
        /// true.
        /// </summary>
        internal static void WriteNullableDouble(this BinaryWriter writer, double? value)
        {
            if (writer is null) return;

            writer.Write(!value.HasValue);

            if (!value.HasValue)
            {
                return;
            }

            writer.Write(value.Value);
        }

        /// <summary>
        /// Marker first, then PIEntry.WriteTo writes the body; it pairs with ReadPIEntry, which
        /// reads that body back through PIEntry.ReadEntry.
        /// </summary>
        internal static void WritePIEntry(this BinaryWriter writer, PIEntry value)
        {
            if (writer is null) return;

            writer.Write(value == null);

            if (value == null)
            {
                return;
            }

            value.WriteTo(writer);
        }

        /// <summary>
        /// Public entry point for a whole data object: the marker, then WriteBinary with the
        /// options-chain flag. ReadPremiumIntelligenceData is the counterpart.
        /// </summary>
        public static void Write(this BinaryWriter bw, PremiumIntelligenceData data, bool withOptionsChain = false)
        {
            if (bw is null) return;

            bw.Write(data == null);

            if (data == null)
            {
                return;
            }

            data.WriteBinary(bw, withOptionsChain);
        }

        /// <summary>
        /// A null reader returns null without consuming anything, which the caller cannot tell
        /// apart from a stored null. A true marker also returns null after reading only that one
        /// byte; a false marker hands the stream to Deserialize, which must consume exactly what
        /// Serialize wrote.
        /// </summary>
        internal static SymbolDefinition ReadSymbolDefinition(this BinaryReader reader)
        {
            if (reader is null) return null;

            if (reader.ReadBoolean())
            {
                return null;
            }
            return SymbolDefinition.Deserialize(reader);
        }

        /// <summary>
        /// Mirror of WriteSymbolDefinitionList: on a false marker, ReadSymbols builds the list from
        /// the following bytes.
        /// </summary>
        internal static SymbolDefinitionList ReadSymbolDefinitionList(this BinaryReader reader)
        {
            if (reader is null) return null;

            if (reader.ReadBoolean())
            {
                return null;
            }
            return SymbolDefinitionList.ReadSymbols(reader);
        }

        /// <summary>
        /// Mirror of WriteNullableDouble, returning null on a true marker and otherwise the stored
        /// value.
        /// </summary>
        internal static double? ReadNullableDouble(this BinaryReader reader)
        {
            if (reader is null) return null;

            if (reader.ReadBoolean())
            {
                return null;
            }
            // ReadDouble consumes the 8 bytes that BinaryWriter.Write(double) produced, which
            // leaves the stream positioned at the next value.
            return reader.ReadDouble();
        }

        /// <summary>
        /// Mirror of WritePIEntry; after a false marker, PIEntry.ReadEntry parses the body.
        /// </summary>
        internal static PIEntry ReadPIEntry(this BinaryReader reader)
        {
            if (reader is null) return null;

            if (reader.ReadBoolean())
            {
                return null;
            }
            return PIEntry.ReadEntry(reader);
        }

        /// <summary>
        /// Public counterpart of Write for PremiumIntelligenceData; on a false marker it delegates
        /// to ReadBinary.
        /// </summary>
        public static PremiumIntelligenceData ReadPremiumIntelligenceData(this BinaryReader br)
        {
            if (br is null) return null;

            if (br.ReadBoolean())
            {
                return null;
            }
            return PremiumIntelligenceData.ReadBinary(br);
        }

        /// <summary>
        /// Plain holder for references to one panel's controls and display settings. The
        /// constructor does nothing, so every field starts at its default (null, false, or an empty
        /// Point) until code outside this file assigns it.
        /// </summary>
        internal sealed class PremiumIntelligenceControls
        {
            /// <summary>
            /// Both flags start false, and nothing in this file sets them.
            /// </summary>
            internal bool isInitialized;
            internal bool isExpanded;
            internal System.Drawing.Point anchorPoint;
            internal galdaLio.Analysis.AnalysisPointData analysisPoint;
            internal System.Drawing.Font labelFont;
            internal galdaLio.Analysis.PayoffRange payoffRange;
            internal galdaLio.Analysis.AnalysisMeasureType measureType;
            internal galdaLio.Analysis.Chart3DTool chartTool;
            internal bool isChartVisible;
            internal System.ComponentModel.IContainer components;
            internal beeUI.beeTableLayoutPanel TopLayoutPanel;
            internal System.Windows.Forms.Label HeaderLabel1;
            internal System.Windows.Forms.Label HeaderLabel2;
            internal System.Windows.Forms.Label HeaderLabel3;
            internal System.Windows.Forms.Label HeaderLabel4;
            internal System.Windows.Forms.Label HeaderLabel5;
            internal System.Windows.Forms.Label HeaderLabel6;
            internal System.Windows.Forms.Label HeaderLabel7;
            internal System.Windows.Forms.Label HeaderLabel8;
            internal System.Windows.Forms.Label HeaderLabel9;
            internal System.Windows.Forms.Label StatusLabel1;
            internal System.Windows.Forms.Label StatusLabel2;
            internal System.Windows.Forms.Label StatusLabel3;
            internal System.Windows.Forms.Label StatusLabel4;
            internal System.Windows.Forms.Label StatusLabel5;
            internal System.Windows.Forms.Label StatusLabel6;
            internal System.Windows.Forms.Label StatusLabel7;
            internal System.Windows.Forms.Label StatusLabel8;
            internal System.Windows.Forms.Label StatusLabel9;
            internal DevComponents.DotNetBar.Controls.Line SeparatorLine;
            internal beeUI.beeTableLayoutPanel LeftLayoutPanel;
            internal beeUI.beeTableLayoutPanel RightLayoutPanel;
            internal System.Windows.Forms.Label ValueLabel1;
            internal System.Windows.Forms.Label ValueLabel2;
            internal System.Windows.Forms.Label ValueLabel3;
            internal System.Windows.Forms.Label ValueLabel4;
            internal System.Windows.Forms.Label ValueLabel5;
            internal System.Windows.Forms.Label ValueLabel6;
            internal System.Windows.Forms.Label ValueLabel7;
            internal System.Windows.Forms.Label ValueLabel8;
            internal System.Windows.Forms.Label ValueLabel9;
            internal System.Windows.Forms.Label ValueLabel10;
            internal System.Windows.Forms.Label ValueLabel11;
            internal System.Windows.Forms.Label ValueLabel12;
            internal System.Windows.Forms.PictureBox ValuePictureBox;
            internal System.Windows.Forms.Label ValueLabel13;
            internal System.Windows.Forms.Label ValueLabel14;
            internal System.Windows.Forms.Label ValueLabel15;
            internal System.Windows.Forms.Label ValueLabel16;
            internal System.Windows.Forms.Label ValueLabel17;
            internal System.Windows.Forms.Label FooterLabel1;
            internal System.Windows.Forms.Label FooterLabel2;
            internal System.Windows.Forms.Label FooterLabel3;
            internal DevComponents.DotNetBar.PanelEx MainPanel;
            internal DevComponents.DotNetBar.ExpandableSplitter MainSplitter;
            internal DevComponents.DotNetBar.Controls.GroupPanel MainGroupPanel;
            internal System.Windows.Forms.Label FooterLabel4;
            internal System.Windows.Forms.Label FooterLabel5;
            internal System.Windows.Forms.Label FooterLabel6;
            internal Nevron.Chart.WinForm.NChartControl ChartControl;

            internal PremiumIntelligenceControls()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields, so the struct has no fixed memory
        /// layout for unmanaged interop. As a struct it is copied on assignment, so changes made to
        /// a copy do not reach the original.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct PremiumIntelligenceState
        {
            internal DataFeed.SymbolSelection UnderlyingSelection;
            internal DataFeed.SymbolSelection CallSelection;
            internal string SymbolName;
            internal DataFeed.OptionSeries SelectedSeries;
            internal double Strike;
            internal double Volatility;
            internal double Bid;
            internal double Premium;
            internal PremiumIntelligenceSignal Signal;
            /// <summary>
            /// The bounds are nullable so that a missing bound stays distinct from a bound of zero.
            /// </summary>
            internal double? LowerBound;
            internal double? UpperBound;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal partial struct ChartFormState
        {
            /// <summary>
            /// CancellationTokenSource is a reference type, so every copy of this struct shares the
            /// same source, and cancelling through one copy cancels for all of them.
            /// </summary>
            internal System.Threading.CancellationTokenSource CancelSource;
            /// <summary>
            /// Row and column counts, like the numeric fields below, start at zero in a default
            /// instance.
            /// </summary>
            internal int RowCount;
            internal int ColumnCount;
            internal System.Drawing.Color PrimaryColor;
            internal System.Drawing.Color SecondaryColor;
            internal double MinimumValue;
            internal double MaximumValue;
            internal double StepSize;
            /// <summary>
            /// The callback is null in a default instance until something assigns it.
            /// </summary>
            internal Action<int, int> ProgressCallback;
            internal DevComponents.DotNetBar.SuperTabControl MainTabs;
            internal beeUI.beeTableLayoutPanel SummaryLayout;
            internal System.Windows.Forms.Label SummaryLabel1;
            internal System.Windows.Forms.Label SummaryLabel2;
            internal DevComponents.DotNetBar.SuperTabControlPanel FirstTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem FirstTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem SecondTab;
            internal beeUI.beeTableLayoutPanel SecondLayout;
            internal System.Windows.Forms.Label SecondLabel1;
            internal System.Windows.Forms.Label SecondLabel2;
            internal System.Windows.Forms.Label GridLabel1;
            internal System.Windows.Forms.Label GridLabel2;
            internal System.Windows.Forms.Label GridLabel3;
            internal System.Windows.Forms.Label GridLabel4;
            internal System.Windows.Forms.Label GridLabel5;
            internal System.Windows.Forms.DataVisualization.Charting.Chart ResultChart;
            internal beeUI.beeSuperGrid ResultGrid;
            internal System.Windows.Forms.PictureBox ResultPictureBox;
            internal System.Windows.Forms.Label ResultLabel1;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ResultComboBox;
            internal System.Windows.Forms.Label InputLabel1;
            internal System.Windows.Forms.Label InputLabel2;
            internal System.Windows.Forms.Label InputLabel3;
            internal System.Windows.Forms.Label InputLabel4;
            internal System.Windows.Forms.Label InputLabel5;
            internal DevComponents.DotNetBar.PanelEx InputPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel InputGroup1;
            internal DevComponents.DotNetBar.Controls.GroupPanel InputGroup2;
            internal DevComponents.DotNetBar.PanelEx InputPanel2;
            internal DevComponents.DotNetBar.PanelEx InputPanel3;
            internal DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;
            internal System.Windows.Forms.Label ProgressLabel1;
            internal System.Windows.Forms.Label ProgressLabel2;
            internal System.Windows.Forms.Label ProgressLabel3;
            internal System.Windows.Forms.Label ProgressLabel4;
            internal System.Windows.Forms.Label ProgressLabel5;
            internal System.Windows.Forms.Label ProgressLabel6;
            internal System.Windows.Forms.Label ProgressLabel7;
            /// <summary>
            /// A Windows Forms Timer raises Tick on the UI thread, so its handlers can update these
            /// labels and the progress bar directly.
            /// </summary>
            internal System.Windows.Forms.Timer ProgressTimer;
            internal System.Windows.Forms.Label ProgressLabel8;
            internal System.Windows.Forms.Label InputLabel6;
            internal beeUI.beeDoubleInput StrikeInput;
            internal DevComponents.Editors.IntegerInput StrikeCountInput;
            internal beeUI.beeDoubleInput VolatilityInput;
            internal DevComponents.Editors.IntegerInput VolatilityCountInput;
        }
    }
}
