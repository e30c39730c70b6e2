/*
 * Fetches historical bars for a chart selection through the IB API client and returns them in a
 * HistoryResponse, reporting failures in its Error field instead of throwing. Volume and
 * daily-volume periodicities are built by recursively fetching tick, minutely and daily history,
 * merging those series and re-cutting them into bars of fixed volume. Other requests may wait out
 * request-count limits, then register in shared dictionaries keyed by the response ID. They may
 * consult a SQLite bar cache to size the duration, are enqueued on the client sender, and are
 * polled until completion, a 75-second timeout, disconnection or shutdown. Results are cached,
 * optionally regrouped into multi-tick bars, date-adjusted and passed through HistoryFinalization.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DataFeed;
using IB.Resources;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, IBApi.EWrapper
    {
        /// <summary>
        /// historyContextID is stored against the new request ID in historyRequestMap, and
        /// recursive calls pass Guid.Empty. impliedVolatility changes the data type requested and
        /// bypasses the bar cache in both directions.
        /// </summary>
        private HistoryResponse INT_GetHistory(ChartSelection Selection, Guid historyContextID, bool impliedVolatility)
        {
            // This object is what the caller receives on every path, including the catch block. On
            // early errors Data is still null.
            var response = new HistoryResponse();
            try
            {
                var keepUpToDate = false;
                var formatDate = 0;

                if (!IsConnected())
                {
                    response.Error = ContractQuote.DecodeCachedString(869978809, 0, 21);
                    return response;
                }

                if (Selection == null)
                {
                    response.Error = ProgressForm.DecodeString(3L, 8, 1883871928);
                    return response;
                }

                response.Data = new List<Bar>();
                // This mutates the caller's Selection, so a request for 20000 bars leaves
                // BarsCount at 15000 afterwards.
                Selection.BarsCount = Math.Min(Selection.BarsCount, 15000);

                if (Selection.Periodicity == Periodicity.Volume || Selection.Periodicity == Periodicity.DailyVolume)
                {
                    var barsChunks = new List<Bar>[4];
                    // The fetch aims for five times the volume the requested bars need: Interval
                    // 1000 and BarsCount 200 give a target of 1,000,000.
                    long volumeNeeded = Selection.Interval * Selection.BarsCount * 5;
                    var barsSoFar = 0.0d;
                    // There are four passes from finest to coarsest: 1 tick, 1 minute,
                    // MAX_ITEMS_PER_INSERT minutes and 1 day. Once the summed volume passes the
                    // target, the loop stops and the remaining chunks stay null.
                    for (var n = 0; n < 4; n++)
                    {
                        // Each sub-request uses the same symbol, asks for MATCH_SYMBOLS_INTERVAL
                        // bars and never keeps up to date.
                        var newSelection = new ChartSelection()
                        {
                            SymbolSelection = Selection.SymbolSelection,
                            BarsCount = MATCH_SYMBOLS_INTERVAL,
                            DatafeedKeepUpToDate = false
                        };
                        switch (n)
                        {
                            case 0:
                                newSelection.Periodicity = Periodicity.Ticks;
                                newSelection.Interval = 1;
                                break;
                            case 1:
                                newSelection.Periodicity = Periodicity.Minutely;
                                newSelection.Interval = 1;
                                break;
                            case 2:
                                newSelection.Periodicity = Periodicity.Minutely;
                                newSelection.Interval = MAX_ITEMS_PER_INSERT;
                                break;
                            case 3:
                                newSelection.Periodicity = Periodicity.Daily;
                                newSelection.Interval = 1;
                                break;
                        }

                        // The recursive call has a non-volume periodicity, so it takes the
                        // ordinary request path below rather than re-entering this branch.
                        var tempData = INT_GetHistory(newSelection, Guid.Empty, impliedVolatility);
                        if (tempData != null)
                        {
                            barsChunks[n] = tempData.Data;
                        }

                        // A failed sub-request still returns a response, usually with null or
                        // empty Data, which adds nothing to the volume total.
                        if (barsChunks[n] != null)
                        {
                            barsSoFar += barsChunks[n].Select(x => x.Volume).Sum();
                        }
                        if (barsSoFar > volumeNeeded) break;
                    }

                    var megaBars = BarSerieInterface.MergeMultiTimeFrame(barsChunks);
                    if (megaBars == null || megaBars.Count < 1)
                    {
                        response.Error = ItemGridControl.ReadResourceString(79190138, 5, 8);
                        return response;
                    }

                    var consolidatedBars = new List<Bar>();
                    // High starts at negative infinity and Low at positive infinity so the first
                    // Max/Min take the first price. DateTime.MinValue marks a bar with nothing
                    // accumulated yet.
                    var currentBar = new Bar(DateTime.MinValue, 0.0d, double.NegativeInfinity,
                        double.PositiveInfinity, 0d, 0d);
                    foreach (var megaBar in megaBars)
                    {
                        BarInterface current = currentBar;
                        BarInterface next = megaBar;
                        // For DailyVolume, a new calendar day closes the running bar even if its
                        // volume is below Interval, and the next bar starts as a copy of that
                        // day's first merged bar. The continue skips the volume split for that
                        // merged bar.
                        if (current.Date != DateTime.MinValue &&
                            Selection.Periodicity == Periodicity.DailyVolume &&
                            current.Date.Date != next.Date.Date)
                        {
                            consolidatedBars.Add(currentBar);
                            currentBar = new Bar(megaBar);
                            continue;
                        }

                        current.Date = next.Date;
                        var nextPrice = next.Close;

                        // An open of zero is treated as unset, so the first price seen becomes the
                        // open.
                        if (current.Open < double.Epsilon)
                        {
                            current.Open = nextPrice;
                        }

                        current.High = Math.Max(nextPrice, current.High);
                        current.Low = Math.Min(nextPrice, current.Low);
                        current.Close = nextPrice;
                        current.Volume = current.Volume + next.Volume;

                        // Volume beyond Interval spills into new bars at the same price. Example
                        // with Interval 1000: 700 plus 2500 gives 3200, which closes three bars of
                        // 1000 and leaves 200 open. Because the test is strict, a bar of exactly
                        // 1000 stays open until more volume arrives.
                        while (current.Volume > Selection.Interval)
                        {
                            var remainingVolume = current.Volume - Selection.Interval;
                            current.Volume = Selection.Interval;
                            consolidatedBars.Add(currentBar);
                            // The spill-over bar has open, high, low and close all equal to the
                            // current price, and carries the leftover volume.
                            currentBar = new Bar(next.Date, nextPrice, nextPrice, nextPrice, nextPrice, remainingVolume, 1L);
                            current = currentBar;
                        }
                    }

                    // This keeps the last, partly filled bar if anything was accumulated.
                    if (currentBar.Date != DateTime.MinValue)
                    {
                        consolidatedBars.Add(currentBar);
                    }

                    var hist = HistoryFinalization(ref consolidatedBars, ref Selection);
                    if (hist == null)
                    {
                        response.Error = ItemGridControl.ReadResourceString(79190129, 26, 3);
                        response.Data = null;
                        return response;
                    }

                    response.Data = hist;
                    return response;
                }

                // A bar size below 1 selects the tick request path further down. It also triggers
                // the waits here and the entry in the below-1-minute request log.
                var barSize = ResourceBatch.GetBarSize(Selection, '˱', 683);
                if (barSize < 1)
                {
                    // Each wait loop sleeps MAX_REALTIME_CONNECTIONS milliseconds per round and
                    // raises PacingViolationWarning. Setting EXIT_THREADS breaks it early, and the
                    // request then proceeds without waiting further.
                    while (AlreadyRequested(Selection))
                    {
                        if (EXIT_THREADS.Value) break;
                        PacingViolationWarning = true;
                        Thread.Sleep(MAX_REALTIME_CONNECTIONS);
                    }

                    // This waits while 59 or more sub-minute requests are counted.
                    while (CountHistoryBelow1Minute() >= 59)
                    {
                        if (EXIT_THREADS.Value) break;
                        PacingViolationWarning = true;
                        Thread.Sleep(MAX_REALTIME_CONNECTIONS);
                    }

                    var historyLimit = HISTORICAL_REQUESTS_ABOVE_1MINUTE_SOFT_LIMIT;
                    // TryParse overwrites its out value even when it fails, so the soft limit has
                    // to be assigned again after a failed parse.
                    if (!int.TryParse(ResourceBatch.DecodeString(33, 64), out historyLimit))
                    {
                        historyLimit = HISTORICAL_REQUESTS_ABOVE_1MINUTE_SOFT_LIMIT;
                    }

                    while (CountHistory() >= historyLimit)
                    {
                        if (EXIT_THREADS.Value) break;
                        PacingViolationWarning = true;
                        Thread.Sleep(MAX_REALTIME_CONNECTIONS);
                    }
                }

                // The request is logged under the current tick count. If two requests share that
                // key, TryAdd quietly skips the second.
                PacingViolationWarning = false;
                var requestKey = DateTime.Now.Ticks;
                historyRequestsInfo.TryAdd(requestKey, Convert.ToString(Selection));
                if (barSize < 1)
                {
                    historyRequestsInfoBelow1Minute.TryAdd(requestKey, Convert.ToString(Selection));
                }

                SaveHistoryRequestsInfo();

                // There is a default data type, replaced when the exchange or primary exchange
                // matches and otherwise when the security type matches. An implied-volatility
                // request replaces both.
                var whatToShow = SerializationSupport.DecodeString(8, null, 1076820284);
                if (Selection.SymbolSelection.Exchange == ProgressForm.DecodeString(0L, 1, 1883872779) ||
                    Selection.SymbolSelection.PrimaryExchange == ProgressForm.DecodeString(4L, 4, 1883872782))
                {
                    whatToShow = ChartOrderForm.DecodeResourceString(null, 32552176, 1, 11L);
                }
                else if (Selection.SymbolSelection.SecurityType == IBAccountParametersPanel.DecodeString(417367040, 'Æ', 2))
                {
                    whatToShow = ChartOrderForm.DecodeResourceString(null, 32552177, 0, 7L);
                }

                if (impliedVolatility)
                {
                    whatToShow = ChartOrderForm.DecodeResourceString(null, 32552191, 3, 2L);
                }

                var contract = GetContract(Selection.SymbolSelection, false);
                if (contract == null)
                {
                    response.Error = ctlBookSettings.DecodeString(2, 1650087625, null);
                    return response;
                }

                // NormalizeBarSize sets barSizeChoice by reference, and that value then drives
                // NormalizeDuration.
                var barSizeChoice = 1;
                var barSizeSetting = NormalizeBarSize(Selection, ref barSizeChoice);
                keepUpToDate = Selection.DatafeedKeepUpToDate;

                // Any DatafeedTradingHours value other than false gives 1. Periodicities below
                // Daily use date format 2, and the rest use 1.
                var tradingHours = Selection.DatafeedTradingHours != false ? 1 : 0;
                formatDate = Selection.Periodicity < Periodicity.Daily ? 2 : 1;
                string durationString = null;
                if (impliedVolatility)
                {
                    durationString = NormalizeDuration(Selection, barSizeChoice);
                }
                else
                {
                    // The cache is read here only to size the request: the count and last date of
                    // cached bars feed NormalizeDuration. When it reports reachedMemory, the
                    // symbol is refreshed in the store. With IgnoreCaches, duration is computed as
                    // if nothing were cached.
                    using (var barStore = new SqliteBarStore(ChartOrderForm.DecodeResourceString(null, 32552779, 2, 4L)))
                    {
                        var lastCachedDate = DateTime.MinValue;
                        var cachedCount = 0;
                        if (!Selection.IgnoreCaches)
                        {
                            var cachedBars = barStore.GetBars(Selection, DateTime.MinValue);
                            if (cachedBars != null && cachedBars.Count > 0)
                            {
                                cachedCount = cachedBars.Count;
                                lastCachedDate = cachedBars[cachedCount - 1].Date;
                            }
                        }

                        bool reachedMemory;
                        durationString = NormalizeDuration(Selection, barSizeChoice, lastCachedDate, cachedCount, out reachedMemory);

                        if (!Selection.IgnoreCaches & reachedMemory)
                        {
                            barStore.RefreshSymbol(Selection);
                        }
                    }
                }

                // requestResult is the object registered in historyRequests under its ID for the
                // request's data to be gathered into. A duplicate ID aborts with an error before
                // anything is sent.
                var requestResult = new HistoryResponse();
                if (!historyRequests.TryAdd(requestResult.ID, requestResult))
                {
                    response.Error = ProgressForm.DecodeString(3L, 2, 1883871878);
                    return response;
                }

                historyRequestMap.AddOrUpdate(requestResult.ID, historyContextID, (id, old) => historyContextID);
                SymbolDetailsPanel.LogDebug(MarketOrderForm.GetLogger(973, 'Ϧ'), ProgressForm.DecodeString(14L, 4, 1883871976),
                    new object[]
                    {
                        requestResult.ID.ToString(),
                        Selection.ToString(),
                        Selection.BarsCount.ToString(),
                        ContractToString(contract, false, true)
                    }, 966, 950);

                // Bar sizes of 1 and above send a historical bar request. Smaller sizes send a
                // historical ticks request ending at the current local time.
                if (barSize >= 1)
                {
                    var data = new HistoricalDataRequestParameters(
                        requestResult.ID, contract,
                        string.Empty, durationString, barSizeSetting,
                        whatToShow, tradingHours, formatDate,
                        keepUpToDate, null);
                    requestResult.Parameters = data;

                    SymbolDetailsPanel.LogDebug(DisclaimerForm.GetDebugLogger(175, '¶'), ProgressForm.DecodeString(11L, 8, 1883871771),
                        new object[]
                        {
                            requestResult.ID.ToString(),
                            ContractToString(contract, false, true),
                            durationString,
                            barSizeSetting,
                            whatToShow,
                            tradingHours.ToString(),
                            formatDate,
                            keepUpToDate.ToString()
                        }, 417, 465);
                    m_clientSender?.EnqueueScanSubscription(requestResult.ID, contract,
                        string.Empty, durationString, barSizeSetting,
                        whatToShow, tradingHours, formatDate,
                        keepUpToDate, null);
                }
                else
                {
                    var endDateTimeString = DateTime.Now.ToString(ChartOrderForm.DecodeResourceString(null, 32552021, 7, 7L));
                    // The tick count is 100 + BarsCount × Interval, capped at
                    // MATCH_SYMBOLS_INTERVAL: 50 bars of 10 ticks ask for 600.
                    var ticksCount = Math.Min(100 + Selection.BarsCount * Selection.Interval, MATCH_SYMBOLS_INTERVAL);

                    SymbolDetailsPanel.LogDebug(DisclaimerForm.GetDebugLogger(186, '£'), OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589942455, 7),
                        new object[]
                        {
                            requestResult.ID.ToString(),
                            ContractToString(contract, false, true),
                            endDateTimeString,
                            ticksCount.ToString(),
                            whatToShow,
                            tradingHours.ToString()
                        }, 170, 218);

                    // Tick requests never keep up to date, so the flag stored below for this ID is
                    // false.
                    keepUpToDate = false;
                    var data = new HistoricalTicksRequestParameters(
                        requestResult.ID, contract,
                        string.Empty, endDateTimeString, ticksCount,
                        whatToShow, tradingHours, true, null);
                    requestResult.Parameters = data;
                    m_clientSender?.EnqueueHistoricalTicks(requestResult.ID, contract,
                        string.Empty, endDateTimeString, ticksCount,
                        whatToShow, tradingHours, true, null);
                }

                historyKeepUpToDate.AddOrUpdate(requestResult.ID, keepUpToDate, (id, old) => keepUpToDate);
                historyDateTimeFormat.AddOrUpdate(requestResult.ID, formatDate, (id, old) => formatDate);

                // This polls every 100 ms. A timeout with partial data still continues to the
                // processing below, and only an empty result takes the error branch.
                var stopWatch = new Stopwatch();
                stopWatch.Start();
                while (stopWatch.ElapsedMilliseconds <= 75000L &&
                       IsConnected() &&
                       !requestResult.Completed.Value &&
                       !EXIT_THREADS.Value)
                {
                    OptionChainSelectionSnapshot.ShouldShowDisclaimer(113, 105);
                    Thread.Sleep(100);
                }

                stopWatch.Stop();
                // The request is unregistered from historyRequests whichever condition ended the
                // wait.
                historyRequests.TryRemove(requestResult.ID, out _);
                requestResult.Working.Value = true;

                // An error text from requestResult takes precedence over the formatted message.
                // Data falls back to whatever ChartSelection.LoadHistory returns for the
                // selection.
                if (requestResult.Data.Count < 1)
                {
                    historyRequests.TryRemove(requestResult.ID, out _);
                    var msg = string.Format(ItemGridControl.ReadResourceString(79190088, 21, 2),
                        requestResult.ID.ToString(),
                        Selection.ToString(),
                        Selection.BarsCount.ToString(),
                        ContractToString(contract, false, true));
                    AccountDetailsView.LogError<zalneBex.Logger, object>(MarketOrderForm.GetLogger(623, 'Ʉ'), msg, '^', 121);
                    response.Error = string.IsNullOrEmpty(requestResult.Error) ? msg : requestResult.Error;
                    response.Data = ChartSelection.LoadHistory(Selection);
                    return response;
                }

                // The bars are sorted before MergeBars, which takes the list by reference and may
                // replace it with the merged set.
                requestResult.Data.Sort();
                if (!impliedVolatility && !Selection.IgnoreCaches)
                {
                    using (var barStore = new SqliteBarStore(ChartOrderForm.DecodeResourceString(null, 32552776, 1, 11L)))
                    {
                        barStore.MergeBars(Selection, ref requestResult.Data);
                    }
                }

                response.Working.Value = true;

                if (Selection.Periodicity == Periodicity.Ticks)
                {
                    // Single-tick selections return the ticks as bars after AdjustBarDates.
                    if (Selection.Interval <= 1)
                    {
                        response.Data = requestResult.Data;
                        response.Data = AdjustBarDates(response.Data, barSize);
                    }
                    else
                    {
                        // Ticks are grouped into bars of Interval ticks, where each source bar
                        // counts as its TickCount but at least 1. With Interval 5, counts 1, 1 and
                        // 4 close a bar recorded as 5 ticks, and the counter resets to 0 without
                        // carrying the extra tick.
                        var tickCount = 0;
                        var tickBars = new List<Bar>();
                        var newBar = new Bar(DateTime.MinValue, 0.0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);
                        foreach (var tick in requestResult.Data)
                        {
                            BarInterface current = newBar;
                            BarInterface source = tick;
                            current.Date = source.Date;
                            var price = source.Close;
                            if (current.Open < double.Epsilon)
                            {
                                current.Open = price;
                            }

                            current.High = Math.Max(price, current.High);
                            current.Low = Math.Min(price, current.Low);
                            current.Close = price;
                            current.Volume = current.Volume + source.Volume;

                            tickCount += (int)Math.Max(source.TickCount, 1L);
                            if (tickCount >= Selection.Interval)
                            {
                                current.TickCount = Selection.Interval;
                                tickCount = 0;
                                tickBars.Add(newBar);
                                newBar = new Bar(DateTime.MinValue, 0.0d, double.NegativeInfinity, double.PositiveInfinity, 0d, 0d);
                            }
                        }

                        // A trailing partial bar keeps its actual tick count.
                        if (newBar.Date != DateTime.MinValue)
                        {
                            newBar.TickCount = tickCount;
                            tickBars.Add(newBar);
                        }

                        response.Data = tickBars;
                    }
                }
                else
                {
                    response.Data = requestResult.Data;
                    // Results that keep up to date skip AdjustBarDates.
                    if (!keepUpToDate)
                    {
                        response.Data = AdjustBarDates(response.Data, barSize);
                    }
                }

                // A null result from HistoryFinalization leaves Data null and sets the error text.
                response.Data = HistoryFinalization(ref response.Data, ref Selection);
                if (response.Data == null)
                {
                    response.Error = ItemGridControl.ReadResourceString(79190129, 26, 3);
                }

                return response;
            }
            catch (Exception e)
            {
                // Any exception ends up here. It is logged, and the response keeps whatever Data
                // had already been assigned.
                response.Error = e.Message;
                zalneBex.Logger.DFIB.Error(e);
            }

            return response;
        }
    }
}
