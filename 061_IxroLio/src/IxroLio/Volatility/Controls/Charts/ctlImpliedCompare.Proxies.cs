// What the implied-volatility comparison's pieces (ctlImpliedCompare*.cs) call and no file of the part holds: the load
// mode of RunCompareRefresh, and static proxies that do what their name and arguments say (the trailing char/int
// arguments are obfuscation and are ignored).
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlImpliedCompare
    {
        /// <summary>Which symbol's bars a refresh loads again: the first, the second or both.</summary>
        internal enum ChartMode
        {
            Primary,
            Secondary,
            Both
        }

        internal static double GetMinimum<TSlider>(TSlider slider, char key1, char key2) where TSlider : NRangeSlider => slider.Minimum;
    }

    public static partial class IVCompareDataSerializationSupport
    {
        internal static void ConfigureTimer<T0>(T0 timer, bool enabled, int key1, char key2) where T0 : System.Timers.Timer => timer.Enabled = enabled;
    }

    public partial class CtlRealTimeImpliedVolatility
    {
        internal static void AddElapsedHandler<T0>(T0 timer, System.Timers.ElapsedEventHandler handler, char key1, int key2) where T0 : System.Timers.Timer => timer.Elapsed += handler;
        internal static int GetInterval<T0>(T0 pair, int key1, char key2) where T0 : PeriodicityPair => pair.Interval;
    }
}

namespace IxroLio.Volatility.Controls
{
    public partial class VolatilityViewSettings
    {
        internal static double GetCursorPosition<T0>(T0 cursor, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor => cursor.Position;
    }

    public partial class ctlVolatility
    {
        internal static bool IntPtrNotEquals(IntPtr first, IntPtr second, int key1, int key2) => first != second;
    }
}

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView
    {
        internal static void AddMouseWheelHandler<T0>(T0 control, MouseEventHandler handler, int key1, char key2) where T0 : Control => control.MouseWheel += handler;
    }

    public partial class CtlSkewnessSimplifiedView
    {
        internal static System.Windows.Forms.DataVisualization.Charting.Cursor GetCursorX<T0>(T0 area, int key1, char key2) where T0 : ChartArea => area.CursorX;
        internal static void WaitTask(Task task, char key1, char key2) => task.Wait();
    }
}

namespace IxroLio.Volatility.Forms
{
    public partial class FrmTriggerLevels
    {
        // The call sites pin the key (key1 ^ key2): 98 hooks the handler that remembers the focused control and focuses the
        // chart (RefreshFocus, on entering), 99 the one that gives the focus back (ClearTrackingState, on leaving).
        internal static void AttachEventHandler<T0>(T0 control, EventHandler handler, int key1, char key2) where T0 : Control
        {
            if ((key1 ^ key2) == 98)
                control.MouseEnter += handler;
            else
                control.MouseLeave += handler;
        }

        internal static int CompareSymbols<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection => first.CompareForOrders(second);
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class CtlHistoricalImpliedComparison
    {
        internal static void SetTimerInterval<T0>(T0 timer, double interval, char key1, int key2) where T0 : System.Timers.Timer => timer.Interval = interval;
        internal static string GetLabelFormat<T0>(T0 labelStyle, char key1, char key2) where T0 : LabelStyle => labelStyle.Format;
    }

    internal partial class ctlImpliedVolatilityStandard
    {
        internal static object FindParentForm<T0>(T0 control, char key1, int key2) where T0 : Control => control.FindForm();
        internal static int GetWheelDelta<T0>(T0 e, int key1, int key2) where T0 : MouseEventArgs => e.Delta;
    }
}

namespace VolatilityCharts
{
    internal partial class SnapshotCache
    {
        internal static void SetBorderlineColor<T0>(T0 chart, Color color, int key1, char key2) where T0 : Chart => chart.BorderlineColor = color;
        internal static LegendCollection GetLegends<T0>(T0 chart, char key1, char key2) where T0 : Chart => chart.Legends;
        internal static void SetCursorPosition<T0>(T0 cursor, PointF position, bool roundToBoundary, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor => cursor.SetCursorPixelPosition(position, roundToBoundary);
        internal static int GetSeconds<T0>(T0 pair, char key1, int key2) where T0 : PeriodicityPair => pair.Seconds;
    }

    internal sealed partial class ImpliedVolatilityChart
    {
        // The call sites pin it as an inequality: each passes null second and, on true, goes on to compare the first
        // selection itself (CompareSymbols reads it), so true means a selection is there to compare. Both call sites
        // give key 78 (ctlImpliedCompare.cs:106 and :140); as ==, a null first selection would pass and CompareSymbols
        // would dereference it. The first commit writes the same proxy over != : 039 ControlHelper.Decoding.cs:123
        // AreSelectionsEqual, and 040 ObjectAccessors.cs:21 SymbolSelectionsMatch for its key 41 (== for its others).
        internal static bool AreSymbolSelectionsEqual<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection => first != second;
    }
}

// StringTable stands in the global namespace (VolatilityCharts.Proxies.cs).
internal static partial class StringTable
{
    internal static double GetSliderMaximum<T0>(T0 slider, int key1, int key2) where T0 : NRangeSlider => slider.Maximum;
    internal static IDataFeed GetDataFeed<T0>(T0 selection, int key1, int key2) where T0 : SymbolSelection => AvailableDataFeeds.GetBySymbolSelection(selection);
}
