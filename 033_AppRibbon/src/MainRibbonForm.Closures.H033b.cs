using System;
using miraFen;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm
    {
        // The closure class MainRibbonForm.2.cs's WireChartEvents creates for each chart (in no file): its field the one
        // that method sets, its handlers typed as their twins in other versions' pieces take them (MainRibbonForm.4.2.cs,
        // 4.3.cs: EventHandler, and EventHandler<int> for OnRequestAddIndicator). OnChartClosed and OnChartIndexChanged
        // do what their twins do, in the start's names (frmMainCore2ExEx.DynObfusc.cs's OnChartClosed; 4.3.cs's
        // OnChartIndexChanged, whose AddIndicatorToChart the start holds as AddIndicatorFromSearch); the other three
        // are not pinned in the start's names and do nothing.
        internal sealed class ChartEventHandler
        {
            public ctlChart Chart;

            internal void OnChartClick(object sender, EventArgs e)
            {
            }

            internal void OnChartActivated(object sender, EventArgs e)
            {
            }

            internal void OnChartClosed(object sender, EventArgs e)
            {
                // Passing null unbinds the order feed once the chart's order manager goes.
                MainRibbonForm.FindOwnerForm(Chart)?.ApplyOrderFeed(null, true);
            }

            internal void OnChartVisibleUpdate(object sender, EventArgs e)
            {
            }

            internal void OnChartIndexChanged(object sender, int index)
            {
                MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
                if (form != null)
                {
                    form.AddIndicatorFromSearch(form, index);
                }
            }
        }
    }
}
