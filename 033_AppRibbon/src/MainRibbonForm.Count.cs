/*
 * Handles portfolio actions from the ribbon: switching the grouping period, applying a margin
 * adjustment from a settings dialog, refreshing the ribbon when a portfolio control is activated,
 * and building a strategy tab. Each instance method starts from GetPortfolioControl and does
 * nothing unless it yields a ctlIxroLioPortfolio with a non-null Portfolio. Changes set
 * FullRedrawRequired on the control rather than redrawing directly.
 */
using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void ApplyGroupingPeriod(galdaLio.PortfolioGroupByPeriod p)
        {
            IxroLio.UI.AbstractPartControl control = this.GetPortfolioControl();
            IxroLio.Portfolio.ctlIxroLioPortfolio portfolioControl = control as IxroLio.Portfolio.ctlIxroLioPortfolio;
            if (portfolioControl == null || portfolioControl.Portfolio == null)
                return;

            // The full redraw is requested only when the period actually changes, so re-selecting
            // the current period is cheap.
            if (portfolioControl.Portfolio.GroupingPeriod != p)
            {
                portfolioControl.Portfolio.GroupingPeriod = p;
                portfolioControl.FullRedrawRequired = true;
            }

            // The check states are synced on every call, even without a change. Any period other
            // than Monthly or Daily leaves both buttons unchecked.
            this.LogWriterHost.MonthlyGroupButton.Checked = portfolioControl.Portfolio.GroupingPeriod == galdaLio.PortfolioGroupByPeriod.Monthly;
            this.LogWriterHost.DailyGroupButton.Checked = portfolioControl.Portfolio.GroupingPeriod == galdaLio.PortfolioGroupByPeriod.Daily;
        }

        private void OpenPortfolioSettings()
        {
            IxroLio.Portfolio.ctlIxroLioPortfolio portfolioControl = this.GetPortfolioControl() as IxroLio.Portfolio.ctlIxroLioPortfolio;
            if (portfolioControl == null || portfolioControl.Portfolio == null)
                return;

            using (IxroLio.Portfolio.Forms.FrmPortfolioSettings dialog = new IxroLio.Portfolio.Forms.FrmPortfolioSettings(portfolioControl.Portfolio))
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    double value = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႷႰ<IxroLio.Portfolio.Forms.FrmPortfolioSettings>(dialog, 514, 578);
                    // Infinite, NaN or near-zero values (magnitude below double.Epsilon) cancel
                    // the update, so the stored ratio stays finite and nonzero.
                    if (double.IsInfinity(value) || double.IsNaN(value) || Math.Abs(value) < double.Epsilon)
                        return;

                    double baseline = CommissionCalculatorForm.GetMarginBaseline<galdaLio.PortfolioData>(portfolioControl.Portfolio, 872, '͔');
                    // The same guard on the divisor prevents division by zero, for example a
                    // baseline of 0 would otherwise yield infinity.
                    if (double.IsInfinity(baseline) || double.IsNaN(baseline) || Math.Abs(baseline) < double.Epsilon)
                        return;

                    // For example, value 3 with baseline 2 stores a MarginAdjustment of 1.5.
                    double ratio = value / baseline;
                    portfolioControl.Portfolio.MarginAdjustment = ratio;
                    portfolioControl.FullRedrawRequired = true;
                }
            }
        }

        /// <summary>
        /// The method is static, so the owning form is found from the sender control.
        /// </summary>
        private static void OnPortfolioActivated(object sender, EventArgs e)
        {
            IxroLio.Portfolio.ctlIxroLioPortfolio control = sender as IxroLio.Portfolio.ctlIxroLioPortfolio;
            if (control == null)
                return;
            MainRibbonForm parent = FindOwnerForm(control) as MainRibbonForm;
            if (parent == null)
                return;

            // Other portfolio controls raising this event leave the ribbon untouched.
            if (parent.GetPortfolioControl() == control)
                parent.UpdateRibbonForControl(parent.ResolveActiveControl(), true);
        }

        private void AddPortfolioTab()
        {
            System.IComparable caption = brameDor.MainWindowWorkspace.Ⴍ<System.AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(407, 467), 176, '¶');
            DevComponents.DotNetBar.RibbonTabItem tab = new DevComponents.DotNetBar.RibbonTabItem();
            tab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.ႥႣ();
            tab.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            AlertsHost.StrategyTab = tab;
            AlertsHost.StrategyTab.Panel = new DevComponents.DotNetBar.RibbonPanel() { Dock = System.Windows.Forms.DockStyle.Fill };
            CreateRibbonBar(this, tab, caption as string, true, false, false);
            // The out arguments store the created toggle and trigger-levels buttons on AlertsHost.
            CreateStrategyToggleBar(this, tab, caption as string, true, true, true, out AlertsHost.ToggleButton, true, out AlertsHost.TriggerLevelsButton);
            // The tab's panel is added to the ribbon's controls before the tab itself joins its
            // items.
            ribbonControl.Controls.Add(AlertsHost.StrategyTab.Panel);
            ribbonControl.Items.Add(AlertsHost.StrategyTab);
        }
    }

}
