/*
 * Models an FX double-touch option with an observation window, delegating pricing and window dates
 * to an FXOptionCalcDoubleTouchWindow calculator held in m_calculator and guarded by
 * m_calculatorLock. The constructors and deserialization hook all pin the option to the touch
 * exotic type with no knock-in or knock-out barriers. InitDynamicProperties rebinds the barrier,
 * payout and window property keys to this class's getters and formatters. Setting Underlying pulls
 * vanna-volga smile inputs from an FX volatility surface into the calculator. GetPayoffAt values a
 * position either by repricing a calculator copy or by the expiry payoff, depending on how close
 * the analysis date is to expiry.
 */
using elbeRen.FX.Binary;
using System;
using DataFeed;
using galdaLio.Trades;
using elbeRen.FX;
using elbeRen;
using galdaLio.Underlyings;
using elbeRen;
using Security = galdaLio.Resources.Security;
using System.Collections.Generic;

namespace galdaLio.Options.FX
{
    public partial class FXOptionDoubleTouchWindow : Option
    {
        protected override void InitDynamicProperties()
        {
            // Both maps are created lazily, so this method can run before any base-class setup has
            // allocated them.
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            }

            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            }

            // A non-empty formatted map is taken to mean initialization already ran; returning
            // here keeps the base registration and the overrides below from running twice.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();

