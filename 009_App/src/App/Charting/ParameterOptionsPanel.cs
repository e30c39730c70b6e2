// Proxy wrappers the chart files call on App.Charting.ParameterOptionsPanel (the class is in no file):
// written from their callers, only the members with one meaning; the trailing key arguments are ignored.
using System;
using System.Windows.Forms;

namespace App.Charting
{
    internal partial class ParameterOptionsPanel
    {
        internal static bool CompareDates(DateTime first, DateTime second, int keyA, int keyB)
        {
            return first == second;
        }

        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 strip, int keyA, int keyB) where T0 : ToolStrip
        {
            return strip.Items;
        }

        internal static Form ShowMessageForm<T0, T1, T2>(T2 title, T1 message, bool modal, T0 owner, int keyA, int keyB) where T0 : IWin32Window where T1 : class where T2 : class
        {
            return beeUI.beeDialogs.ShowTaskMessage((string)(object)title, (string)(object)message, modal, owner);
        }

        internal static double GetLowPrice<T0>(T0 bar, int keyA, int keyB) where T0 : DataFeed.BarInterface
        {
            return bar.Low;
        }

        internal static int ToYPixel<T0>(T0 chart, int panelIndex, double value, int keyA, int keyB) where T0 : StockChartDX.StockChartControl
        {
            return chart.GetYPixel(panelIndex, value);
        }

        internal static string ConvertToString<T0>(T0 value, int keyA, int keyB)
        {
            return value.ToString();
        }
    }
}
