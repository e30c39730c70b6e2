/*
 * Decides whether a condition script holds for a symbol by running it against that symbol's daily
 * bars. Bars come from a cache keyed by the symbol's identifier. On a miss, a history request is
 * started and the method spins until OnHistoricalDataAvailable publishes a result whose ID matches
 * the request, or 30 seconds pass. The fetched bars are cached, the shared result holders are
 * cleared, and the script is run through an Alert, where any exception counts as false.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using calneVo;
using PrinoTec.EasyScript;
using DataFeed;
using zalneBex;
using beeUserFunctionManager;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Actual search engine
    /// </summary>
    public partial class SearchEngine : IDisposable
    {
        /// <summary>
        /// Verify strategy condition script against the daily history of the underlying
        /// </summary>
        /// <param name="underlyingSymbol"></param>
        /// <param name="conditionScript"></param>
        /// <returns></returns>
        protected virtual bool VerifyStrategyConditionScript(SymbolSelection underlyingSymbol, string conditionScript)
        {
            // A null symbol fails at once, before any cache lookup or request.
            if (underlyingSymbol == null)
            {
                return false;
            }

            // An empty script imposes no condition, so the symbol passes without loading bars.
            if (string.IsNullOrEmpty(conditionScript))
            {
                return true;
            }

            BarSerie bars = null;
            if (m_historicalDataCache.TryGetValue(underlyingSymbol.Identifier, out bars) == false)
            {
                bars = null;
            }

            if (bars == null)
            {
                // Asks for up to 1500 daily bars, one day per bar.
                var request = new ChartSelection()
                {
                    Periodicity = Periodicity.Daily,
                    Interval = 1,
                    SymbolSelection = underlyingSymbol,
                    BarsCount = 1500
                };

                Guid requestId;

                requestId = Guid.NewGuid();

                var context = new HistoryContextEvents();
                // The handler writes into the shared holders that the loop below polls.
                context.OnDataAvailable += OnHistoricalDataAvailable;

                HistoryContextManager.Start(requestId, request, context);

                bool timedOut = false;

                var tickCount = Environment.TickCount;

                // Only this request's own ID ends the wait. The tick difference is in
                // milliseconds, so 30000 gives a 30 second limit.
                while (m_historicalDataID.Value != requestId)
                {
                    if ((Environment.TickCount - tickCount) > 30000)
                    {
                        timedOut = true;
                        break;
                    }
                }

                if (timedOut)
                {
                    return false;
                }

                bars = m_historicalData.Value;

                m_historicalDataCache.AddOrUpdate(underlyingSymbol.Identifier, bars, (x,y) => bars);

                m_historicalDataID.Value = Guid.Empty;
                m_historicalData.Value = null;
            }

            if (bars != null)
            {
                // At least three bars are needed, so a series of two fails.
                if (bars.Count < 3)
                {
                    // not enough bars are available
                    return false;
                }

                var alert = new Alert();

                alert.AlertScript = conditionScript;
                alert.Symbol = underlyingSymbol.Symbol;
                alert.m_records = bars;

                bool alertResult = false;

                try
                {
                    alertResult = alert.RunScript(UserFunctionManager.Instance);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);

                    alertResult = false;
                }

                return alertResult;
            }

            // This is reached when the delivered series was null.
            return false;
        }

        /// <summary>
        /// Historical data request event handler
        /// </summary>
        /// <param name="id"></param>
        /// <param name="bars"></param>
        protected virtual void OnHistoricalDataAvailable(Guid id, BarSerie bars)
        {
            // The bars are stored before the ID because the waiting loop reads them as soon as it
            // sees its ID.
            m_historicalData.Value = bars;
            m_historicalDataID.Value = id;
        }
    }
}
