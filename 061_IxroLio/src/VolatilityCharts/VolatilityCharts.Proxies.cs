// Proxy holders of the VolatilityCharts namespace that no file of the part holds (ColorPickerForm, SnapshotCache,
// StringTable): written from their callers (ImpliedVolatilityChart2 pieces, ctlProbabilityCone.Worker,
// SerializationExtensions). StringTable.LookupString and ColorPickerForm.GetDefaultColor read a table that is not
// in the source.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Strategies;

namespace VolatilityCharts
{
    internal static partial class ColorPickerForm
    {
        internal static Color GetDefaultColor(int key1, int key2) => Color.Empty;
        internal static Size GetClientSize<T0>(T0 control, int key1, int key2) where T0 : Control => control.ClientSize;
        internal static StrategySettings GetStrategySettings<T0>(T0 context, int key1, char key2) where T0 : StrategyContext => context.Settings;
        internal static double RoundOrCeil(double value, char key1, char key2) => Math.Round(value);
        internal static double TimeSpanToDays(ref TimeSpan span, char key1, char key2) => span.TotalDays;
        internal static double GetPixelPosition(Axis axis, double value, int key1, int key2) => axis.ValueToPixelPosition(value);
        internal static void WriteFlag(BinaryWriter writer, bool value, int key1, char key2) => writer.Write(value);
    }

    internal partial class SnapshotCache
    {
        internal static bool ComparisonState<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class => Equals(first, second);
        internal static CultureInfo GetCulture(char key1, int key2) => CultureInfo.InvariantCulture;
        internal static string GetTradingClass<T0>(T0 element, char key1, char key2) where T0 : OptionChainElement => element.TradingClass;
    }

    internal static partial class StringTable
    {
        internal static string LookupString(long index, int offset, int key, object context) => "";
        internal static void SetBackSecondaryColor<T0>(T0 chart, Color color, char key1, int key2) where T0 : Chart => chart.BackSecondaryColor = color;
        internal static void SetStripLineColors<T0>(T0 stripLine, Color color, char key1, int key2) where T0 : StripLine => stripLine.BorderColor = color;
    }
}
