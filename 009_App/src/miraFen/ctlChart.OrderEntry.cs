/*
 * Opens floating order-entry panels over the chart and cancels the pending orders of the chart's
 * orders symbol. Both Show methods follow one sequence: stop with a message if either warning
 * check fails, resolve the effective orders symbol and its data feed, get a parameters control
 * from the feed, and seed it with the side, the symbol and a quantity taken from any open
 * position. They then place the control near the click or the current bar, keep it inside the
 * chart area, add it to Controls and route its submit and cancel events to a new context object.
 * ClearOrders can ask for confirmation first, then has the feed cancel each pending order id for
 * the symbol.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Charting;
using DataFeed;

namespace miraFen
{
  public partial class ctlChart : UserControl
  {
    private void ShowMarketOrderPanel(Side side)
    {
      // A new context is made on every call and reaches the handlers only through the panel's
      // events at the end, so it lives as long as the panel keeps those subscriptions.
      var context = new MarketOrderContext();
      context.Chart = this;
      context.Side = side;
      // The session warning is checked before the trading-text warning, so when both fail only the
      // session message is shown. No panel is created in either case.
      if (!ImbalanceStyleEditor.IsNullOrEmptyText(BookNavigator.Session.GetWarning(), 99, 18))
      {
        ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.ctlChart.LocalizedText047(), miraFen.Resources.ctlChart.LocalizedText046(), true, null, 'Ǫ', 438);
        return;
      }
      if (!ImbalanceStyleEditor.IsNullOrEmptyText(BookNavigator.LocalizedText.GetWarning(), 329, 312))
      {
        ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.ctlChart.LocalizedText051(), miraFen.Resources.ctlChart.LocalizedText050(), true, null, 'ɗ', 523);
        return;
      }

      SymbolSelection symbol = EffectiveOrdersSymbol;
      // Stops without a message when the effective orders symbol compares equal to null. The feed
      // and parameter-control checks below also return silently.
      if (BinaryExtensions.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, '\u036E', 845))
      {
        return;
      }
      IDataFeed feed = StrategyOrderPanel.FindDataFeed(symbol, 290, 308);
      if (feed == null)
      {
        return;
      }
      context.Parameters = feed.GetChartMarketOrderParametersControl();
      if (context.Parameters == null)
      {
        return;
      }
      MainTabsControl.InitializeMarketOrder<ChartMarketOrderParameters, SymbolSelection, SymbolSelection>(context.Parameters, symbol, null, context.Side, 711, '˶');

      // A short position of -3 becomes 3 here, so the panel opens with the absolute size of the
      // open position. When there is no position or its size is within double.Epsilon of zero, the
      // feed's default quantity is left unchanged.
      if (openPosition.Value is OpenPosition position)
      {
        double quantity = miraFen.Resources.chartSignal.ComputeAbsoluteValue(position.Quantity, 635, 'ȧ');
        if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(quantity, 162, 'þ') > double.Epsilon)
        {
          miraFen.Resources.chartStrategy.ApplyQuantity(context.Parameters, quantity, 'Η', 904);
        }
      }

      // A positive coordinate on the stored click point means the panel opened from a click. The
      // click is converted to this control's coordinates and becomes the panel's location.
      if (CancelOrderDialog.GetPointCoordinate(ref objectProperties.ClickPoint, 1016, 928) > 0)
      {
        Point location = miraFen.Resources.chartStrategy.ConvertPoint(this, objectProperties.ClickPoint, 141, 247);
        ChartSettingsForm.SetLocation(context.Parameters, CancelOrderDialog.GetPointCoordinate(ref location, 264, 351), 164, '\u0083');
        ChartSettingsForm.SetLocation(context.Parameters, CancelOrderDialog.GetPointCoordinate(ref location, 965, 925), 927, 'η');
      }
      else
      {
        // Without a click, the panel is anchored to barIndex's pixel column, counted from the
        // first visible record, and to the current price's pixel row. It is then shifted 50 and 20
        // pixels so that it sits up and to the left of that point.
        ChartSettingsForm.SetLocation(context.Parameters, miraFen.Resources.CtlPriceSyleTPOOther.GetXPixelPosition(StockChartX1, barIndex - miraFen.Resources.CtlPriceStyleCandlesFootprint.GetFirstVisibleRecord(StockChartX1, 962, 'ε'), 'é', 211) - 50, 789, '\u0332');
        ChartSettingsForm.SetLocation(context.Parameters, ParameterOptionsPanel.ToYPixel(StockChartX1, 0, objectProperties.CurrentPrice, 'Ȳ', 'ɨ') - 20, 118, '^');
      }

      // The negative left and top values are reset to 0 before the right and bottom checks.
      // Because the right and bottom checks run last, they decide the final position.
      if (SignalColorSettingsPanel.ComputeLeftPosition(context.Parameters, 163, 'æ') < 0)
      {
        ChartSettingsForm.SetLocation(context.Parameters, 0, 202, 'í');
      }
      if (miraFen.Resources.CtlPriceSyleTPOOther.GetControlTop(context.Parameters, 279, 285) < 0)
      {
        ChartSettingsForm.SetLocation(context.Parameters, 0, 757, '˝');
      }
      // Example: a chart area with Left 0 and Width 800, and a panel with Left 700 and Width 200.
      // Since 900 > 800, Left becomes 600, so the panel's right edge lines up with the area's
      // edge.
      if (SignalColorSettingsPanel.ComputeLeftPosition(context.Parameters, 948, 'ϱ') + StyleSnapshot.MeasureControlExtent(context.Parameters, 753, 'ʃ') > SignalColorSettingsPanel.ComputeLeftPosition(objectProperties.ChartArea, 541, 'ɘ') + objectProperties.ChartArea.Width)
      {
        context.Parameters.Left = objectProperties.ChartArea.Left + objectProperties.ChartArea.Width - context.Parameters.Width;
      }

      //   If everything is visible on the bottom let's show it downwards, else upwards
      if (context.Parameters.Top + context.Parameters.Height > objectProperties.ChartArea.Top + objectProperties.ChartArea.Height)
      {
        // Example: an area with Top 0 and Height 500, and a panel with Top 420 and Height 150.
        // Since 570 > 500, Top becomes 350.
        context.Parameters.Top = objectProperties.ChartArea.Top + objectProperties.ChartArea.Height - context.Parameters.Height;
      }

      // The control is added before its events are wired. The context's Submit and Dispatch
      // handlers then act on whatever the user does next in the panel.
      Controls.Add(context.Parameters);
      context.Parameters.Visible = true;
      context.Parameters.BringToFront();
      context.Parameters.OnSubmitOrder += context.Submit;
      context.Parameters.OnCancelOrder += context.Dispatch;
    }

    /// <summary>
    /// Builds a priced order panel. isClosingPosition and the bar series' last price are passed to
    /// the feed's control along with a price rounded to the tick.
    /// </summary>
    private void ShowChartOrderPanel(Side side, bool isClosingPosition)
    {
      var context = new ChartLogSource();
      context.Chart = this;
      if (!ImbalanceStyleEditor.IsNullOrEmptyText(BookNavigator.Session.GetWarning(), 682, 731))
      {
        ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.ctlChart.LocalizedText047(), miraFen.Resources.ctlChart.LocalizedText046(), true, null, 'Ŋ', 278);
        return;
      }
      if (!ImbalanceStyleEditor.IsNullOrEmptyText(BookNavigator.LocalizedText.GetWarning(), 562, 579))
      {
        ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.ctlChart.LocalizedText051(), miraFen.Resources.ctlChart.LocalizedText050(), true, null, 'ǋ', 407);
        return;
      }

      SymbolSelection symbol = EffectiveOrdersSymbol;
      if (BinaryExtensions.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 'ϥ', 966))
      {
        return;
      }
      BarSerie bars = objectProperties.BarSeries;
      // A null bar series counts as zero bars. At least one bar is needed, because the last price
      // of the series is read further down.
      int barCount = bars == null ? 0 : miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(bars, '{', 28);
      if (barCount < 1)
      {
        return;
      }
      context.DataFeed = StrategyOrderPanel.FindDataFeed(symbol, 785, 775);
      if (context.DataFeed == null)
      {
        return;
      }
      context.OrderParameters = context.DataFeed.GetChartOrderParametersControl();
      if (context.OrderParameters == null)
      {
        return;
      }

      // The order price defaults to the current price. A click with a positive coordinate replaces
      // it with the price at the clicked row in chart coordinates.
      double price = objectProperties.CurrentPrice;
      if (CancelOrderDialog.GetPointCoordinate(ref objectProperties.ClickPoint, 245, 173) > 0)
      {
        Point chartPoint = ChartSelectionExtensions.ToClientPoint(StockChartX1, objectProperties.ClickPoint, '\u0380', '\u0383');
        price = miraFen.Resources.Common.GetYValue(StockChartX1, CancelOrderDialog.GetPointCoordinate(ref chartPoint, 811, 883), 588, 605);
      }
      // The feed rounds the price to the symbol's tick size, so the panel never opens with a price
      // off the tick grid.
      double orderPrice = context.DataFeed.RoundTick(symbol, price);
      // The quantity starts at 1 and takes the absolute size of any open position. A flat position
      // falls back to 1, so the panel is never seeded with zero.
      double quantity = 1d;
      if (openPosition.Value is OpenPosition position)
      {
        quantity = miraFen.Resources.chartSignal.ComputeAbsoluteValue(position.Quantity, 100, '8');
        if (quantity < double.Epsilon)
        {
          quantity = 1d;
        }
      }

      OptimizationProgressPanel.InitializeOrderParameters(context.OrderParameters, symbol, side, orderPrice, quantity, isClosingPosition, miraFen.Resources.FrmColoredAreas.GetBarSerieLastPrice<BarSerieInterface>(objectProperties.BarSeries, 'Ξ', 930), 536, 567);

      if (CancelOrderDialog.GetPointCoordinate(ref objectProperties.ClickPoint, 914, 970) > 0)
      {
        Point location = miraFen.Resources.chartStrategy.ConvertPoint(this, objectProperties.ClickPoint, 991, 933);
        ChartSettingsForm.SetLocation(context.OrderParameters, CancelOrderDialog.GetPointCoordinate(ref location, 413, 458), 212, 'ó');
        ChartSettingsForm.SetLocation(context.OrderParameters, CancelOrderDialog.GetPointCoordinate(ref location, 320, 280), 856, 'Ͱ');
      }
      else
      {
        ChartSettingsForm.SetLocation(context.OrderParameters, miraFen.Resources.CtlPriceSyleTPOOther.GetXPixelPosition(StockChartX1, barIndex - miraFen.Resources.CtlPriceStyleCandlesFootprint.GetFirstVisibleRecord(StockChartX1, 753, 'ʆ'), '·', 141) - 50, 836, '\u0363');
        ChartSettingsForm.SetLocation(context.OrderParameters, ParameterOptionsPanel.ToYPixel(StockChartX1, 0, objectProperties.CurrentPrice, 'Ʒ', 'ǭ') - 20, 827, '\u0313');
      }

      if (SignalColorSettingsPanel.ComputeLeftPosition(context.OrderParameters, 1005, 'Ψ') < 0)
      {
        ChartSettingsForm.SetLocation(context.OrderParameters, 0, 814, '\u0309');
      }
      if (miraFen.Resources.CtlPriceSyleTPOOther.GetControlTop(context.OrderParameters, 804, 814) < 0)
      {
        ChartSettingsForm.SetLocation(context.OrderParameters, 0, 759, '˟');
      }
      // The same clamping as in the market panel, except that the right edge here is computed from
      // ChartArea.Left directly.
      if (SignalColorSettingsPanel.ComputeLeftPosition(context.OrderParameters, 138, 'Ï') + StyleSnapshot.MeasureControlExtent(context.OrderParameters, 881, '\u0303') > objectProperties.ChartArea.Left + objectProperties.ChartArea.Width)
      {
        context.OrderParameters.Left = objectProperties.ChartArea.Left + objectProperties.ChartArea.Width - context.OrderParameters.Width;
      }

      //   If everything is visible on the bottom let's show it downwards, else upwards
      if (context.OrderParameters.Top + context.OrderParameters.Height > objectProperties.ChartArea.Top + objectProperties.ChartArea.Height)
      {
        context.OrderParameters.Top = objectProperties.ChartArea.Top + objectProperties.ChartArea.Height - context.OrderParameters.Height;
      }

      Controls.Add(context.OrderParameters);
      context.OrderParameters.Visible = true;
      context.OrderParameters.BringToFront();
      // Submitting sends the order through the context. Cancelling removes the panel and refreshes
      // the chart through RemoveChartAndRefresh.
      context.OrderParameters.OnSubmitOrder += context.SubmitOrder;
      context.OrderParameters.OnCancelOrder += context.RemoveChartAndRefresh;
    }

    /// <summary>
    /// Cancels the pending orders for the chart's orders symbol. sender is not read.
    /// </summary>
    public void ClearOrders(object sender, bool askConfirm)
    {
      // The value 100 is the only answer that lets the method continue. Starting with it means a
      // call with askConfirm false goes ahead without asking.
      int answer = 100;
      if (askConfirm)
      {
        if (objectProperties.Sessions.Count <= 0) // OrderLines: the order lines' hosts, held as Sessions
        {
          return;
        }
        // The dialog is shown only when askConfirm is true and at least one order-line host
        // exists. Any answer other than 100 leaves every order in place.
        answer = OptimizationForm.ShowTaskDialogWithOwner<string, string, IWin32Window, string, string, string>(
          miraFen.Resources.ctlChart.LocalizedText014(),
          miraFen.Resources.ctlChart.LocalizedText012(),
          new string[] { miraFen.Resources.ctlChart.ConfirmYesText(), miraFen.Resources.ctlChart.LocalizedText013() },
          null,
          ValueEventArgs.DecodeString(7, 1311280771, null, 22),
          ValueEventArgs.DecodeString(5, 1311280769, null, 6),
          false,
          ValueEventArgs.DecodeString(3, 1311280775, null, 30),
          742,
          728);
      }

      if (answer != 100)
      {
        return;
      }

      IDataFeed feed = StrategyOrderPanel.FindDataFeed(EffectiveOrdersSymbol, 747, 765);
      if (feed == null)
      {
        return;
      }
      // The pending order ids are read for the same symbol the feed was found for. A null list
      // ends the call, while an empty list simply cancels nothing.
      List<Guid> pendingOrderIds = DataManager.GetPendingOrders(EffectiveOrdersSymbol);
      if (pendingOrderIds == null)
      {
        return;
      }

      foreach (Guid orderId in pendingOrderIds)
      {
        string messageError;
        // The result of each cancellation is checked on its own. A failure is logged with the
        // order id and error text, and the loop moves on to the remaining orders.
        feed.CancelOrder(orderId, out messageError);
        if (!ImbalanceStyleEditor.IsNullOrEmptyText(messageError, 625, 512))
        {
          ChartSettingsForm.GetLogger(494, 'Ɲ').ErrorFormat(miraFen.Resources.ctlChart.LocalizedText008(), orderId.ToString(), messageError);
        }
      }
    }
  }
}
