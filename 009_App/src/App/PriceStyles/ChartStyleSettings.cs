/*
 * Saves and restores a chart line's style (visibility, color, line style, width and font) as a
 * signed binary block, and also holds small generic helpers that each forward to one property,
 * method or call on a chart, UI or trading object. Save serializes the fields into a private
 * memory buffer and passes it, with the caller's writer, to calneVo.LoadSave.Write. Load fills a
 * buffer through frmSelectChartGroup.ReadStream and parses it back in the same field order. Of the
 * helpers, only the two switch-based setters use their key arguments.
 */
using System.IO;
using System.Windows.Forms;
using miraFen;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using StockChartDX;
using unvell.D2DLib;

namespace App.PriceStyles
{
    internal sealed class ChartStyleSettings
    {
        /// <summary>
        /// Written first by Save. Load returns null when the block's first Int32 differs, so
        /// changing this value makes earlier saved blocks unreadable.
        /// </summary>
        private const int Signature = 348882041;
        /// <summary>
        /// Written after the signature. Load reads this value and discards it, so it does not
        /// select a different layout.
        /// </summary>
        private const int Version = 1;

        public ChartFont ChartFont;
        public bool IsVisible;
        public D2DColor LineColor;
        public StockChartDX.LineStyle Style;
        public int Width;

        internal void Save(BinaryWriter writer)
        {
            // A null writer makes Save a no-op rather than an error.
            if (writer == null)
                return;

            // Fields are buffered first so the whole block can be handed over as one stream
            // together with the caller's writer.
            using (var stream = new MemoryStream())
            {
                using (var streamWriter = new BinaryWriter(stream))
                {
                    streamWriter.Write(Signature);
                    streamWriter.Write(Version);
                    streamWriter.Write(IsVisible);
                    // The color is stored as a single Int32 from GetColorValue. Load turns it back
                    // into a color with AlertLineEditor.GetColorFromInt.
                    streamWriter.Write(beeOptimizationDialogManager.GetColorValue(ref LineColor, 69, 39));
                    // The enum is stored as its Int32 value, and Load casts that value straight
                    // back.
                    streamWriter.Write((int)Style);
                    streamWriter.Write(Width);
                    ChartFontSerializationSupport.Write(streamWriter, ChartFont);
                    calneVo.LoadSave.Write(writer, stream);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong signature. Otherwise it builds a new instance
        /// from the fields in exactly the order Save wrote them, so the two methods must change
        /// together.
        /// </summary>
        internal static ChartStyleSettings Load(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (var stream = new MemoryStream())
            {
                frmSelectChartGroup.ReadStream(reader, stream, 'Ē', 'ũ');
                // Rewinds so that parsing starts at the first byte of the buffer, where the
                // signature sits.
                stream.Seek(0L, SeekOrigin.Begin);

                using (var streamReader = new BinaryReader(stream))
                {
                    if (streamReader.ReadInt32() != Signature)
                        return null;

                    // The version is read only to step past it.
                    streamReader.ReadInt32();
                    var settings = new ChartStyleSettings();
                    settings.IsVisible = streamReader.ReadBoolean();
                    settings.LineColor = AlertLineEditor.GetColorFromInt(streamReader.ReadInt32(), 100, 94);
                    settings.Style = (StockChartDX.LineStyle)streamReader.ReadInt32();
                    settings.Width = streamReader.ReadInt32();
                    settings.ChartFont = ChartFontSerializationSupport.ReadChartFont(streamReader);
                    return settings;
                }
            }
        }

        /// <summary>
        /// Each helper from here on takes its target first and forwards to a single member of it.
        /// </summary>
        internal static void SetAutoCheck<T0>(T0 button, bool value, int key1, short key2) where T0 : ButtonX
        {
            button.AutoCheckOnClick = value;
        }

        internal static void AddItems<T0, T1>(T0 comboBox, T1 item, int value, int key1, short key2) where T0 : ComboBoxEx where T1 : class
        {
            // The item is cast through object to string, so T1 must be a string at run time or the
            // cast throws InvalidCastException.
            beeUI.ComboItem.AddComboItem(comboBox, (string)(object)item, value);
        }

        internal static VolumeByPriceParameters.BarColoringEnum GetBarColoring<T0>(T0 parameters, int key1, short key2) where T0 : VolumeByPriceParameters
        {
            return parameters.BarColoring;
        }

        internal static void ApplyTpoSettings<T0>(T0 parameters, int value, short key1, char key2) where T0 : TPOParameters
        {
            // The target field is picked from the keys: if key1 XOR key2 is 81, TpoTimeFrame is
            // set; if it is 82, InitialBalance1Percent is set; any other result changes nothing.
            switch ((key1 ^ key2) - 81)
            {
                case 0:
                    parameters.TpoTimeFrame = value;
                    break;
                case 1:
                    parameters.InitialBalance1Percent = value;
                    break;
            }
        }

        internal static SubItemsCollection GetSubItems<T0>(T0 tabControl, int key1, int key2) where T0 : SuperTabControl
        {
            return tabControl.Tabs;
        }

        internal static void ApplyPointFigure<T0>(T0 parameters, int value, char key1, char key2) where T0 : PointAndFigureParameters
        {
            parameters.ATRPeriods = value;
        }

        internal static void ApplyStockChart<T0>(T0 chart, bool value, char key1, short key2) where T0 : StockChartControl
        {
            // The target property is picked from the keys: if key1 XOR key2 is 113,
            // HorizontalSeparators is set; if it is 114, DarvasBoxes is set; any other result
            // changes nothing.
            switch ((key1 ^ key2) - 113)
            {
                case 0:
                    chart.HorizontalSeparators = value;
                    break;
                case 1:
                    chart.DarvasBoxes = value;
                    break;
            }
        }

        internal static string GetScriptExitLong<T0>(T0 script, short key1, int key2) where T0 : beeScripts.StrategyScript
        {
            // The same cast through object means Script2_ExitLong must hold a string or null at
            // run time.
            return (string)(object)script.Script2_ExitLong;
        }

        internal static void CloseForm<T0>(T0 form, short key1, short key2) where T0 : Form
        {
            form.Close();
        }

        internal static DataFeed.OrderStatus GetOrderStatus<T0>(T0 order, char key1, char key2) where T0 : DataFeed.RealMarketOrder
        {
            return order.Status;
        }

        internal static bool IsGroupEmpty<T0>(T0 group, short key1, int key2) where T0 : calneVo.ChartGroup
        {
            return group.IsEmpty();
        }

        internal static double GetTotalNetProfit<T0>(T0 status, short key1, int key2) where T0 : PrinoTec.EasyScript.StrategyStatus
        {
            return status.TotalNetProfit;
        }

        internal static bool HasPriceStyleParameters(PriceStyleEnum style, char key1, char key2)
        {
            // Delegates to the PriceStyleEnum extension that reports whether the style has
            // parameters.
            return PriceStyleEnumExtensions.HasParameters(style);
        }

        internal static void SetTickInterval<T0>(T0 tickMark, double interval, short key1, char key2) where T0 : DevComponents.Instrumentation.GaugeTickMark
        {
            tickMark.Interval = interval;
        }
    }
}
