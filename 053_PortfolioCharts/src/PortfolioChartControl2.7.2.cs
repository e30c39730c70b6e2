/*
 * Keeps the periodicity menu items in step with the chart's current periodicity and applies a
 * newly clicked one. ContainsPeriodicityItem matches each item's tagged PeriodicityPair against
 * chartState.Periodicity and reports whether any item ends up checked. OnPeriodicityItemClick
 * clears a fixed set of other menu items, checks the clicked item and passes its pair to
 * SetPeriodicity.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using IxroLio.UI;

namespace PortfolioCharts;

internal sealed partial class PortfolioChartControl2 : AbstractPartControl
{
    private bool ContainsPeriodicityItem(List<ToolStripMenuItem> items)
    {
        // With no current periodicity or no list, it returns false and leaves every item's check
        // state untouched.
        if (chartState.Periodicity == null || items == null)
        {
            return false;
        }

        // Items are matched by the GetPeriodSeconds value, not by reference, so two distinct pairs
        // with equal values both match.
        int seconds = PortfolioChartControl5.GetPeriodSeconds<PeriodicityPair>(chartState.Periodicity, 283, 332);
        bool result = false;
        foreach (ToolStripMenuItem item in items)
        {
            if (item == null)
            {
                continue;
            }

            // Items with no PeriodicityPair tag are skipped and keep their current check state.
            PeriodicityPair pair = PortfolioAnalysisControl.GetItemTag<ToolStripItem>(item, 'ɼ', 'ȅ') as PeriodicityPair;
            if (pair == null)
            {
                continue;
            }

            AxisHelper.SetChecked<ToolStripMenuItem>(item, PortfolioChartControl5.GetPeriodSeconds<PeriodicityPair>(pair, 578, 533) == seconds, 'Ͷ', 771);
            // The result ORs each item's read-back state, so one checked item is enough to make it
            // true.
            result |= BloombergRatesRow.GetChecked<ToolStripMenuItem>(item, 232, 'ã');
        }

        return result;
    }

    private void OnPeriodicityItemClick(object sender, EventArgs e)
    {
        ToolStripMenuItem item = sender as ToolStripMenuItem;
        if (item == null)
        {
            return;
        }

        PeriodicityPair pair = PortfolioAnalysisControl.GetItemTag<ToolStripItem>(item, 'ϓ', 'Ϊ') as PeriodicityPair;
        if (pair == null)
        {
            return;
        }

        // These items are cleared before the clicked one is checked, so the clicked item is left
        // as the checked one among them.
        AxisHelper.SetChecked<ToolStripMenuItem>(chartState.ShowMenuItem, false, 'ί', 986);
        AxisHelper.SetChecked<ToolStripMenuItem>(contextMenuItem, false, 'ƪ', 479);
        AxisHelper.SetChecked<ToolStripMenuItem>(hideSeriesMenuItem, false, 'ż', 265);
        AxisHelper.SetChecked<ToolStripMenuItem>(chartState.HideMenuItem, false, 'ā', 372);
        AxisHelper.SetChecked<ToolStripMenuItem>(chartState.ExportMenuItem, false, '·', 194);
        AxisHelper.SetChecked<ToolStripMenuItem>(chartState.ResetMenuItem, false, 'ǚ', 431);
        AxisHelper.SetChecked<ToolStripMenuItem>(chartState.ZoomMenuItem, false, 'ɵ', 512);
        chartState.PrintMenuItem.Checked = false;
        chartState.CopyMenuItem.Checked = false;
        compactMenuItem.Checked = false;
        item.Checked = true;
        // The clicked item is already checked when SetPeriodicity runs.
        SetPeriodicity(pair);
    }
}
