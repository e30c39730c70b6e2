/*
 * Prices a European put on an FX spot rate (not a future) with Black-Scholes, dividing the price
 * and the currency-valued Greeks by spot so they are quoted per unit of underlying. When there are
 * no dividends, a single third-order routine returns the price and every higher Greek together.
 * When dividends are present, the price comes from a cash-dividend pricer and only first-order
 * Greeks come from a partials routine fed with a dividend-adjusted spot.
 */
using DataFeed;

namespace elbeRen
{
    public class FXOptionCalcBlackScholesPutFendetix : OptionCalc
    {
        /// <summary>
        /// This value is passed with the writer to the base SaveBinaryWriter as this type's tag.
        /// </summary>
        internal const int MAGIC_NUMBER = 417886424;

        public FXOptionCalcBlackScholesPutFendetix()
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        /// <summary>
        /// The base constructor copies the shared state from rhs, and the option kind is then set
        /// again to European put on spot.
        /// </summary>
        public FXOptionCalcBlackScholesPutFendetix(FXOptionCalcBlackScholesPutFendetix rhs) : base(rhs)
        {
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        public override OptionCalc CreateCopy()
        {
            FXOptionCalcBlackScholesPutFendetix copy = new FXOptionCalcBlackScholesPutFendetix(this);
            return copy;
        }

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
            // The put payoff max(K−S, 0) is divided by spot, e.g. K=1.30, S=1.25 gives 0.05/1.25 =
            // 0.04; a spot of zero or below returns 0 instead of dividing.
            return underlyingPrice > 0 ? FXOptionCalcVanillaBlackScholesPut.max(Strike - underlyingPrice, 0.0) / underlyingPrice : 0;
        }

        protected override bool CalculateMethod()
        {
            // A non-positive spot exits with true before any output is written, so earlier results
            // stay as they were; a strike failing fp_ge against zero returns false.
            if (OptionsSupport.fp_ge(m_underlyingPrice, 0.0) == false || m_underlyingPrice <= 0.0)
                return true;
            if (OptionsSupport.fp_ge(m_strike, 0.0) == false)
                return false;

            // Scales currency amounts into underlying units. A zero spot is rejected above.
            double payoff = 1.0 / m_underlyingPrice;

            // Theoretical

            double pv, delta, gamma, theta, vega, rho, vanna, charm, speed, zomma, color, veta, vomma, ultima;
            pv = 0;
            delta = 0;
            gamma = 0;

            theta = 0;
            vega = 0;
            rho = 0;
            vanna = 0;
            charm = 0;
            speed = 0;
            zomma = 0;
            color = 0;
            veta = 0;
            vomma = 0;
            ultima = 0;

            if (m_dividends == null || m_dividends.Items.Count == 0)
            {
                {
                    // The foreign rate and the volatility arrive in percent and are divided by
                    // 100, while m_LLRiskFreeRate is passed as it is.
                    BS_PutThirdOrder(m_underlyingPrice, m_strike, m_yearsToExpiry, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01, Volatility / 100.0, out pv, out delta, out gamma, out vega, out theta, out rho, out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);
                }
                // Only price, theta, vega, rho and veta are multiplied by 1/spot; the other Greeks
                // are taken as returned.
                Price = pv * payoff;
                Delta = delta;
                Gamma = gamma;
                Theta = theta * payoff;
                Vega = vega * payoff;
                Rho = rho * payoff;
                Vanna = vanna;
                Charm = charm;
                Speed = speed;
                Zomma = zomma;
                Color = color;
                Veta = veta * payoff;
                Vomma = vomma;
                Ultima = ultima;

                return true;
            }

            // ============================================================
            // dividends in cash

            double adjustedUnderlyingPrice = m_underlyingPrice - m_theoreticalDividends;

            // Dividend times in years and their cash amounts are kept in parallel lists and handed
            // to the pricer as arrays.
            var dates_list = new System.Collections.Generic.List<double>();
            var cash_list = new System.Collections.Generic.List<double>();

            if (m_dividends != null)
            {
                if (m_theoreticalDividends > 0)
                {
                    // The theoretical dividend is placed at the midpoint between analysis and
                    // expiry, measured in years.
                    double t = (m_expiryDate - m_analysisDate).TotalDays * ONE_OVER_365 / 2;
                    dates_list.Add(t);
                    cash_list.Add(m_theoreticalDividends);
                }

                if (m_dividends.Items.Count > 0)
                {
                    {
                        // The adjusted spot is used only for the Greeks below; the price call
                        // still takes the unadjusted spot.
                        adjustedUnderlyingPrice = OptionCalc.AdjustUnderlyingForDividends(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate);
                    }
                }
            }

            pv = OptionCalc.Option_price_european_put_dividends(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, dates_list.ToArray(), cash_list.ToArray());
            {
                Price = pv / m_underlyingPrice;
            }

            {
                OptionCalc.Option_price_partials_put_black_scholes(adjustedUnderlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, out delta, out gamma, out theta, out vega, out rho);
            }

            Delta = delta;
            Gamma = gamma;
            // Vega and rho are scaled to one percentage point and theta to one day before the
            // 1/spot factor is applied, e.g. a raw vega of 0.4 at spot 1.25 becomes 0.4·0.01/1.25
            // = 0.0032.
            Vega = vega * 0.01 * payoff;

            Theta = theta * ONE_OVER_365 * payoff;
            Rho = rho * 0.01 * payoff;

            // This path returns false, while the no-dividend path returns true.
            return false;
        }

        protected override void CalculateTimeValue()
        {
            double intrinsicValue;
            // With spot above strike the put has no intrinsic value, so the whole price counts as
            // time value.
            if (m_underlyingPrice > m_strike)
            {
                TimeValue = Price;
                return;
            }

            {
                // Price·S turns the price back into currency, K−S is removed from it and the
                // result is divided by S again, e.g. Price 0.04, S 1.25, K 1.30 gives
                // (0.05−0.05)/1.25 = 0.
                intrinsicValue = (Price * m_underlyingPrice - (m_strike - m_underlyingPrice)) / m_underlyingPrice;
                TimeValue = intrinsicValue;
                return;
            }
        }

        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            SaveBinaryWriter(bw, MAGIC_NUMBER);
        }

    }

}
