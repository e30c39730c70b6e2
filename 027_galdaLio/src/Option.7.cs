using System;
using System.Linq;
using System.Xml.Serialization;
using renlaVel;
using beeTheoreticals;
using galdaLio.Analysis;
using elbeRen;
using DataFeed;
using galdaLio.Resources;
using Newtonsoft.Json;
using zalneBex;
using galdaLio.Underlyings;
using beeCorrelation;
using beeHistoricalData;
using calneVo;

namespace galdaLio
{
    /// <summary>
    /// Classe base per i contratti opzionali
    /// </summary>
    public partial class Option : Security
    {
        #region Internal Functions

        /// <summary>
        /// rho [-contratto su tasso] / 100
        /// </summary>
        protected double GetRhoPercent()
        {
            double result;

            // Rho by bumping: reprice a copy with the rate raised by 1 and take the difference
            // from the current price. For example, 2.10 becoming 2.35 with a multiplier of 5 gives
            // 1.25.
            double o1 = Calculator.Price;
            using (OptionCalc copy = (OptionCalc)CreateOptionCalcCopy(true))
            {
                // The bump goes on the copy, not on Calculator, so the live rate is left as it
                // was.
                double rate = copy.Rate + 1;
                copy.Rate = rate;
                copy.UseCache = true;
                double o2 = copy.Price;

                result = (o2 - o1) * PositionMultiplier;
            }
            return result;
        }

        /// <summary>
        /// Calcola il delta
        /// </summary>
        protected virtual double GetDelta()
        {
            if (Calculator == null)
                return 0;

            // With no strategy or no settings, the raw calculator delta is returned.
            if (m_strategy == null)
                return Calculator.Delta;

            if (m_strategy.Settings == null)
                return Calculator.Delta;

            // Only the two log-delta hedge modes transform the delta here; every other mode
            // returns it unchanged.
            if (m_strategy.Settings.HedgeMode == HedgeMode.HEDGE_NORMAL_LOG_DELTA)
                return GetDeltaLog(Calculator.Delta);

            if (m_strategy.Settings.HedgeMode == HedgeMode.HEDGE_THRESHOLD_LOG_DELTA)
                return GetDeltaLog(Calculator.Delta);

            return Calculator.Delta;
        }

        /// <summary>
        /// Calcola il delta da proteggire
        /// </summary>
        protected double GetDeltaToProtect(double baseDelta)
        {
            // Options used as the hedge itself, or excluded from hedging, add nothing to the delta
            // to protect.
            if (m_useForHedge) { return 0; }

            if (base.IsExcludedFromHedge) { return 0; }

            if (m_strategy == null)
                return baseDelta * ActualAlgoDeltaProtectionCoverage;

            if (m_strategy.Settings == null)
                return baseDelta * ActualAlgoDeltaProtectionCoverage;

            switch (m_strategy.Settings.HedgeMode)
            {
                case HedgeMode.HEDGE_NORMAL: return baseDelta * ActualAlgoDeltaProtectionCoverage;
                // Threshold modes count the delta only while isActive is set; otherwise they
                // contribute 0.
                case HedgeMode.HEDGE_THRESHOLD: return isActive ? baseDelta * ActualAlgoDeltaProtectionCoverage : 0;
                case HedgeMode.HEDGE_NORMAL_LOG_DELTA: return GetDeltaLog(baseDelta) * ActualAlgoDeltaProtectionCoverage;
                case HedgeMode.HEDGE_THRESHOLD_LOG_DELTA: return isActive ? GetDeltaLog(baseDelta) * ActualAlgoDeltaProtectionCoverage : 0;
                // Any mode not listed is treated like the normal log-delta mode.
                default: return GetDeltaLog(baseDelta) * ActualAlgoDeltaProtectionCoverage;            
            }
        }

        /// <summary>
        /// Delta logaritmico
        /// </summary>
        /// <param name="d">Delta non logaritmico</param>
        /// <returns>Delta logaritmico</returns>
        public static double GetDeltaLog(double d)
        {
            double result = 1.0d;

            // The sign is taken before d is replaced by its absolute value and is applied again at the
            // end.
            double sign = 1.0d;
            if (d < 0)
                sign = -1.0d;

            d = Math.Abs(d);

            result = Math.Log(1.0d + d);

            result *= 3.4;

            // The cap is applied before the sign, so a negative input never goes below -1.
            if (result > 1)
                result = 1;
            
            result *= sign;
            return result;
        }

        /// <summary>
        /// Check for threshold alerting
        /// </summary>
        protected virtual bool CalculateThreshold()
        {
            return false;
        }

        /// <summary>
        /// Prezzo al break even
        /// </summary>
        /// <returns>Prezzo al break even</returns>
        protected double GetBreakEvenPercent(double bep = double.NaN)
        {
            double und = UnderlyingPrice;
            // Guards the division below; a zero or negative underlying gives 0.
            if (und < double.Epsilon)
                return 0;

            // The NaN default means "not given", so the break-even point is worked out here. For
            // example, a break-even of 105 with the underlying at 100 gives 5.
            if (new SafeDouble(bep).IsBadDouble())
                bep = GetBreakEvenPoint();

            return bep * 100 / und - 100;
        }
        #endregion Internal Functions

