using System;

namespace elbeRen
{
    /// <summary>
    /// The pricing library the calculators call: Black-Scholes (with the generalized cost-of-carry
    /// form for the third-order greeks), Black for futures, Cox-Ross-Rubinstein trees, the
    /// Barone-Adesi/Whaley approximation and explicit finite differences. Rates, yields and
    /// volatility are fractions and time is in years. The "partials" return greeks per unit
    /// (per 1.0 of volatility and rate, per year); the third-order routines return them per 1%
    /// of volatility and rate and per day.
    /// </summary>
    public abstract partial class OptionCalc
    {
        private const double ONE_OVER_SQRT_2PI = 0.3989422804014327;

        /// <summary>Standard normal density.</summary>
        public static double Normal(double z)
        {
            return ONE_OVER_SQRT_2PI * Math.Exp(-0.5 * z * z);
        }

        /// <summary>Cumulative standard normal distribution (Hart's double-precision algorithm).</summary>
        public static double N(double z)
        {
            double zabs = Math.Abs(z);
            double p;
            if (zabs > 37.0)
                p = 0.0;
            else
            {
                double e = Math.Exp(-zabs * zabs / 2.0);
                if (zabs < 7.07106781186547)
                {
                    double num = ((((((3.52624965998911E-02 * zabs + 0.700383064443688) * zabs + 6.37396220353165) * zabs + 33.912866078383) * zabs + 112.079291497871) * zabs + 221.213596169931) * zabs + 220.206867912376);
                    double den = (((((((8.83883476483184E-02 * zabs + 1.75566716318264) * zabs + 16.064177579207) * zabs + 86.7807322029461) * zabs + 296.564248779674) * zabs + 637.333633378831) * zabs + 793.826512519948) * zabs + 440.413735824752);
                    p = e * num / den;
                }
                else
                {
                    double f = zabs + 1.0 / (zabs + 2.0 / (zabs + 3.0 / (zabs + 4.0 / (zabs + 0.65))));
                    p = e / f / 2.506628274631;
                }
            }
            return z > 0.0 ? 1.0 - p : p;
        }

        public static double Option_price_call_black_scholes(double S, double K, double r, double sigma, double time)
        {
            double time_sqrt = Math.Sqrt(time);
            double d1 = (Math.Log(S / K) + r * time) / (sigma * time_sqrt) + 0.5 * sigma * time_sqrt;
            double d2 = d1 - sigma * time_sqrt;
            return S * N(d1) - K * Math.Exp(-r * time) * N(d2);
        }

        public static double Option_price_put_black_scholes(double S, double K, double r, double sigma, double time)
        {
            double time_sqrt = Math.Sqrt(time);
            double d1 = (Math.Log(S / K) + r * time) / (sigma * time_sqrt) + 0.5 * sigma * time_sqrt;
            double d2 = d1 - sigma * time_sqrt;
            return K * Math.Exp(-r * time) * N(-d2) - S * N(-d1);
        }

        public static void Option_price_partials_call_black_scholes(double S, double K, double r, double sigma, double time,
            out double Delta, out double Gamma, out double Theta, out double Vega, out double Rho)
        {
            double time_sqrt = Math.Sqrt(time);
            double d1 = (Math.Log(S / K) + r * time) / (sigma * time_sqrt) + 0.5 * sigma * time_sqrt;
            double d2 = d1 - sigma * time_sqrt;
            Delta = N(d1);
            Gamma = Normal(d1) / (S * sigma * time_sqrt);
            Theta = -(S * sigma * Normal(d1)) / (2.0 * time_sqrt) - r * K * Math.Exp(-r * time) * N(d2);
            Vega = S * time_sqrt * Normal(d1);
            Rho = K * time * Math.Exp(-r * time) * N(d2);
        }

