using System;
using System.Drawing;
using DataFeed;
using galdaLio.WhatIf;

namespace galdaLio
{
    /// <summary>
    /// Base class for all finantial contracts with real-time pricing
    /// </summary>
    public partial class Security : IDisposable
    {
        /// <summary>
        /// Returns null for a null input and for any type other than Underlying or Option.
        /// </summary>
        public static Security CreateSecurityCopy(Security rhs)
        {
            if (rhs is null)
            {
                return (null);
            }

            // If we are talking about underlying return underlying copy
            if (rhs is Underlyings.Underlying)
            {
                return (Underlyings.Underlying.CreateCopy(rhs as Underlyings.Underlying, true, false, true));
            }

            // If we are talking about an Option return an OptionCopy
            if (rhs is Options.Option)
            {
                return (Options.Option.CreateCopy(rhs as Options.Option));
            }

            // We should never end-up here, but still...
            return (null);
        }


        protected virtual void Dispose(bool disposing)
        {
            // Already disposed
            if (tooltip.IsEnabled)
                return;

            // Trades, the quote feed and the depth view are released only on an explicit Dispose;
            // the fields below are cleared in either case.
            if (disposing)
            {
                // Stop real-time quoting immediately
                StopRealTime(true);

                // Release trades if any
                if (!(m_trades is null))
                {
                    m_trades.Dispose();
                    m_trades = null;
                }

                if (!(domView is null))
                {
                    domView.Close();
                    domView = null;
                }
            }

            // Cleanup
            m_symbol = null;
            m_brokerCosts = null;
            m_strategy = null;

            if (!(m_unrealizedGreeksHistory is null))
            {
                m_unrealizedGreeksHistory.Clear();
                m_unrealizedGreeksHistory = null;
            }

            m_hedgeSmartMove = null;
            m_datafeed = null;

            if (!(m_propertiesMap is null))
            {
                m_propertiesMap.Clear();
                m_propertiesMap = null;
            }

            if (!(m_formattedPropertiesMap is null))
            {
                m_formattedPropertiesMap.Clear();
                m_formattedPropertiesMap = null;
            }

            // Setting this flag marks the instance disposed, so any later call returns at the
            // check at the top.
            tooltip.IsEnabled = true;
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }

        /// <summary>
        /// Implement where you want to do something with an new quote
        /// </summary>
        /// <param name="tick">The new tick</param>
        protected virtual bool OnNewQuoteProcessing(Tick tick)
        {
            // Validate parameters
            if (!m_connected)
                return false;

            // During what-if analysis live ticks change nothing and the method reports false.
            if (m_whatIfAnalysis)
                return false;

            if (tick is null)
                return false;

            if (!InSession)
                return false;

            // A zero price means "not in this tick", so the previous value stays. A negative
            // non-zero price is still taken. With inverted prices a bid of 0.8 is stored as 1.25.
            if (System.Math.Abs(tick.BidPrice) > double.Epsilon)
            {
                Bid = m_invertedPrices
                          ? 1 / tick.BidPrice
                          : tick.BidPrice;
                m_bidTickCount += 1;
            }

            if (System.Math.Abs(tick.AskPrice) > double.Epsilon)
            {
                Ask = m_invertedPrices
                          ? 1 / tick.AskPrice
                          : tick.AskPrice;
                m_askTickCount += 1;
            }

            if (!(m_symbol is null) && m_symbol.UseBidAskForRealtime)
            {
                var ask = Ask;
                var bid = Bid;
                if (System.Math.Abs(ask) > double.Epsilon && System.Math.Abs(bid) > double.Epsilon)
                {
                    // The mid uses the stored Bid and Ask, so a tick carrying only a bid still
                    // updates Last using the last known ask. For example, ask 101 and bid 99 give
                    // 100.
                    var prc = (ask + bid) * 0.5;

                    Last = prc;
                    m_lastTickCount += 1;
                }
            }
            else
            {
                if (System.Math.Abs(tick.Price) > double.Epsilon)
                {
                    Last = m_invertedPrices
                               ? 1 / tick.Price
                               : tick.Price;
                    m_lastTickCount += 1;
                }
            }

            // Sizes and volumes must be strictly positive to replace the stored value; zero or
            // negative keeps the previous one.
            if (tick.BidSize > double.Epsilon)
                m_bidSize = tick.BidSize;

            if (tick.AskSize > double.Epsilon)
                m_askSize = tick.AskSize;

            if (tick.TradeVolume > double.Epsilon)
                m_tradeVolume = tick.TradeVolume;

            if (!double.IsNaN(tick.DailyVolume) && tick.DailyVolume > double.Epsilon)
                m_dailyVolume = tick.DailyVolume;

            return true;
        }


