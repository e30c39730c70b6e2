// Small helpers the chart classes call by these names; no file held them.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
    internal static class MathHelpers
    {
        internal static double Abs(double value, int key, int salt) => Math.Abs(value);
        internal static double AbsValue(double value, int key, int salt) => Math.Abs(value);
        internal static float AbsoluteValue(float value, int key, int salt) => Math.Abs(value);
        internal static double AbsoluteValue(double value, int key, int salt) => Math.Abs(value);
        internal static double Ⴄ(double value, int key, int salt) => Math.Abs(value);
        /// <summary>The semilog price axis works on the decimal logarithm of the price.</summary>
        // key ^ salt picks the operation, as in DoubleHelper.Evaluate: 27 the decimal logarithm, otherwise the absolute value.
        internal static double Transform(double value, int key, int salt) => (key ^ salt) == 27 ? Math.Log10(value) : Math.Abs(value);
        internal static double RoundToTick(double value, int key, int salt) => Math.Round(value);
        internal static void OffsetRect(ref D2DRect rect, float dx, float dy, char key, int salt) { rect.left += dx; rect.right += dx; rect.top += dy; rect.bottom += dy; }
        internal static void EndRendering(D2DGraphics g, int key, char salt) => g.EndRender();
        internal static bool ReadFlag<T0>(T0 reader, int key, int salt) where T0 : BinaryReader => reader.ReadBoolean();
        internal static bool ReadBoolean(BinaryReader reader, int key, int salt) => reader.ReadBoolean();
        internal static bool ReadBooleanFrom(BinaryReader reader, int key, int salt) => reader.ReadBoolean();

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }

    // The footprint price style's renderer (StockChartControl.PriceStyle); its drawing members are in MathHelpers2.cs.
    internal sealed partial class MathHelpers2 : SeriesIndicator
    {
        internal static float Min(float first, float second, char key, int salt) => Math.Min(first, second);
        internal static float MinOf(float first, float second, char key, int salt) => Math.Min(first, second);
        internal static float ResolveMinimum(float first, float second, char key, int salt) => Math.Min(first, second);
        internal static float Ⴃ(float first, float second, char key, int salt) => Math.Min(first, second);
        internal static float SelectMaximum(float first, float second, char key, int salt) => Math.Max(first, second);
        internal static float AdjustLength(float first, float second, char key, int salt) => Math.Max(first, second);
    }

    internal static class DoubleHelper
    {
        internal static double Abs(double value, int key, int salt) => Math.Abs(value);
        // key ^ salt picks the operation: 27 the decimal logarithm, otherwise the absolute value.
        internal static double Evaluate(double value, int key, int salt) => (key ^ salt) == 27 ? Math.Log10(value) : Math.Abs(value);
        internal static double Magnitude(double value, int key, int salt) => Math.Abs(value);
    }

    // The candle-volume price style's renderer (StockChartControl.PriceStyle); its drawing members are in AreaSeriesRenderer2.cs.
    internal sealed partial class AreaSeriesRenderer2 : SeriesIndicator
    {
        internal static Calendar GetCalendar<T0>(T0 culture, char key, int salt) where T0 : CultureInfo => culture.Calendar;
        internal static double GetDepthPrice(MarketDepthItem item, int key, int salt) => item.Price;
        internal static Cursor GetResizeCursor(char key, int salt) => Cursors.SizeWE;
        internal static D2DColor InvertColor(ref D2DColor color, char key, char salt) => new D2DColor(color.a, 1f - color.r, 1f - color.g, 1f - color.b);
        internal static bool ReadFlag(ref bool location, int key, int salt) => Volatile.Read(ref location);
        internal static IDataFeed GetDataFeed<T0>(T0 symbol, int key, char salt) where T0 : SymbolSelection => AvailableDataFeeds.GetBySymbolSelection(symbol);
    }

    internal static class VolumeOverlayExtensions
    {
        internal static void InvalidateControl<T0>(T0 control, char key, char salt) where T0 : D2DControl => control.Invalidate();
        internal static double ReadBidPrice<T0>(T0 tick, int key, char salt) where T0 : Tick => tick.BidPrice;
        // Every VolumeOverlay member in declaration order, as SupportResistanceZonesLengthExtensions.GetAvailableItems does.
        internal static System.Collections.Generic.IEnumerable<StockChartDX.VolumeOverlay> GetAvailableItems() => System.Linq.Enumerable.Cast<StockChartDX.VolumeOverlay>(Enum.GetValues(typeof(StockChartDX.VolumeOverlay)));
    }

    // The heatmap price style's renderer (StockChartControl.PriceStyle); its drawing members are in DomHeatmapIndicator.cs.
    internal sealed partial class DomHeatmapIndicator : SeriesIndicator
    {
        internal static bool IsInvalidSize(ref D2DSize size, int key, char salt) => float.IsNaN(size.width) || float.IsNaN(size.height);
    }

    internal sealed partial class TrendLineTool
    {
        internal static void DisposeQuietly<T0>(T0 item, char key, int salt) => GC.SuppressFinalize(item);
        internal static void WriteFlag(ref bool location, bool value, int key, int salt) => Volatile.Write(ref location, value);
    }

    internal sealed partial class FibonacciRetracementTool
    {
        internal static Thread GetCurrentThread(char key, int salt) => Thread.CurrentThread;
    }

    internal static class GuiUtils
    {
        internal static Form MainForm => Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;

        internal static void ShowWarningMessageBox(IWin32Window owner, string text)
            => MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
}