        public static void Option_price_partials_put_black_scholes(double S, double K, double r, double sigma, double time,
            out double Delta, out double Gamma, out double Theta, out double Vega, out double Rho)
        {
            double time_sqrt = Math.Sqrt(time);
            double d1 = (Math.Log(S / K) + r * time) / (sigma * time_sqrt) + 0.5 * sigma * time_sqrt;
            double d2 = d1 - sigma * time_sqrt;
            Delta = N(d1) - 1.0;
            Gamma = Normal(d1) / (S * sigma * time_sqrt);
            Theta = -(S * sigma * Normal(d1)) / (2.0 * time_sqrt) + r * K * Math.Exp(-r * time) * N(-d2);
            Vega = S * time_sqrt * Normal(d1);
            Rho = -K * time * Math.Exp(-r * time) * N(-d2);
        }

        /// <summary>
        /// Generalized Black-Scholes call with continuous yield q (cost of carry r - q): price and
        /// greeks up to third order, per 1% volatility and rate and per day.
        /// </summary>
        public static void BS_CallThirdOrder(double S, double K, double T, double r, double q, double sigma,
            out double price, out double delta, out double gamma, out double vega, out double theta, out double rho,
            out double vanna, out double charm, out double speed, out double zomma, out double color,
            out double veta, out double vomma, out double ultima)
        {
            BS_ThirdOrder(true, S, K, T, r, q, sigma, out price, out delta, out gamma, out vega, out theta, out rho,
                out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);
        }

        /// <summary>The put counterpart of BS_CallThirdOrder.</summary>
        public static void BS_PutThirdOrder(double S, double K, double T, double r, double q, double sigma,
            out double price, out double delta, out double gamma, out double vega, out double theta, out double rho,
            out double vanna, out double charm, out double speed, out double zomma, out double color,
            out double veta, out double vomma, out double ultima)
        {
            BS_ThirdOrder(false, S, K, T, r, q, sigma, out price, out delta, out gamma, out vega, out theta, out rho,
                out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);
        }

        private static void BS_ThirdOrder(bool call, double S, double K, double T, double r, double q, double sigma,
            out double price, out double delta, out double gamma, out double vega, out double theta, out double rho,
            out double vanna, out double charm, out double speed, out double zomma, out double color,
            out double veta, out double vomma, out double ultima)
        {
            double b = r - q;
            double sqrtT = Math.Sqrt(T);
            double vst = sigma * sqrtT;
            double d1 = (Math.Log(S / K) + (b + 0.5 * sigma * sigma) * T) / vst;
            double d2 = d1 - vst;
            double carry = Math.Exp((b - r) * T);
            double disc = Math.Exp(-r * T);
            double nd1 = Normal(d1);

            gamma = carry * nd1 / (S * vst);
            double vegaRaw = S * carry * nd1 * sqrtT;
            double vannaRaw = -carry * nd1 * d2 / sigma;
            double charmCommon = nd1 * (b / vst - d2 / (2.0 * T));
            speed = -gamma / S * (1.0 + d1 / vst);
            double zommaRaw = gamma * (d1 * d2 - 1.0) / sigma;
            double colorRaw = gamma * (r - b + b * d1 / vst + (1.0 - d1 * d2) / (2.0 * T));
            double vetaRaw = vegaRaw * (r - b + b * d1 / vst - (1.0 + d1 * d2) / (2.0 * T));
            double vommaRaw = vegaRaw * d1 * d2 / sigma;
            double ultimaRaw = vommaRaw / sigma * (d1 * d2 - d1 / d2 - d2 / d1 - 1.0);
            double thetaRaw;
            double rhoRaw;
            double charmRaw;
            if (call)
            {
                price = S * carry * N(d1) - K * disc * N(d2);
                delta = carry * N(d1);
                thetaRaw = -S * carry * nd1 * sigma / (2.0 * sqrtT) - (b - r) * S * carry * N(d1) - r * K * disc * N(d2);
                rhoRaw = T * K * disc * N(d2);
                charmRaw = -carry * (charmCommon + (b - r) * N(d1));
            }
            else
            {
                price = K * disc * N(-d2) - S * carry * N(-d1);
                delta = carry * (N(d1) - 1.0);
                thetaRaw = -S * carry * nd1 * sigma / (2.0 * sqrtT) + (b - r) * S * carry * N(-d1) + r * K * disc * N(-d2);
                rhoRaw = -T * K * disc * N(-d2);
                charmRaw = -carry * (charmCommon - (b - r) * N(-d1));
            }

            vega = vegaRaw * 0.01;
            theta = thetaRaw * ONE_OVER_365;
            rho = rhoRaw * 0.01;
            vanna = vannaRaw * 0.01;
            charm = charmRaw * ONE_OVER_365;
            zomma = zommaRaw * 0.01;
            color = colorRaw * ONE_OVER_365;
            veta = vetaRaw * 0.01 * ONE_OVER_365;
            vomma = vommaRaw * 0.0001;
            ultima = ultimaRaw * 0.000001;
        }

