using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DataFeed;

namespace PortfolioCharts
{
    // The separator append GridPartControl.Export chains between a strategy's name and
    // value, and the periodicity items' check ChartPartControl2.ChartEvents's menu opening calls (as the twin HedgeHistoryPanel.PeriodicityMenu's
    // SyncPeriodicityItems: an item is checked when its tag's period is the chart's; true when one is), which no file holds.
    internal sealed partial class ChartPartControl2
    {
        internal static T0 AppendChar<T0>(T0 builder, char value, int key1, char key2) where T0 : class => (builder as StringBuilder).Append(value) as T0;

        private bool UpdateMenuItems(List<ToolStripMenuItem> items)
        {
            bool result = false;
            foreach (ToolStripMenuItem item in items)
            {
                if (!(item?.Tag is PeriodicityPair pair)) continue;
                item.Checked = pair.Seconds == state.Periodicity.Seconds;
                result |= item.Checked;
            }
            return result;
        }
    }
}
