// Proxy holders of the VolatilityCharts namespace that no file of the part holds (ColorPickerForm, SnapshotCache,
// and global StringTable): written from their callers (ImpliedVolatilityChart2 pieces, ctlProbabilityCone.Worker,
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
    internal sealed partial class ImpliedVolatilityChart
    {
        internal static void ApplyRedrawFlag<T0>(T0 control, bool value, char key1, int key2) where T0 : IxroLio.UI.AbstractPartControl => control.FullRedrawRequired = value;
    }

    internal static partial class UiPropertyHelpers
    {
        internal static void AddOpeningHandler<T0, T1>(T1 menu, T0 handler, int key1, int key2) where T0 : Delegate where T1 : ToolStripDropDown => menu.Opening += (System.ComponentModel.CancelEventHandler)(object)handler;
    }

    internal partial class ColorPickerForm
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
        internal static CultureInfo GetCulture(char key1 = default, int key2 = 0) => CultureInfo.InvariantCulture;
        internal static string GetTradingClass<T0>(T0 element, char key1, char key2) where T0 : OptionChainElement => element.TradingClass;
        internal static void CalculateSecurity(galdaLio.Security security, char key1, char key2) => security.Calculate();
        internal static Color GetPointColor<T0>(T0 point, int key1, int key2) where T0 : DataPointCustomProperties => point.Color;
    }
}

// StringTable stands in the global namespace: IxroLio.Volatility.Resources.CtlSkewness names it global::StringTable.
internal static partial class StringTable
{
    /// <summary>A value with the time it was taken (ChartSnapshot's mark: skewness level and its date).</summary>
    internal sealed class TimedValue
    {
        internal System.DateTime Timestamp;
        internal double Value;
    }

    /// <summary>Decoder key type (GetTextM of IxroLio.Volatility.Resources.CtlSkewness); its members are not in the source.</summary>
    internal sealed class FixedSizeBlock { }

    internal static string LookupString(long index, int offset, int key, object context) => "";
    internal static void SetBackSecondaryColor<T0>(T0 chart, Color color, char key1, int key2) where T0 : Chart => chart.BackSecondaryColor = color;
    internal static void SetStripLineColors<T0>(T0 stripLine, Color color, char key1, int key2) where T0 : StripLine => stripLine.BorderColor = color;
}