        protected virtual void ProcessTickCache()
        {
            Tick tick;

            // Drains every tick queued so far. A tick rejected by OnNewQuoteProcessing
            // (disconnected, what-if, out of session) is dropped, not requeued.
            while (m_tickCache.TryDequeue(out tick))
            {
                if (tick is null)
                    continue;

                OnNewQuoteProcessing(tick);
            }
        }


        /// <summary>
        /// Process a New Quote event
        /// </summary>
        /// <param name="tick">The new tick</param>
        protected virtual void OnNewQuote(Tick tick)
        {
            if (!m_connected)
                return;

            if (tick is null)
                return;

            if (m_datafeed is null)
                return;

            if (m_symbol is null)
                return;

            if (tick.SymbolSelection is null)
                return;

            if (m_symbol.CompareForRealtime(tick.SymbolSelection) != 0)
                return;

            // Ticks are only queued here. Prices change when ProcessTickCache drains the queue,
            // and only ticks whose symbol compares equal (zero) to this one get queued.
            m_tickCache.Enqueue(tick);
        }


        /// <summary>
        /// Start pricing request (real-time)
        /// </summary>
        public virtual void StartRealTime(bool recursive)
        {
            // Stop real-time quoting if it was going on to prevent obtaining multiple quoting streams
            StopRealTime(recursive);

            // Validate parameters
            if (m_datafeed is null)
                return;

            // Returning here leaves m_connected false and no handlers attached, so StopRealTime
            // does nothing afterwards.
            if (m_symbol is null)
                return;

            // Flag connected
            m_connected = true;

            // Attach event handlers
            m_datafeed.OnNewQuote += OnNewQuote;
            m_datafeed.OnOrderStatusNotification += OnOrderStatusNotification;

            // Start pricing request with datafeed,
            // data feed will subscribe using .symbol parameter and return real-time pricing over OnNewQuote event..
            m_datafeed.Subscribe(m_symbol, true, true);
        }


        /// <summary>
        /// Stop pricing request (real-time)
        /// </summary>
        public virtual void StopRealTime(bool recursive)
        {
            // Already stopped, wont work
            if (!m_connected)
                return;

            // Validate parameters
            if (m_datafeed is null)
                return;

            if (!(m_symbol is null))
            {
                // Flag disconnected
                m_connected = false;

                // Detach event handlers
                m_datafeed.OnNewQuote -= OnNewQuote;
                m_datafeed.OnOrderStatusNotification -= OnOrderStatusNotification;

                // Stop pricing request with datafeed
                m_datafeed.UnSubscribe(m_symbol);
            }
        }


        /// <summary>
        /// Get ‘compare price times’ color coded status
        /// </summary>
        protected static Color GetColorStatus(DateTime dt, int timeout, bool theoretical)
        {
            // Check validity of parameters
            if (dt == DateTime.MinValue)
                return (Color.FromArgb(255, 0, 0));

            if (dt == DateTime.MaxValue
                || theoretical)
                return (Color.FromArgb(255, 0, 0));

            // Also keeps the division below from dividing by zero.
            if (timeout < 1)
                timeout = 60 * 1000; // default to 60 seconds

            // Age is measured against the what-if execution start time, not the system clock.
            TimeSpan difference = WhatIfPlan.m_executionStartTime - dt;

            // Quote time ahead of the reference time
            if (difference.TotalMilliseconds < 0)
                return (Color.FromArgb(255, 0, 0));

            // Quote older than the timeout
            if (difference.TotalMilliseconds > timeout)
                return (Color.FromArgb(255, 0, 0));

            // Return color from green to red by age
            int partial = (int)System.Math.Round(difference.TotalMilliseconds * byte.MaxValue / timeout);

            // The clamps keep each component within 0..255, since Color.FromArgb throws outside
            // that range.
            if (partial < 0)
                partial = 0;

            if (partial > byte.MaxValue)
                partial = byte.MaxValue;

            // Red grows and green shrinks with age. With a 60000 ms timeout and a 30000 ms age,
            // partial = round(127.5) = 128, giving (128, 127, 0). Age 0 gives pure green.
            var green = byte.MaxValue - partial;

            return (Color.FromArgb(partial, green, 0));
        }


        /// <summary>
        /// Returns whether the quote is expired vs current DateTime
        /// </summary>
        protected bool GetPriceExpired(DateTime dt)
        {
            // Virtual datetime if running what-if analysis
            return (GetPriceExpired(dt, WhatIfPlan.m_executionStartTime));
        }


        /// <summary>
        /// Returns whether the security is expired vs the given analysis date
        /// </summary>
        protected bool GetPriceExpired(DateTime dt, DateTime analysisDate)
        {
            return (GetPriceExpired(dt, analysisDate, false));
        }
    }
}