        /// <summary>Black's formula for a European call on a futures price F.</summary>
        public static double Futures_option_price_call_european_black(double F, double K, double r, double sigma, double time)
        {
            double sqrt_time = Math.Sqrt(time);
            double d1 = (Math.Log(F / K) + 0.5 * sigma * sigma * time) / (sigma * sqrt_time);
            double d2 = d1 - sigma * sqrt_time;
            return Math.Exp(-r * time) * (F * N(d1) - K * N(d2));
        }

        public static double Futures_option_price_put_european_black(double F, double K, double r, double sigma, double time)
        {
            double sqrt_time = Math.Sqrt(time);
            double d1 = (Math.Log(F / K) + 0.5 * sigma * sigma * time) / (sigma * sqrt_time);
            double d2 = d1 - sigma * sqrt_time;
            return Math.Exp(-r * time) * (K * N(-d2) - F * N(-d1));
        }

        // Cox-Ross-Rubinstein tree; "futures" trees have no drift (p_up = (1 - d) / (u - d)).
        private static double BinomialTree(bool call, bool american, bool futures, double S, double K, double r, double sigma, double t, int steps)
        {
            if (steps < 1)
                steps = 1;
            double dt = t / steps;
            double R = Math.Exp(r * dt);
            double Rinv = 1.0 / R;
            double u = Math.Exp(sigma * Math.Sqrt(dt));
            double d = 1.0 / u;
            double uu = u * u;
            double p_up = futures ? (1.0 - d) / (u - d) : (R - d) / (u - d);
            double p_down = 1.0 - p_up;
            double[] prices = new double[steps + 1];
            double[] values = new double[steps + 1];
            prices[0] = S * Math.Pow(d, steps);
            for (int i = 1; i <= steps; ++i)
                prices[i] = uu * prices[i - 1];
            for (int i = 0; i <= steps; ++i)
                values[i] = Math.Max(0.0, call ? prices[i] - K : K - prices[i]);
            for (int step = steps - 1; step >= 0; --step)
            {
                for (int i = 0; i <= step; ++i)
                {
                    values[i] = (p_up * values[i + 1] + p_down * values[i]) * Rinv;
                    prices[i] = d * prices[i + 1];
                    if (american)
                        values[i] = Math.Max(values[i], call ? prices[i] - K : K - prices[i]);
                }
            }
            return values[0];
        }

        public static double Option_price_call_european_binomial(double S, double K, double r, double sigma, double t, int steps)
        {
            return BinomialTree(true, false, false, S, K, r, sigma, t, steps);
        }

        public static double Option_price_put_european_binomial(double S, double K, double r, double sigma, double t, int steps)
        {
            return BinomialTree(false, false, false, S, K, r, sigma, t, steps);
        }

        public static double Option_price_call_american_binomial(double S, double K, double r, double sigma, double t, int steps)
        {
            return BinomialTree(true, true, false, S, K, r, sigma, t, steps);
        }

        public static double Option_price_put_american_binomial(double S, double K, double r, double sigma, double t, int steps)
        {
            return BinomialTree(false, true, false, S, K, r, sigma, t, steps);
        }

