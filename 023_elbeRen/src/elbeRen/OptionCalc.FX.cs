using System;
using DataFeed;

namespace elbeRen
{
    /// <summary>
    /// What the FX and exotic calculators share: the knock-in/out state, the vanna-volga market
    /// quotes, the premium convention applied to payoffs, and the closed forms for vanilla,
    /// digital and barrier options under a foreign rate (rates and volatility as fractions).
    /// </summary>
    public abstract partial class OptionCalc
    {
        /// <summary>Raised when an exotic knocks in or out (ExoticAlive changes).</summary>
        public event EventHandler OnExoticAliveChanged;

        protected bool m_exoticAlive;

        public bool ExoticAlive
        {
            get => m_exoticAlive;
            set
            {
                if (m_exoticAlive == value)
                    return;
                m_exoticAlive = value;
                OnExoticAliveChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // vanna-volga market quotes, volatilities in percent
        protected double m_vannaVolgaAtmVolatility;
        protected double m_vannaVolgaRR25Volatility;
        protected double m_vannaVolgaBF25Volatility;
        protected double m_vannaVolgaPut25Volatility;
        protected double m_vannaVolgaCall25Volatility;

        public double VannaVolgaATMVolatility { get => m_vannaVolgaAtmVolatility; set { m_vannaVolgaAtmVolatility = value; Calculate(); } }
        public double VannaVolgaRiskReversal25Volatility { get => m_vannaVolgaRR25Volatility; set { m_vannaVolgaRR25Volatility = value; Calculate(); } }
        public double VannaVolgaButterfly25Volatility { get => m_vannaVolgaBF25Volatility; set { m_vannaVolgaBF25Volatility = value; Calculate(); } }

        /// <summary>
        /// A payoff in domestic units per foreign unit, restated in the premium convention:
        /// percent of foreign (divided by spot), percent of domestic (divided by strike), foreign
        /// per domestic (divided by both); otherwise unchanged.
        /// </summary>
        protected double ConvertPayoffWithPremiumConvention(double payoff)
        {
            switch (m_premiumConvention)
            {
                case FXPremiumConvention.PERCENT_FOREIGN:
                    return payoff / m_underlyingPrice;
                case FXPremiumConvention.PERCENT_DOMESTIC:
                    return payoff / m_strike;
                case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
                    return payoff / (m_underlyingPrice * m_strike);
                default:
                    return payoff;
            }
        }

        /// <summary>
        /// Second- and third-order greeks (vanna to ultima) of the vanilla of the same series at
        /// the current inputs, scaled by the ratio of this option's price to the vanilla's.
        /// </summary>
        protected void CalculateThirdOrderGreeksFX()
        {
            double price, delta, gamma, vega, theta, rho, vanna, charm, speed, zomma, color, veta, vomma, ultima;
            if (m_series == OptionSeries.PUT)
                BS_PutThirdOrder(m_underlyingPrice, m_strike, m_yearsToExpiry, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01, m_volatility * 0.01,
                    out price, out delta, out gamma, out vega, out theta, out rho, out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);
            else
                BS_CallThirdOrder(m_underlyingPrice, m_strike, m_yearsToExpiry, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01, m_volatility * 0.01,
                    out price, out delta, out gamma, out vega, out theta, out rho, out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);
            double scale = price > 0.0 && !double.IsNaN(Price) ? Price / price : 0.0;
            Vanna = vanna * scale;
            Charm = charm * scale;
            Speed = speed * scale;
            Zomma = zomma * scale;
            Color = color * scale;
            Veta = veta * scale;
            Vomma = vomma * scale;
            Ultima = ultima * scale;
        }

        public static double SNorm(double z) => N(z);

        public static double CumulativeDistributionFunction(double z) => N(z);

        public static double ProbabilityDensityFunction(double z) => Normal(z);

        /// <summary>Garman-Kohlhagen call (spot S, domestic rate r, foreign rate q).</summary>
        public static double BS_Call(double S, double K, double T, double r, double q, double sigma)
        {
            double sqrtT = Math.Sqrt(T);
            double d1 = (Math.Log(S / K) + (r - q + 0.5 * sigma * sigma) * T) / (sigma * sqrtT);
            double d2 = d1 - sigma * sqrtT;
            return S * Math.Exp(-q * T) * N(d1) - K * Math.Exp(-r * T) * N(d2);
        }

        /// <summary>Garman-Kohlhagen put (spot S, domestic rate r, foreign rate q).</summary>
        public static double BS_Put(double S, double K, double T, double r, double q, double sigma)
        {
            double sqrtT = Math.Sqrt(T);
            double d1 = (Math.Log(S / K) + (r - q + 0.5 * sigma * sigma) * T) / (sigma * sqrtT);
            double d2 = d1 - sigma * sqrtT;
            return K * Math.Exp(-r * T) * N(-d2) - S * Math.Exp(-q * T) * N(-d1);
        }

        /// <summary>Black-Scholes call with its greeks per unit (vega per 1.0, theta per year).</summary>
        public static void BS_Call(double S, double K, double T, double r, double sigma,
            out double price, out double delta, out double gamma, out double vega, out double theta, out double rho)
        {
            price = Option_price_call_black_scholes(S, K, r, sigma, T);
            Option_price_partials_call_black_scholes(S, K, r, sigma, T, out delta, out gamma, out theta, out vega, out rho);
        }

        /// <summary>Black-Scholes put with its greeks per unit (vega per 1.0, theta per year).</summary>
        public static void BS_Put(double S, double K, double T, double r, double sigma,
            out double price, out double delta, out double gamma, out double vega, out double theta, out double rho)
        {
            price = Option_price_put_black_scholes(S, K, r, sigma, T);
            Option_price_partials_put_black_scholes(S, K, r, sigma, T, out delta, out gamma, out theta, out vega, out rho);
        }

        /// <summary>
        /// Digital (binary) option paying one unit at expiry when spot ends above (call) or below
        /// (put) the strike: one unit of domestic currency (cash-or-nothing), or one unit of
        /// foreign currency for FOREIGN (asset-or-nothing). Greeks per unit.
        /// </summary>
        public static double Binary(double S, double sigma, double r, double q, double T, double K, OptionSeries series,
            FXPaymentForeignDomesticEnum payment, out double delta, out double gamma, out double vega, out double theta, out double rho)
        {
            delta = gamma = vega = theta = rho = 0.0;
            if (!(S > 0.0) || !(K > 0.0) || !(sigma > 0.0) || !(T > 0.0))
                return 0.0;
            Func<double, double, double, double, double> price = (s, v, rd, t) =>
            {
                double sqrtT = Math.Sqrt(t);
                double d1 = (Math.Log(s / K) + (rd - q + 0.5 * v * v) * t) / (v * sqrtT);
                double d2 = d1 - v * sqrtT;
                double phi = series == OptionSeries.PUT ? -1.0 : 1.0;
                if (payment == FXPaymentForeignDomesticEnum.FOREIGN)
                    return s * Math.Exp(-q * t) * N(phi * d1);
                return Math.Exp(-rd * t) * N(phi * d2);
            };
            double p = price(S, sigma, r, T);
            BumpGreeks(p, price, S, sigma, r, T, out delta, out gamma, out vega, out theta, out rho);
            return p;
        }

        /// <summary>
        /// One-touch (KnockIn) or no-touch (KnockOut) paying one unit at expiry: one unit of
        /// domestic currency, or one unit of foreign currency for FOREIGN (priced under the
        /// foreign measure). With both barriers set it is the double touch / double no-touch
        /// (Hui's series); with one barrier at 0 the single-barrier form; a barrier checked only at
        /// maturity compares the spot at expiry. Greeks per unit.
        /// </summary>
        public static double Touch(double S, double sigma, double r, double rf, double T, double lowerBarrier, double upperBarrier,
            FXPaymentForeignDomesticEnum payment, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum active,
            out double delta, out double gamma, out double theta, out double vega, out double rho, OptionSeries series)
        {
            delta = gamma = theta = vega = rho = 0.0;
            if (!(S > 0.0) || !(sigma > 0.0) || !(T > 0.0) || !(lowerBarrier > 0.0 || upperBarrier > 0.0))
                return 0.0;
            bool foreign = payment == FXPaymentForeignDomesticEnum.FOREIGN;
            bool touch = knockInOut == BarrierKnockInOutEnum.KnockIn;
            bool atMaturity = active == BarrierActiveEnum.MATURITY;
            Func<double, double, double, double, double> price = (s, v, rd, t) =>
            {
                // Under the foreign measure the drift gains v*v and the discount is the foreign
                // rate; the value is then in domestic units per foreign unit paid.
                double b = rd - rf + (foreign ? v * v : 0.0);
                double disc = foreign ? s * Math.Exp(-rf * t) : Math.Exp(-rd * t);
                double noTouch = NoTouchProbability(s, v, b, t, lowerBarrier, upperBarrier, atMaturity);
                return disc * (touch ? 1.0 - noTouch : noTouch);
            };
            double p = price(S, sigma, r, T);
            BumpGreeks(p, price, S, sigma, r, T, out delta, out gamma, out vega, out theta, out rho);
            return p;
        }

        // Probability that the spot (log drift b - v*v/2) stays strictly between the barriers (a
        // barrier at 0 is absent) up to t, or only at t when atMaturity.
        private static double NoTouchProbability(double S, double v, double b, double t, double L, double U, bool atMaturity)
        {
            bool hasL = L > 0.0;
            bool hasU = U > 0.0;
            if ((hasL && S <= L) || (hasU && S >= U))
                return 0.0;
            double nu = b - 0.5 * v * v;
            double vst = v * Math.Sqrt(t);
            Func<double, double> above = h => N((Math.Log(S / h) + nu * t) / vst);
            if (atMaturity)
                return (hasU ? 1.0 - above(U) : 1.0) - (hasL ? 1.0 - above(L) : 0.0);
            double k = 2.0 * nu / (v * v);
            if (hasL && !hasU)
                return above(L) - Math.Pow(L / S, k) * N((Math.Log(L / S) + nu * t) / vst);
            if (hasU && !hasL)
                return N((Math.Log(U / S) - nu * t) / vst) - Math.Pow(U / S, k) * N((-Math.Log(U / S) - nu * t) / vst);
            // Hui (1996): double no-touch paying 1 at expiry, undiscounted (r = 0 in beta).
            double Z = Math.Log(U / L);
            double alpha = -0.5 * (2.0 * b / (v * v) - 1.0);
            double beta = -0.25 * Math.Pow(2.0 * b / (v * v) - 1.0, 2.0);
            double sum = 0.0;
            for (int i = 1; i <= 200; i++)
            {
                double w = i * Math.PI / Z;
                double term = 2.0 * Math.PI * i / (Z * Z)
                    * (Math.Pow(S / L, alpha) - (i % 2 == 0 ? 1.0 : -1.0) * Math.Pow(S / U, alpha)) / (alpha * alpha + w * w)
                    * Math.Sin(w * Math.Log(S / L)) * Math.Exp(-0.5 * (w * w - beta) * v * v * t);
                sum += term;
                if (Math.Abs(term) < 1e-14 && i > 5)
                    break;
            }
            return Math.Max(0.0, Math.Min(1.0, sum));
        }

        /// <summary>
        /// Greeks per unit of a barrier option (Reiner-Rubinstein closed form for a barrier watched
        /// continuously, a digital split for one checked only at maturity) by central differences
        /// on spot and one-sided bumps on volatility, time and rate. A non-zero lower barrier
        /// makes it a down barrier, otherwise the upper barrier applies.
        /// </summary>
        public static void Barrier(double S, double sigma, double r, double q, double T, double K, double lowerBarrier, double upperBarrier,
            double rebate, OptionSeries series, BarrierKnockInOutEnum knockInOut, BarrierActiveEnum active,
            out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = gamma = theta = vega = rho = 0.0;
            if (!(S > 0.0) || !(K > 0.0) || !(sigma > 0.0) || !(T > 0.0))
                return;
            bool down = lowerBarrier > 0.0;
            double H = down ? lowerBarrier : upperBarrier;
            if (!(H > 0.0))
                return;
            bool call = series != OptionSeries.PUT;
            bool knockIn = knockInOut == BarrierKnockInOutEnum.KnockIn;
            bool atMaturity = active == BarrierActiveEnum.MATURITY;
            Func<double, double, double, double, double> price = (s, v, rd, t) =>
                BarrierPrice(call, down, knockIn, atMaturity, s, K, H, rebate, t, rd, q, v);
            BumpGreeks(price(S, sigma, r, T), price, S, sigma, r, T, out delta, out gamma, out vega, out theta, out rho);
        }

        private static void BumpGreeks(double p, Func<double, double, double, double, double> price, double S, double sigma, double r, double T,
            out double delta, out double gamma, out double vega, out double theta, out double rho)
        {
            double dS = S * 1e-4;
            double up = price(S + dS, sigma, r, T);
            double dn = price(S - dS, sigma, r, T);
            delta = (up - dn) / (2.0 * dS);
            gamma = (up - 2.0 * p + dn) / (dS * dS);
            vega = (price(S, sigma + 1e-4, r, T) - p) / 1e-4;
            double dT = Math.Min(ONE_OVER_365, T * 0.5);
            theta = (price(S, sigma, r, T - dT) - p) / dT;
            rho = (price(S, sigma, r + 1e-4, T) - p) / 1e-4;
        }

        /// <summary>
        /// Barrier option value (Haug's Reiner-Rubinstein terms A to F, cost of carry r - q). A
        /// knock-in pays the rebate at expiry when it never knocks in; a knock-out pays it when
        /// the barrier is hit. A spot already beyond the barrier is knocked: the in-option is
        /// the vanilla, the out-option the rebate.
        /// </summary>
        public static double BarrierPrice(bool call, bool down, bool knockIn, bool atMaturity, double S, double K, double H, double rebate,
            double T, double r, double q, double sigma)
        {
            double vanilla = call ? BS_Call(S, K, T, r, q, sigma) : BS_Put(S, K, T, r, q, sigma);
            bool knocked = down ? S <= H : S >= H;
            if (atMaturity)
            {
                // Only the spot at expiry is compared with the barrier: the out-option pays the
                // vanilla payoff where S_T stays on the live side of H.
                double live = EuropeanBarrierLive(call, down, S, K, H, T, r, q, sigma);
                double sqrtT0 = Math.Sqrt(T);
                double d2h = (Math.Log(S / H) + (r - q - 0.5 * sigma * sigma) * T) / (sigma * sqrtT0);
                double pKnocked = down ? N(-d2h) : N(d2h);
                double outValue = live + rebate * Math.Exp(-r * T) * pKnocked;
                return knockIn ? vanilla - live + rebate * Math.Exp(-r * T) * (1.0 - pKnocked) : outValue;
            }
            if (knocked)
                return knockIn ? vanilla : rebate;

            double eta = down ? 1.0 : -1.0;
            double phi = call ? 1.0 : -1.0;
            double b = r - q;
            double sqrtT = Math.Sqrt(T);
            double vst = sigma * sqrtT;
            double mu = (b - 0.5 * sigma * sigma) / (sigma * sigma);
            double lambda = Math.Sqrt(mu * mu + 2.0 * r / (sigma * sigma));
            double x1 = Math.Log(S / K) / vst + (1.0 + mu) * vst;
            double x2 = Math.Log(S / H) / vst + (1.0 + mu) * vst;
            double y1 = Math.Log(H * H / (S * K)) / vst + (1.0 + mu) * vst;
            double y2 = Math.Log(H / S) / vst + (1.0 + mu) * vst;
            double z = Math.Log(H / S) / vst + lambda * vst;
            double cq = Math.Exp((b - r) * T);
            double dr = Math.Exp(-r * T);
            double hs = H / S;

            double A = phi * S * cq * N(phi * x1) - phi * K * dr * N(phi * x1 - phi * vst);
            double B = phi * S * cq * N(phi * x2) - phi * K * dr * N(phi * x2 - phi * vst);
            double C = phi * S * cq * Math.Pow(hs, 2.0 * (mu + 1.0)) * N(eta * y1) - phi * K * dr * Math.Pow(hs, 2.0 * mu) * N(eta * y1 - eta * vst);
            double D = phi * S * cq * Math.Pow(hs, 2.0 * (mu + 1.0)) * N(eta * y2) - phi * K * dr * Math.Pow(hs, 2.0 * mu) * N(eta * y2 - eta * vst);
            double E = rebate * dr * (N(eta * x2 - eta * vst) - Math.Pow(hs, 2.0 * mu) * N(eta * y2 - eta * vst));
            double F = rebate * (Math.Pow(hs, mu + lambda) * N(eta * z) + Math.Pow(hs, mu - lambda) * N(eta * z - 2.0 * eta * lambda * vst));

            bool strikeAbove = K > H;
            if (call && down)
            {
                if (knockIn)
                    return strikeAbove ? C + E : A - B + D + E;
                return strikeAbove ? A - C + F : B - D + F;
            }
            if (call)
            {
                if (knockIn)
                    return strikeAbove ? A + E : B - C + D + E;
                return strikeAbove ? F : A - B + C - D + F;
            }
            if (down)
            {
                if (knockIn)
                    return strikeAbove ? B - C + D + E : A + E;
                return strikeAbove ? A - B + C - D + F : F;
            }
            if (knockIn)
                return strikeAbove ? A - B + D + E : C + E;
            return strikeAbove ? B - D + F : A - C + F;
        }

        // Value of the vanilla payoff paid only where S_T ends on the live side of H.
        private static double EuropeanBarrierLive(bool call, bool down, double S, double K, double H, double T, double r, double q, double sigma)
        {
            Func<double, double> callK = k => BS_Call(S, k, T, r, q, sigma);
            Func<double, double> putK = k => BS_Put(S, k, T, r, q, sigma);
            Func<double, double> digitalAbove = k =>
            {
                double d2 = (Math.Log(S / k) + (r - q - 0.5 * sigma * sigma) * T) / (sigma * Math.Sqrt(T));
                return Math.Exp(-r * T) * N(d2);
            };
            if (call && down)
                return H <= K ? callK(K) : callK(H) + (H - K) * digitalAbove(H);
            if (call)
                return H <= K ? 0.0 : callK(K) - callK(H) - (H - K) * digitalAbove(H);
            if (down)
                return H >= K ? 0.0 : putK(K) - putK(H) - (K - H) * (Math.Exp(-r * T) - digitalAbove(H));
            return H >= K ? putK(K) : putK(H) + (K - H) * (Math.Exp(-r * T) - digitalAbove(H));
        }
    }

    internal static class DoubleExtensions
    {
        /// <summary>Not zero, NaN or infinite.</summary>
        public static bool IsValuable(this double value) => !double.IsNaN(value) && !double.IsInfinity(value) && Math.Abs(value) >= double.Epsilon;

        public static bool IsZero(this double value) => Math.Abs(value) < double.Epsilon;
    }

    internal static class DateTimeExtensions
    {
        /// <summary>The date the given number of days later, moved on past a Saturday or Sunday.</summary>
        public static DateTime GetBusinessDay(this DateTime date, double days)
        {
            DateTime result = date.AddDays(days);
            while (result.DayOfWeek == DayOfWeek.Saturday || result.DayOfWeek == DayOfWeek.Sunday)
                result = result.AddDays(1.0);
            return result;
        }
    }

    internal static class Utility
    {
        internal static double Exp(double x) => Math.Exp(x);
    }

    internal static class OptionsSupport
    {
        /// <summary>a greater than or equal to b, allowing for rounding.</summary>
        internal static bool fp_ge(double a, double b) => a > b || Math.Abs(a - b) <= 1e-12 * Math.Max(1.0, Math.Abs(b));
    }
}
