// Proxy wrappers the chart files call on App.Charting.ImbalanceStyleEditor (the class is in no file):
// written from their callers, only the members with one meaning; the trailing key arguments are ignored.
using System.Threading;
using System.Windows.Forms;

namespace App.Charting
{
    internal partial class ImbalanceStyleEditor
    {
        internal static bool IsNullOrEmptyText<T0>(T0 text, int keyA, int keyB) where T0 : class
        {
            return string.IsNullOrEmpty((string)(object)text);
        }

        internal static void AddToolStripItems<T0>(T0 items, ToolStripItem[] newItems, int keyA, int keyB) where T0 : ToolStripItemCollection
        {
            items.AddRange(newItems);
        }

        internal static double GetClose<T0>(T0 bar, int keyA, int keyB) where T0 : DataFeed.BarInterface
        {
            return bar.Close;
        }

        internal static void LockObject<T0>(T0 target, ref bool lockTaken, int keyA, int keyB)
        {
            Monitor.Enter(target, ref lockTaken);
        }

        internal static void SetCandleUpOutline<T0>(T0 chart, unvell.D2DLib.D2DColor color, int keyA, int keyB) where T0 : StockChartDX.StockChartControl
        {
            chart.CandleUpOutlineColor = color;
        }
    }
}