        public static double Futures_option_price_call_american_binomial(double F, double K, double r, double sigma, double time, int no_steps)
        {
            return BinomialTree(true, true, true, F, K, r, sigma, time, no_steps);
        }

        public static double Futures_option_price_put_american_binomial(double F, double K, double r, double sigma, double time, int no_steps)
        {
            return BinomialTree(false, true, true, F, K, r, sigma, time, no_steps);
        }

        /// <summary>
        /// American option with known cash dividends: the tree runs on the spot less the present
        /// value of the dividends paid before expiry (escrowed-dividend model).
        /// </summary>
        public static double Option_price_call_american_discrete_dividends_binomial(double S, double K, double r, double sigma, double t, int steps, double[] dividend_times, double[] dividend_amounts)
        {
            return BinomialTree(true, true, false, EscrowedSpot(S, r, t, dividend_times, dividend_amounts), K, r, sigma, t, steps);
        }

        public static double Option_price_put_american_discrete_dividends_binomial(double S, double K, double r, double sigma, double t, int steps, double[] dividend_times, double[] dividend_amounts)
        {
            return BinomialTree(false, true, false, EscrowedSpot(S, r, t, dividend_times, dividend_amounts), K, r, sigma, t, steps);
        }

        private static double EscrowedSpot(double S, double r, double t, double[] dividend_times, double[] dividend_amounts)
        {
            double spot = S;
            if (dividend_times == null || dividend_amounts == null)
                return spot;
            for (int i = 0; i < dividend_times.Length && i < dividend_amounts.Length; i++)
            {
                if (dividend_times[i] > 0.0 && dividend_times[i] <= t)
                    spot -= dividend_amounts[i] * Math.Exp(-r * dividend_times[i]);
            }
            return spot;
        }

        /// <summary>
        /// Greeks of the American call from the first nodes of the tree (delta, gamma, theta) and
        /// by repricing with volatility +0.02 (vega) and rate +0.05 (rho); per unit.
        /// </summary>
        public static void Option_price_partials_american_call_binomial(double S, double X, double r, double v, double T, int steps,
            out double delta_out, out double gamma_out, out double theta_out, out double vega_out, out double rho_out)
        {
            BinomialPartials(true, S, X, r, v, T, steps, out delta_out, out gamma_out, out theta_out, out vega_out, out rho_out);
        }

        public static void Option_price_partials_american_put_binomial(double S, double X, double r, double v, double T, int steps,
            out double delta_out, out double gamma_out, out double theta_out, out double vega_out, out double rho_out)
        {
            BinomialPartials(false, S, X, r, v, T, steps, out delta_out, out gamma_out, out theta_out, out vega_out, out rho_out);
        }

        private static void BinomialPartials(bool call, double S, double K, double r, double sigma, double time, int no_steps,
            out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            if (no_steps < 3)
                no_steps = 3;
            double delta_t = time / no_steps;
            double R = Math.Exp(r * delta_t);
            double Rinv = 1.0 / R;
            double u = Math.Exp(sigma * Math.Sqrt(delta_t));
            double d = 1.0 / u;
            double uu = u * u;
            double pUp = (R - d) / (u - d);
            double pDown = 1.0 - pUp;
            double[] prices = new double[no_steps + 1];
            double[] values = new double[no_steps + 1];
            prices[0] = S * Math.Pow(d, no_steps);
            for (int i = 1; i <= no_steps; ++i)
                prices[i] = uu * prices[i - 1];
            for (int i = 0; i <= no_steps; ++i)
                values[i] = Math.Max(0.0, call ? prices[i] - K : K - prices[i]);
            for (int step = no_steps - 1; step >= 2; --step)
            {
                for (int i = 0; i <= step; ++i)
                {
                    prices[i] = d * prices[i + 1];
                    values[i] = (pDown * values[i] + pUp * values[i + 1]) * Rinv;
                    values[i] = Math.Max(values[i], call ? prices[i] - K : K - prices[i]);
                }
            }
            double f22 = values[2];
            double f21 = values[1];
            double f20 = values[0];
            for (int i = 0; i <= 1; i++)
            {
                prices[i] = d * prices[i + 1];
                values[i] = (pDown * values[i] + pUp * values[i + 1]) * Rinv;
                values[i] = Math.Max(values[i], call ? prices[i] - K : K - prices[i]);
            }
            double f11 = values[1];
            double f10 = values[0];
            prices[0] = d * prices[1];
            values[0] = (pDown * values[0] + pUp * values[1]) * Rinv;
            values[0] = Math.Max(values[0], call ? S - K : K - S);
            double f00 = values[0];
            delta = (f11 - f10) / (S * u - S * d);
            double h = 0.5 * S * (uu - d * d);
            gamma = ((f22 - f21) / (S * (uu - 1.0)) - (f21 - f20) / (S * (1.0 - d * d))) / h;
            theta = (f21 - f00) / (2.0 * delta_t);
            double diff = 0.02;
            vega = (BinomialTree(call, true, false, S, K, r, sigma + diff, time, no_steps) - f00) / diff;
            diff = 0.05;
            rho = (BinomialTree(call, true, false, S, K, r + diff, sigma, time, no_steps) - f00) / diff;
        }

