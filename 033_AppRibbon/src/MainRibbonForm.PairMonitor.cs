/*
 * Both methods supply a cointegration monitor for a timeframe. Each first searches the dock items
 * of every form in InstanceCounts for a monitor whose loaded periodicity and interval match, and
 * returns it after DetachControl. Otherwise they build a new monitor, wire its result events on
 * the form returned by FindExistingInstance, and host it in a new document dock container titled
 * from the timeframe. CreateMonitorFromPair takes its timeframe and bar settings from a pair,
 * while FindOrCreateMonitor takes them as arguments and uses default CointegrationParams.
 */
using System.Windows.Forms;
using lorriTix;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    private static ctlCointegrationMonitor CreateMonitorFromPair(CointegrationPair p)
    {
      if (p == null)
        return null;
      ChartSelection chartSelection = RibbonIcebergPortfolio.GetAssetAChartSelection(p, 803, 885);
      ChartSelection chartSelection2 = RibbonNew.GetAssetBChartSelection(p, 'i', '6');
      // Asset B's selection is only checked for presence; the timeframe comes from asset A alone.
      if (chartSelection == null || chartSelection2 == null)
        return null;
      if (chartSelection.SymbolSelection == null || chartSelection2.SymbolSelection == null)
        return null;
      if (p.parameters == null)
        return null;
      DataFeed.Periodicity periodicity = chartSelection.Periodicity;
      int selection = chartSelection.Interval;
      DataFeed.Periodicity monitorPeriodicity = default(DataFeed.Periodicity);
      int monitorInterval = 0;
      // The search runs before the form and data feed checks, so a matching monitor is returned
      // even when no new one could be built.
      foreach (MainRibbonForm key in MainRibbonForm.InstanceCounts.Keys)
      {
        foreach (beeDockContainerItem dockContainerItem in key.GetDockItems())
        {
          if (MainRibbonForm.FindDockContainerControl(dockContainerItem) is ctlCointegrationMonitor monitor)
          {
            frmStrategySettings.LoadTimeframe<ctlCointegrationResult>(monitor, ref monitorPeriodicity, ref monitorInterval, 185, 'Ø');
            // The first match in dictionary and dock order wins; the pair's symbols are not
            // compared.
            if (monitorPeriodicity == periodicity && monitorInterval == selection)
            {
              MainRibbonForm.DetachControl(monitor);
              return monitor;
            }
          }
        }
      }
      if (MainRibbonForm.FindExistingInstance() == null)
        return null;
      IDataFeed dataFeed;
      // A new monitor is created only when asset A's feed is among the connected feeds.
      if (!DataManager.ConnectedDataFeeds.TryGetValue(chartSelection.SymbolSelection.DataFeed, out dataFeed))
        dataFeed = null;
      if (dataFeed == null)
        return null;
      // The title is the localized text formatted with the periodicity title, so monitors for the
      // same timeframe share one title.
      string Title = RibbonIcebergStrategyHedgingSettings.FormatText(RibbonOverSpreadScanner.LocalizedText23(), MainForm2.GetPeriodicityTitle(periodicity, selection, 'ņ', 'Ĕ'), 324, 'ŏ');
      // Bar count and score periods come from the pair's parameters.
      ctlCointegrationMonitor container1 = new ctlCointegrationMonitor(-1.0, p.parameters.paramNumBars, p.parameters.paramScorePeriods);
      container1.Dock = DockStyle.Fill;
      MainRibbonForm.FindExistingInstance().WireResultEvents(container1);
      container1.filesToImport = null;
      container1.Title = Title;
      MainRibbonForm.FindExistingInstance().CreateDockContainer(container1, Title, PanelKind.Document, container1.ID);
      return container1;
    }

    /// <summary>
    /// Returns null only when no match exists and FindExistingInstance finds no form.
    /// </summary>
    internal static ctlCointegrationMonitor FindOrCreateMonitor(
      DataFeed.Periodicity p,
      int selectedIntv,
      string selectedSymbol)
    {
      DataFeed.Periodicity periodicity = default(DataFeed.Periodicity);
      int interval = 0;
      foreach (MainRibbonForm key in MainRibbonForm.InstanceCounts.Keys)
      {
        foreach (beeDockContainerItem dockContainerItem in key.GetDockItems())
        {
          if (MainRibbonForm.FindDockContainerControl(dockContainerItem) is ctlCointegrationMonitor containerItem)
          {
            frmStrategySettings.LoadTimeframe<ctlCointegrationResult>(containerItem, ref periodicity, ref interval, 144, 'ñ');
            // Only periodicity and interval decide reuse; selectedSymbol affects nothing but a new
            // monitor's title.
            if (periodicity == p && interval == selectedIntv)
            {
              MainRibbonForm.DetachControl(containerItem);
              return containerItem;
            }
          }
        }
      }
      MainRibbonForm mainRibbonForm1 = MainRibbonForm.FindExistingInstance();
      if (mainRibbonForm1 == null)
        return null;
      string Title;
      // A non-empty symbol becomes the title; otherwise the localized periodicity title is used.
      if (!RibbonIcebergStrategyComparison.IsStringEmpty(selectedSymbol, 566, 629))
        Title = selectedSymbol;
      else
        Title = RibbonIcebergStrategyHedgingSettings.FormatText(RibbonOverSpreadScanner.LocalizedText23(), MainForm2.GetPeriodicityTitle(p, selectedIntv, '˂', 'ʐ'), 391, 'ƌ');
      // Fresh parameters give the default bar count and score periods.
      CointegrationParams cointegrationParams = new CointegrationParams();
      ctlCointegrationMonitor container1 = new ctlCointegrationMonitor(-1.0, cointegrationParams.paramNumBars, cointegrationParams.paramScorePeriods);
      container1.Dock = DockStyle.Fill;
      mainRibbonForm1.WireResultEvents(container1);
      container1.filesToImport = null;
      container1.Title = Title;
      mainRibbonForm1.CreateDockContainer(container1, Title, PanelKind.Document, container1.ID);
      return container1;
    }
  }
}
