/*
 * Ribbon tab logic for the main form's portfolio view. Each instance handler first fetches the
 * active portfolio control through GetPortfolio and returns quietly when it or its Portfolio is
 * null. Changes to grouping or margin then set FullRedrawRequired so the control repaints.
 * CreatePortfolioTab builds the tab and stores it, plus its settings and trigger-level buttons, in
 * ActiveStateHolder. RefreshActivePortfolio re-applies the ribbon only for the control on the
 * active tab.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Forms;
using galdaLio.Portfolio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void UpdateGroupingChecks(PortfolioGroupByPeriod p)
        {
            ctlIxroLioPortfolio partControl = GetPortfolio();
            if (partControl == null)
                return;

            if (partControl.Portfolio == null)
                return;

            // Grouping is re-applied, with a full redraw, only when the period actually differs;
            // the button states below are refreshed either way.
            if (partControl.Portfolio.GroupingPeriod != p)
            {
                brameDor.Resources.Forms.Common.ApplyPortfolioGrouping(partControl.Portfolio, p, 'Z', 119);
                partControl.FullRedrawRequired = true;
            }
            // Month checks the group-by button and period 0 checks the period button; any other
            // period leaves both unchecked.
            LogHost2.GroupByButton.Checked = partControl.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.Month;
            LogHost2.PeriodButton.Checked = partControl.Portfolio.GroupingPeriod == 0;
        }

        private void OpenPortfolioSettings()
        {
            ctlIxroLioPortfolio partControl = GetPortfolio();
            if (partControl == null)
                return;

            if (partControl.Portfolio == null)
                return;

            using (FrmPortfolioSettings frmPortfolioSettings = new FrmPortfolioSettings(partControl.Portfolio))
            {
                if (frmPortfolioSettings.ShowDialog() != DialogResult.OK)
                    return;

                // Only a dialog closed with OK reaches this point, so a cancelled dialog leaves
                // the margin untouched.
                double d = global::App.Ribbon.SettingsPanel.GetTotalMargin(frmPortfolioSettings, 79, 122);

                if (double.IsInfinity(d))
                    return;

                if (double.IsNaN(d))
                    return;

                // The total and the baseline must each be finite and nonzero; the baseline checks
                // also keep the division below from dividing by zero.
                if (Math.Abs(d) < double.Epsilon)
                    return;

                double baseline = brameDor.Resources.Forms.Ribbon.RibbonHelp.GetMarginBaseline(partControl.Portfolio, 341, 262);

                if (double.IsInfinity(baseline))
                    return;

                if (double.IsNaN(baseline))
                    return;

                if (Math.Abs(baseline) < double.Epsilon)
                    return;

                // For example, a total of 3 over a baseline of 1.5 gives an adjustment of 2.
                double v = d / baseline;

                partControl.Portfolio.MarginAdjustment = v;
                (partControl).FullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Static, so it works from the sender alone and finds the owning form through the control.
        /// </summary>
        private static void RefreshActivePortfolio(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio partControl = sender as ctlIxroLioPortfolio;

            if (partControl == null)
                return;

            MainRibbonForm mainForm = FindOwnerForm(partControl);

            if (mainForm == null)
                return;

            // Only the active tab's control rebuilds the ribbon, and it does so from
            // ResolveActiveControl rather than from the sender.
            if (mainForm.GetPortfolio() != partControl)
            {
                // this is not the active tab

                return;
            }
            else
                mainForm.ApplyControlRibbon(mainForm.ResolveActiveControl(), true);
        }

        private void CreatePortfolioTab()
        {
            string p = (string)brameDor.frmAbout.ႣႤ<AppDomain>(brameDor.Resources.Forms.frmDataLogin.GetCurrentAppDomain(484, 477), 132, 'ï');

            DevComponents.DotNetBar.RibbonTabItem ribbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            ribbonTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.LocalizedText();
            brameDor.Resources.UserControls.ctlWeb.SetItemStyle<BaseItem>(ribbonTab, (eDotNetBarStyle)9, 783, 806);

            // The tab is kept in ActiveStateHolder so other code can reach it after creation.
            ActiveStateHolder.StrategyTab = ribbonTab;

            DevComponents.DotNetBar.RibbonPanel ribbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            ribbonPanel.Dock = DockStyle.Fill;
            ribbonTab.Panel = ribbonPanel;

            // Both bars receive the same string p; the second also returns the settings and
            // trigger-level buttons through out parameters into ActiveStateHolder.
            CreateRibbonBar(this, ribbonTab, p, true, false, false);
            CreateRibbonBar(this, ribbonTab, p, true, true, true, out ActiveStateHolder.SettingsButton, true, out ActiveStateHolder.TriggerLevelsButton);

            // The panel is hosted in the ribbon control's Controls as well as linked from the tab,
            // and the tab is then added to Items.
            this.ribbonControl.Controls.Add(ribbonTab.Panel);
            this.ribbonControl.Items.Add(ribbonTab);
        }
    }
}
