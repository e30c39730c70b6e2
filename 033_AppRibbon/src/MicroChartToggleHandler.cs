/*
 * Click handler that flips the micro-chart item's Checked state and copies the new state to the
 * watchlist control's MicroChartVisible.
 */
using System;
using dalmeRel;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class MicroChartToggleHandler
        {
            public ButtonItem MicroChartItem;
            public MainRibbonForm Owner;

            internal void OnMicroChartToggled(object sender, EventArgs e)
            {
                ctlWatchlist watchlist = Owner.GetWatchlistControl();
                // Unlike the filter-in-session toggle, the lookup comes first here, so with no
                // watchlist control the check mark stays as it is.
                if (watchlist == null) return;
                MicroChartItem.Checked = !MicroChartItem.Checked;
                watchlist.MicroChartVisible = MicroChartItem.Checked;
            }
        }
    }
}
