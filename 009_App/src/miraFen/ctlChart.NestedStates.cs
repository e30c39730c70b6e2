/*
 * Nested helper classes of ctlChart that hold state for callbacks. ChartPriceState places an order
 * from a price range and replaces the chart's trailing-stop order. HistoryLoader accepts only the
 * history reply that matches its request ID, hides the loading panel and loads the bars.
 * ChartContext removes a settings panel and hands captured values to RemovalState, which runs on a
 * background action to update the trailing stop, log and recompute P/L. CloseHandler, on form
 * closing, passes a synced session's bars to BarConverter, which converts them, sorts them and
 * applies them as history.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Charting;
using beeUI;
using DataFeed;

namespace miraFen
{
  public partial class ctlChart : UserControl
  {
    internal sealed partial class ChartPriceState
    {
      internal ctlChart Chart;
      /// <summary>
      /// The negation of MinPrice acts as a signed quantity: its sign picks the side and its size
      /// is the fallback quantity. For example, MinPrice = -2 gives a quantity of 2 and a sign of
      /// 1.
      /// </summary>
      internal double MinPrice;
      internal double MaxPrice;
      internal double CurrentPrice;
      internal IDataFeed DataFeed;

      internal void PlaceOrder()
      {
        // The finally block always clears IsBusy, including on early returns and
        // exceptions, so another order can be started.
        try
        {
          double lastPrice = Chart.GetLastPrice();
          OrderType orderType = OrderType.LIMIT;

          // A positive quantity with a target above the last price, or a negative one with a
          // target below it, becomes STOP; anything else stays LIMIT. For example, quantity 2,
          // MaxPrice 105 and last price 100 gives STOP.
          if (Math.Sign(-MinPrice) == 1 && MaxPrice > lastPrice)
            orderType = OrderType.STOP;
          if (Math.Sign(-MinPrice) == -1 && MaxPrice < lastPrice)
            orderType = OrderType.STOP;

          // The raw quantity is the fallback when the symbol gives no secondary-currency quantity.
          double? quantity = Chart.EffectiveOrdersSymbol.GetSecondaryCurrencyTradeQuantity(-MinPrice, CurrentPrice);
          if (!quantity.HasValue)
            quantity = -MinPrice;

          OrderRequest request = DataFeed.GetDefaultOrder(Chart.EffectiveOrdersSymbol, quantity.Value, MaxPrice, lastPrice, orderType);
          if (request == null)
            return;

          // MaxPrice is the default, but a request with a generic LIMIT or STOP type uses its own
          // limit or stop price instead, or NaN if that price is missing.
          double price = MaxPrice;
          if (request.GenericOrderType.HasValue)
          {
            OrderType genericType = request.GenericOrderType.Value;
            if (genericType == OrderType.LIMIT)
              price = request.LimitPrice.GetValueOrDefault(double.NaN);
            else if (genericType == OrderType.STOP)
              price = request.StopPrice.GetValueOrDefault(double.NaN);
          }

          // An active trailing order already at this price is not submitted again; the epsilon
          // test amounts to exact equality.
          if (Chart.trailingStop.OrderID != Guid.Empty && Math.Abs(price - Chart.trailingStop.LastOrderPrice) < double.Epsilon)
            return;

          // The request is marked confirmed in advance when the looked-up broker parameters turn
          // off order confirmation.
          if (global::miraFen.Resources.frmOrderCancelOrder.GetSymbolSelection(request, 665, 671).BrokerOrderParameters != null
              && global::miraFen.Resources.frmOrderCancelOrder.GetSymbolSelection(request, 65, 71).BrokerOrderParameters.DontAskOrderConfirmation)
            request.Confirmed = true;

          // The skip setting is passed by ref, so the confirmation step can change the chart's
          // stored value.
          if (!global::miraFen.Resources.FrmColoredAreas.ConfirmOrderRequest(request, price, ref Chart.objectProperties.SkipOrderConfirmation, '-', '>'))
            return;

          // The old trailing order must be cancelled first; if cancelling fails, nothing new is
          // placed and the old ID stays.
          if (Chart.trailingStop.OrderID != Guid.Empty)
          {
            string errorMessage = string.Empty;
            if (!DataFeed.CancelOrder(Chart.trailingStop.OrderID, out errorMessage))
            {
              beeDialogs.ShowTaskError(global::miraFen.Resources.ctlChart.LocalizedText010(),
                                       IntrabarsVolumeEditor.FormatLabel<object, string>(global::miraFen.Resources.ctlChart.LocalizedText009(), errorMessage, 893, '͎'),
                                       true, null);
              return;
            }
          }

          // A failed placement stores Guid.Empty, so the next call skips the cancel step; the
          // price is recorded only for a real ID.
          Chart.trailingStop.OrderID = Chart.PlaceMarketOrder(request, true, price);
          if (Chart.trailingStop.OrderID != Guid.Empty)
            Chart.trailingStop.LastOrderPrice = price;

          Chart.ApplyChartStyles(true);
        }
        finally
        {
          Chart.objectProperties.IsBusy.Value = false;
        }
      }
    }

    private sealed class HistoryLoader
    {
      public Guid SymbolId;
      public ctlChart Chart;
      public MethodInvoker RefreshInvoker;

      internal void LoadHistory(IDataFeed feed, Guid requestId, List<Bar> bars, string error)
      {
        // Replies for any other request ID are ignored, so a stale reply cannot overwrite current
        // data.
        if (requestId != SymbolId)
          return;

        if (Chart.IsDisposed || global::miraFen.Resources.ctlOptimizationEstimate.IsControlReady(Chart, 'ǵ', 384))
          return;

        // The invoker is created once and reused for later replies.
        if (RefreshInvoker == null)
          RefreshInvoker = new MethodInvoker(RefreshChart);

        // The loading panel is hidden before the bars are checked, so it also disappears after an
        // empty or failed reply.
        KagiStyleForm.InvokeDelegate<Control, Delegate>(Chart, RefreshInvoker, 426, 480);

        if (bars == null || bars.Count < 1)
          return;

        // Bars are stored under the current ID, copied into the chart's series, and only then is
        // the chart told to reload.
        HistoryContextManager.SetFromList(Chart.objectProperties.CurrentId.Value, bars);
        Chart.objectProperties.BarSeries.SetFromList(bars);
        Chart.StockChartX1.HistoricalDataReloaded();
      }

      internal void RefreshChart()
      {
        Chart.loadingPanel.Visible = false;
      }
    }

    private sealed class ChartContext
    {
      public ChartSettingsPanel3 Control;
      public ctlChart Chart;

      internal void RemoveControl()
      {
        Control.Visible = false;
        Chart.Controls.Remove(Control);
      }

      /// <summary>
      /// The panel is hidden and detached on the calling thread; the arguments are copied into a
      /// RemovalState whose WriteReport runs through RunOnBackground.
      /// </summary>
      internal void ScheduleRemoval(double start, double end, int attempts)
      {
        RemovalState state = new RemovalState();
        state.Remover = this;
        state.Start = start;
        state.End = end;
        state.Attempts = attempts;

        Control.Visible = false;
        Chart.Controls.Remove(Control);

        Chart.RunOnBackground(new Action(state.WriteReport));
      }
    }

    private sealed class RemovalState
    {
      public double Start;
      public double End;
      public int Attempts;
      public ChartContext Remover;

      internal void WriteReport()
      {
        ctlChart chart = Remover.Chart;

        // Start, End and Attempts go to the trailing-stop record before logging, so the P/L
        // calculation below sees them.
        ChartSeriesStyle.SetAmount(chart.trailingStop, Start, 'ŵ', 367);
        ColorSettingsPanel.SetRiskPercent(chart.trailingStop, End, 291, 265);
        global::miraFen.Resources.Common.UpdateRiskTicks(chart.trailingStop, Attempts, 422, 389);

        // The log entry gets the chart title, Start formatted in the symbol's currency, the
        // formatted End and the attempt count.
        ChartSettingsForm.GetLogger(168, 'Û').Info(string.Format(
          global::miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175706, typeof(HistoryLoader)),
          new object[]
          {
            chart.Title,
            global::miraFen.Resources.frmStrategySettings.FormatCurrency(Start, PriceStyleForm.GetCurrencyCode(chart.EffectiveOrdersSymbol, '˙', 749), 798, '̀'),
            TradeState.FormatValue(ref End, global::miraFen.Resources.chartSignal.DecodeString('Y', 3L, 1604655630, 8), 445, 439),
            Attempts.ToString()
          }));

        chart.CalculatePL();
        chart.ApplyChartStyles(true);
      }
    }

    internal sealed class CloseHandler
    {
      public BarGridForm Session;
      public ctlChart Chart;

      internal void HandleFormClosing(object sender, FormClosingEventArgs e)
      {
        // Only a synced session pushes its bars back; otherwise closing does nothing here.
        if (Session.GetIsSynced())
        {
          BarConverter converter = new BarConverter();
          converter.Closer = this;
          converter.Bars = Session.GetBars();
          global::miraFen.Resources.ctlOptimizationEstimate.StartAction(new Action(converter.ConvertAndSortBars), 539, 'ɛ');
        }
      }
    }

    internal sealed class BarConverter
    {
      public List<BarInterface> Bars;
      public CloseHandler Closer;

      internal void ConvertAndSortBars()
      {
        // Null bar entries are dropped, and List.Sort orders the rest by Bar's default comparison.
        if (Bars == null)
          return;

        List<Bar> converted = new List<Bar>();
        foreach (BarInterface bar in Bars)
        {
          if (bar != null)
            converted.Add(new Bar(bar));
        }

        converted.Sort();
        // If every entry was null, an empty list is still applied.
        Closer.Chart.ApplyHistory(converted);
      }
    }
  }
}
