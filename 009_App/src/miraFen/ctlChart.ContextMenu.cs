/*
 * Context-menu and ribbon handlers for the chart control, plus the path that turns a price and
 * quantity into a background order task. OptimizeAndWait is the entry point: off the chart's own
 * thread it stores its arguments in PriceBounds and sends a window message to ChartHandle. On that
 * thread it validates the trailing stop under a lock on trailingStop and derives an exit price. It
 * then calls RunOptimizationLoop, which copies the values into a ChartPriceState and starts its
 * PlaceOrder on the thread pool. Most other handlers check FixedSettings and delegate to existing
 * chart, indicator or order-panel methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using beeAnalyzer;
using fenviLin;
using DevComponents.DotNetBar;
using TradingRoom;
using beeSettings;
using StockChartDX;
using zalneBex;
using renlaVel;
using App.Charting;

#nullable disable
namespace miraFen
{
  public partial class ctlChart : UserControl
  {
    /// <summary>
    /// Called only from OptimizeAndWait while it holds the trailingStop lock; the values are copied
    /// into a fresh ChartPriceState so the background task does not read fields of this control
    /// that may change afterwards.
    /// </summary>
    private void RunOptimizationLoop(double quantity, double stopPrice, double referencePrice)
    {
      ChartPriceState state = new ChartPriceState();
      state.Chart = this;
      state.MinPrice = quantity;
      state.MaxPrice = stopPrice;
      state.CurrentPrice = referencePrice;
      // Each guard below returns silently, so a caller gets no signal that nothing was started.
      if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 669, 'ʖ'))
        return;
      if (miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'Ń', 310))
        return;
      if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(Closing, 320, 373))
        return;
      state.DataFeed = StrategyOrderPanel.FindDataFeed<DataFeed.SymbolSelection>(EffectiveOrdersSymbol, 790, 768);
      if (state.DataFeed == null)
        return;
      // Work is started only when IsBusy.TestAndSet(false, true) succeeds, so a call made while
      // the flag is already set is dropped rather than queued.
      if (!objectProperties.IsBusy.TestAndSet(false, true))
        return;
      Task.Run(new Action(state.PlaceOrder));
    }

    private void OptimizeAndWait(double price, double quantity, double referencePrice)
    {
      if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 1008, 'ϻ'))
        return;
      if (miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'ƃ', 502))
        return;
      if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(Closing, 320, 373))
        return;
      // When the calling thread's ManagedThreadId differs from pendingCount, the arguments are
      // parked in PriceBounds and the message is sent to ChartHandle. A later call overwrites
      // PriceBounds, so only the newest triple is kept.
      if (beeAnalyzerDialogManager.GetCurrentThread(836, 825).ManagedThreadId != pendingCount)
      {
        PriceBounds.Value = new Tuple<double, double, double>(price, quantity, referencePrice);
        miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1047U, IntPtr.Zero, IntPtr.Zero, 670, 'ʮ');
        return;
      }
      // The lock keeps the trailing-stop fields read below (amount, risk percent, order id, last
      // order price, RiskTicks) consistent with each other for the whole calculation.
      lock (trailingStop)
      {
        // An infinite, NaN or effectively zero quantity would make the side test and trade
        // quantity meaningless, so each one ends the call.
        if (TradeState.IsInfiniteValue(quantity, 516, 634))
          return;
        if (double.IsNaN(quantity))
          return;
        if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(quantity, 42, 'v') < double.Epsilon)
          return;
        if (!miraFen.Resources.frmStrategySettings.ValidateTrailingStop<ChartTrailingStop>(trailingStop, 33, 92))
          return;
        // A price below the trailing amount is ignored.
        if (price < CandlesStyleEditor.GetTrailingAmount<ChartTrailingStop>(trailingStop, 244, 'á'))
          return;
        IDataFeed dataFeed = StrategyOrderPanel.FindDataFeed<DataFeed.SymbolSelection>(EffectiveOrdersSymbol, 542, 520);
        if (dataFeed == null)
          return;
        // Example: price 100 and risk percent 2 give 100 - 100 * 2 / 100 = 98.
        double riskPrice = price - price * DoubleInputPanel.GetRiskPercent<ChartTrailingStop>(trailingStop, 'Ȅ', 'ȸ') / 100d;
        // When no secondary-currency quantity is returned, the original quantity is used by
        // GetValueOrDefault on the next line.
        double? tradeQuantity = EffectiveOrdersSymbol.GetSecondaryCurrencyTradeQuantity(quantity, referencePrice);
        double exitPrice = ctlStrategySettingsBrokerCosts.CalculateExitPrice<DataFeed.SymbolSelection>(EffectiveOrdersSymbol, riskPrice, tradeQuantity.GetValueOrDefault(quantity), referencePrice, true, 239, 'À');
        // An exit price equal (within double.Epsilon) to the last price would change nothing, so
        // no task is started.
        if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(exitPrice - GetLastPrice(), 842, '̖') < double.Epsilon)
          return;
        // This check applies only when an order id is set and its last price is known. The limit
        // is then moved RiskTicks ticks away from the last order price: up for a positive
        // quantity, down for a negative one.
        if (!miraFen.Resources.frmOrderCancelOrder.CompareGuids(LastPriceLineSettingsForm.GetOrderId<ChartTrailingStop>(trailingStop, 691, 'ʿ'), Guid.Empty, 205, 168)
            && !double.IsNaN(miraFen.Resources.frmEditData.GetLastOrderPrice<ChartTrailingStop>(trailingStop, 642, 'ʗ')))
        {
          double limitPrice = trailingStop.LastOrderPrice;
          for (int tick = 0; tick < trailingStop.RiskTicks; tick++)
            limitPrice = quantity > 0d ? dataFeed.GetNextTick(EffectiveOrdersSymbol, limitPrice) : dataFeed.GetPrevTick(EffectiveOrdersSymbol, limitPrice);
          // Example: last order price 50.00, RiskTicks 3, and each GetNextTick adding 0.01 gives a
          // limit of 50.03. A long exit price of 50.02 is then rejected, while 50.04 passes.
          if (quantity > 0d)
          {
            if (exitPrice < limitPrice)
              return;
          }
          else if (quantity < 0d && exitPrice > limitPrice)
            return;
        }
        // The derived exit price is passed as the stopPrice argument.
        RunOptimizationLoop(quantity, exitPrice, referencePrice);
      }
    }

    private void OnEditSelectedObjectClick(object sender, EventArgs e)
    {
      EditSelectedObject();
    }

    private void OnColoredAreasClick(object sender, EventArgs e)
    {
      // RefreshInterval is cast to StockChartDX.ObjectType before being passed with lastSymbol.
      miraFen.Resources.FrmColoredAreas.DataTables<StockChartDX.StockChartControl, string>(StockChartX1, (StockChartDX.ObjectType) RefreshInterval, lastSymbol, 339, 'ę');
    }

    private void OnOpenChartSettingsClick(object sender, EventArgs e) => OpenChartSettings();

    private void OnBuyHereClick(object sender, EventArgs e)
    {
      if (FixedSettings)
        return;
      // The menu item's Tag decides the flag. A missing tag leaves it false, and a tag that is not
      // a bool throws on the cast and is caught, which also leaves it false.
      bool useTag = false;
      if (sender is System.Windows.Forms.ToolStripMenuItem item && EquiVolumeStyleForm.GetItemTag<ToolStripItem>(item, 'ű', 279) != null)
      {
        try
        {
          useTag = (bool) ChartSeriesStyle.GetTag<ToolStripItem>(item, 560, 604);
        }
        catch
        {
          useTag = false;
        }
      }
      ShowChartOrderPanel(Side.Buy, useTag);
    }

    private void OnSellHereClick(object sender, EventArgs e)
    {
      if (FixedSettings)
        return;
      // Same tag handling as OnBuyHereClick, for the sell side.
      bool useTag = false;
      if (sender is System.Windows.Forms.ToolStripMenuItem item && EquiVolumeStyleForm.GetItemTag<ToolStripItem>(item, 'Ƶ', 467) != null)
      {
        try
        {
          useTag = (bool) ChartSeriesStyle.GetTag<ToolStripItem>(item, 86, 58);
        }
        catch
        {
          useTag = false;
        }
      }
      ShowChartOrderPanel(Side.Sell, useTag);
    }

    private void OnBuyClick(object sender, EventArgs e)
    {
      if (FixedSettings)
        return;
      ShowMarketOrderPanel(Side.Buy);
    }

    private void OnSellClick(object sender, EventArgs e)
    {
      if (FixedSettings)
        return;
      ShowMarketOrderPanel(Side.Sell);
    }

    private void OnClearOrdersClick(object sender, EventArgs e)
    {
      if (FixedSettings)
        return;
      // ClearOrders gets null and true.
      ClearOrders(null, true);
    }

    private void OnDrawAlertLineClick(object sender, EventArgs e) => RibbonDrawAlertLine();

    private void OnDrawHorizontalLineClick(object sender, EventArgs e) => RibbonDrawHorizontalLine();

    private void OnDrawVerticalLineClick(object sender, EventArgs e) => RibbonDrawVerticalLine();

    private void OnDataManagerClick(object sender, EventArgs e)
    {
      miraFen.Resources.DataManager.ShowMessage<string>(AreaStyleEditor.DecodeString(608904526, 2, 'Ú'), 'n', 9);
    }

    private void OnEditIndicatorClick(object sender, EventArgs e)
    {
      EditIndicator(SignalColorSettingsPanel.GetSelectedKey<StockChartDX.StockChartControl>(StockChartX1, 'µ', 227));
    }

    private void OnRemoveIndicatorClick(object sender, EventArgs e)
    {
      // The indicator is looked up by lastSymbol, not by the current selection as in
      // OnEditScriptClick.
      TChartIndicator chartIndicator = FindIndicatorByGroup(lastSymbol);
      if (chartIndicator == null)
        return;
      string name = chartIndicator.GroupName;
      // The confirmation dialog is built from localized texts formatted with the indicator's group
      // name.
      int result = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(
        miraFen.Resources.ctlChart.LocalizedText076(),
        IntrabarsVolumeEditor.FormatLabel<object, string>(miraFen.Resources.ctlChart.LocalizedText074(), name, 530, 'ȡ'),
        new string[]
        {
          IntrabarsVolumeEditor.FormatLabel<object, string>(miraFen.Resources.ctlChart.LocalizedText077(), name, 481, 'ǒ'),
          IntrabarsVolumeEditor.FormatLabel<object, string>(miraFen.Resources.ctlChart.LocalizedText075(), name, 845, ';')
        },
        null,
        ValueEventArgs.DecodeString(0, 1311280772, null, 13),
        ValueEventArgs.DecodeString(8, 1311280780, null, 26),
        false,
        ValueEventArgs.DecodeString(5, 1311280769, null, 14),
        127,
        65);
      // Any result other than 100 leaves the indicator attached.
      if (result != 100)
        return;
      // DetachIndicator is followed by an explicit Update so the chart redraws without the
      // indicator.
      DetachIndicator(chartIndicator, true);
      StockChartX1.Update();
    }

    private void OnEditScriptClick(object sender, EventArgs e)
    {
      object selectedKey = SignalColorSettingsPanel.GetSelectedKey<StockChartDX.StockChartControl>(StockChartX1, 'x', 46);
      TChartIndicator chartIndicator = FindIndicatorByGroup(selectedKey as string);
      // The type pattern also rejects null, which covers a selected key that is not a string or
      // names no indicator.
      if (!(chartIndicator is TChartIndicator))
        return;
      jallaLix.EditorFileList.EditIndicator(chartIndicator.Script.Name);
    }

    private void OnToggleSidebarClick(object sender, EventArgs e)
    {
      OpenCloseSidebar();
      // The label is set after toggling, so it reflects the new IsSidebarVisible state.
      miraFen.Resources.ctlChart.SetItemText<System.Windows.Forms.ToolStripItem>(mnuOpenSidebar, IsSidebarVisible ? miraFen.Resources.ctlChart.LocalizedText015() : miraFen.Resources.ctlChart.LocalizedText060(), 'u', 106);
    }

    private void OnSidebarMenuOpening(object sender, CancelEventArgs e)
    {
      // Labels are refreshed each time the menu opens, so they follow ChartPanel visibility and
      // trailing-stop values changed elsewhere.
      if (OptimizeParameterForm2.IsControlVisible<System.Windows.Forms.Control>(ChartPanel, '\u0325', '\u030C'))
        miraFen.Resources.ctlChart.SetItemText<System.Windows.Forms.ToolStripItem>(mnuOpenSidebar, miraFen.Resources.ctlChart.LocalizedText015(), 'ǂ', 477);
      else
        miraFen.Resources.ctlChart.SetItemText<System.Windows.Forms.ToolStripItem>(mnuOpenSidebar, miraFen.Resources.ctlChart.LocalizedText060(), 'ľ', 289);
      // Text 053 is shown only when both the trailing amount and the risk percent are positive;
      // otherwise text 052 is shown.
      if (CandlesStyleEditor.GetTrailingAmount<ChartTrailingStop>(trailingStop, 109, 'x') > double.Epsilon && DoubleInputPanel.GetRiskPercent<ChartTrailingStop>(trailingStop, 'L', 'p') > double.Epsilon)
        miraFen.Resources.ctlChart.SetItemText<System.Windows.Forms.ToolStripItem>(mnuAutoScale, miraFen.Resources.ctlChart.LocalizedText053(), '˫', 756);
      else
        miraFen.Resources.ctlChart.SetItemText<System.Windows.Forms.ToolStripItem>(mnuAutoScale, miraFen.Resources.ctlChart.LocalizedText052(), 'Ɇ', 601);
      // A null series list counts as zero series.
      List<Guid> seriesList = StockChartX1.GetPanelHistoricalSeries(StrategyRunner.GetPanelIndex<StockChartDX.StockChartControl>(StockChartX1, 675, 673));
      int num1;
      if (seriesList == null)
      {
        num1 = 0;
      }
      else
      {
        int count = seriesList.Count;
        num1 = count;
      }
      int num2 = 0;
      // The buy, sell, separator and zoom-out items are shown only when the panel has at least one
      // historical series.
      bool flag = num1 > num2;
      mnuBuyHere2.Visible = flag;
      mnuSellHere2.Visible = flag;
      toolStripMenuItem1.Visible = flag;
      mnuZoomOut.Visible = flag;
    }

    private void OnDrawPercentLineClick(object sender, EventArgs e) => RibbonDrawPercentLine();

    private void OnShowChartSelectionClick(object sender, EventArgs e)
    {
      // The loader is created before the FixedSettings check, so it is simply discarded when
      // settings are fixed.
      HistoryLoader loader = new HistoryLoader();
      loader.Chart = this;
      if (FixedSettings)
        return;
      // The selection is a copy of ChartSelection with IgnoreCaches set, so the stored selection
      // itself keeps its cache setting.
      DataFeed.ChartSelection selection = new DataFeed.ChartSelection(ChartSelection)
      {
        IgnoreCaches = true
      };
      object dataFeed = BarGridForm.FindDataFeed<DataFeed.ChartSelection>(selection, 416, 507);
      if (!(dataFeed is IDataFeed))
        return;
      // The loading panel is shown before the asynchronous request; hiding it is not done in this
      // method.
      miraFen.Resources.ctlChart.SetControlVisible<System.Windows.Forms.Control>(loadingPanel, true, 431, 389);
      loader.SymbolId = Guid.Empty;
      // The loader receives both the completion callback and the Guid that GetHistoryAsync
      // returns.
      loader.SymbolId = ((IDataFeed) dataFeed).GetHistoryAsync(selection, Guid.Empty, new OnGetHistoryAsyncCompletedDelegate(loader.LoadHistory));
    }
  }
}
