/*
 * Holds small helper objects for a partial Underlying class that carry captured state into
 * callbacks. They cover a delayed options-chain download start, a history-context subscription
 * that records serie ids per periodicity, and price and dividend lookups bound to the owning
 * underlying. Relays forward progress messages to a supplied log action or, when none is set, to a
 * logger call. The download, history and provider helpers keep an Owner reference and read that
 * underlying's state at call time. Two structs group the fields of a chain selection and of a
 * download subscription.
 */
using calneVo;
using renlaVel;
using zalneBex;
using beeTheoreticals;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using galdaLio.Resources;



namespace galdaLio
{

    public partial class Underlying : Security
    {
        private sealed partial class PriceHolder
        {
            /// <summary>
            /// Ignores both arguments and returns the held Price, so every date and input value
            /// yields the same result.
            /// </summary>
            internal double GetPrice(DateTime date, double value)
            {
                return Price;
            }
        }

        /// <summary>
        /// Carries what a deferred chain download needs; RunDownload does the work and
        /// OnDownloadCompleted has the shape of a task continuation.
        /// </summary>
        private sealed class ChainDownloadState
        {
            public Underlying Owner;
            public Action OnComplete;
            public OptionsChainDownloadFlags Flags;

            internal void RunDownload()
            {
                // Blocks the calling thread for half a second before anything is checked, so the
                // owner may already be disposed when the next check runs.
                Task.Delay(500).Wait();

                // A disposed owner still triggers OnComplete, so whoever waits on completion is
                // notified even though no download starts.
                if (Owner.IsDisposed)
                {
                    OnComplete?.Invoke();
                    return;
                }

                bool started = false;
                if (!Owner.afj.Value)
                    started = Owner.TheoreticalData.ႳႣ.StartChain(Flags, OnComplete);

                // When afj is set or StartChain returns false, OnComplete is called here because
                // nothing else will call it; when StartChain returns true, OnComplete was passed
                // to it instead.
                if (!started)
                    OnComplete?.Invoke();
            }

            /// <summary>
            /// Takes the finished Task only to match a continuation signature, and clears the flag
            /// on the theoretical data unless the owner has been disposed.
            /// </summary>
            internal void OnDownloadCompleted(Task task)
            {
                if (!Owner.IsDisposed)
                    Owner.TheoreticalData.ႳႭ.Value = false;
            }
        }

        private sealed class HistoryContextSubscriber
        {
            public Underlying Owner;
            public PeriodicityPair Periodicity;
            public HistoryContextEvents.OnDataAvailableDelegate DataAvailableHandler;
            public HistoryContextEvents.OnNewQuoteDelegate NewQuoteHandler;
            public Guid SubscriptionId;
            public ChartSelection ChartSelection;
            public HistoryContextEvents.OnDataAvailableDelegate DataAvailableCallback;

            internal void StartHistoryContext()
            {
                // The default callback is created once and stored, so later starts reuse the same
                // delegate instead of binding a new one.
                HistoryContextEvents.OnDataAvailableDelegate onDataAvailable = DataAvailableCallback ?? (DataAvailableCallback = OnBarSerieReceived);

                HistoryContextEvents events = new HistoryContextEvents();
                events.OnDataAvailable += onDataAvailable;
                events.OnNewQuote += NewQuoteHandler;

                HistoryContextManager.Start(SubscriptionId, ChartSelection, events);
            }

            /// <summary>
            /// An empty id or a null serie leaves IdByPeriodicity untouched, but the handler is
            /// still invoked with whatever was received.
            /// </summary>
            internal void OnBarSerieReceived(Guid serieId, BarSerie serie)
            {
                PeriodicityKeyMapper mapper = new PeriodicityKeyMapper();
                mapper.SerieId = serieId;

                // Because the update factory returns the new id, an existing entry for this
                // periodicity is overwritten rather than kept.
                if (mapper.SerieId != Guid.Empty && serie != null)
                    Owner.IdByPeriodicity.AddOrUpdate(Periodicity, mapper.SerieId, new Func<PeriodicityPair, Guid, Guid>(mapper.SelectSerieId));

                DataAvailableHandler?.Invoke(mapper.SerieId, serie);
            }
        }

        private sealed class PeriodicityKeyMapper
        {
            public Guid SerieId;

            /// <summary>
            /// Returns the stored SerieId whatever key or current value is passed, which makes it
            /// an overwrite factory for AddOrUpdate.
            /// </summary>
            internal Guid SelectSerieId(PeriodicityPair key, Guid existing)
            {
                return SerieId;
            }
        }

        private sealed class NetPriceProvider
        {
            public Action<string, int, int, int> LogAction;
            public Underlying Owner;

            internal double ComputeNetPrice(string symbol, DateTime date)
            {
                // The owner's mid profit-and-loss price is computed first and passed as the last
                // argument of GetNetPrice.
                return Owner.GetNetPrice(PortfolioData.Ⴈ('\u0330', 807), symbol, date, Owner.GetProfitLossPrice(ProfitLossPrice.Mid));
            }
        }

