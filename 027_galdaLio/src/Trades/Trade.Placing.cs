/*
 * Places a trade by filling it locally at a computed price and then showing an order-entry form.
 * Place checks the order's state, instrument and data feed, creates the form, optionally sets its
 * chart symbol and brings it to the front, then calls PlacePaperTrading. PlacePaperTrading works
 * out the fill price, marks the order filled, offsets the fill against the instrument's open
 * trades oldest first, and removes trades reduced to zero. Place shows the form only after that
 * fill succeeds, seeding it with the instrument's total quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DataFeed;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;

using zalneBex;
using beeTheoreticals;

namespace galdaLio.Trades
{
  public partial class Trade : IDisposable
  {
    #region public
    public virtual bool PlacePaperTrading()
    {
      // A zero quantity returns false without changing the order status.
      if (Math.Abs(Quantity) < double.Epsilon)
        return false;

      // On the exercise path no market price is looked up: the Commission value becomes the fill
      // price and slippage is cleared.
      if (LimitPrice == TradeLimitPrice.EXERCISE_PRICE)
      {
        FilledPrice3 = Commission;
        Slippage = 0;
        if (Instrument?.Strategy?.MonetaryExchangeInfo != null)
          ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
      }
      else
      {
        double price = GetFilledPrice();
        // Settlement orders skip both price setting and the exchange-rate update.
        if (Source != OrderSource.SETTLEMENT)
        {
          // A nonzero price below the instrument's MinTick is raised to MinTick.
          if (Instrument != null && price > double.Epsilon && price < Instrument.MinTick)
            price = Instrument.MinTick;

          SetFilledPrice(price, null);
          // If the price is still zero, an option falls back to its theoretical quote; if that is
          // zero too, the order becomes NoExec before any quantity is recorded.
          if (FilledPrice3 < double.Epsilon)
          {
            if (Instrument is Option opt)
              SetFilledPrice(FXOptionBinaryPut.GetQuotationPrice<TheoreticalQuotation>(opt.TheoreticalQuote, 387, 410), null);

            if (FilledPrice3 < double.Epsilon)
            {
              SetOrderStatus(DataFeed.OrderStatus.NoExec, true);
              return false;
            }
          }

          if (Instrument?.Strategy?.MonetaryExchangeInfo != null)
            ExchangeRate = Instrument.Strategy.MonetaryExchangeInfo.CurrentExchangeRate;
        }
      }

      FilledPrice2 = Quantity;
      CompletionReason2 = OrderCompletionReason.PAPER_TRADING;
      SetOrderStatus(DataFeed.OrderStatus.Filled, true);

      // Offsets only open trades whose quantity has the same sign as the fill. For example, a fill
      // of 5 against open trades of 3 then 4 brings the first to 0 (remaining 2), then the second
      // to 2, and the loop stops.
      if (Math.Abs(FilledPrice2) > double.Epsilon)
      {
        List<Trade> trades = new List<Trade>();
        double quantity = FilledPrice2;
        foreach (Trade t in Instrument.Trades.Trades.OrderBy(obj => obj.FilledDateTime))
        {
          if (t.CompletionReason == OrderCompletionReason.NONE)
          {
            if (t.Quantity > 0 && quantity > 0)
            {
              double q = Math.Min(t.Quantity, quantity);
              t.Quantity -= q;
              quantity -= q;
            }

            if (t.Quantity < 0 && quantity < 0)
            {
              // With t.Quantity -3 and quantity -5, q1 is -3, so t reaches 0 and quantity becomes
              // -2.
              double q1 = -Math.Min(-t.Quantity, -quantity);
              t.Quantity -= q1;
              quantity -= q1;
            }

            if (Math.Abs(t.Quantity) < double.Epsilon)
              trades.Add(t);
          }

          if (Math.Abs(quantity) < double.Epsilon)
            break;
        }

        // Trades that reach zero are removed only after the loop has finished.
        foreach (Trade trade in trades)
          Instrument.Trades.RemoveTrade(trade, true);
      }

      UpdateBrokerCosts(GetFilledQuantity());
      Instrument.Trades.ReCalculate();
      NotifyChanged();

      if (Strategy is StrategyContext strategy)
        strategy.Changed = true;

      return true;
    }

    public virtual bool Place(FormStartPosition startupPosition = FormStartPosition.CenterScreen)
    {
      // An order that is no longer in Created status is treated as already placed and reports
      // success.
      if (Status2 != DataFeed.OrderStatus.Created)
        return true;
      if (Instrument == null)
      {
        SetOrderStatus(DataFeed.OrderStatus.NoExec, true);
        return false;
      }
      if (Instrument.Trades == null)
        return false;
      if (Instrument.DataFeed == null)
      {
        SetOrderStatus(DataFeed.OrderStatus.NoExec, true);
        return false;
      }

      // An order that already has a data-feed order ID is not placed again.
      if (DataFeedOrderIDValue != Guid.Empty)
        return false;

      FrmBaseDOM dom = CreateDOM(startupPosition);
      if (dom == null)
        return false;

      if (PutCallParity.IsControlVisible<Control>(dom, 347, 'ġ'))
      {
        Security security = Instrument as Option;

        if (security is Option)
        {
          // An option with no underlying leaves the chart symbol unchanged.
          if (((Option)security).Underlying != null)
            FXOptionCallWindowBarrierUpOut.SetChartSymbol<SymbolSelection, FrmBaseDOM>(dom, ((Option)security).Underlying.Symbol, 558, 525);
        }
        else
          FXOptionCallWindowBarrierUpOut.SetChartSymbol<SymbolSelection, FrmBaseDOM>(dom, null, 831, 796);

        OptionFiniteDiffEuropeanCall.BringFormToFront<FrmBaseDOM>(dom, 379, 363);
      }

      // If the paper fill fails, the form that was created is never shown.
      if (!PlacePaperTrading())
        return false;

      FlaggedForReview = true;
      Logger logger = OptionFutureBinomialCall.ResolveLogger('¡', 240);
      logger.Debug(FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(Underlying), 1921022308) + Instrument.Trades.Quantity);

      dom.SetTargetQuantity(Instrument.Trades.Quantity);
      dom.Show();

      return true;
    }
    #endregion
  }
}
