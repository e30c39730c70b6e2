/*
 * Builds gamma exposure totals for one underlying from stored open interest rows, grouped by
 * strike and by trading class plus expiry. The constructor reads the raw rows for the underlying
 * and keeps those that match the optional trading class and expiry selection and also have an
 * element in the live option chain. Each kept row is wrapped as an OptionPosition that owns its
 * own OptionCalc, and a below-normal-priority worker thread is then started. The two refresh
 * methods each build a fresh dictionary from the positions and publish it under _syncLock, where
 * StrikeTotals and ExpiryTotals read it. Dispose asks the worker to stop, waits up to ten seconds,
 * then releases the stop signal and every position's calculator.
 */
using calneVo;
using elbeRen;
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using OpenInterest;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureCalculator : IDisposable
    {
        /// <summary>
        /// Guards only the swap and read of the published by-strike and by-expiry dictionaries, not
        /// the building of them.
        /// </summary>
        private readonly object _syncLock;
        /// <summary>
        /// Backing store for TotalGamma, wrapped so it can be written and read from different
        /// threads.
        /// </summary>
        private readonly ThreadSafeDouble totalGammaValue;
        /// <summary>
        /// Filled once in the constructor and emptied in Dispose; the refresh passes only enumerate
        /// it.
        /// </summary>
        private readonly List<OptionPosition> estimatedData;
        private readonly Underlying mySecurity;
        private readonly GexOptions options;

        /// <summary>
        /// Shared state with the worker: thread, stop signal, running flag, selection, Completed
        /// handlers and the two published result dictionaries.
        /// </summary>
        private IxroLio.GammaExposure.Resources.CtlViewGammaExposure.WorkerState _worker;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="underlying">Instrument to analyze for gamma exposure.</param>
        /// <param name="tradingClassSelection">Selects optional trading class and expiration selector.</param>
        /// <param name="options">Options of the estimation.</param>
        public GammaExposureCalculator(Underlying underlying, OptionChainTradingClassExpirySelection tradingClassSelection, GexOptions options)
        {
            //Create shutdown event. //

            _worker = new IxroLio.GammaExposure.Resources.CtlViewGammaExposure.WorkerState();
            _worker.StopSignal = new ManualResetEvent(false);
            _syncLock = new object();
            _worker.RunningFlag = new ThreadSafeBool(false);
            totalGammaValue = new ThreadSafeDouble(0);
            estimatedData = new List<OptionPosition>();
            mySecurity = underlying;
            _worker.Selection = tradingClassSelection;
            this.options = options;

            //Create the list of option positions. //

            var liveData = OpenInterestDB.GetRawData(SyntheticGexEstimator.GetSecuritySymbol<Security>(underlying, '\u0310', 787));
            // A null result leaves the position list empty, and the worker is still started.
            if (liveData != null)
            {
                foreach (var oiRow in liveData)
                {
                    if (oiRow != null)
                    {
                        //Filter trading class and expiration.
                        if (CompareSelections(tradingClassSelection, null))
                        {
                            // The row's trading class and the selection's trading class are both
                            // turned into string.Empty when CtlStrikes.IsEmptyOrMissingFile
                            // reports true, so a blank value on one side only matches a blank
                            // value on the other.
                            var selectedTradingClass = oiRow.TradingClass;
                            if (CtlStrikes.IsEmptyOrMissingFile(selectedTradingClass, 297, 284)) { selectedTradingClass = string.Empty; }
                            var rowTradingClass = CtlStrikes.GetTradingClass(tradingClassSelection, '\u015E', 303) as string;
                            if (CtlStrikes.IsEmptyOrMissingFile(rowTradingClass, 853, 864)) { rowTradingClass = string.Empty; }

                            // A row is dropped when its trading class differs from the selection's
                            // or the expiry test fails; this filter runs only when a selection was
                            // given.
                            if (!GammaExposureData.AreStringsEqual(selectedTradingClass, rowTradingClass, 118, 'p') || !CtlTradingClassExpiry.IsDateComparison(oiRow.Expiry, GammaExposureData.GetExpiry(tradingClassSelection, 199, '\u00A0'), '\u0134', 278)) { continue; }
                        }

                        // The chain is fetched again for every row; if it is null, or holds no
                        // element for the row's class, expiry, strike and series, the row is
                        // dropped.
                        var optionChain = IxroLio.GammaExposure.Views.CtlViewGammaExposure.GetOptionsChain(underlying, 469, '\u01D4');
                        var liveQuote = optionChain == null ? null : IxroLio.GammaExposure.Views.CtlViewGammaExposure.GetChainElement(optionChain, oiRow.TradingClass, oiRow.Expiry, oiRow.Strike, oiRow.Series, 28, 30);
                        if (liveQuote is OptionChainElement element)
                        {
                            // The position copies the row's fields and gets a calculator built
                            // from the matching chain element.
                            var syntheticData = new OptionPosition(oiRow, element);
                            estimatedData.Add(syntheticData);
                        }
                    }
                }
            }

            //Start the task. //

            _worker.WorkerThread = new Thread(RunWorker) { Priority = ThreadPriority.BelowNormal };
            // The thread is started only after the list is complete, so it never sees the list
            // while it is still being filled.
            _worker.WorkerThread.Start();
        }

        /// <summary>
        /// Stops the worker, then releases what this object owns: the stop signal and each
        /// position's OptionCalc.
        /// </summary>
        public void Dispose()
        {
            // Signal the estimation task to stop.
            this._worker.RunningFlag.Value = true;

            //Wait for the estimation task to stop. //

            this._worker.WorkerThread.Join(10000);

            // The reference is dropped even if Join timed out after 10000 ms and the thread is
            // still running.
            this._worker.WorkerThread = null;

            if (_worker.StopSignal != null)
            {  _worker.StopSignal.Dispose(); }

            _worker.StopSignal = null;

            //Dispose all option positions. //
            foreach (var estimatedValue in estimatedData)
            {
                // Disposing a position disposes its OptionCalc and clears the reference to it.
                if (estimatedValue != null)
                {  estimatedValue.Dispose(); }
            }

            // Clearing the list afterwards means later refresh passes enumerate nothing.
            estimatedData.Clear();
        }

        /// <summary>
        /// Stores the supplied total, then passes the worker's stop signal to
        /// GammaExposureData.ResetWaitHandle.
        /// </summary>
        public void ComputeGamma(double totalGamma)
        {
            //Recalculate gamma exposure. //
            this.TotalGamma = totalGamma;
            GammaExposureData.ResetWaitHandle<EventWaitHandle>(this._worker.StopSignal, 135, '\u00A5');
        }

        #region -- Computation Methods --

        /// <summary>
        /// Refresh gamma exposure by strike data.
        /// </summary>
        private void RefreshGammaExposureByStrike()
        {
            // Built locally and only made visible by the locked assignment at the end, so readers
            // never see a half-filled dictionary.
            var byStrike = new ConcurrentDictionary<double, GammaExposureData>();
            foreach (var gexData in this.estimatedData)
            {
                if (gexData == null) { continue; }
                if (gexData.GetCalc() == null) { continue; }
                // Rows whose open interest is zero or negative are skipped, since they add nothing
                // to the total.
                if (gexData.OpenInterest < double.Epsilon) { continue; }

                var selectedTradingClass = gexData.TradingClass;
                if (CtlStrikes.IsEmptyOrMissingFile(selectedTradingClass, 997, 976)) { selectedTradingClass = string.Empty; }

                // Filter open interest data based on user trading class and expiration date selection.
                if (CompareSelections(this._worker.Selection, null))
                {
                    var rowTradingClass = CtlStrikes.GetTradingClass(this._worker.Selection, '\u0013', 98) as string;
                    if (CtlStrikes.IsEmptyOrMissingFile(rowTradingClass, 888, 845)) { rowTradingClass = string.Empty; }

                    // The row is skipped when its trading class or its expiry differs from the
                    // selection. The same test is used in the constructor and in the by-expiry pass.
                    if (!GammaExposureData.AreStringsEqual(selectedTradingClass, rowTradingClass, 1006, '\u03E8') || !CtlTradingClassExpiry.IsDateComparison(gexData.Expiry, GammaExposureData.GetExpiry(this._worker.Selection, 725, '\u02B2'), '\u0169', 331)) { continue; }
                }

                // Exposure per row is gamma × open interest × multiplier × two values read from
                // the calculator × 0.01; for example, gamma 0.02, open interest 1000 and
                // multiplier 100 give 0.02 × 1000 × 100 × 0.01 = 20, times the two calculator
                // values.
                var totalGammaExposure = gexData.Gamma * gexData.OpenInterest * gexData.Multiplier * CtlTradingClassExpiry.GetOptionCalcValue(gexData.GetCalc(), 73, 87) * CtlTradingClassExpiry.GetOptionCalcValue(gexData.GetCalc(), 954, 932) * .01;

                var gammaExposure = new GammaExposureData();
                // The first row for a strike inserts the new object; for later rows the update
                // delegate keeps the existing entry, so the fresh instance is discarded and the
                // sum goes into the stored one.
                gammaExposure = byStrike.AddOrUpdate(gexData.Strike, gammaExposure, (strikePrice, exposure) => exposure ?? gammaExposure);

                // Sum gamma exposure for call and put options.
                if (gammaExposure == null) { continue; }
                // Any series other than CALL is added to Put.
                if (gexData.Series == OptionSeries.CALL) { gammaExposure.Call += totalGammaExposure; }
                else { gammaExposure.Put += totalGammaExposure; }
            }

            // Publishing swaps the whole reference, so StrikeTotals returns either the previous
            // dictionary or this complete one.
            lock (this._syncLock)
            {  this._worker.DataByPrice = byStrike; }
        }

        /// <summary>
        /// Refresh gamma exposure by expiration data.
        /// </summary>
        private void RefreshGammaExposureByExpiration()
        {
            // Same pattern as the by-strike pass, except that rows are grouped by trading class
            // and expiry instead of by strike.
            var byExpiration = new ConcurrentDictionary<OptionChainTradingClassExpirySelection, GammaExposureData>();
            foreach (var gexData in this.estimatedData)
            {
                if (gexData == null) { continue; }
                if (gexData.GetCalc() == null) { continue; }
                if (gexData.OpenInterest < double.Epsilon) { continue; }

                var selectedTradingClass = gexData.TradingClass;
                if (CtlStrikes.IsEmptyOrMissingFile(selectedTradingClass, 713, 764)) { selectedTradingClass = string.Empty; }

                // Filter open interest data based on user trading class and expiration date selection.
                if (CompareSelections(this._worker.Selection, null))
                {
                    var rowTradingClass = CtlStrikes.GetTradingClass(this._worker.Selection, '\u0099', 232) as string;
                    if (CtlStrikes.IsEmptyOrMissingFile(rowTradingClass, 82, 103)) { rowTradingClass = string.Empty; }

                    if (!GammaExposureData.AreStringsEqual(selectedTradingClass, rowTradingClass, 317, '\u013B') || !CtlTradingClassExpiry.IsDateComparison(gexData.Expiry, GammaExposureData.GetExpiry(this._worker.Selection, 148, '\u00F3'), '\u025F', 637)) { continue; }
                }

                // Same exposure formula as the by-strike pass, so both sets of totals add up to
                // the same amounts per row.
                var totalGammaExposure = gexData.Gamma * gexData.OpenInterest * gexData.Multiplier * CtlTradingClassExpiry.GetOptionCalcValue(gexData.GetCalc(), 204, 210) * CtlTradingClassExpiry.GetOptionCalcValue(gexData.GetCalc(), 23, 9) * .01;

                // Key built from the row's normalized trading class and expiry; rows fall into the
                // same bucket only when the dictionary treats their keys as equal under this
                // type's equality.
                var withSeries = new OptionChainTradingClassExpirySelection(selectedTradingClass, gexData.Expiry, true);
                var gammaExposure = new GammaExposureData();
                // Existing bucket kept on update; a new one is inserted only for the first row of
                // a class and expiry.
                gammaExposure = byExpiration.AddOrUpdate(withSeries, gammaExposure, (expirySelect, exposure) => exposure ?? gammaExposure);

                // Sum gamma exposure for call and put options.
                if (gammaExposure == null) { continue; }
                if (gexData.Series == OptionSeries.CALL) { gammaExposure.Call += totalGammaExposure; }
                else { gammaExposure.Put += totalGammaExposure; }
            }

            // Published under the same lock as the by-strike result; ExpiryTotals reads it.
            lock (this._syncLock)
            { this._worker.DataBySelection = byExpiration; }
        }

        /// <summary>
        /// Compares two trading class and expiration selections by reference.
        /// </summary>
        private static bool CompareSelections(OptionChainTradingClassExpirySelection first, OptionChainTradingClassExpirySelection second)
        {
            // Called with null as the second argument, so the result says whether a selection was
            // supplied and the filters above should run.
            return first != second;
        }
        #endregion

        #region -- Events --

        /// <summary>
        /// Raised when gamma exposure data has been computed.
        /// </summary>
        public event EventHandler Completed
        {
            // Lock-free add: the new delegate is built from a snapshot and stored only if Handler
            // still holds that snapshot, otherwise the loop retries with the value another thread
            // stored.
            add
            {
                EventHandler initialHandler;
                EventHandler comparandHandler = this._worker.Handler;

                do
                {
                    initialHandler = comparandHandler;
                    EventHandler newHandler = (EventHandler)SyntheticGexEstimator.ApplyDelegateChange<Delegate, Delegate>(initialHandler, value, 449, 403);
                    // CompareExchange returns the value it found; a mismatch with the snapshot
                    // means another subscriber changed Handler, so the loop runs again.
                    comparandHandler = Interlocked.CompareExchange(ref this._worker.Handler, newHandler, initialHandler);
                }
                while (initialHandler != (object)comparandHandler);
            }
            remove
            {
                EventHandler initialHandler;
                EventHandler comparandHandler = this._worker.Handler;

                do
                {
                    initialHandler = comparandHandler;
                    // Delegate.Remove returns the chain without the last occurrence of value, or
                    // the chain unchanged when value is not subscribed.
                    EventHandler newHandler = (EventHandler)Delegate.Remove(initialHandler, value);
                    comparandHandler = Interlocked.CompareExchange(ref this._worker.Handler, newHandler, initialHandler);
                }
                while (initialHandler != (object)comparandHandler);
            }
        }
        #endregion

        #region -- Properties --

        /// <summary>
        /// Gets total gamma.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double TotalGamma
        {
            // Read through the thread-safe wrapper, so callers on other threads see the value set
            // by ComputeGamma.
            get { return IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadDoubleValue(this.totalGammaValue, 258, '\u0178'); }
            private set { GammaExposureData.SetThreadSafeValue(this.totalGammaValue, value, 31, 68); }
        }

        /// <summary>
        /// Gets gamma exposure by strike.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ConcurrentDictionary<double, GammaExposureData> StrikeTotals
        {
            // Returns null until the first by-strike refresh has published a result.
            get { lock (this._syncLock) { return this._worker.DataByPrice; } }
        }

        /// <summary>
        /// Gets gamma exposure by expiration.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConcurrentDictionary<OptionChainTradingClassExpirySelection, GammaExposureData> ExpiryTotals
        {
            // Returns null until the first by-expiry refresh has published a result.
            get { lock (this._syncLock) { return this._worker.DataBySelection; } }
        }
        #endregion

        #region -- Data Structures --

        /// <summary>
        /// Open interest row paired with its option calculator.
        /// </summary>
        private sealed class OptionPosition : OpenInterestDB.RawData, IDisposable
        {
            /// <summary>
            /// Owned by this position and released in Dispose.
            /// </summary>
            private OptionCalc calc;
            /// <summary>
            /// Gamma and GammaPercent are kept in thread-safe wrappers, and the overrides below
            /// route reads and writes through them.
            /// </summary>
            private readonly ThreadSafeDouble gamma = new ThreadSafeDouble(0d);
            private readonly ThreadSafeDouble gammaPercent = new ThreadSafeDouble(0d);

            /// <summary>
            /// Copies the open interest row's fields; with a null row only the calculator is set,
            /// and with a null element the calculator stays null.
            /// </summary>
            public OptionPosition(OpenInterestDB.RawData row, OptionChainElement element)
            {
                if (row != null)
                {
                    this.TradingClass = row.TradingClass;
                    this.Expiry = row.Expiry;
                    this.Strike = row.Strike;
                    this.Series = row.Series;
                    this.Multiplier = row.Multiplier;
                    this.OpenInterest = row.OpenInterest;
                    GammaExposureData.SetThreadSafeValue(this.gamma, row.Gamma, 53, 110);
                    GammaExposureData.SetThreadSafeValue(this.gammaPercent, row.GammaPercent, 634, 545);
                }

                if (element != null)
                {
                    // The calculator's risk-free rate is set to OptionCalc.DEFAULT_RISK_FREE_RATE
                    // right after it is created.
                    SetCalc(GammaExposurePanel.GetOptionCalc(element, '\u02A1', 656));
                    GetCalc().RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
                }
            }

            /// <summary>
            /// Backed by the gamma wrapper rather than by the base class storage.
            /// </summary>
            public override double Gamma
            {
                get { return IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadDoubleValue(this.gamma, 126, '\u0004'); }
                set { GammaExposureData.SetThreadSafeValue(this.gamma, value, 321, 282); }
            }

            public override double GammaPercent
            {
                get { return IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadDoubleValue(this.gammaPercent, 334, '\u0134'); }
                set { GammaExposureData.SetThreadSafeValue(this.gammaPercent, value, 115, 40); }
            }

            public OptionCalc GetCalc()
            {
                return this.calc;
            }

            private void SetCalc(OptionCalc value)
            {
                this.calc = value;
            }

            /// <summary>
            /// May be called more than once: after the first call the calculator is null and
            /// nothing more is disposed.
            /// </summary>
            public void Dispose()
            {
                var optionCalc = GetCalc();
                if (optionCalc != null)
                {  optionCalc.Dispose(); }

                SetCalc(null);
            }
        }

        #endregion
    }
}
