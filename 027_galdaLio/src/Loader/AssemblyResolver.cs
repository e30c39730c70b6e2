/*
 * Tracks one put-call parity calculation for an underlying. It holds two symbol selections, a call
 * and a put option-chain element, a pricer and a results object. UpdateSnapshot reads cached ticks
 * for both symbols, feeds their mid prices and the rates into the pricer, stores the outputs in
 * the results and raises the changed event. The second constructor copies another instance's
 * state, re-resolving its option elements against a new underlying's chain. DisposeResources
 * unsubscribes both symbols from their data feed and drops the references.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using DataFeed;

namespace Loader
{
    internal sealed partial class AssemblyResolver : IDisposable
    {
        #region Private fields

        /// <summary>
        /// Raised at the end of UpdateSnapshot; subscribers are added and removed only through the
        /// compare-and-swap loops below.
        /// </summary>
        private EventHandler changedHandler;

        private Underlying underlying;
 
        /// <summary>
        /// Rebuilt by GetMoneynessMode whenever its moneyness differs from the mode passed to
        /// UpdateSnapshot; the copy constructor clones it rather than sharing it.
        /// </summary>
        private IOptionPosition pricer;

        #endregion

        #region Properties
        #region Private properties

        /// <summary>
        /// Compared with the current time when a tick is missing; it is moved back only after more
        /// than 30 units have elapsed.
        /// </summary>
        private DateTime snapshotTime = DateTime.MinValue;

        /// <summary>
        /// Overwritten by TryPrepareStrikes on each update; IsReady requires it to be false.
        /// </summary>
        private bool isNew = true;

        private readonly List<double> priceHistory = new List<double>();

        /// <summary>
        /// Receives the primary symbol's strike when ticks stay unavailable past the timeout in
        /// UpdateSnapshot.
        /// </summary>
        private readonly HashSet<double> excludedStrikes = new HashSet<double>();
 
        private PutCallParityResults parityResults = new PutCallParityResults();

        /// <summary>
        /// Cleared in UpdateSnapshot just before new results are written, and copied by value in
        /// the copy constructor.
        /// </summary>
        private readonly ThreadSafeBool threadSafeFlag = new ThreadSafeBool(false);

        #endregion
        #region Information retaining on Strategy changing

        /// <summary>
        /// Backs the secondary symbol; the primary symbol is kept in context.Selection instead.
        /// </summary>
        private SymbolSelection selectedSymbol;

        private bool isDisposed;

        private FXOptionTouchPutWindow.PricingState context;

        #endregion

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Clears the dates and label first, then fills the label, end date and active flag from
        /// the arguments; underlying is assigned before GetMoneynessMode is called.
        /// </summary>
        public AssemblyResolver(Underlying underlying, string portfolioName, DateTime calculationTime, bool whatIfActive)
        {
            context.StartDate = DateTime.MinValue;

            context.Label = string.Empty;

            context.EndDate = DateTime.MinValue;

            this.underlying = underlying;

            pricer = GetMoneynessMode();

            context.Label = portfolioName;

            context.EndDate = calculationTime;

            context.IsActive = whatIfActive;

        }

        /// <summary>
        /// With a null element only the underlying is set and the pricer stays null, so the
        /// instance starts out new and without symbols.
        /// </summary>
        public AssemblyResolver(Underlying underlying, AssemblyResolver element)
        {
            context.StartDate = DateTime.MinValue;

            context.Label = string.Empty;

            context.EndDate = DateTime.MinValue;

            this.underlying = underlying;

            pricer = element?.pricer?.Clone();

            if (element != null)
            {

                context.Price = element.context.Price;

                snapshotTime = element.snapshotTime;

                SetPrimarySymbol(element.GetPrimarySymbol());

                SetSecondarySymbol(element.GetSecondarySymbol());

                isNew = false;

                context.StartDate = element.context.StartDate;

                // Fresh collections are built from the source's items, so later changes to one
                // instance do not show up in the other.
                priceHistory = new List<double>(element.priceHistory);

                excludedStrikes = new HashSet<double>(element.excludedStrikes);

                context.Label = element.GetLabel();

                context.EndDate = element.GetTimestamp();

                GetThreadSafeFlag().Value = element.GetThreadSafeFlag().Value;

                // The option element is looked up again in the new underlying's chain as a call,
                // using its expiry and strike; the result is null when that chain is null.
                if (element.GetOptionElement() != null)
                    SetOptionElement(this.underlying?.OptionsChain == null
                                         ? null
                                         : PortfolioSimulationParameters.GetOptionChainElement<OptionChain, string>(
                                             this.underlying.OptionsChain,
                                             ChainDownloadStatus.GetTradingClass(element.GetOptionElement(), 109, 'U'),
                                             element.GetOptionElement().Expiry, element.GetOptionElement().Strike,
                                             OptionSeries.CALL, 230, 241));

                // The hedge element is looked up the same way, but as a put.
                if (element.GetHedgeElement() != null)
                    SetHedgeElement(this.underlying?.OptionsChain == null
                                        ? null
                                        : PortfolioSimulationParameters.GetOptionChainElement<OptionChain, string>(
                                            this.underlying.OptionsChain,
                                            ChainDownloadStatus.GetTradingClass(element.GetHedgeElement(), 936, 'ΐ'),
                                            element.GetHedgeElement().Expiry, element.GetHedgeElement().Strike,
                                            OptionSeries.PUT, 300, 315));

                context.IsActive = element.context.IsActive;

                // The results are cloned so the two instances do not share one object; a null
                // source yields an empty results object.
                SetParityResults(element.GetParityResults()?.Clone() ?? new PutCallParityResults());
            }
        }

        #endregion

        #region Public functions


        /// <summary>
        /// Lock-free add: the current delegate is read and combined, and the swap is retried if
        /// another thread changed the field in between.
        /// </summary>
        public void AddChangedHandler(EventHandler value)
        {
            EventHandler d;
            EventHandler occurred;
            do
            {
                d = changedHandler;
                occurred = (EventHandler)Delegate.Combine(d, value);
            } while (Interlocked.CompareExchange<EventHandler>(ref changedHandler, occurred, d) != d);
        }

        /// <summary>
        /// Same retry loop as AddChangedHandler, using Delegate.Remove.
        /// </summary>
        public void RemoveChangedHandler(EventHandler value)
        {
            EventHandler d;
            EventHandler occurred;
            do
            {
                d = changedHandler;
                occurred = (EventHandler)Delegate.Remove(d, value);
            } while (Interlocked.CompareExchange<EventHandler>(ref changedHandler, occurred, d) != d);
        }



        /// <summary>
        /// Updates the put-call parity results from the current quotes
        /// </summary>
        /// <param name="calculationTime"></param>
        public void UpdateSnapshot(DateTime calculationTime, double lastPrice, double exchangeRate,
                                   StrategyMoneynessMode moneynessMode)
        {
            // Missing settings count as true here, so the update is skipped unless both flags are
            // known to be false.
            if (underlying?.Strategy?.Settings?.WHATIF ?? true)
                return;

            if (underlying?.Strategy?.Settings?.STRATEGY_SEARCH ?? true)
                return;

            // A null pricer counts as mode 0, and the comparison is made on the integer values of
            // both enums.
            if ((int)(pricer?.Moneyness ?? 0) != (int)moneynessMode)
                pricer = GetMoneynessMode();

            if (pricer == null)
                return;

            // isNew is refreshed before the symbol and session checks, so it changes even when a
            // later check returns early.
            isNew = TryPrepareStrikes(lastPrice);

            if (GetPrimarySymbol() == null)
                return;

            if (GetSecondarySymbol() == null)
                return;

            // The session check uses only the first market id and is skipped when there are none.
            if ((GetPrimarySymbol().MarketIDs?.Count ?? 0) > 0 &&
                !FXOptionBinaryCall.IsInSession2(GetPrimarySymbol().MarketIDs[0], calculationTime, 162, 187))
                return;

            if ((GetSecondarySymbol().MarketIDs?.Count ?? 0) > 0 &&
                !FXOptionBinaryCall.IsInSession2(GetSecondarySymbol().MarketIDs[0], calculationTime, 293, 316))
                return;

            var now = DateTime.Now;

            var tickPrimary = (Tick)GreeksSnapshot.GetTickFromCache<string>(
                EquityChartTemplate.GetIdentifier<SymbolSelection>(GetPrimarySymbol(), 'ʣ', 747), 708, 734);

            var tickSecondary = (Tick)GreeksSnapshot.GetTickFromCache<string>(
                EquityChartTemplate.GetIdentifier<SymbolSelection>(GetSecondarySymbol(), 'Ŕ', 284), 146, 136);

            // When either tick is missing and more than 30 units have passed since snapshotTime,
            // the primary strike is excluded and snapshotTime is reset from now through two offset
            // helpers (-15, then -30). The method returns whether or not that happened.
            if (tickPrimary == null || tickSecondary == null)
            {
                var elapsed = now - snapshotTime;

                if (FXOptionCallWindowBarrierUpIn.TimeSpanToValue(ref elapsed, 784, '\u0378') > 30d)
                {
                    excludedStrikes.Add(GetPrimarySymbol().Strike);

                    var shifted = ChartState.OffsetDateTime(ref now, -15d, 797, 'ͳ');

                    snapshotTime = FXOptionEuropeanVanillaCall.AddSecondsToDate(ref shifted, -30d, 89, '$');
                }

                return;
            }

            var primaryPrice = OptionBAWPut.GetBidAskAverage<Tick>(tickPrimary, 1008, '\u038B');

            var secondaryPrice = OptionBAWPut.GetBidAskAverage<Tick>(tickSecondary, 688, 'ˋ');

            if (!FXOptionEuropeanVanillaPut.ToInt64Value(primaryPrice, 'è', 144))
                return;

            if (!FXOptionEuropeanVanillaPut.ToInt64Value(secondaryPrice, '\u0082', 250))
                return;

            // Captured before the results are overwritten. A missing results object is tested as
            // NaN.
            var parityWasValid = FXOptionEuropeanVanillaPut.ToInt64Value(GetParityResults()?.Parity ?? double.NaN, 'ɓ', 554);

            // Both mid prices are converted by the exchange rate only when the rate passes the
            // check; otherwise they stay in their own units.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(exchangeRate, 'ϒ', 938))
            {
                primaryPrice *= exchangeRate;

                secondaryPrice *= exchangeRate;
            }

            var remaining = GetTimestamp() - calculationTime;

            // Time left until the stored end timestamp, converted by the helper and divided by
            // 365. For example, a helper value of 73 gives 0.2.
            var years = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref remaining, 704, '˲') / 365d;

            // All seven inputs must be set before Recalculate; the outputs are read from the
            // pricer's other properties afterwards.
            pricer.Delta = lastPrice;

            pricer.Gamma = context.Price;

            pricer.Theta = primaryPrice;

            pricer.Vega = secondaryPrice;

            pricer.Rho = years;

            pricer.Volatility = underlying.RiskFreeRate;

            pricer.BreakEven = underlying.ForeignRiskFreeRate;

            pricer.Recalculate();

            var parity = pricer.Underlying;

            // If the computed parity fails the check, the method returns and the previous results
            // stay unchanged.
            if (!FXOptionEuropeanVanillaPut.ToInt64Value(parity, 'ͪ', 786))
                return;

            var lastToParityDifference = lastPrice - parity;

            var theoreticalDividends = pricer.Price;

            var impliedRiskFreeRate = pricer.Quantity;

            GetThreadSafeFlag().Value = false;

            if (GetParityResults() == null)
                SetParityResults(new PutCallParityResults());

            GetParityResults().Parity = parity;

            GetParityResults().LastToParityDifference = lastToParityDifference;

            // The dividends and implied rate are overwritten only when valid, so earlier valid
            // values survive a bad calculation.
            if (calneVo.Extensions.IsValidPrice(theoreticalDividends))
                GetParityResults().TheoreticalDividends = theoreticalDividends;

            if (calneVo.Extensions.IsValidPrice(impliedRiskFreeRate))
                GetParityResults().ImpliedRiskFreeRate = impliedRiskFreeRate;

            // The event fires when the old parity had failed its check or the new parity is valid.
            // A valid old value followed by an invalid new one raises no event.
            if (!parityWasValid || calneVo.Extensions.IsValidPrice(GetParityResults().Parity))
                changedHandler?.Invoke(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            // Falls back to the type name when the pricer is null, for example after disposal.
            return pricer?.ToString() ?? base.ToString();
        }

        #endregion

        #region Properties
        #region Public properties

        public string GetLabel()
        {
            return context.Label;
        }

        public DateTime GetTimestamp()
        {
            return context.EndDate;
        }

        public PutCallParityResults GetParityResults()
        {
            return parityResults;
        }

        private void SetParityResults(PutCallParityResults setParityResults)
        {
            parityResults = setParityResults;
        }


        public ThreadSafeBool GetThreadSafeFlag()
        {
            return threadSafeFlag;
        }

        /// <summary>
        /// Calculation flag of the element, the element was calculated last time
        /// </summary>
        public bool IsReady()
        {
            // Ready only when the results report valid and the last strike preparation left isNew
            // false; null results give false.
            if (parityResults?.IsValid == true)
                return !isNew;

            return false;
        }

        /// <summary>
        /// Underlying symbol
        /// </summary>
        public SymbolSelection GetPrimarySymbol()
        {
            return context.Selection;
        }

        private void SetPrimarySymbol(SymbolSelection value)
        {
            context.Selection = value;
        }

        public SymbolSelection GetSecondarySymbol()
        {
            return selectedSymbol;
        }

        private void SetSecondarySymbol(SymbolSelection value)
        {
            selectedSymbol = value;
        }

        public OptionChainElement GetOptionElement()
        {
            return context.FirstElement;
        }

        private void SetOptionElement(OptionChainElement value)
        {
            context.FirstElement = value;
        }

        public OptionChainElement GetHedgeElement()
        {
            return context.SecondElement;
        }

        private void SetHedgeElement(OptionChainElement value)
        {
            context.SecondElement = value;
        }

        #endregion
        #endregion


        /// <summary>
        /// Safe to call twice because of the isDisposed guard. Feed unsubscription happens only on
        /// the Dispose path and only when a feed is found for the primary symbol. Both symbols are
        /// unsubscribed from that same feed.
        /// </summary>
        protected void DisposeResources(bool fromDispose)
        {
            if (isDisposed)
                return;

            if (fromDispose)
            {
                if (OptionFiniteDiffEuropeanPut.FindDataFeed<SymbolSelection>(GetPrimarySymbol(), 432, 491) is IDataFeed feed)
                {
                    feed.UnSubscribe(GetPrimarySymbol());

                    feed.UnSubscribe(GetSecondarySymbol());
                }
            }

            // References are cleared on both paths, so later UpdateSnapshot calls return early.
            underlying = null;

            pricer = null;

            SetPrimarySymbol(null);

            SetSecondarySymbol(null);

            isDisposed = true;
        }


        public void Dispose()
        {

            DisposeResources(true);
        }
    }

}
