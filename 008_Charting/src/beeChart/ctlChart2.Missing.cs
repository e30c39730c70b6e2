using System.Windows.Forms;
using brameDor;

namespace beeChart
{
    // Members ctlChart2's pieces call that no file held.
    public partial class ctlChart2
    {
        // The indicator menu's entry (BtnIndicator_Click passes the item's text): asks for the named indicator's
        // parameters and adds it, ported from 009's twin ctlChart3.AddIndicator(string, int) onto this chart's
        // members (EditIndicator's dialog and AddIndicator/AddIndicatorToCharts; an overlapping indicator goes
        // to the main panel, as EditIndicator puts it).
        public void AddIndicator(string indicatorName, int preferredPanel = -1)
        {
            if (backtest.SourceChart == null)
            {
                StockChartX1.Update();
                return;
            }

            // With fewer than three records no indicator dialog is shown; the chart is only refreshed.
            if (StockChartX1.RecordCount < 3)
            {
                StockChartX1.Update();
                return;
            }

            using (var f = new FrmIndicatorParameters2(indicatorName, string.Empty))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // An OK result can still carry no indicator item, which is treated like a cancel.
                    if (f.IndicatorItem == null)
                    {
                        StockChartX1.Update();
                        return;
                    }

                    if (f.chkOverlap.Checked)
                        preferredPanel = 0;

                    AddIndicator(f.IndicatorItem, preferredPanel, true, -1);

                    AddIndicatorToCharts(f.IndicatorItem, -1, true, -1);
                }
                else
                {
                    StockChartX1.Update();
                }
            }
        }
    }

    // The error log with the place it logs from that the chart's indicator piece calls (Error(ex, "Chart.AddIndicator"));
    // zalneBex's Logger has no such overload, and one there would make other parts' Error(message, null) ambiguous.
    // An exception is logged with the place as its message; a message alone as it is.
    internal static class LoggerExtensions
    {
        internal static void Error(this zalneBex.Logger logger, object message, string source)
        {
            System.Exception exception = message as System.Exception;
            if (exception != null)
                logger.Error(source, exception);
            else
                logger.Error(message);
        }
    }

    // Resource texts the chart's indicator piece names; their resources are not in the source, so they have no text.
    internal static class TextResources
    {
        internal static string Notify_UnableToAddIndicatorFromFile
        {
            get { return string.Empty; }
        }
    }
}
