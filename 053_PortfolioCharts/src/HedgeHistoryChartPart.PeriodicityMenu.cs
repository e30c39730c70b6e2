/*
 * Keeps a periodicity menu in step with the chart's current periodicity. Menu items carry a
 * PeriodicityPair in their tag. UpdateMenuItems checks the items whose period in seconds matches
 * the current one. OnMenuItemClick clears the checks on a fixed set of menu items, checks the
 * clicked one and applies its pair through SetPeriodicity.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryChartPart : AbstractPartControl
    {
        #region Methods

        private bool UpdateMenuItems(List<ToolStripMenuItem> items)
        {
            // Without a current periodicity there is nothing to compare against, so the method
            // reports that no item is checked.
            if (chartControls.Periodicity == null)
            {
                return false;
            }

            if (items == null)
            {
                return false;
            }

            // Items are matched by period length in seconds, so a distinct pair with the same
            // length still counts as current.
            int currentSeconds = PortfolioView.GetPeriodSeconds<PeriodicityPair>(chartControls.Periodicity, 397, 483);
            bool anyChecked = false;
            foreach (var item in items)
            {
                if (item == null)
                {
                    continue;
                }

                PeriodicityPair pair = DateHelper.GetTag<ToolStripItem>(item, 789, 865) as PeriodicityPair;

                // Items without a PeriodicityPair tag keep their check state unchanged.
                if (pair is PeriodicityPair)
                {
                    ControlExtensions.SetChecked<ToolStripMenuItem>(item, PortfolioView.GetPeriodSeconds<PeriodicityPair>(pair, 415, 497) == currentSeconds, 'Ĵ', 'Ň');

                    // Combined with |=, so a single true result among the items makes the return
                    // value true.
                    anyChecked |= ctlCashFlowByExpiryHistogram.IsItemChecked<ToolStripMenuItem>(item, 550, 515);
                }
            }

            return anyChecked;
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (!(menuItem is ToolStripMenuItem))
            {
                return;
            }

            PeriodicityPair pair = DateHelper.GetTag<ToolStripItem>(menuItem, 863, 811) as PeriodicityPair;
            if (!(pair is PeriodicityPair))
            {
                return;
            }

            // Clearing these items before checking the clicked one leaves the clicked item as the
            // only one marked among them.
            ControlExtensions.SetChecked<ToolStripMenuItem>(chartControls.ZoomMenuItem, false, 'ǆ', 'Ƶ');
            ControlExtensions.SetChecked<ToolStripMenuItem>(contextMenuItem, false, 'Υ', 'ϖ');
            ControlExtensions.SetChecked<ToolStripMenuItem>(chartControls.ExportMenuItem, false, 'â', '\u0091');
            ControlExtensions.SetChecked<ToolStripMenuItem>(exportItem, false, '\u009F', 'ì');
            ControlExtensions.SetChecked<ToolStripMenuItem>(copyItem, false, 'Φ', 'ϕ');
            ControlExtensions.SetChecked<ToolStripMenuItem>(dayItem, false, '˖', 'ʥ');
            ControlExtensions.SetChecked<ToolStripMenuItem>(chartControls.PrintMenuItem, false, 'ϭ', 'Ξ');
            fourDayItem.Checked = false;
            chartControls.ResetMenuItem.Checked = false;
            customItem.Checked = false;
            menuItem.Checked = true;
            // The periodicity is applied last, after the menu checks are settled.
            SetPeriodicity(pair);
        }

        #endregion
    }
}
