using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers its settings (.3) and periodicity menu (.5) call and no
    // file holds: a menu item's check and tag, a periodicity's length in seconds (the menu matches entries by it), and
    // the chart's background colour, the bottom one of the settings' background pair (GetHedgeBackgroundColor reads the
    // top). The trailing keys are obfuscation.
    internal static partial class ControlExtensions
    {
        internal static void SetChecked<T0>(T0 item, bool value, char key1, char key2) where T0 : ToolStripMenuItem
        {
            item.Checked = value;
        }

        internal static Color GetChartBackColor(PortfolioViewHedgeHistoryDataSettings settings, int key1, int key2)
        {
            return settings.BackgroundBottomColor;
        }
    }

    internal static partial class DateHelper
    {
        internal static object GetTag<T0>(T0 item, int key1, int key2) where T0 : ToolStripItem
        {
            return item.Tag;
        }
    }

    internal sealed partial class PortfolioView
    {
        internal static int GetPeriodSeconds<T0>(T0 pair, int key1, int key2) where T0 : PeriodicityPair
        {
            return pair.Seconds;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static bool IsItemChecked<T0>(T0 item, int key1, int key2) where T0 : System.Windows.Forms.ToolStripMenuItem
        {
            return item.Checked;
        }
    }
}

namespace PortfolioCharts
{
    // The wrappers HedgeHistoryChartPart's constructor and Dispose call and no file holds: the chart's set-up (as
    // the twins in 022 and 024 do), its series, the strip line's offset, the labels' text, the chart's mouse and click
    // handlers, a menu item's tag and the wait handle's release.
    internal sealed partial class MontecarloSettingsPanel
    {
        internal static void InitializeChart<T0>(T0 chart, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            beeUI.ChartHelpers.InitializeChartControl(chart);
        }
    }

    internal sealed partial class SeriesAccessor
    {
        internal static System.Windows.Forms.DataVisualization.Charting.SeriesCollection GetSeries<T0>(T0 chart, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            return chart.Series;
        }

        internal static void AddClickHandler<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : System.Delegate where T1 : Control
        {
            control.Click += (System.EventHandler)(object)handler;
        }
    }

    internal static partial class ChartStripLineStyles
    {
        internal static void SetIntervalOffset<T0>(T0 stripLine, double offset, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.StripLine
        {
            stripLine.IntervalOffset = offset;
        }
    }

    internal static partial class ControlBinder
    {
        internal static void SetText<T0, T1>(T1 control, T0 text, int key1, char key2) where T0 : class where T1 : Control
        {
            control.Text = (string)(object)text;
        }
    }

    internal static partial class ValuePickerForm
    {
        internal static void AddMouseUpHandler<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : System.Delegate where T1 : Control
        {
            control.MouseUp += (MouseEventHandler)(object)handler;
        }
    }

    internal static partial class ControlTextResources
    {
        internal static void SetTag<T0, T1>(T1 item, T0 tag, int key1, char key2) where T0 : class where T1 : ToolStripItem
        {
            item.Tag = tag;
        }
    }

    internal sealed partial class PortfolioPartControl
    {
        internal static void DisposeWaitHandle<T0>(T0 handle, int key1, int key2) where T0 : System.Threading.WaitHandle
        {
            handle.Dispose();
        }
    }
}