            // Each key is removed before it is added, because Dictionary.Add throws
            // ArgumentException when the base has already registered that key; Remove is a no-op
            // when the key is absent.
            m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
            m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout);
            m_formattedPropertiesMap.Remove(Security.Properties.LowerBarrier);
            m_formattedPropertiesMap.Remove(Security.Properties.UpperBarrier);
            m_formattedPropertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);
            m_propertiesMap.Remove(Security.Properties.BarrierType);
            m_propertiesMap.Remove(Security.Properties.ExoticPayout);
            m_propertiesMap.Remove(Security.Properties.LowerBarrier);
            m_propertiesMap.Remove(Security.Properties.UpperBarrier);
            m_propertiesMap.Remove(Security.Properties.ExoticPayout_AssetCurrency);

            m_formattedPropertiesMap.Add(Security.Properties.BarrierType, GetExoticTypeString);
            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout, GetExoticPayoutString);
            m_formattedPropertiesMap.Add(Security.Properties.LowerBarrier, FormatLowerBarrier);
            m_formattedPropertiesMap.Add(Security.Properties.UpperBarrier, FormatUpperBarrier);
            m_formattedPropertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, GetAssetCurrencyLabel);
            m_propertiesMap.Add(Security.Properties.BarrierType, GetExoticTypeValue);
            m_propertiesMap.Add(Security.Properties.ExoticPayout, GetExoticPayoutValue);
            m_propertiesMap.Add(Security.Properties.LowerBarrier, GetLowerBarrierValue);
            m_propertiesMap.Add(Security.Properties.UpperBarrier, GetUpperBarrierValue);
            m_propertiesMap.Add(Security.Properties.ExoticPayout_AssetCurrency, GetExoticPayoutAssetCurrencyValue);

            // The window dates get the same remove-then-add treatment, so the getters read this
            // option's calculator rather than any base binding.
            m_formattedPropertiesMap.Remove(Security.Properties.WindowStartDate);
            m_formattedPropertiesMap.Remove(Security.Properties.WindowEndDate);
            m_propertiesMap.Remove(Security.Properties.WindowStartDate);
            m_propertiesMap.Remove(Security.Properties.WindowEndDate);

            m_formattedPropertiesMap.Add(Security.Properties.WindowStartDate, FormatWindowStartDate);
            m_formattedPropertiesMap.Add(Security.Properties.WindowEndDate, FormatWindowEndDate);
            m_propertiesMap.Add(Security.Properties.WindowStartDate, GetWindowStartDateValue);
            m_propertiesMap.Add(Security.Properties.WindowEndDate, GetWindowEndDateValue);
        }

        protected override void INT_OnDeserialized()
        {
            // The base restores serialized state first, then the touch type and barrier kinds are
            // forced again so a deserialized instance matches a freshly constructed one.
            base.INT_OnDeserialized();

            ExoticType = ExoticType.TOUCH;
            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.None;
        }

        protected override void SetStrike(double value)
        {
            // The strike goes only to the calculator; with no calculator the call does nothing.
            lock (m_calculatorLock)
            {
                if (m_calculator != null)
                {
                    m_calculator.Strike = value;
                }
            }
        }

        public override DateTime WindowStartDate
        {
            get
            {
                lock (m_calculatorLock)
                {
                    // Without a calculator the window start reads as DateTime.MinValue instead of
                    // throwing.
                    return m_calculator?.WindowStartDate ?? DateTime.MinValue;
                }
            }
            set
            {
                // Assignments are dropped silently when there is no calculator.
                if (m_calculator == null)
                {
                    return;
                }

                lock (m_calculatorLock)
                {
                    m_calculator.WindowStartDate = value;
                }
            }
        }

        public override DateTime WindowEndDate
        {
            get
            {
                lock (m_calculatorLock)
                {
                    // Mirrors WindowStartDate: DateTime.MinValue when no calculator exists.
                    return m_calculator?.WindowEndDate ?? DateTime.MinValue;
                }
            }
            set
            {
                if (m_calculator == null)
                {
                    return;
                }

                lock (m_calculatorLock)
                {
                    m_calculator.WindowEndDate = value;
                }
            }
        }

        public override Underlying Underlying
        {
            get => base.Underlying;
            set
            {
                // The base always receives the new value, even null; the smile refresh below runs
                // only when both an underlying and a calculator exist.
                base.Underlying = value;

                if (value == null)
                {
                    return;
                }

                if (m_calculator == null)
                {
                    return;
                }

                // Only an UnderlyingCommodity yields a surface lookup, keyed by the FX pair string
                // built from the underlying's name; any other underlying leaves volSurface null.
                var volSurface = value is UnderlyingCommodity
                    ? FXVolatilityTermStructure.GetInstance(new FXPairIdentifier(value.Name).ToString(), true) : null;

                // The type test also rejects null, so non-commodity underlyings and failed lookups
                // both exit here.
                if (!(volSurface is FXVolatilityTermStructure))
                {
                    return;
                }

                // Time to maturity is measured from the last calculation analysis date when one is
                // set, otherwise from today, in years on a 365-day basis; for example, 73 days to
                // expiry gives 0.2.
                var maxDate = m_lastCalcAnalysisDate != DateTime.MinValue ? m_lastCalcAnalysisDate : DateTime.Today;
                var timeToMaturity = (ExpiryDate - maxDate).TotalDays / 365.0d;

                object volatilityTerm = volSurface.GetVolatilityTermByExpiry(timeToMaturity);

                // The mid quotes for ATM, 25-delta risk reversal and 25-delta butterfly are copied
                // together under the lock so the calculator never sees a partial smile update.
                if (volatilityTerm is VolatilityTerm)
                {
                    lock (m_calculatorLock)
                    {
                        m_calculator.VannaVolgaATMVolatility = (volatilityTerm as VolatilityTerm).ATM.Mid;
                        m_calculator.VannaVolgaRiskReversal25Volatility = (volatilityTerm as VolatilityTerm).RR25.Mid;
                        m_calculator.VannaVolgaButterfly25Volatility = (volatilityTerm as VolatilityTerm).BF25.Mid;
                    }
                }
            }
        }

        /// <summary>
        /// Every constructor sets the same security type, touch exotic type and None barrier kinds;
        /// this one also allocates a new calculator.
        /// </summary>
        public FXOptionDoubleTouchWindow()
        {
            m_securityType = SecurityType.FX_OPTION_DOUBLE_TOUCH_WINDOW;
            ExoticType = ExoticType.TOUCH;
            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.None;
            m_calculator = new FXOptionCalcDoubleTouchWindow();
        }

        public FXOptionDoubleTouchWindow(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.FX_OPTION_DOUBLE_TOUCH_WINDOW;
            ExoticType = ExoticType.TOUCH;
            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.None;
            m_calculator = new FXOptionCalcDoubleTouchWindow();
        }

        public FXOptionDoubleTouchWindow(FXOptionDoubleTouchWindow rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.FX_OPTION_DOUBLE_TOUCH_WINDOW;
            ExoticType = ExoticType.TOUCH;
            m_lowerBarrierType = BarrierKnockInOutEnum.None;
            m_upperBarrierType = BarrierKnockInOutEnum.None;

            // The source calculator is copied while holding the source's lock; a null source or a
            // source without a calculator gets a fresh default calculator instead.
            if (rhs != null && rhs.m_calculator != null)
            {
                lock (rhs.m_calculatorLock)
                {
                    m_calculator = rhs.m_calculator.CreateCopy();
                }
            }
            else
            {
                m_calculator = new FXOptionCalcDoubleTouchWindow();
            }
        }

        public override double GetPayoffAt(double xPrice, DateTime analysisDate,
            double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
        {
            // Returns the position's profit or loss at underlying price xPrice; any exception is
            // logged and yields 0.
            double result;
            double quantity = 0, avgPrice = 0, totalQuantity = 0;

            try
            {
                if (IsDisposed)
                {
                    return 0;
                }

                #region exp forward payoff

                // An unrecognized selection leaves quantity at 0, which makes the method return 0
                // below.
                switch (selection)
                {
                    case TradeSelection.ALL:
                        quantity = Quantity;
                        avgPrice = AverageLoadPrice;
                        break;
                    case TradeSelection.REAL_MARKET:
                        quantity = RealMarketQuantity;
                        avgPrice = RealMarketAverageLoadPrice;
                        break;
                    case TradeSelection.PAPER_TRADING:
                        quantity = PaperTradingQuantity;
                        avgPrice = PaperTradingAverageLoadPrice;
                        break;
                    default:
                        break;
                }

                // Quantity is scaled to notional; for example 2 contracts with PointValue 1 and
                // LotSize 1000 give 2000.
                totalQuantity = quantity * PointValue * LotSize;

                // A flat position has no payoff, so pricing is skipped entirely.
                if (Math.Abs(quantity) < double.Epsilon)
                {
                    return 0;
                }

                if (analysisDate == DateTime.MinValue)
                {
                    return 0;
                }

                TimeSpan daysToExpiry = m_expiryDate - analysisDate;

                // With at least half a day left, for example 12 hours or more, the option is
                // repriced; under half a day, such as 10 hours, which is about 0.42 days, it falls
                // through to the expiry payoff.
                if (daysToExpiry.TotalDays >= 1.0 / 2)
                {

                    // A disposable copy of the calculator is priced so the shared m_calculator
                    // keeps its own inputs; the using block disposes the copy on every return
                    // path.
                    using (OptionCalc lifetimeCalculator = CreateOptionCalcCopy())
                    {
                        // Inputs are set while CalcEnabled is false, and it is switched back on
                        // only before Price is read, so the copy is fully configured before it is
                        // enabled.
                        lifetimeCalculator.CalcEnabled = false;

                        lifetimeCalculator.AnalysisDate = analysisDate;

                        double volatility = PayoffRecalculateVolatility(referencePrice);

                        // A recalculated volatility of effectively zero is replaced by the
                        // underlying's historical volatility when an underlying exists; otherwise
                        // it stays at zero.
                        if (volatility < double.Epsilon)
                        {
                            if (m_underlying != null)
                            {
                                volatility = m_underlying.HistoricalVolatility;
                            }
                        }

                        lifetimeCalculator.Volatility = volatility;

                        lifetimeCalculator.UnderlyingPrice = xPrice;

                        lifetimeCalculator.CalcEnabled = true;

                        // Result is (model price − average load price) × notional; with notional
                        // 2000, price 0.05 and average 0.03 this gives 40.
                        result = -avgPrice * totalQuantity + lifetimeCalculator.Price * totalQuantity;

                        return result;
                    }
                }

                // At or past the expiry cutoff, the live calculator's expiry payoff is used, read
                // under its lock, and the same cost basis is subtracted.
                result = -avgPrice * totalQuantity;

                lock (m_calculatorLock)
                {
                    result = result + m_calculator.GetPayoffAtExpiry(xPrice) * totalQuantity;
                }

                #endregion
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);

                result = 0;
            }

            return result;
        }
    }
}