        #region Theoretical Quotation Member Functions

        /// <summary>
        /// Volatilità dell'opzione alla data richiesta; se la data non è definita si usa la data corrente.
        /// </summary>
        private double CalculateVolatility(DateTime analysisDate)
        {
            // Falls back to 20 when there is no underlying or calculator.
            if (m_underlying == null)
                return 20;
            if (Calculator == null)
                return 20;

            // MinValue and MaxValue both count as "no date" and are replaced by the current time.
            if ((analysisDate == DateTime.MinValue) || (analysisDate == DateTime.MaxValue))
                analysisDate = DateTime.Now;

            double r = m_underlying.GetOptionVolatility(Series, TradingClass, Calculator.Strike, analysisDate, Calculator.UnderlyingPrice);
            // The accumulated time value is added only when it is a finite number.
            if (!double.IsNaN(accumulatedTimeValue) && !double.IsInfinity(accumulatedTimeValue))
                r += accumulatedTimeValue;
            return r;
        }
        private void UpdateTheoreticalPrices(double bookUnderlyingValue)
        {
            object o = null;

            // assert that bookUnderlyingValue always is defined
            if (bookUnderlyingValue.IsBadDouble())
                return;

            // do not even try calculating bad values (too negative or too positive)
            if ((bookUnderlyingValue < double.Epsilon) || (bookUnderlyingValue > 20000d))
                return;

            try
            {
                using (OptionCalc copy = (OptionCalc)CreateOptionCalcCopy(true))
                {
                    if (copy != null)
                    {
                        // Only the copy gets the book underlying price, so Calculator keeps its
                        // own inputs.
                        copy.UnderlyingPrice = bookUnderlyingValue;
                        copy.UseCache = true;

                        // Rounded to the decimals implied by the minimum tick at this price; bid,
                        // ask and last all get this same value.
                        double optLast = copy.Price.Digits(GetDecimalDigits(GetMinTick(copy.Price)));

                        OnSettingTheoreticalAskPrice?.Invoke(optLast);
                        OnSettingTheoreticalBidPrice?.Invoke(optLast);
                        OnSettingTheoreticalLastPrice?.Invoke(optLast);

                        m_lightLast = m_lightBid = m_lightAsk = optLast;
                    }
                }
                o = GetTheoreticalQuotation(bookUnderlyingValue);

                // The quotation is created the first time and updated in place afterwards, so the
                // same instance is kept.
                if (theoreticalQuote == null)
                    theoreticalQuote = o as TheoreticalQuotation;
                else
                    theoreticalQuote.CopyFrom(o as TheoreticalQuotation);
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the quotes keep their previous values.
                Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Metodo virtuale che calcola l'eventuale valore di chiusura se disponibile.
        /// Restituisce <= 0 se non determinabile, altrimenti il valore di settlement.
        /// </summary>
        protected virtual double GetSettlementResult()
        {
            return 0;
        }

        protected virtual OptionMoneyness GetMoneyness(DateTime analysisDate)
        {
            return OptionMoneyness.ATM;
        }

        /// <summary>
        /// Calcola il break even.
        /// </summary>
        protected virtual double GetBreakEvenPoint()
        {
            return 0;
        }

        /// <summary>
        /// Imposta lo strike di un'opzione
        /// </summary>
        protected virtual void SetStrike(double value)
        {
        }

        protected override double GetResidualValue()
        {
            if (m_underlying == null)
                return 0;
            double k = m_underlying.GetNetPrice(DateTime.Now, TradingClass, ExpiryDate, m_underlying.Last);
            // The net underlying price is used both as the price and as the second argument, so
            // the payoff is valued at that level.
            return GetPayoffAt(k, ExpiryDate, k, true, TradeSelection.ALL);
        }

        /// <summary>
        /// Valore di esercizio del contratto (valore del punto per lotto per strike),
        /// eventualmente rapportato al prezzo netto del sottostante del conguaglio.
        /// </summary>
        protected virtual double GetContractExerciseValue()
        {
            if (m_underlying == null)
                return PointValue * LotSize * Strike;
            // se non c'è un conguaglio, ritorno pari al valore reale
            if (m_strategy == null)
                return PointValue * LotSize * Strike;
            if (m_strategy.MonetaryExchangeInfo == null)
                return PointValue * LotSize * Strike;
            if (m_strategy.MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.UNDERLYING)
            {
                double strike = Strike;

                if (m_strategy.MonetaryExchangeInfo.UnderlyingID != m_underlying.ID)
                    return PointValue * LotSize * strike;

                if (m_underlying.SecurityType == SecurityType.FUTURE)
                    return PointValue * LotSize * strike;

                // Divided by the net underlying price only when the exchange is in the same
                // non-future underlying and that price is above zero. For example, 1 × 100 × 50 /
                // 25 = 200.
                double value = PointValue * LotSize * strike;
                double moneyness = m_underlying.GetNetPrice(DateTime.Now, TradingClass, ExpiryDate, m_underlying.Last);
                if (moneyness > double.Epsilon)
                    value /= moneyness;
                return value;
            }
            return PointValue * LotSize * Strike;
        }
        #endregion Theoretical Quotation Member Functions
    }
}
