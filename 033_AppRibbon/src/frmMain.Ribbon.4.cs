/*
 * These ribbon handlers act on the portfolio control that GetPortfolio returns. They switch its
 * grouping period, rescale its margin from a settings dialog, refresh the owning form when that
 * portfolio raises a selection change, and add a new ribbon tab. Each portfolio method returns
 * early unless the active part is a ctlIxroLioPortfolio with a non-null Portfolio, and sets
 * FullRedrawRequired after it changes state.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Speech.Synthesis;
using DevComponents.Editors;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charting;
using DevComponents.DotNetBar.Charting.Style;
using IxroLio;
using TradingRoom;
using System.Collections.Concurrent;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Controls.Calculator;
using IxroLio.Portfolio;
using IxroLio.Chain;
using udtSession = IxroLio.Portfolio.udtSession;
using IxroLio.Workflow.Designer;
using IxroLio.UI;
using lorriTix.Entities;
using lorriTix;
using velroLio.Entities;
using velroLio;
using galdaLio;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.Dashboard.Model;
using static brameDor.Resources.Forms.Ribbon.RibbonApps;
using static brameDor.Resources.Forms.Ribbon.RibbonChart;
using static brameDor.Resources.Forms.Ribbon.RibbonChartImages;
using static brameDor.Resources.Forms.Ribbon.RibbonChartTemplate;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// This function group positions by expiration or show all
        /// </summary>
        private void SyncGroupingPeriodChecks(PortfolioGroupByPeriod p)
        {
            IxroLio.UI.AbstractPartControl active = GetPortfolio();

            if (!(active is IxroLio.Portfolio.ctlIxroLioPortfolio))
                return;
            if (active is IxroLio.Portfolio.ctlIxroLioPortfolio pf && pf.Portfolio != null)
            {
                // Choosing the period already in effect exits here, so the buttons are not touched
                // and no redraw is flagged.
                if (pf.Portfolio.GroupingPeriod == p)
                    return;
                pf.Portfolio.GroupingPeriod = p;
                pf.FullRedrawRequired = true;
                // Both check states come from the stored period. Expiration checks only the period
                // button, None checks only the none button, and any other value leaves both
                // unchecked.
                AboutPanel.GroupByPeriodButton.Checked = pf.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.Expiration;
                AboutPanel.GroupByNoneButton.Checked = pf.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.None;
            }
        }

        /// <summary>
        /// This function set position's margin adjustment for ctlIxroLioPortfolio
        /// </summary>
        private void ShowPortfolioSettings()
        {
            IxroLio.UI.AbstractPartControl ctl = GetPortfolio();

            if (!(ctl is ctlIxroLioPortfolio))
                return;

            if (ctl is IxroLio.Portfolio.ctlIxroLioPortfolio pf && pf.Portfolio != null)
            {
                using (IxroLio.Portfolio.Forms.FrmPortfolioSettings frm = new IxroLio.Portfolio.Forms.FrmPortfolioSettings(pf.Portfolio))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        double NewMargin = frm.TotalMargin;
                        // An infinite, NaN or effectively zero total from the dialog is ignored,
                        // and the portfolio keeps its current adjustment.
                        if (double.IsInfinity(NewMargin) || double.IsNaN(NewMargin) || Math.Abs(NewMargin) < double.Epsilon)
                        {
                            return;
                        }
                        double actualMargin = pf.Portfolio.Margin;
                        // The current margin is the divisor below, so it gets the same checks to
                        // avoid dividing by zero or propagating NaN.
                        if (double.IsInfinity(actualMargin) || double.IsNaN(actualMargin) || Math.Abs(actualMargin) < double.Epsilon)
                        {
                            return;
                        }
                        // The adjustment is a ratio to the current margin. For example, a dialog
                        // total of 15000 against a margin of 10000 gives 1.5.
                        double adj = NewMargin / actualMargin;
                        pf.Portfolio.MarginAdjustment = adj;
                        pf.FullRedrawRequired = true;
                    }
                }
            }
        }

        /// <summary>
        /// This function refreshes the owner form content when the sender is its active portfolio
        /// </summary>
        private static void HandlePortfolioSelectionChanged(object p, EventArgs e)
        {
            // Senders that are not portfolio controls become null here and are dropped by the
            // check below.
            object active = p as IxroLio.Portfolio.ctlIxroLioPortfolio;

            ctlIxroLioPortfolio ctl = active as ctlIxroLioPortfolio;

            if (ctl == null)
                return;

            MainRibbonForm Frm = FindOwnerForm(active as ctlIxroLioPortfolio) as MainRibbonForm;

            // Only the owner form's active portfolio triggers a content refresh, so selection
            // changes in other portfolios are ignored.
            if (Frm != null && Frm.GetPortfolio() == (active as ctlIxroLioPortfolio))
                Frm.ShowContent(Frm.ResolveContent(), true);
        }

        /// <summary>
        /// This function adds the portfolio tab to the ribbon
        /// </summary>
        private void AddPortfolioTab()
        {
            string tabName = "";
            RibbonTabItem newTab = new RibbonTabItem
            {
                Text = "",
                Style = eDotNetBarStyle.OfficeMobile2014
            };
            // The tab is stored on AlertsPanel before it is built, so the panel can reference it.
            AlertsPanel.ReportTab = newTab;

            RibbonPanel newPanel = new RibbonPanel { Dock = DockStyle.Fill };
            newTab.Panel = newPanel;

            BuildRibbonTab(this, newTab, tabName, true, false, false);
            // The out parameters assign the export and print buttons created in the strategy bar
            // to AlertsPanel.
            BuildStrategyRibbonBar(this, newTab, tabName, true, true, true, out AlertsPanel.ExportButton, true, out AlertsPanel.PrintButton);

            // The panel goes into the ribbon's controls and the tab into its items, so both the
            // content and the tab header appear.
            ribbonControl.ribbonControl.Controls.Add(newTab.Panel);
            ribbonControl.ribbonControl.Items.Add(newTab);
        }
    }
}