        /// <summary>
        /// Barone-Adesi/Whaley quadratic approximation of an American call; q is the continuous
        /// dividend yield (cost of carry r - q).
        /// </summary>
        public static double Option_price_american_call_approximated_baw(double S, double X, double r, double q, double sigma, double time)
        {
            double b = r - q;
            // Without a yield above the rate early exercise never pays: the call is European.
            if (b >= r)
                return European_payout(true, S, X, r, b, sigma, time);
            const double ACCURACY = 1.0e-6;
            double sigma_sqr = sigma * sigma;
            double time_sqrt = Math.Sqrt(time);
            double nn = 2.0 * b / sigma_sqr;
            double m = 2.0 * r / sigma_sqr;
            double K = 1.0 - Math.Exp(-r * time);
            double q2 = (-(nn - 1.0) + Math.Sqrt((nn - 1.0) * (nn - 1.0) + (4.0 * m / K))) * 0.5;
            double q2_inf = 0.5 * (-(nn - 1.0) + Math.Sqrt((nn - 1.0) * (nn - 1.0) + 4.0 * m));
            double S_star_inf = X / (1.0 - 1.0 / q2_inf);
            double h2 = -(b * time + 2.0 * sigma * time_sqrt) * (X / (S_star_inf - X));
            double S_seed = X + (S_star_inf - X) * (1.0 - Math.Exp(h2));
            int no_iterations = 0;
            double Si = S_seed;
            double g = 1.0;
            double gprime = 1.0;
            while (Math.Abs(g) > ACCURACY && Math.Abs(gprime) > ACCURACY && no_iterations++ < 500 && Si > 0.0)
            {
                double c = European_payout(true, Si, X, r, b, sigma, time);
                double d1 = (Math.Log(Si / X) + (b + 0.5 * sigma_sqr) * time) / (sigma * time_sqrt);
                g = (1.0 - 1.0 / q2) * Si - X - c + (1.0 / q2) * Si * Math.Exp((b - r) * time) * N(d1);
                gprime = (1.0 - 1.0 / q2) * (1.0 - Math.Exp((b - r) * time) * N(d1)) + (1.0 / q2) * Math.Exp((b - r) * time) * Normal(d1) * (1.0 / (sigma * time_sqrt));
                Si = Si - (g / gprime);
            }
            double S_star = Math.Abs(g) > ACCURACY ? S_seed : Si;
            double cS = European_payout(true, S, X, r, b, sigma, time);
            double C;
            if (S >= S_star)
                C = S - X;
            else
            {
                double d1 = (Math.Log(S_star / X) + (b + 0.5 * sigma_sqr) * time) / (sigma * time_sqrt);
                double A2 = (1.0 - Math.Exp((b - r) * time) * N(d1)) * (S_star / q2);
                C = cS + A2 * Math.Pow(S / S_star, q2);
            }
            return Math.Max(C, cS);
        }

