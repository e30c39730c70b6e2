/*
 * Part of the search engine that reports how many results exist, handles cancellation through the
 * shared m_stopSearch token source, and blocks the calling thread while market data arrives. The
 * wait methods poll with Thread.Sleep until a condition holds or a timeout passes: option chain
 * downloads finish, a real-time last price appears, or put-call parity values are available. On
 * success, WaitForRealtimePrice stores the price in m_underlyingPrice for the rest of the engine.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using DataFeed;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI;
using beeUserFunctionManager;
using System;
using System.Data.SQLite;
using renlaVel;
using beeTheoreticals;
using elbeRen;
using System.Diagnostics;
using zalneBex;
using IxroLio.Search.Engine.AutoBrief;
using System.Collections.Concurrent;
using System.IO.Compression;
using String = System.String;

namespace IxroLio.Search.Engine
{   
    public partial class SearchEngine : IDisposable
    {
        #region "Virtual methods"

        /// <summary>
        /// Adds finished results to those of the strategy now being processed, counting a null
        /// Results as zero, and returns 0 once disposed.
        /// </summary>
        public virtual int GetResultsCount()
        {
            if (IsDisposed)
                return 0;

            // Locking CS_CALC keeps both collections from changing while they are counted.
            lock (CS_CALC)
            {
                return (Results?.Count ?? 0) + m_currentStrategyResults.Count;
            }
        }

        /// <summary>
        /// Only requests cancellation; IsSearchStopped reports it, and returns false while no token
        /// source exists.
        /// </summary>
        public virtual void StopSearch()
        {
            m_stopSearch?.Cancel();
        }
        /// <summary>
        /// Is search stopped/cancelled
        /// </summary>
        public virtual bool IsSearchStopped()
        {
            if (m_stopSearch == null)
                return false;
            return m_stopSearch.IsCancellationRequested;
        }
        #endregion





        /// <summary>
        /// Wait for option chains downloaded 
        /// </summary>
        protected virtual bool WaitForChainDownload(StrategyContext strategy)
        {
            // A null strategy means there is nothing to wait for, so this counts as success.
            if (strategy == null)
                return true;

            Thread.Sleep(2000);

            bool loading = false;

            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Rechecks every 100 ms and succeeds once no Underlying-typed entry reports
            // IsDownloadingData. Entries of other types are ignored. It returns false once
            // downloads are still running after 60 s.
            while (true)
            {
                loading = false;
                foreach (var und in strategy.Underlyings)
                {
                    if (und is Underlying && und.IsDownloadingData)
                    {
                        loading = true;
                        break;
                    }
                }

                if (!loading)
                    break;

                if (sw.ElapsedMilliseconds > 60000)
                    return false;

                Thread.Sleep(100);
            }

            return true;
        }

        protected virtual bool WaitForRealtimePrice(Security underlying)
        {
            Stopwatch sw = null;

            if (underlying == null)
                return false;

            if (underlying.Symbol != null)
                return false;

            if (sw == null)
                sw = new Stopwatch();

            sw.Start();

            double price;

            // Waits in 1 ms steps until Last exceeds double.Epsilon, so zero or negative prices
            // count as not yet received, and gives up with false after 60 s.
            while (true)
            {
                price = underlying.Last;

                if (price > double.Epsilon)
                    break;

                Thread.Sleep(1);

                if (sw.ElapsedMilliseconds > 60000)
                    return false;
            }

            m_underlyingPrice = price;

            return true;
        }

        protected virtual bool WaitForPutCallParity(StrategyContext str, Security underlying)
        {
            Underlying und;
            bool suspended;
            int start;
            Exception exception = null;

            if (str == null)
                return false;

            und = underlying as Underlying;

            if (!(underlying is Underlying))
                return false;

            // The strategy is unsuspended for the wait, and the finally block restores its earlier
            // flag even if an exception is thrown.
            suspended = str.Suspended;
            str.Suspended = false;

            try
            {
                start = Environment.TickCount;

                // A pass succeeds only when every selected trading class and expiry pair gets a
                // true result and a non-NaN price. Null expiry lists are skipped. The pass stops
                // at the first failure, then retries every 200 ms for up to 20 s.
                while (true)
                {
                    bool downloaded = true;

                    foreach (var item in und.SelectedPutCallParityTradingClassesExpiries)
                    {
                        if (item.Value == null)
                            continue;

                        foreach (var exp in item.Value)
                        {
                            downloaded &= und.GetPutCallParity(item.Key /*tradingclass*/, exp /*expiry*/, out double price, out double dividend, out bool isEU);
                            downloaded &= !double.IsNaN(price);

                            if (!downloaded)
                                break;
                        }

                        if (!downloaded)
                            break;
                    }

                    if (downloaded)
                        break;

                    if (Environment.TickCount - start > 20000)
                        break;

                    Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown.
                exception = ex;
                Logger.Iceberg.Error(exception);
            }
            finally
            {
                str.Suspended = suspended;
            }

            return true;
        }
    }
}
