using System;
using miraFen;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm
    {
        // The closure class MainRibbonForm.ActiveChart.cs's WireChartEvents creates for each chart (in no file): its field the one
        // that method sets, its handlers typed as their twins in other versions' pieces take them (MainRibbonForm.4.2.cs,
        // 4.3.cs: EventHandler, and EventHandler<int> for OnRequestAddIndicator). OnChartClosed and OnChartIndexChanged
        // do what their twins do, in the start's names (frmMainCore2ExEx.DynObfusc.cs's OnChartClosed; 4.3.cs's
        // OnChartIndexChanged, whose AddIndicatorToChart the start holds as AddIndicatorFromSearch); OnChartClick and
        // OnChartActivated (on the chart's OnChangeChartTitle and OnShowRibbonItems) do what DynObfusc.cs's
        // handlers of those events do (OnChartRefresh, OnChartLayoutChanged), the title read as ctlChart's Title;
        // OnChartVisibleUpdate is not pinned in the start's names and does nothing.
        internal sealed class ChartEventHandler
        {
            public ctlChart Chart;

            internal void OnChartClick(object sender, EventArgs e)
            {
                MainRibbonForm.FindOwnerForm(Chart)?.SetItemText(Chart, Chart.Title);
            }

            internal void OnChartActivated(object sender, EventArgs e)
            {
                MainRibbonForm form = MainRibbonForm.FindOwnerForm(Chart);
                if (form != null)
                {
                    form.ApplyControlRibbon(form.ResolveActiveControl(), false);
                }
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
