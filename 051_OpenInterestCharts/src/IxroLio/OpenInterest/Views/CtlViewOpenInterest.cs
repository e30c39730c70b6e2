/*
 * Hosts a tabbed open-interest view whose five per-tab chart controls live in a shared ViewState
 * and stay null until built. Theme, zoom and strategy changes are passed on to whichever of those
 * controls currently exist, so every such method checks each one for null first. Reloading clears
 * the stored open-interest data for the main underlying, then detaches the selected tab's control,
 * queues it in PendingControls, posts a window message to this control's handle and builds a
 * replacement. A CSV export writes option-chain data for the main underlying to a file the user
 * picks.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.OpenInterest.Charts;
using IxroLio.UI;
using OpenInterest;
using OpenInterestCharts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ExpiryResources = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;
using ViewResources = IxroLio.OpenInterest.Resources.CtlViewOpenInterest;
namespace IxroLio.OpenInterest.Views
{
  public partial class CtlViewOpenInterest : AbstractPartControl
  {
    private readonly ThreadSafeObject<Tuple<string, int, int, int>> latestSnapshot;
    private readonly ThreadSafeBool isBusy;
    private CtlViewOpenInterest.OpenInterestCache loader;
    private EventHandler changeHandler;
    private IContainer components;
    private SuperTabControlPanel chartPanel;
    private SuperTabItem chartTab;
    private SuperTabItem distributionTab;
    private SuperTabControlPanel distributionPanel;
    private PanelEx contentPanel;
    private ProgressBarX progressBar;
    private ButtonX cancelButton;
    private SuperTabControlPanel expiriesPanel;
    private SuperTabItem distributionTab2;
    private SuperTabItem fourthTabItem;
    /// <summary>
    /// Holds the tab host and the per-tab controls; every public member below reads it without a
    /// null check, so it must be assigned before any of them runs.
    /// </summary>
    private CtlViewOpenInterest.ViewState state;

    /// <summary>
    /// Re-styles each per-tab control that has been built, skipping null ones; each control type
    /// has its own styling method, so the call differs per slot, and ChartControl uses the shorter
    /// null-conditional form of the same check.
    /// </summary>
    public void ApplyTemplate()
    {
      OpenInterestChartPanel primaryPanel = state.PrimaryPanel;
      if (primaryPanel != null)
        primaryPanel.RefreshChartElements();
      OpenInterestPanel secondaryPanel = state.SecondaryPanel;
      if (secondaryPanel != null)
        secondaryPanel.ApplyChartFormatting();
      OpenInterestChartControl chartPanelControl = state.ChartPanel;
      if (chartPanelControl != null)
        chartPanelControl.RefreshChartStyle();
      OpenInterestChartPart gridPanel = state.GridPanel;
      if (gridPanel != null)
        gridPanel.ApplyChartTheme();
      state.ChartControl?.ApplyTemplate();
    }

    /// <summary>
    /// Resets axes or zoom on each built per-tab control; the early return on a null GridPanel only
    /// skips the final call, since it is the last step.
    /// </summary>
    public void ResetZoom()
    {
      OpenInterestChartPanel primaryPanel = state.PrimaryPanel;
      if (primaryPanel != null)
        primaryPanel.ApplyAxisSettings();
      OpenInterestPanel secondaryPanel = state.SecondaryPanel;
      if (secondaryPanel != null)
        secondaryPanel.RefreshChartLayout();
      CtlDistribution ctlDistribution = state.ChartControl;
      if (ctlDistribution != null)
        ctlDistribution.ResetZoom();
      OpenInterestChartControl chartPanelControl = state.ChartPanel;
      if (chartPanelControl != null)
        chartPanelControl.RefreshChartScales();
      OpenInterestChartPart gridPanel = state.GridPanel;
      if (gridPanel == null)
        return;
      gridPanel.RefreshChart();
    }

    private void ReloadOpenInterest(object sender, EventArgs e)
    {
      Underlying underlying = strategy?.UserDefinedMainUnderlying;
      // With no strategy or main underlying the selection stays null, and that null is still
      // passed to OpenInterestByStrikeDB, so clearing runs either way.
      SymbolSelection symbolSelection = underlying == null ? null : ViewResources.ControlHelpers.GetSymbolSelection<Security>(underlying, 'ũ', 268);
      ViewResources.ControlHelpers.ClearOpenInterestData<OpenInterestDB>(new OpenInterestByStrikeDB(symbolSelection), 563, 'Ɋ');
      // Only the selected tab is rebuilt: its old control is detached from its panel, queued in
      // PendingControls rather than dropped, and its state slot is set to null so the matching
      // Initialize method creates a fresh one. Index 2 and any index not listed rebuild nothing.
      switch (state.TabHost.SelectedTabIndex)
      {
        case 0:
          chartPanel.Controls.Remove(state.PrimaryPanel);
          state.PendingControls.Enqueue(state.PrimaryPanel);
          state.PrimaryPanel = null;
          // PostMessage queues message 1027 to HWND and returns at once, so the Initialize call
          // below runs before the window handles that message.
          UIExtensions.PostMessage(HWND, 1027U, IntPtr.Zero, IntPtr.Zero);
          InitializeFirstTab();
          break;
        case 1:
          state.FirstTabPanel.Controls.Remove(state.SecondaryPanel);
          state.PendingControls.Enqueue(state.SecondaryPanel);
          state.SecondaryPanel = null;
          UIExtensions.PostMessage(HWND, 1027U, IntPtr.Zero, IntPtr.Zero);
          InitializeSecondTab();
          break;
        case 3:
          distributionPanel.Controls.Remove(state.ChartPanel);
          state.PendingControls.Enqueue(state.ChartPanel);
          state.ChartPanel = null;
          UIExtensions.PostMessage(HWND, 1027U, IntPtr.Zero, IntPtr.Zero);
          InitializeThirdTab();
          break;
        case 4:
          expiriesPanel.Controls.Remove(state.GridPanel);
          state.PendingControls.Enqueue(state.GridPanel);
          state.GridPanel = null;
          UIExtensions.PostMessage(HWND, 1027U, IntPtr.Zero, IntPtr.Zero);
          InitializeFourthTab();
          break;
        case 5:
          ((Control) state.ThirdTabPanel).Controls.Remove(state.ChartControl);
          state.PendingControls.Enqueue(state.ChartControl);
          state.ChartControl = null;
          UIExtensions.PostMessage(HWND, 1027U, IntPtr.Zero, IntPtr.Zero);
          InitializeFifthTab();
          break;
      }
    }

    /// <summary>
    /// Returns silently when there is no strategy, main underlying or option chain; otherwise
    /// offers a default file name built from the current time and the underlying's label.
    /// </summary>
    private void ExportChartData()
    {
      OptionChain contextChain;
      if (!((contextChain = strategy?.UserDefinedMainUnderlying?.OptionsChain) is OptionChain))
        return;
      DateTime now = ViewResources.GetCurrentTime('ŵ', 350);
      string defaultFileName = FormatMessage<object, object, string>(ExpiryResources.DecodeResourceString(1116788460, null, 2), ExpiryResources.FormatDateValue<string>(ref now, ExpiryResources.DecodeResourceString(1116787373, null, 5), 629, 515), ViewResources.GetSecurityLabel<Security>(strategy.UserDefinedMainUnderlying, 106, 35), 'ʐ', 701);
      string fileName = ExpiryResources.AssemblyResolver.ShowSaveDialog<string, string, string>(ExpiryResources.DecodeResourceString(1116788430, null, 4), IxroLio.UI.Global.exportFolder, defaultFileName, 'ʐ', '˨');
      // An empty name from the save dialog, as checked by IsEmptyText, cancels the export before
      // any data is gathered.
      if (IsEmptyText<string>(fileName, 822, '̭'))
        return;
      List<OpenInterestExport.ChartDataItem> dataItemList;
      // A null list from GetChartData aborts after the dialog, so no file is created.
      if ((dataItemList = new OpenInterestExport(contextChain).GetChartData()) == null)
        return;
      // Output is one header line, then one comma-separated line per item: trading class, expiry,
      // strike, series, open interest.
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.Append(ExpiryResources.DecodeResourceString(1116788447, null, 7)).AppendLine();
      foreach (OpenInterestExport.ChartDataItem chartDataItem in dataItemList)
      {
        // Null entries in the list are skipped rather than written as empty rows.
        if (chartDataItem == null)
          continue;
        stringBuilder.Append(chartDataItem.TradingClass).Append(',');
        DateTime expiry = chartDataItem.Expiry;
        stringBuilder.Append(ExpiryResources.FormatDateValue<string>(ref expiry, ExpiryResources.DecodeResourceString(1116787374, null, 6), 627, 517)).Append(',');
        // Strike and open interest are formatted with the invariant culture so that a locale using
        // a comma as its decimal separator cannot add extra columns.
        stringBuilder.Append(chartDataItem.Strike.ToString(ExpiryResources.DecodeResourceString(1116787435, null, 0), CultureInfo.InvariantCulture)).Append(',');
        stringBuilder.Append(chartDataItem.Series.ToString()).Append(',');
        stringBuilder.Append(chartDataItem.OpenInterest.ToString(ExpiryResources.DecodeResourceString(1116787436, null, 7), CultureInfo.InvariantCulture)).AppendLine();
      }
      // File.WriteAllText replaces any existing file at that path and writes UTF-8 without a
      // byte-order mark.
      File.WriteAllText(fileName, stringBuilder.ToString());
    }

    /// <summary>
    /// Reads null and ignores writes while the tab-3 ChartPanel has not been built, so a value set
    /// before then is not kept.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public OptionChainTradingClassExpirySelection MaxPainSelectedExpiry
    {
      get
      {
        return state.ChartPanel?.ExpirySelection;
      }
      set
      {
        if (state.ChartPanel != null)
          state.ChartPanel.ExpirySelection = value;
      }
    }

    /// <summary>
    /// The setter stores the context on the base first, then pushes it to each per-tab control that
    /// exists at that moment; slots that are still null receive nothing from here.
    /// </summary>
    public override StrategyContext Strategy
    {
      get
      {
        return base.Strategy;
      }
      set
      {
        base.Strategy = value;
        if (state.PrimaryPanel != null)
          state.PrimaryPanel.Strategy = value;
        if (state.SecondaryPanel != null)
          state.SecondaryPanel.Strategy = value;
        if (state.ChartPanel != null)
          state.ChartPanel.Strategy = value;
        if (state.GridPanel != null)
          state.GridPanel.Strategy = value;
        if (state.ChartControl == null)
          return;
        state.ChartControl.Strategy = value;
      }
    }

    /// <summary>
    /// HorizontalText is true only for top or bottom tab strips; left and right alignments set it
    /// to false.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public eTabStripAlignment TabAlignment
    {
      get
      {
        return state.TabHost.TabAlignment;
      }
      set
      {
        state.TabHost.TabAlignment = value;
        state.TabHost.HorizontalText = value == eTabStripAlignment.Bottom || value == eTabStripAlignment.Top;
      }
    }

    /// <summary>
    /// Read-only: tab index 0 is Strikes, 1 Expiries, 2 PutCallRatio, 3 MaxPain, 4 ThreeD and 5
    /// Distribution, and any other index reports Strikes. These are the same indices
    /// ReloadOpenInterest uses to pick which control to rebuild.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CtlViewOpenInterest.SelectedViewEnum SelectedView
    {
      get
      {
        switch (state.TabHost.SelectedTabIndex)
        {
          case 0:
            return CtlViewOpenInterest.SelectedViewEnum.Strikes;
          case 1:
            return CtlViewOpenInterest.SelectedViewEnum.Expiries;
          case 2:
            return CtlViewOpenInterest.SelectedViewEnum.PutCallRatio;
          case 3:
            return CtlViewOpenInterest.SelectedViewEnum.MaxPain;
          case 4:
            return CtlViewOpenInterest.SelectedViewEnum.ThreeD;
          case 5:
            return CtlViewOpenInterest.SelectedViewEnum.Distribution;
          default:
            return CtlViewOpenInterest.SelectedViewEnum.Strikes;
        }
      }
    }
  }
}
