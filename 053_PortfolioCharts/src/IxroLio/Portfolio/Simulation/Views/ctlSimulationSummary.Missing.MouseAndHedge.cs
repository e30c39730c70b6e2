using System.Windows.Forms;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Simulation.Views
{
    // The mouse-up wiring and menu item tag HedgeHistoryPanel sets up and the hedge
    // at-now value HedgeHistoryChartPart's designer plots last (the hedge series after the mark-to-market and unrealized ones, as the
    // twin ChartPartControl2.Redraw reads RateRow.ReadHedgeAtNow), which no file holds.
    public partial class ctlSimulationSummary
    {
        internal static void AttachMouseUpHandler<T0, T1>(T0 control, T1 handler, char key1, int key2) where T0 : Control where T1 : class => control.MouseUp += handler as MouseEventHandler;

        internal static void SetItemTag<T0, T1>(T0 item, T1 tag, char key1, int key2) where T0 : ToolStripItem => item.Tag = tag;

        internal static double GetHedgeAtNow(PortfolioHedgeHistoryData data, char key1, char key2) => data.HedgeAtNow;
    }
}
