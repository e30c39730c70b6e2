// The IxroLio.GammaExposure.Resources proxy classes the charts call (no file of the part holds them): each member does
// what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using elbeRen;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.GammaExposure.Classes;

namespace IxroLio.GammaExposure.Resources
{
    /// <summary>Text proxies of the strikes view; the decoder's string table is not in the source, so it gives no text.</summary>
    internal static partial class CtlStrikes
    {
        internal static string DecodeString(int id, object context, int key) { return string.Empty; }

        internal static bool IsEmptyOrMissingFile<T0>(T0 value, int key1, int key2) where T0 : class { return string.IsNullOrEmpty(value as string); }

        internal static object GetTradingClass(OptionChainTradingClassExpirySelection selection, char key1, int key2) { return selection.TradingClass; }

        internal static Underlying GetUserDefinedUnderlying<T0>(T0 strategy, char key1, int key2) where T0 : StrategyContext { return strategy.UserDefinedMainUnderlying; }

        // resource texts: the resource table is not in the source
        internal static string GetResourceText01() { return string.Empty; }
        internal static string GetResourceText05() { return string.Empty; }
        internal static string GetResourceText08() { return string.Empty; }
        internal static string GetResourceText09() { return string.Empty; }
    }

    internal static partial class CtlTradingClassExpiry
    {
        internal static bool IsDateComparison(DateTime first, DateTime second, char key1, int key2) { return first == second; }

        internal static double GetOptionCalcValue(OptionCalc calc, int key1, int key2) { return calc.UnderlyingPrice; }

        internal static double ApplyMathOperation(double value, int key1, int key2) { return Math.Abs(value); }

        // Key-switched, as its callers show (selector (key1 ^ key2) - 118): 0 the slider's minimum, 1 its maximum.
        internal static double GetRangeSliderValue<T0>(T0 slider, int key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider { return ((key1 ^ key2) - 118) == 1 ? slider.Maximum : slider.Minimum; }

        internal static SeriesCollection GetChartSeries<T0>(T0 chart, char key1, int key2) where T0 : Chart { return chart.Series; }

        internal static void SetDataPointColor<T0>(T0 point, Color color, int key1, int key2) where T0 : DataPointCustomProperties { point.Color = color; }

        internal static void SetTitleForeColor<T0>(T0 title, Color color, int key1, int key2) where T0 : Title { title.ForeColor = color; }

        // a resource text: the resource table is not in the source
        internal static string GetResourceString() { return string.Empty; }
    }

    internal static partial class CtlViewGammaExposure
    {
        internal static TitleCollection GetTitles<T0>(T0 chart, int key1, int key2) where T0 : Chart { return chart.Titles; }

        /// <summary>The value in millions with the given decimals, as the charts' titles show it (2.5e6 -> "2.50M").</summary>
        internal static string FormatScaled(double value, int decimals, int key1, int key2) { return (value / 1000000.0).ToString("F" + decimals) + "M"; }

        // a resource text: the resource table is not in the source
        internal static string ActiveDateTime => string.Empty;

        /// <summary>State of the gamma exposure calculator's worker thread.</summary>
        internal sealed class WorkerState
        {
            internal ManualResetEvent StopSignal;
            internal ThreadSafeBool RunningFlag;
            internal OptionChainTradingClassExpirySelection Selection;
            internal Thread WorkerThread;
            internal EventHandler Handler;
            internal ConcurrentDictionary<double, GammaExposureData> DataByPrice;
            internal ConcurrentDictionary<OptionChainTradingClassExpirySelection, GammaExposureData> DataBySelection;
        }
    }
}