        private sealed class ProgressRelay
        {
            public int StoredValue;
            public int StoredCount;
            public NetPriceProvider Context;

            /// <summary>
            /// Uses the context's LogAction when one is set; otherwise the logger call receives
            /// only the message, not step, value or count. The last value and count are stored in
            /// both cases.
            /// </summary>
            internal void Relay(string message, int step, int value, int count)
            {
                if (Context.LogAction != null)
                    Context.LogAction.Invoke(message, step, value, count);
                else
                    App.Trading.OptionGreeks.Ⴜ<zalneBex.Logger, object>(OptionBinomialAmericanCall.Ⴍ('G', 'y'), message, 412, '\u01E5');

                StoredValue = value;
                StoredCount = count;
            }
        }

        private sealed class DividendProvider
        {
            public Action<string, int, int, int> LogAction;
            public Underlying Owner;

            internal double GetProfitLoss(string symbol, DateTime date)
            {
                return Owner.GetProfitLossPrice(ProfitLossPrice.Mid);
            }

            internal renlaVel.Dividends GetDividends(string symbol, DateTime date)
            {
                // Under put-call-parity moneyness the dividends come from the theoretical data,
                // giving null if that object is null. Otherwise, including when no strategy or
                // settings exist, the owner's own dividends are returned.
                if (Owner.m_strategy?.Settings?.MoneynessMode == StrategyMoneynessMode.PUT_CALL_PARITY)
                    return Owner.TheoreticalData.Ⴜ?.Dividends;

                return Owner.m_dividends;
            }
        }

        private sealed class ProgressTraceRelay
        {
            public int StoredValue;
            public int StoredCount;
            public DividendProvider Context;

            /// <summary>
            /// Same fallback as the other relays: LogAction if present, otherwise the logger with
            /// the message only, then the value and count are kept.
            /// </summary>
            internal void Relay(string message, int step, int value, int count)
            {
                if (Context.LogAction != null)
                    Context.LogAction.Invoke(message, step, value, count);
                else
                    App.Trading.OptionGreeks.Ⴜ<zalneBex.Logger, object>(OptionBinomialAmericanCall.Ⴍ('\u0183', '\u01BD'), message, 519, '\u027E');

                StoredValue = value;
                StoredCount = count;
            }
        }

        private sealed class PriceProvider
        {
            public Action<string, int, int, int> LogAction;
            public Underlying Owner;

            internal double GetNetPrice(string symbol, DateTime date)
            {
                return Owner.GetNetPrice(PortfolioData.Ⴈ('\u01E6', 497), symbol, date, Owner.GetProfitLossPrice(ProfitLossPrice.Mid));
            }
        }

        private sealed class ErrorRelay
        {
            public int StoredValue;
            public int StoredCount;
            public PriceProvider Context;

            /// <summary>
            /// Same fallback as the other relays: LogAction if present, otherwise the logger with
            /// the message only, then the value and count are kept.
            /// </summary>
            internal void Relay(string message, int step, int value, int count)
            {
                if (Context.LogAction != null)
                    Context.LogAction.Invoke(message, step, value, count);
                else
                    App.Trading.OptionGreeks.Ⴜ<zalneBex.Logger, object>(OptionBinomialAmericanCall.Ⴍ('\u00D5', '\u00EB'), message, 974, '\u03B7');

                StoredValue = value;
                StoredCount = count;
            }
        }

        private sealed class SurfacePair
        {
            public Tuple<TheoreticalSurface, TheoreticalSurface> Surfaces;

            /// <summary>
            /// Returns the held pair whatever symbol or existing pair is passed, so any current
            /// value is replaced by Surfaces.
            /// </summary>
            internal Tuple<TheoreticalSurface, TheoreticalSurface> GetSurfaces(string symbol, Tuple<TheoreticalSurface, TheoreticalSurface> existing)
            {
                return Surfaces;
            }
        }

        /// <summary>
        /// Groups the chosen trading-class expiries, a try counter and the strike ranges for one
        /// chain selection.
        /// </summary>
        internal struct ChainSelectionState
        {
            internal List<OptionChainTradingClassExpirySelection> Selections;
            internal int Attempts;
            internal List<ChainStrikeRangeSettings> StrikeRanges;
        }

        /// <summary>
        /// Groups the running flag, the received serie and the event handlers for one download
        /// subscription. IsRunning is a thread-safe flag, while the other fields are plain values.
        /// </summary>
        internal struct DownloadSubscriptionState
        {
            internal ThreadSafeBool IsRunning;
            internal bool IsEnabled;
            internal BarSerie Serie;
            internal string Symbol;
            internal bool IsCompleted;
            internal EventHandler<BarSerie> SerieReceived;
            internal EventHandler<OptionChain> ChainReceived;
            internal EventHandler<EventArgs> Finished;
            internal ChainDownloadProgressDelegate ProgressChanged;
        }
    }
}
