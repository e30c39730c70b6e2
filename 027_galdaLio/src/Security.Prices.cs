/*
 * Decides whether a price timestamp is stale, rebinds the security to a new symbol and data feed,
 * and derives a usable price from bid, ask and last while skipping expired or non-finite values.
 * TryGetLast prefers Last, then the bid/ask midpoint. TryGetBidAskAverage prefers the midpoint,
 * then Last. Both fall back to whichever single side remains, else NaN. Buy and Sell share one
 * path into AddTrade, with Sell negating the quantity.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calneVo;
using DataFeed;
using galdaLio.Trades;
using galdaLio.Analysis;
using galdaLio.Strategies;
using galdaLio.Options.FX; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;

namespace galdaLio
{
  public partial class Security : IDisposable
  {
    // ===============================================================

    public bool GetPriceExpired(DateTime dt, DateTime analysisDate, bool ignoreStrategySettings)
    {
      // When strategy settings are honoured, a missing strategy or missing settings makes every
      // price expired. DisableTheoreticals makes every price fresh, even an unset timestamp.
      if (!ignoreStrategySettings)
      {
        if (m_strategy == null || m_strategy.Settings == null)
          return true;

        if (m_strategy.Settings.DisableTheoreticals)
          return false;
      }

      // MinValue and MaxValue count as expired before any gap is measured.
      if ((dt == DateTime.MinValue) || (dt == DateTime.MaxValue))
        return true;

      var period = analysisDate - dt;
      // Missing strategy settings count as expired; otherwise only a gap longer than TickTimeout
      // expires. With a timeout of 30, a 30-second gap is still fresh and 30.5 seconds is expired.
      if (m_strategy == null || m_strategy.Settings == null || period.TotalSeconds > m_strategy.Settings.TickTimeout)
        return true;

      return false;
    }

    // ===============================================================

    public static bool GetPriceExpired(DateTime dt, DateTime analysisDate, TimeSpan expirationPeriod)
    {
      if ((dt == DateTime.MinValue) || (dt == DateTime.MaxValue))
        return true;

      // The comparison is strict, so a gap exactly equal to expirationPeriod is still fresh. A
      // timestamp later than analysisDate gives a negative gap and never expires here.
      if ((analysisDate - dt) > expirationPeriod)
        return true;
      else
        return false;
    }//GetPriceExpired

    // ===============================================================
    protected virtual void SetSymbol(SymbolSelection value)
    {
      // Real-time is stopped before the symbol and feed change and restarted only if it was
      // running before the call.
      bool wasConnected = m_connected;

      StopRealTime(true);
      m_symbol = value;
      // This runs even for a null symbol, but in that case the name and broker costs keep their
      // previous values.
      m_datafeed = DataManager.SelectDataFeed(m_symbol);
      if (m_symbol != null)
      {
        m_name = m_symbol.Name;
        // A non-positive ID and a lookup that returns null both end with a default BrokerCosts, so
        // the field is never null after a non-null symbol.
        if (m_symbol.BrokerCostsID > 0)
          m_brokerCosts = SymbolManagerConnector.Connection.GetBrokerCosts(m_symbol.BrokerCostsID);
        else
          m_brokerCosts = null;

        if (m_brokerCosts == null)
          m_brokerCosts = new BrokerCosts();
      }
      
      if (wasConnected)
        StartRealTime(true);
    }

    // ===============================================================
    public virtual void SetPrices(double? bid, double? ask, double? last)
    {
      // A null argument leaves that price untouched, so callers can update one side only.
      if (bid.HasValue)
        Bid = bid.Value;

      if (ask.HasValue)
        Ask = ask.Value;

      if (last.HasValue)
        Last = last.Value;
    }

    // ===============================================================

    public virtual double TryGetLast()
    {
      double value;

      // Expired prices become NaN, so one finiteness check covers both stale and non-finite
      // values.
      if (LastExpired)
        value = double.NaN;
      else
        value = Last;

      if (!double.IsNaN(value) && !double.IsInfinity(value))
        return value;

      double bid;
      if (!BidExpired)
        bid = Bid;
      else
        bid = double.NaN;

      double ask;
      if (!AskExpired)
        ask = Ask;
      else
        ask = double.NaN;

      //if no Last value then average of bid&ask, or the one that is available
      if (!double.IsNaN(bid) && !double.IsInfinity(bid) && !double.IsNaN(ask) && !double.IsInfinity(ask))
        return ((bid + ask) * 0.5);

      if (!double.IsNaN(bid) && !double.IsInfinity(bid))
        return bid;

      if (!double.IsNaN(ask) && !double.IsInfinity(ask))
        return ask;

      return double.NaN;
    }
    // ===============================================================

    public virtual double TryGetBidAskAverage()
    {
      double bid;
      if (BidExpired)
        bid = double.NaN;
      else
        bid = Bid;

      double ask;
      if (AskExpired)
        ask = double.NaN;
      else
        ask = Ask;

      // For example, bid 99.5 and ask 100.5 give 100. If ask is expired, Last is tried before
      // falling back to bid alone.
      if (!double.IsNaN(bid) && !double.IsInfinity(bid) && !double.IsNaN(ask) && !double.IsInfinity(ask))
        return ((bid + ask) * 0.5);

      double last;
      if (LastExpired)
        last = double.NaN;
      else
        last = Last;

      if (!double.IsNaN(last) && !double.IsInfinity(last))
        return last;

      if (!double.IsNaN(bid) && !double.IsInfinity(bid))
        return bid;

      if (!double.IsNaN(ask) && !double.IsInfinity(ask))
        return ask;

      return double.NaN;
    }


    // ===============================================================

    public virtual List<Trade> Buy(double qty, TradeLimitPrice priceType = TradeLimitPrice.NONE, double price = 0, OrderSource source = OrderSource.MANUAL)
    {
      if (!m_canTrade)
        return null;

      // A quantity with magnitude below double.Epsilon places nothing and returns null, the same
      // result as when trading is disabled.
      if (Math.Abs(qty) < double.Epsilon)
        return null;

      return AddTrade(qty, priceType, price, source);
    }

    // ===============================================================
    public virtual List<Trade> Sell(double qty, TradeLimitPrice priceType = TradeLimitPrice.NONE, double price = 0, OrderSource source = OrderSource.MANUAL)
    {
      if (!m_canTrade)
        return null;

      if (Math.Abs(qty) < double.Epsilon)
        return null;

      // Direction is carried by the sign passed to AddTrade, so a negative qty given to Sell is
      // passed on as a positive quantity.
      return AddTrade(-qty, priceType, price, source);
    }

    // ===============================================================
  }// end of Security
}
