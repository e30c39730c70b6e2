/*
 * Ribbon handlers for the main form that act on the portfolio control returned by
 * GetPortfolioControl, and do nothing when that control or its Portfolio is missing. Grouping and
 * settings changes are written to the portfolio, and FullRedrawRequired is set so the control
 * redraws. A portfolio-changed event rebuilds the ribbon tabs, but only for the form that
 * currently shows that control. A separate routine builds the Live tab and attaches it.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio;
using IxroLio.Portfolio.Forms;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Applies the grouping period, then mirrors it onto the two toggle buttons; a period other
    /// than Expiry or None leaves both buttons unchecked.
    /// </summary>
    private void UpdateGroupingChecks(PortfolioGroupByPeriod p)
    {
      IxroLio.Portfolio.ctlIxroLioPortfolio portfolioControl = this.GetPortfolioControl() as IxroLio.Portfolio.ctlIxroLioPortfolio;
      if (portfolioControl == null)
        return;
      if (portfolioControl.Portfolio == null)
        return;
      // A full redraw is requested only when the period actually changes.
      if (portfolioControl.Portfolio.GroupingPeriod != p)
      {
        portfolioControl.Portfolio.GroupingPeriod = p;
        portfolioControl.FullRedrawRequired = true;
      }
      this.AlertConfig.GroupByPeriodButton.Checked = portfolioControl.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.Expiry;
      this.AlertConfig.GroupByDefaultButton.Checked = portfolioControl.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.None;
    }

    private void OpenPortfolioSettings()
    {
      IxroLio.Portfolio.ctlIxroLioPortfolio portfolioControl = this.GetPortfolioControl() as IxroLio.Portfolio.ctlIxroLioPortfolio;
      if (portfolioControl == null)
        return;
      if (portfolioControl.Portfolio == null)
        return;
      FrmPortfolioSettings portfolioSettings = new FrmPortfolioSettings(portfolioControl.Portfolio);
      try
      {
        if (portfolioSettings.ShowDialog() != DialogResult.OK)
          return;
        double requestedMargin = portfolioSettings.Margin;
        // A zero, NaN or infinite margin on either side aborts silently, which also keeps the
        // division below finite.
        if (double.IsInfinity(requestedMargin) || double.IsNaN(requestedMargin) || Math.Abs(requestedMargin) < double.Epsilon)
          return;
        double currentMargin = portfolioControl.Portfolio.Margin;
        if (double.IsInfinity(currentMargin) || double.IsNaN(currentMargin) || Math.Abs(currentMargin) < double.Epsilon)
          return;
        // The adjustment is a ratio: for example, a requested 50 against a current 200 gives 0.25.
        double adjustment = requestedMargin / currentMargin;
        portfolioControl.Portfolio.MarginAdjustment = adjustment;
        portfolioControl.FullRedrawRequired = true;
      }
      finally
      {
        portfolioSettings.Dispose();
      }
    }

    private static void OnPortfolioChanged(object p, EventArgs e)
    {
      IxroLio.Portfolio.ctlIxroLioPortfolio portfolioControl = p as IxroLio.Portfolio.ctlIxroLioPortfolio;
      if (portfolioControl == null)
        return;
      MainRibbonForm mainForm = FindOwnerForm(portfolioControl) as MainRibbonForm;
      if (mainForm == null)
        return;
      // Ignores events from any control other than the one this form currently shows.
      if (mainForm.GetPortfolioControl() != portfolioControl)
        return;
      mainForm.ApplyRibbonTabs(mainForm.CreateRibbonControl(), true);
    }

    private void AddPortfolioTab()
    {
      string tabName = "Unified Live Trader";
      RibbonTabItem ribbonTabItem = new RibbonTabItem();
      ribbonTabItem.Text = "_Live";
      ribbonTabItem.Style = eDotNetBarStyle.StyleManagerControlled;
      this.TradingTab.ToolsRibbonTab = ribbonTabItem;
      ribbonTabItem.Panel = new RibbonPanel()
      {
        Dock = DockStyle.Fill
      };
      BuildRibbonBar(this, ribbonTabItem, tabName, true, false, false);
      // This second bar returns its export and refresh buttons into TradingTab through out
      // parameters.
      BuildRibbonBar(this, ribbonTabItem, tabName, true, true, true, out this.TradingTab.ExportButton, true, out this.TradingTab.RefreshButton);
      this.ribbonControl.Ribbon.Controls.Add(ribbonTabItem.Panel);
      this.ribbonControl.Ribbon.Items.Add(ribbonTabItem);
    }
  }
}
