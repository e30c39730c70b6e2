/*
 * Handles an option's real-time feed: StartRealTime checks the data feed, symbol and expiry date,
 * marks the option connected, hooks the feed's quote and order-status events and subscribes the
 * symbol. Incoming ticks pass through OnNewQuoteProcessing, which filters them and then copies
 * positive prices, sizes and volumes into the option, inverting prices when m_invertedPrices is
 * set. Dispose waits on pendingCounter, detaches and disposes the calculator under its lock, and
 * clears the references this class holds.
 */
using System;
using System.Data.SQLite;
using zalneBex;
using elbeRen;
using galdaLio.Misc;
using galdaLio;
using galdaLio;
using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using beeTheoreticals;
using Loader;

namespace galdaLio.Options
{
  /// <summary>
  /// Summary description for Option.
  /// </summary>
  public partial class Option : Security
  {
    #region Protected members

    /// <summary>
    /// No dispose for volatilities collection since it is a part of
    /// underlying instrument.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      if (!isDisposed)
      {
        // If this wait returns false, only a warning is logged and disposal goes on.
        if (!Resources.TradeTooltip.WaitForValue(pendingCounter, 0L, 10000, 10))
        {
          Resources.Security.LogWarning(OptionFutureBinomialCall.ResolveLogger('\'', 118), OptionBAWCall.DecodeString(8, 0, 1462268069));
        }
        if (disposing)
        {
          try
          {
            lock (m_calculatorLock)
            {
              if (m_calculator != null)
              {
                // The handler is detached before Dispose, so the calculator no longer holds a
                // delegate to this option.
                m_calculator.OnExoticAliveChanged -= OnExoticAliveChangedHandler;
                // we need to get rid of calculator
                m_calculator.Dispose();
                m_calculator = null;
              }
            }
          }
          catch { }
        }
        // These references are cleared whether or not disposing is true; isDisposed makes later
        // calls skip this block, though base.Dispose still runs each time.
        m_underlying = null;
        theoreticalQuote = null;
        if (m_impliedVolatilityHistory != null)
        {
          m_impliedVolatilityHistory.Clear();
          m_impliedVolatilityHistory = null;
        }
        isDisposed = true;
      }
      base.Dispose(disposing);
    }

    protected virtual bool OnNewQuoteProcessing(DataFeed.Tick tick, bool checkConnectionStatus)
    {
      // Any failed filter returns false and leaves every field of the option unchanged.
      if (checkConnectionStatus && !m_connected)             return false;
      if (m_whatIfAnalysis)                                  return false;
      if (tick == null)                                      return false;
      if (tick.SymbolSelection == null)                               return false;
      if (m_datafeed == null)                                return false;
      if (m_symbol == null)                                  return false;
      if (!InSession)                                        return false;
      // A finite settlement at or below epsilon rejects the tick, for example settlement 0; a NaN
      // or infinite settlement lets it through.
      if (!double.IsInfinity(settlement) && !double.IsNaN(settlement) && settlement <= double.Epsilon) return false;
      if (m_symbol.CompareForRealtime(tick.SymbolSelection) != 0)              return false;

      // Zero or negative prices keep the earlier value; when inverting, a bid of 2.0 is stored as
      // 0.5.
      if (tick.BidPrice > double.Epsilon) 
      { 
        base.Bid = m_invertedPrices ? 1 / tick.BidPrice : tick.BidPrice;
        earlyExerciseFlagged = false;
        m_zeroed = false;
        m_bidTickCount++;
      }

      if (tick.AskPrice > double.Epsilon) 
      { 
        base.Ask = m_invertedPrices ? 1 / tick.AskPrice : tick.AskPrice;
        bawState.IsExotic = false;
        m_zeroed = false;
        m_askTickCount++;
      }

      // In this mode tick.Price is ignored, and Last moves only when both stored sides are
      // nonzero.
      if (m_symbol != null && m_symbol.UseBidAskForRealtime)
      {
        if (Math.Abs(Ask) > double.Epsilon && Math.Abs(Bid) > double.Epsilon)            
        { 
            // The mid is built from Ask and Bid, which are already inverted when m_invertedPrices
            // is set, so it is used as is; with Bid 0.5 and Ask 0.25
            // stored, mid 0.375 becomes Last 0.375.
            double mid = (Ask + Bid) / 2;
            Last = mid; 
            m_zeroed = false;
            m_lastTickCount++;
        }
      }
      else
      {
        if (tick.Price > double.Epsilon)
        {

          base.Last = m_invertedPrices ? 1 / tick.Price : tick.Price;
          m_zeroed = false;
          m_lastTickCount++;
        }
      }
      // Sizes and volumes are overwritten only by positive values, so an empty field in a tick
      // keeps the previous figure.
      if (tick.BidSize > double.Epsilon) { m_bidSize = tick.BidSize; }
      if (tick.AskSize > double.Epsilon) { m_askSize = tick.AskSize; }
      if (tick.TradeVolume > double.Epsilon) { m_tradeVolume = tick.TradeVolume; }
      if (!double.IsNaN(tick.DailyVolume) && tick.DailyVolume > double.Epsilon) { m_dailyVolume = tick.DailyVolume; }

      // True means the tick passed the filters, even if none of its fields was positive.
      return true;
    }

    protected override bool OnNewQuoteProcessing(DataFeed.Tick tick)
    {
      return OnNewQuoteProcessing(tick, true);
    }

    #endregion

    /// <summary>
    /// Starts real-time updates only for a symbol whose expiry is set and no more than three days
    /// past.
    /// </summary>
    public override void StartRealTime(bool recursive)
    {
      // Stopping comes before the null checks, so a call that returns early still leaves real-time
      // stopped.
      StopRealTime(recursive);

      if (m_datafeed == null)
      {
        return;
      }
      if (m_symbol == null)
      {
        return;
      }

      TimeSpan ts = DateTime.Now - ExpiryDate;
      // For example, an expiry five days ago gives 5 total days, which logs the warning and skips
      // subscribing.
      if (ExpiryDate == DateTime.MinValue || ExpiryDate == DateTime.MaxValue || ts.TotalDays > 3)
      {
        Resources.PortfolioData.Warn<string, Logger, object>(OptionFutureBinomialCall.ResolveLogger('Ǩ', 441), "StartRealTime() - Invalid expiry date used for security ", Name);
        return;
      } 

      // Set before the events are hooked, so ticks that arrive after Subscribe pass the connection
      // check in OnNewQuoteProcessing.
      m_connected = true;

      m_datafeed.OnNewQuote += OnNewQuote;
      m_datafeed.OnOrderStatusNotification += OnOrderStatusNotification;
      m_datafeed.Subscribe(m_symbol, true, true);
    }
  }
}
