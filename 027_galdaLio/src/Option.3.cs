/*
 * Handles the lifecycle of an option: repairing fields after deserialization, three constructors
 * that share the same hedge-state defaults, copying an option by its concrete runtime type, and
 * building a new option from a data feed and symbol selection. CreateOption first asks
 * CreateFromSecurityType for an instance, falls back to the call or put factories by series, and
 * then applies any conventions the symbol suggests. The copy constructor takes a clone of the
 * source's calculator but starts a fresh hedge state instead of carrying the source's.
 */
using System;

using calneVo;
using elbeRen;
using beeTheoreticals;
using galdaLio.Analysis;
using galdaLio.Underlyings;
using DataFeed;


namespace galdaLio
{
    public partial class Option : Security
    {
        /// <summary>
        /// Runs the base fix-ups first, then normalizes three fields that may come back from the
        /// stream empty or unusable, so later code can rely on them.
        /// </summary>
        protected override void INT_OnDeserialized()
        {
            base.INT_OnDeserialized();
            // A settlement of 0.0 or any negative value fails this test and becomes NaN. A
            // settlement that is already NaN also stays NaN, because NaN < Epsilon is false.
            if (settlement < double.Epsilon) settlement = double.NaN;
            // Replaces a null history with an empty one, so readers of the implied-volatility
            // history need no null check.
            if (m_impliedVolatilityHistory == null) m_impliedVolatilityHistory = new MultiTimeframeHistory<double>();
            // Whenever IsInvalidNumber reports the stored profit/loss as invalid, it is reset to
            // 0.0.
            if (galdaLio.Underlying.IsInvalidNumber(m_netProfitLossOnDeserialization, 872, 893)) m_netProfitLossOnDeserialization = 0.0;
        }
        /// <summary>
        /// Adds no step of its own; it only forwards to the base hook.
        /// </summary>
        protected override void INT_OnSerializing()
        {
            base.INT_OnSerializing();
        }
        #region constructor destructor
        /// <summary>
        /// Sets the hedge defaults: a zero execution counter, an unset expiry (MinValue), a NaN
        /// price buffer, a frozen hedge, ATM moneyness and a pending parameter recalculation.
        /// InitDynamicProperties runs last, after these defaults are in place.
        /// </summary>
        protected Option()
        {
            hedgeState.ExecCounter = new ThreadSafeLong(0L);
            cachedExpiry = DateTime.MinValue;
            hedgeState.PriceBuffer = double.NaN;
            hedgeState.IsFrozen = true;
            Moneyness2 = OptionMoneyness.ATM;
            dynamicParameterRecalcRequired = true;
            InitDynamicProperties();
        }
        /// <summary>
        /// Same defaults as the parameterless constructor, applied after the base constructor has
        /// taken the data feed and symbol selection.
        /// </summary>
        protected Option(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            hedgeState.ExecCounter = new ThreadSafeLong(0L);
            cachedExpiry = DateTime.MinValue;
            hedgeState.PriceBuffer = double.NaN;
            hedgeState.IsFrozen = true;
            Moneyness2 = OptionMoneyness.ATM;
            dynamicParameterRecalcRequired = true;
            InitDynamicProperties();
        }
        /// <summary>
        /// Hedge state is reset here, not copied from rhs. rhs.Calculator must be non-null, because
        /// it is cloned without a check.
        /// </summary>
        protected Option(Option rhs)
            : base(rhs)
        {
            hedgeState.ExecCounter = new ThreadSafeLong(0L);
            cachedExpiry = DateTime.MinValue;
            hedgeState.PriceBuffer = double.NaN;
            hedgeState.IsFrozen = true;
            Moneyness2 = OptionMoneyness.ATM;
            dynamicParameterRecalcRequired = true;
            // The copy gets its own calculator, and the handler is subscribed on that clone.
            // Events raised by the source's calculator therefore do not reach this copy.
            Calculator = (OptionCalc)rhs.Calculator.Clone();
            Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler;
            // The underlying, settlement, the two thresholds and the last threshold value are
            // assigned straight from rhs.
            m_underlying = rhs.m_underlying;
            settlement = rhs.settlement;
            thresholdON = rhs.thresholdON;
            thresholdOFF = rhs.thresholdOFF;
            lastThresholdValue = rhs.lastThresholdValue;
            InitDynamicProperties();
        }
        /// <summary>
        /// Picks the copy constructor by testing the runtime type of rhs from top to bottom; the
        /// first match wins. For example, an FXOptionTouchPut is passed to new
        /// FXOptionTouchPut(rhs). A type that is not in the list returns null, just as a null rhs
        /// does.
        /// </summary>
        public static new Option CreateCopy(Option rhs)
        {
            if (rhs == null) return null;
            else if (rhs is OptionBAWCall) return new OptionBAWCall((rhs as OptionBAWCall));
            else if (rhs is OptionBAWPut) return new OptionBAWPut((rhs as OptionBAWPut));
            else if (rhs is OptionBinomialAmericanCall) return new OptionBinomialAmericanCall((rhs as OptionBinomialAmericanCall));
            else if (rhs is OptionBinomialAmericanPut) return new OptionBinomialAmericanPut((rhs as OptionBinomialAmericanPut));
            else if (rhs is OptionBinomialEuropeanCall) return new OptionBinomialEuropeanCall((rhs as OptionBinomialEuropeanCall));
            else if (rhs is OptionBinomialEuropeanPut) return new OptionBinomialEuropeanPut((rhs as OptionBinomialEuropeanPut));
            else if (rhs is OptionBlackScholesCall) return new OptionBlackScholesCall((rhs as OptionBlackScholesCall));
            else if (rhs is OptionBlackScholesPut) return new OptionBlackScholesPut((rhs as OptionBlackScholesPut));
            else if (rhs is OptionFiniteDiffAmericanCall) return new OptionFiniteDiffAmericanCall((rhs as OptionFiniteDiffAmericanCall));
            else if (rhs is OptionFiniteDiffAmericanPut) return new OptionFiniteDiffAmericanPut((rhs as OptionFiniteDiffAmericanPut));
            else if (rhs is OptionFiniteDiffEuropeanCall) return new OptionFiniteDiffEuropeanCall((rhs as OptionFiniteDiffEuropeanCall));
            else if (rhs is OptionFiniteDiffEuropeanPut) return new OptionFiniteDiffEuropeanPut((rhs as OptionFiniteDiffEuropeanPut));
            else if (rhs is OptionFutureBinomialCall) return new OptionFutureBinomialCall((rhs as OptionFutureBinomialCall));
            else if (rhs is OptionFutureBinomialPut) return new OptionFutureBinomialPut((rhs as OptionFutureBinomialPut));
            else if (rhs is OptionFutureBlackScholesCall) return new OptionFutureBlackScholesCall((rhs as OptionFutureBlackScholesCall));
            else if (rhs is OptionFutureBlackScholesPut) return new OptionFutureBlackScholesPut((rhs as OptionFutureBlackScholesPut));
            else if (rhs is FXOptionBinaryCall) return new FXOptionBinaryCall((rhs as FXOptionBinaryCall));
            else if (rhs is FXOptionBinaryPut) return new FXOptionBinaryPut((rhs as FXOptionBinaryPut));
            else if (rhs is FXOptionDoubleNoTouch) return new FXOptionDoubleNoTouch((rhs as FXOptionDoubleNoTouch));
            else if (rhs is FXOptionDoubleTouch) return new FXOptionDoubleTouch((rhs as FXOptionDoubleTouch));
            else if (rhs is FXOptionEuropeanCallBarrierDownIn) return new FXOptionEuropeanCallBarrierDownIn((rhs as FXOptionEuropeanCallBarrierDownIn));
            else if (rhs is FXOptionEuropeanCallBarrierDownOut) return new FXOptionEuropeanCallBarrierDownOut((rhs as FXOptionEuropeanCallBarrierDownOut));
            else if (rhs is FXOptionEuropeanCallBarrierUpIn) return new FXOptionEuropeanCallBarrierUpIn((rhs as FXOptionEuropeanCallBarrierUpIn));
            else if (rhs is FXOptionEuropeanCallBarrierUpOut) return new FXOptionEuropeanCallBarrierUpOut((rhs as FXOptionEuropeanCallBarrierUpOut));
            else if (rhs is FXOptionEuropeanPutBarrierDownIn) return new FXOptionEuropeanPutBarrierDownIn((rhs as FXOptionEuropeanPutBarrierDownIn));
            else if (rhs is FXOptionEuropeanPutBarrierDownOut) return new FXOptionEuropeanPutBarrierDownOut((rhs as FXOptionEuropeanPutBarrierDownOut));
            else if (rhs is FXOptionEuropeanPutBarrierUpIn) return new FXOptionEuropeanPutBarrierUpIn((rhs as FXOptionEuropeanPutBarrierUpIn));
            else if (rhs is FXOptionEuropeanPutBarrierUpOut) return new FXOptionEuropeanPutBarrierUpOut((rhs as FXOptionEuropeanPutBarrierUpOut));
            else if (rhs is FXOptionEuropeanVanillaCall) return new FXOptionEuropeanVanillaCall((rhs as FXOptionEuropeanVanillaCall));
            else if (rhs is FXOptionEuropeanVanillaPut) return new FXOptionEuropeanVanillaPut((rhs as FXOptionEuropeanVanillaPut));
            else if (rhs is FXOptionTouchCall) return new FXOptionTouchCall((rhs as FXOptionTouchCall));
            else if (rhs is FXOptionTouchPut) return new FXOptionTouchPut((rhs as FXOptionTouchPut));
            else if (rhs is FXOptionEuropeanCallBarrierDoubleOut) return new FXOptionEuropeanCallBarrierDoubleOut((rhs as FXOptionEuropeanCallBarrierDoubleOut)); 
            else if (rhs is FXOptionEuropeanPutBarrierDoubleOut) return new FXOptionEuropeanPutBarrierDoubleOut((rhs as FXOptionEuropeanPutBarrierDoubleOut)); 
            else return null;
        }
        /// <summary>
        /// Can return null: when neither CreateFromSecurityType nor the series-based factories
        /// produce an option.
        /// </summary>
        public static Option CreateOption(IDataFeed df, SymbolSelection symbol, OptionSeries type, DataFeed.OptionClass style, DataFeed.OptionCalcMethod method)
        {
            // The security-type route is tried first; type, style and method only matter if it
            // returns null.
            Option op = CreateFromSecurityType(df, symbol);
            if (op == null)
            {
                // Any series other than Call or Put leaves op null.
                if (type == DataFeed.OptionSeries.Call) op = CreateCallOption(df, symbol, style, method);
                else if (type == DataFeed.OptionSeries.Put) op = CreatePutOption(df, symbol, style, method);
            }
            // Each convention is applied only when the symbol supplies a value, so any setting it
            // leaves unset keeps the value the new option already had. Without a symbol, none of
            // them is touched.
            if (op != null && symbol != null)
            {
                if (symbol.SuggestedPremiumConvention.HasValue) op.OptionPremiumConvention = symbol.SuggestedPremiumConvention.Value;
                if (symbol.SuggestedDeltaConvention.HasValue) (op as Option).OptionDeltaConvention = symbol.SuggestedDeltaConvention.Value;
                if (symbol.DefaultNotionalMode.HasValue) op.NotionalMode = symbol.DefaultNotionalMode.Value;
            }
            // Callers must handle a null result.
            return op;
        }
        #endregion
    }
}
