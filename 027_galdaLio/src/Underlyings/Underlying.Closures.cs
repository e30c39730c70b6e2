/*
 * Keeps small helper objects that hold an owning Underlying and per-operation values as fields,
 * with methods whose signatures suit delegates: task continuations, dictionary update functions,
 * history event handlers and progress callbacks. ApplyOptions points options at the symbols of
 * matching chain elements and sets IsRefreshed, which NotifyStrategy later reads to fire a
 * symbols-changed event. The two download helpers block briefly, skip work when the Owner is
 * disposed or pricing is running, and clear the cancel flag on completion. The rest return a fixed
 * value, a net price or dividends, or pass progress on to a callback or the logger.
 */
using renlaVel;
using zalneBex;
using galdaLio.Options;
using galdaLio.Strategies;
using DataFeed;
using PrinoTec.EasyScript;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        private sealed partial class OptionChainClosure
        {
            /// <summary>
            /// Moves every option onto the symbol of its matching option chain element
            /// and flags the chain as refreshed when one of its trades has a sent order
            /// </summary>
            /// <param name="options"></param>
            internal void ApplyOptions(IList<Option> options)
            {
                if (options == null)
                    return;

                foreach (var i in options)
                {
                    // Elements are looked up by trading class, expiry, strike and series; a result
                    // that is not an OptionChainElement, or has no symbol, leaves the option
                    // untouched.
                    var ce = Chain.GetElement(i.TradingClass, i.ExpiryDate, i.Strike, i.Series);

                    if (!(ce is OptionChainElement oce) || oce.Symbol == null)
                        continue;

                    // An option whose symbol already compares equal for realtime purposes is
                    // skipped entirely, so it can never set IsRefreshed.
                    if (oce.Symbol.CompareForRealtime(i.Symbol) == 0)
                        continue;

                    // The broker order parameters are read from the old symbol before the swap and
                    // written onto the chain element's symbol object, which the option shares
                    // after the assignment.
                    var bop = i.Symbol.BrokerOrderParameters;
                    var connected = i.Connected;

                    // Realtime is stopped before the swap and restarted after it only when the
                    // option was connected, so the feed follows the new symbol.
                    if (connected == true)
                        i.StopRealTime(true);

                    i.Symbol = oce.Symbol;
                    i.Symbol.BrokerOrderParameters = bop;

                    if (connected == true)
                        i.StartRealTime(true);

                    if (i.Trades?.Trades == null)
                        continue;

                    // One InBook trade is enough to set the flag; nothing here clears it again.
                    foreach (var trd in i.Trades.Trades)
                        if (trd != null && trd.OrderStatus == OrderStatus.InBook)
                        {
                            IsRefreshed = true;
                            break;
                        }
                }
            }

            /// <summary>
            /// The Task argument makes the method fit a continuation signature; the event fires
            /// only if an earlier ApplyOptions set IsRefreshed.
            /// </summary>
            internal void NotifyStrategy(Task task)
            {
                if (IsRefreshed)
                    StrategyContext.FireOnSymbolsChanged(Owner.Strategy, Owner);
            }
        }

        private sealed class ExposureSeriesBuilder
        {
            public Underlying Owner;
            public int Index;
            public TaSdkField Field;

            internal void Build(DateTime date)
            {
                // Counts the days from today to the day after date. For a date two days ahead,
                // span is 3 days and offset is 3.
                TimeSpan span = date.AddDays(1d) - DateTime.Today;

                int offset = (int)Math.Floor(span.TotalDays);

                // Offset is capped at Index - 1: with Index 3, the offset of 3 above becomes 2.
                if (offset >= Index)
                    offset = Index - 1;

                var value = PayoffChartTemplate.ComputeStandardDeviation(Field, offset, 1d, 1);

                // A null deviation leaves HistoricalPrices unchanged for that date.
                if (value == null)
                    return;

                var provider = new FixedValueProvider();
                provider.Value = value.Value;

                // The same value is passed as the value to add and is also returned by the update
                // delegate.
                Owner.HistoricalPrices.AddOrUpdate(date, provider.Value, provider.GetValue);
            }
        }

        private sealed class FixedValueProvider
        {
            public double Value;

            /// <summary>
            /// Ignores both arguments and returns the stored Value.
            /// </summary>
            internal double GetValue(DateTime date, double current)
            {
                return Value;
            }
        }

        private sealed class ChainDownloadRunner
        {
            public Underlying Owner;
            public OptionsChainDownloadFlags? Flags;

            internal void RunDownload()
            {
                // Blocks the calling thread for one second before it checks any state.
                Task.Delay(1000).Wait();

                if (Owner.IsDisposed)
                    return;

                if (Owner.PricingState.IsRunning.Value)
                    return;

                // Explicit Flags take precedence; without them a Simple chain view selects
                // FORCE_FAST_DOWNLOAD, and any other case uses Default.
                var flags = OptionsChainDownloadFlags.Default;

                if (Flags.HasValue)
                    flags = Flags.Value;

                else if (Owner.m_strategy?.Settings != null &&
                         Owner.m_strategy.Settings.ChainView == ChainViewMode.Simple)
                    flags = OptionsChainDownloadFlags.FORCE_FAST_DOWNLOAD;

                Owner.downloader.StartAll(flags);
            }

            internal void OnDownloadCompleted(Task task)
            {
                if (Owner.IsDisposed)
                    return;

                // Clears the cancel flag after a download unless the Owner has been disposed
                // meanwhile.
                Owner.PricingState.IsCancelled.Value = false;
            }
        }

        private sealed class ChainDownloadState
        {
            public Underlying Owner;
            public Action Completed;
            public OptionsChainDownloadFlags Flags;

            internal void StartChain()
            {
                // Blocks the calling thread for half a second before the checks.
                Task.Delay(500).Wait();

                if (Owner.IsDisposed)
                {
                    Completed?.Invoke();
                    return;
                }

                bool started = false;

                if (!Owner.PricingState.IsRunning.Value)
                    started = Owner.downloader.StartChain(Flags, Completed);

                // Completed is invoked here both when pricing is running and when StartChain
                // returns false; when the download starts, Completed is handed to the downloader
                // instead.
                if (!started)
                    Completed?.Invoke();
            }

            internal void OnStartCompleted(Task task)
            {
                if (Owner.IsDisposed)
                    return;

                Owner.PricingState.IsCancelled.Value = false;
            }
        }

        private sealed class DownloadContext
        {
            public Underlying Owner;
            public PeriodicityPair Periodicity;
            public HistoryContextEvents.OnDataAvailableDelegate DataAvailableHandler;
            public HistoryContextEvents.OnNewQuoteDelegate NewQuoteHandler;
            public Guid RequestId;
            public ChartSelection Chart;

            internal void Start()
            {
                var events = new HistoryContextEvents();

                // OnBarSeries wraps the caller's data handler so the request id is recorded first,
                // while the quote handler is attached as given.
                events.OnDataAvailable += new HistoryContextEvents.OnDataAvailableDelegate(OnBarSeries);
                events.OnNewQuote += NewQuoteHandler;

                HistoryContextManager.Start(RequestId, Chart, events);
            }

            internal void OnBarSeries(Guid id, BarSerie serie)
            {
                var holder = new SeriesIdHolder();
                holder.Id = id;

                // Only a non-empty id with a non-null series is stored under Periodicity,
                // replacing any earlier id; the handler is still called in every case.
                if (holder.Id != Guid.Empty && serie != null)
                    Owner.DownloadIds.AddOrUpdate(Periodicity, holder.Id, holder.SelectId);

                DataAvailableHandler?.Invoke(holder.Id, serie);
            }
        }

        private sealed class SeriesIdHolder
        {
            public Guid Id;

            /// <summary>
            /// Ignores the key and the current id and returns the stored Id.
            /// </summary>
            internal Guid SelectId(PeriodicityPair periodicity, Guid current)
            {
                return Id;
            }
        }

        private sealed class NetPriceProvider
        {
            public Action<string, int, int, int> Callback;
            public Underlying Owner;

            /// <summary>
            /// Prices symbol at date as of today, using the LAST profit-loss price.
            /// </summary>
            internal double GetPrice(string symbol, DateTime date)
            {
                return Owner.GetNetPrice(DateTime.Today, symbol, date, Owner.GetProfitLossPrice(ProfitLossPrice.LAST));
            }
        }

        private sealed class NotificationRelay
        {
            public int FirstValue;
            public int SecondValue;
            public NetPriceProvider Target;

            internal void Forward(string message, int step, int current, int total)
            {
                // Progress goes to Target's callback when it is set; otherwise only the message is
                // logged. In both cases current and total are kept, and step is dropped.
                if (Target.Callback != null)
                    Target.Callback.Invoke(message, step, current, total);

                else
                    Logger.Main.Info(message);

                FirstValue = current;
                SecondValue = total;
            }
        }

        private sealed class DividendsProvider
        {
            public Action<string, int, int, int> Callback;
            public Underlying Owner;

            /// <summary>
            /// Symbol and date are ignored, so every call returns the current LAST profit-loss
            /// price.
            /// </summary>
            internal double GetProfitLoss(string symbol, DateTime date)
            {
                return Owner.GetProfitLossPrice(ProfitLossPrice.LAST);
            }

            internal Dividends GetDividends(string symbol, DateTime date)
            {
                // Dividends depend only on date; symbol is ignored.
                return Owner.GetDividendsForDate(date);
            }
        }

        private sealed class ForwardingCallback
        {
            public int FirstValue;
            public int SecondValue;
            public DividendsProvider Target;

            internal void Forward(string message, int step, int current, int total)
            {
                // Does the same as NotificationRelay.Forward, but checks the callback on a
                // DividendsProvider target.
                if (Target.Callback != null)
                    Target.Callback.Invoke(message, step, current, total);

                else
                    Logger.Main.Info(message);

                FirstValue = current;
                SecondValue = total;
            }
        }

        private sealed class ChangeNotifier
        {
            public Action<string, int, int, int> Callback;
            public Underlying Owner;

            internal double ComputeNetPrice(string symbol, DateTime date)
            {
                // Gives the same result as NetPriceProvider.GetPrice for the same owner and
                // arguments.
                return Owner.GetNetPrice(DateTime.Today, symbol, date, Owner.GetProfitLossPrice(ProfitLossPrice.LAST));
            }
        }

        private sealed partial class CallbackContext
        {
            public int FirstIndex;
            public int Length;
            public ChangeNotifier Listener;
        }
    }
}