        /// <summary>Barone-Adesi/Whaley approximation of an American put; q is the continuous dividend yield.</summary>
        public static double Option_price_american_put_approximated_baw(double S, double X, double r, double q, double sigma, double time)
        {
            double b = r - q;
            const double ACCURACY = 1.0e-6;
            double sigma_sqr = sigma * sigma;
            double time_sqrt = Math.Sqrt(time);
            double K = 1.0 - Math.Exp(-r * time);
            double nn = 2.0 * b / sigma_sqr;
            double m = 2.0 * r / sigma_sqr;
            double q1 = (-(nn - 1.0) - Math.Sqrt((nn - 1.0) * (nn - 1.0) + (4.0 * m / K))) * 0.5;
            double q1_inf = 0.5 * (-(nn - 1.0) - Math.Sqrt((nn - 1.0) * (nn - 1.0) + 4.0 * m));
            double S_star_star_inf = X / (1.0 - 1.0 / q1_inf);
            double h1 = (b * time - 2.0 * sigma * time_sqrt) * (X / (X - S_star_star_inf));
            double S_seed = S_star_star_inf + (X - S_star_star_inf) * Math.Exp(h1);
            double Si = S_seed;
            int no_iterations = 0;
            double g = 1.0;
            double gprime = 1.0;
            while (Math.Abs(g) > ACCURACY && Math.Abs(gprime) > ACCURACY && no_iterations++ < 500 && Si > 0.0)
            {
                double p = European_payout(false, Si, X, r, b, sigma, time);
                double d1 = (Math.Log(Si / X) + (b + 0.5 * sigma_sqr) * time) / (sigma * time_sqrt);
                g = X - Si - p + (1.0 - Math.Exp((b - r) * time) * N(-d1)) * Si / q1;
                gprime = (1.0 / q1 - 1.0) * (1.0 - Math.Exp((b - r) * time) * N(-d1)) + (1.0 / q1) * Math.Exp((b - r) * time) * (1.0 / (sigma * time_sqrt)) * Normal(-d1);
                Si = Si - (g / gprime);
            }
            double S_star_star = Math.Abs(g) > ACCURACY ? S_seed : Si;
            double pS = European_payout(false, S, X, r, b, sigma, time);
            double P;
            if (S <= S_star_star)
                P = X - S;
            else
            {
                double d1 = (Math.Log(S_star_star / X) + (b + 0.5 * sigma_sqr) * time) / (sigma * time_sqrt);
                double A1 = -(S_star_star / q1) * (1.0 - Math.Exp((b - r) * time) * N(-d1));
                P = pS + A1 * Math.Pow(S / S_star_star, q1);
            }
            return Math.Max(P, pS);
        }

        // European option with cost of carry b (continuous payout r - b).
        private static double European_payout(bool call, double S, double X, double r, double b, double sigma, double time)
        {
            double q = r - b;
            double time_sqrt = Math.Sqrt(time);
            double d1 = (Math.Log(S / X) + (r - q + 0.5 * sigma * sigma) * time) / (sigma * time_sqrt);
            double d2 = d1 - sigma * time_sqrt;
            if (call)
                return S * Math.Exp(-q * time) * N(d1) - X * Math.Exp(-r * time) * N(d2);
            return X * Math.Exp(-r * time) * N(-d2) - S * Math.Exp(-q * time) * N(-d1);
        }

