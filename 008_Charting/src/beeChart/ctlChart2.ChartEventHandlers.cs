/*
 * Event handlers for the StockChartX chart hosted in this control. They keep the control's shared
 * state in step with what the user does on the chart: the horizontalLines dictionary keyed by line
 * name, the indicators and backtest.Indicators dictionaries keyed by script ID, and the
 * UserEditing, DrawingLineStudy and isLoading2 flags. The pending command in chartState is
 * consumed by OnStudyCommandRequested, and isLoading2 links that handler to OnUserDrawingComplete,
 * where it is read and then cleared. Most handlers finish by raising backtest.StartHandler, and
 * the active-chart checks decide whether ClosedHandler or ClickHandler is raised.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using STOCKCHARTXLib;
using AxSTOCKCHARTXLib;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using System.Reflection;
using Charting;

namespace beeChart
{
  public partial class ctlChart2 : UserControl
  {
    /// <summary>
    /// Reapplies chart options and series in one of two ways, depending on whether the group's
    /// image file exists. It then raises backtest.ClosedHandler, but only when this control is the
    /// active chart.
    /// </summary>
    private void ReloadChartImage()
    {
      if (InvokeRequired)
      {
        // Invoke blocks until the call has run on the UI thread, and the return stops the body
        // from running a second time on the calling thread.
        Invoke(new MethodInvoker(ReloadChartImage));
        return;
      }

      try
      {
        // The image path is used only when it is non-empty and the file exists on disk; every
        // other case takes the else branch.
        if (this.chartGroup != null && !string.IsNullOrEmpty(this.chartGroup.ImageFileName) && File.Exists(this.chartGroup.ImageFileName))
        {
          try
          {
            ExportHelpers.SetTradingButtonImageFile<AxStockChartX, string>(StockChartX1, this.chartGroup.ImageFileName, 'ɦ', 'ɼ');
            ChartPropertyApplier.ApplyChartOptions<AxStockChartX>(StockChartX1, true, 974, 977);
          }
          catch
          {
          }

          // Each chart call sits in its own try, so the series reset still runs if the image or
          // options step throws.
          try
          {
            ChartSettingsPanel.ResetChartSeries<AxStockChartX>(StockChartX1, 32, 74);
          }
          catch
          {
          }
        }
        else
        {
          try
          {
            ChartPropertyApplier.ApplyChartOptions<AxStockChartX>(StockChartX1, false, 483, 508);
          }
          catch
          {
          }

          try
          {
            ChartSettingsPanel.ResetChartSeries<AxStockChartX>(StockChartX1, 275, 377);
          }
          catch
          {
          }
        }

        // The delegate is copied to a local before the null check, so the check and the call use
        // the same instance.
        OnGetActiveChartDelegate getActiveChart = activeChartGetter;
        ctlChart2 activeChart = getActiveChart != null ? getActiveChart() : null;
        if (activeChart != this)
          return;

        EventHandler closedHandler = backtest.ClosedHandler;
        if (closedHandler == null)
          return;
        closedHandler.Invoke(this, System.EventArgs.Empty);
      }
      catch (Exception ex)
      {
        // Any failure outside the inner try blocks, such as a throwing ClosedHandler, is logged
        // here and is not rethrown.
        Logger.Main.Error(ex);
      }
    }

    private void OnChartLoaded(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Restarts the backtest through StartHandler and then ends user editing.
    /// </summary>
    private void OnStrategyItemSelected(object sender, _DStockChartXEvents_OnStrategyItemSelectedEvent e)
    {
      EventHandler onOptimizeValuesChanged = backtest.StartHandler;
      if (onOptimizeValuesChanged != null)
      {
        onOptimizeValuesChanged(this, System.EventArgs.Empty);
      }

      UserEditing = false;
    }

    private void OnDeleteSeries(object sender, _DStockChartXEvents_DeleteSeriesEvent e)
    {
      TChartIndicator model;
      // A deleted series that matches no indicator is ignored. A matching one is dropped from the
      // indicators dictionary by script ID and then from the charts.
      TChartIndicator chartIndicatorByName = FindIndicatorByGroup(e.name);
      if (chartIndicatorByName != null)
      {
        indicators.TryRemove(chartIndicatorByName.script.ID, out model);
        RemoveIndicatorFromCharts(chartIndicatorByName);
      }
    }

    private void OnStudyCommandRequested(object sender, EventArgs e)
    {
      // The pending command is cleared before it is checked, so each command is handled at most
      // once. A null value or one that is not a ChartDefaults does nothing beyond this.
      object obj = this.chartState;
      this.chartState = null;
      ChartDefaults command = obj as ChartDefaults;
      if (command == null)
        return;

      this.UserEditing = command.IsVisible;
      this.DrawingLineStudy = command.IsExpanded;

      // Only the first true flag among IsSelected, IsLocked, IsExpanded and IsActive picks the
      // action.
      if (command.IsSelected)
      {
        ChartSettingsPanel2.ConfigureChartText<string, AxStockChartX>(this.StockChartX1, command.Title, 'ʹ', 744);
        ControllerSelectionForm.IsControlAlive<Control>(this.StockChartX1, 889, 880);
      }
      else if (command.IsLocked)
      {
        ProgressPanel.AddUserSymbol<string, AxStockChartX, string>(this.StockChartX1, command.SymbolKind, command.Title, command.Label, 611, 547);
      }
      else if (command.IsExpanded)
      {
        this.DrawingLineStudy = true;
        // A new GUID gives the trend line a unique name on the chart.
        this.StockChartX1.AddUserTrendLine(Guid.NewGuid().ToString());
      }
      else if (command.IsActive)
      {
        // IsReadOnly is parked in isLoading2 until OnUserDrawingComplete reads it as its
        // drawingLine flag.
        this.isLoading2 = command.IsReadOnly;
        if (string.IsNullOrEmpty(command.Identifier))
        {
          // The generated identifier is written back into the command object, so that object keeps
          // the same name.
          command.Identifier = Guid.NewGuid().ToString();
        }

        ExportHelpers.DrawStudyLine<string, AxStockChartX>(this.StockChartX1, command.Study, command.Identifier, 285, 330);
      }
    }

    private void OnChartShown(object sender, EventArgs e)
    {
      beeChart.Resources.frmOptimizeParameter.SetMousePointer<AxStockChartX>(this.StockChartX1, default(MousePointer), 950, 963);
      if (backtest.UpdateTimer != null)
      {
        // Change(100, 100) restarts the update timer with a 100 ms delay and a 100 ms period.
        backtest.UpdateTimer.Change(100, 100);
      }

      UserEditing = false;
      backtest.IsDirty = false;
      EventHandler service = backtest.StartHandler;
      if (service == null)
        return;
      service.Invoke(this, System.EventArgs.Empty);
    }

    private void OnChartClosed(object sender, EventArgs e)
    {
    }

    private void OnRefreshRequested(object sender, EventArgs e)
    {
      EventHandler service = backtest.StartHandler;
      if (service != null)
      {
        service.Invoke(this, System.EventArgs.Empty);
      }
    }

    private void OnUserDrawingComplete(object sender, _DStockChartXEvents_UserDrawingCompleteEvent e)
    {
      // Only drawings of study type 14 whose name matches the looked-up string are recorded. All
      // other drawings go straight to the flag reset below.
      if (e.studyType == (StudyType) 14 && beeChart.Resources.ctlSidebarStrategy.CompareStrings<string, string>(e.name, ControllerSelectionForm.LookupString('F', 1, 1681117265), 532, 627))
      {
        var chartHLineForTrendLine = new ctlChart2.HLineAddState();

        double hLinePrice = beeChart.Resources.frmOptimizeParameter.ReadStartValue<string, AxStockChartX>(this.StockChartX1, e.name, 'γ', 935);
        // Captured now because isLoading2 is cleared at the end of this handler.
        bool drawingLine = this.isLoading2;

        chartHLineForTrendLine.Line = null;
        if (!this.horizontalLines.TryGetValue(e.name, out chartHLineForTrendLine.Line))
        {
          chartHLineForTrendLine.Line = null;
        }

        if (chartHLineForTrendLine.Line == null)
        {
          // A new name gets a ChartHLine built from the drawn price, the series' last price and
          // the captured flag.
          chartHLineForTrendLine.Line = new ChartHLine(hLinePrice, ParameterInputForm.GetLastPriceOf<BarSerieInterface>(backtest.Series, 'Ü', 145), drawingLine);
          this.horizontalLines.TryAdd(e.name, chartHLineForTrendLine.Line);
        }
        else
        {
          ChartSettingsPanel.SetLinePrice<ChartHLine>(chartHLineForTrendLine.Line, hLinePrice, ParameterInputForm.GetLastPriceOf<BarSerieInterface>(backtest.Series, 'ʜ', 721), 103, 'D');
          // An existing line is repriced in place and then stored back under its name, with the
          // holder's SelectLine used when the key is already present.
          this.horizontalLines.AddOrUpdate(e.name, chartHLineForTrendLine.Line,
            new Func<string, ChartHLine, ChartHLine>(chartHLineForTrendLine.SelectLine));
        }

        if (drawingLine)
        {
          OptimizeParameterForm.SetObjectColor<string, AxStockChartX>(this.StockChartX1, e.name, (uint) TextWrapper.ToOleColor(beeChart.Resources.frmEditData.PickColor('ƙ', 511), 278, 269), 514, 610);
          beeChart.Resources.Common.SetObjectStyle<AxStockChartX, string>(this.StockChartX1, e.name, 2, 682, 'ʣ');
          IndexRangeEventArgs.SetObjectWeight<string, AxStockChartX>(this.StockChartX1, e.name, 4, 805, 847);

          bool? speechEnabled = null;
          OnGetSpeechStatusDelegate getSpeechStatus = speechStatusHandler;
          if (getSpeechStatus != null)
          {
            speechEnabled = getSpeechStatus();
          }

          // With no speech status handler this return leaves the whole method. The flag resets and
          // the StartHandler call below are then skipped.
          if (!speechEnabled.HasValue)
            return;

          // The dialog appears only when speech is reported as disabled. A result of 100 raises
          // DrawingLineStudyChanged with true.
          if (!speechEnabled.Value && beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(
                beeChart.Resources.ctlChart.LocalizedText04(),
                beeChart.Resources.ctlChart.LocalizedText02(),
                new string[] { beeChart.Resources.ctlChart.LocalizedText01(), beeChart.Resources.ctlChart.LocalizedText03() },
                null,
                beeChart.Resources.frmEditData.DecodeString(typeof(ProgressPanel), 1554630096, 6),
                beeChart.Resources.frmEditData.DecodeString(typeof(ParameterInputForm), 1554630103, 1),
                false,
                beeChart.Resources.frmEditData.DecodeString(typeof(ctlChart2.BacktestParameterHolder), 1554630103, 1),
                'Ɣ', 474) == 100)
          {
            EventHandler<bool> drawingLineStudyChanged = DrawingLineStudyChanged;
            if (drawingLineStudyChanged != null)
            {
              drawingLineStudyChanged.Invoke(this, true);
            }
          }
        }
      }

      // These resets run on every path that does not return early above.
      this.isLoading2 = false;
      this.UserEditing = false;
      this.DrawingLineStudy = false;

      EventHandler service = backtest.StartHandler;
      if (service != null)
      {
        service.Invoke(this, System.EventArgs.Empty);
      }
    }

    private void OnSeriesMoved(object sender, _DStockChartXEvents_SeriesMovedEvent e)
    {
      TChartIndicator chartIndicatorByName = FindIndicatorByGroup(e.name);
      if (chartIndicatorByName == null)
        return;
      // The indicator takes the panel it was dragged to. It is added to backtest.Indicators only
      // if its script ID is missing, so an existing entry is not replaced.
      chartIndicatorByName.panel = e.toPanel;
      if (!backtest.Indicators.ContainsKey(chartIndicatorByName.script.ID))
      {
        backtest.Indicators.TryAdd(chartIndicatorByName.script.ID, chartIndicatorByName);
      }
    }

    private void OnHLineMoved(object sender, _DStockChartXEvents_OnHLineMovedEvent e)
    {
      ctlChart2.HLineMoveState hLineState = new ctlChart2.HLineMoveState();

      // A moved line is handled in one of three ways, chosen by name: the trailing-stop line, the
      // open-position line, or any other line kept in horizontalLines.
      if (beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(e.hLineName, ControllerSelectionForm.LookupString('\u008B', 6, 1681117270), 423, 'ƫ'))
      {
        // When GuidsEqual reports that the trailing stop's order ID equals Guid.Empty, only the
        // chart styles are refreshed.
        if (TimeFrameSettingsPanel.GuidsEqual(trailingStop.OrderID, Guid.Empty, 755, 'ʍ'))
        {
          UpdateChartStyles(true);
          return;
        }

        ResetTrailingStop();
        if (backtest.SourceChart == null)
          return;

        OpenPosition openPosition = ChartOrder.FindOpenPosition<IChartSource>(backtest.SourceChart, '\u0344', 852);
        if (openPosition == null)
          return;
        // Processing stops when there is no source chart, no position, a zero quantity or an
        // average price the source rejects.
        if (openPosition.Quantity == 0d)
          return;
        if (!backtest.SourceChart.IsValidPrice(new double?(openPosition.AveragePrice)))
          return;

        double averagePrice = openPosition.AveragePrice;
        double positionValue = openPosition.Quantity * beeChart.Resources.frmSelectChart.GetMultiplierValue<IChartSource>(backtest.SourceChart, 'Ń', 288);
        // This guard avoids setting an amount when the quantity times the multiplier is zero.
        if (Math.Abs(positionValue) < double.Epsilon)
          return;

        // Example: a line at 105, an average price of 100, quantity 2 and multiplier 50 give
        // positionValue 100 and Amount (105 − 100) × 100 = 500. A negative quantity flips the
        // sign.
        trailingStop.Amount = (e.value - averagePrice) * positionValue;
        return;
      }

      if (beeChart.Resources.ctlSidebarBacktest.TextMatches<string, string>(e.hLineName, beeChart.Resources.frmEditData.DecodeString(typeof(MainForm.DelegateCache), 1554629876, 8), 184, '´'))
      {
        RedrawOpenPositionLine(false, true);
        return;
      }

      if (!horizontalLines.TryGetValue(e.hLineName, out hLineState.Line))
      {
        hLineState.Line = null;
      }

      // A name not yet tracked gets a new line at the moved price with its flag false, and the
      // method returns.
      if (hLineState.Line == null)
      {
        hLineState.Line = new ChartHLine(e.value, ParameterInputForm.GetLastPriceOf<BarSerieInterface>(backtest.Series, 'j', 39), false);
        horizontalLines.TryAdd(e.hLineName, hLineState.Line);
        return;
      }

      // A tracked line is repriced against the series' current last price and then stored again
      // under its name.
      hLineState.Line.ChangePrice(e.value, backtest.Series.GetLastPrice());
      horizontalLines.AddOrUpdate(e.hLineName, hLineState.Line, new Func<string, ChartHLine, ChartHLine>(hLineState.SelectLine));
    }

    private void OnHLineDeleted(object sender, _DStockChartXEvents_OnHLineDeletedEvent e)
    {
      ChartHLine model;
      // Deleting a line whose name is not tracked has no effect.
      horizontalLines.TryRemove(e.hLineName, out model);
    }

    private void OnTextMessage(object sender, _DStockChartXEvents_OnTextMessageEvent e)
    {
      // Each text message from the chart is logged at Info level.
      beeChart.Resources.ctlSidebarBacktest.ResolveLogger(1009, 'Ͻ').Info((object) e.textMessage);
    }

    private void NotifyActiveChart()
    {
      // Only the active chart raises ClickHandler. With no getter set, nothing is raised.
      if (activeChartGetter == null || activeChartGetter() != this)
        return;
      EventHandler strategyResultUploaded1 = backtest.ClickHandler;
      if (strategyResultUploaded1 == null)
        return;
      strategyResultUploaded1.Invoke(this, System.EventArgs.Empty);
    }
  }
}