        // Explicit finite differences on a spot grid 0..2S (no_S_steps made even) with no_t_steps
        // time steps; the spot sits on the middle node.
        private static double FiniteDiffExplicit(bool call, bool american, double S, double K, double r, double sigma, double time, int no_S_steps, int no_t_steps)
        {
            double sigma_sqr = sigma * sigma;
            int M = Math.Max(no_S_steps + (no_S_steps % 2), 2);
            int N_t = Math.Max(no_t_steps, 1);
            double delta_S = 2.0 * S / M;
            double delta_t = time / N_t;
            double[] S_values = new double[M + 1];
            double[] a = new double[M];
            double[] b = new double[M];
            double[] c = new double[M];
            double r1 = 1.0 / (1.0 + r * delta_t);
            for (int m = 0; m <= M; m++)
                S_values[m] = m * delta_S;
            for (int j = 1; j < M; j++)
            {
                a[j] = r1 * (-0.5 * r * j * delta_t + 0.5 * sigma_sqr * j * j * delta_t);
                b[j] = r1 * (1.0 - sigma_sqr * j * j * delta_t);
                c[j] = r1 * (0.5 * r * j * delta_t + 0.5 * sigma_sqr * j * j * delta_t);
            }
            double[] f_next = new double[M + 1];
            double[] f = new double[M + 1];
            for (int m = 0; m <= M; m++)
                f_next[m] = Math.Max(0.0, call ? S_values[m] - K : K - S_values[m]);
            for (int t = N_t - 1; t >= 0; --t)
            {
                double discK = american ? K : K * Math.Exp(-r * (N_t - t) * delta_t);
                f[0] = call ? 0.0 : discK;
                for (int m = 1; m < M; ++m)
                {
                    f[m] = a[m] * f_next[m - 1] + b[m] * f_next[m] + c[m] * f_next[m + 1];
                    if (american)
                        f[m] = Math.Max(f[m], call ? S_values[m] - K : K - S_values[m]);
                }
                f[M] = call ? S_values[M] - discK : 0.0;
                double[] tmp = f_next;
                f_next = f;
                f = tmp;
            }
            return f_next[M / 2];
        }

        public static double Option_price_call_american_finite_diff_explicit(double S, double K, double r, double sigma, double time, int no_S_steps, int no_t_steps)
        {
            return FiniteDiffExplicit(true, true, S, K, r, sigma, time, no_S_steps, no_t_steps);
        }

        public static double Option_price_put_american_finite_diff_explicit(double S, double K, double r, double sigma, double time, int no_S_steps, int no_t_steps)
        {
            return FiniteDiffExplicit(false, true, S, K, r, sigma, time, no_S_steps, no_t_steps);
        }

        public static double Option_price_call_european_finite_diff_explicit(double S, double K, double r, double sigma, double time, int no_S_steps, int no_t_steps)
        {
            return FiniteDiffExplicit(true, false, S, K, r, sigma, time, no_S_steps, no_t_steps);
        }

        public static double Option_price_put_european_finite_diff_explicit(double S, double K, double r, double sigma, double time, int no_S_steps, int no_t_steps)
        {
            return FiniteDiffExplicit(false, false, S, K, r, sigma, time, no_S_steps, no_t_steps);
        }
    
        /// <summary>
        /// European option on a stock paying known cash dividends: Black-Scholes on the spot less
        /// the present value of the dividends paid up to expiry.
        /// </summary>
        public static double Option_price_european_call_dividends(double S, double K, double r, double sigma, double time_to_maturity, double[] dividend_times, double[] dividend_amounts)
        {
            return Option_price_call_black_scholes(EscrowedSpot(S, r, time_to_maturity, dividend_times, dividend_amounts), K, r, sigma, time_to_maturity);
        }

        public static double Option_price_european_put_dividends(double S, double K, double r, double sigma, double time_to_maturity, double[] dividend_times, double[] dividend_amounts)
        {
            return Option_price_put_black_scholes(EscrowedSpot(S, r, time_to_maturity, dividend_times, dividend_amounts), K, r, sigma, time_to_maturity);
        }

        /// <summary>The spot less the present value of the dividends paid from analysisDate to expiryDate.</summary>
        public static double AdjustUnderlyingForDividends(renlaVel.Dividends dividends, double underlyingPrice, DateTime analysisDate, DateTime expiryDate, double riskFreeRate)
        {
            return dividends.AdjustPrice(underlyingPrice, analysisDate, expiryDate, riskFreeRate);
        }
    }
}
