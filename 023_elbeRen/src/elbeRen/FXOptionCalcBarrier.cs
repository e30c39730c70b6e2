/*
 * Prices FX barrier options from a template instance: payoff and risk curves come from cloning the
 * current object through its own copy constructor, moving the clone's underlying price across a
 * grid of points and reading its Price and Greeks at each one. GetPayoff and GetPayoffData both
 * get their clones from GetUnderlyingOption, which hands back a clone only when that clone's
 * vanna-volga ratio passes IsValidPrice. Static helpers give a closed-form binary barrier price,
 * built from a sign table and a polynomial approximation of the normal distribution.
 * CalculateGreeks derives barrier Greeks from vanilla Black-Scholes values taken at a mirrored
 * spot.
 */
using System;
using calneVo;
using DataFeed;

namespace elbeRen
{
    public abstract partial class FXOptionCalcBarrier : OptionCalc
    {
        /// <summary>
        /// Vanna-volga ratio of this instance; GetUnderlyingOption checks it on each clone, and
        /// GetPayoff multiplies clone prices by it.
        /// </summary>
        protected double m_vvRatio;

        /// <summary>
        /// Falls back to 1.0 whenever the stored ratio fails IsValuable, so callers always get a
        /// usable multiplier.
        /// </summary>
        public double VannaVolgaRatio => m_vvRatio.IsValuable() ? m_vvRatio : 1.0;

        public Boolean UseVannaVolga
        {
            get => m_useVannaVolga;
            set => m_useVannaVolga = value;
        }

        protected Boolean m_useVannaVolga = true;

        #region specific Greeks calculations

        protected Boolean m_useSimulatedGreeks = true;
        #endregion
        
        protected FXOptionCalcBarrier()
        {

        }


        /// <summary>
        /// Runs the base copy first, then copies the vanna-volga inputs, the ratio and both flags;
        /// a null rhs leaves the field defaults, with both flags true. GetUnderlyingOption reaches
        /// this constructor by reflection, so each concrete subclass needs a matching one-argument
        /// constructor.
        /// </summary>
        protected FXOptionCalcBarrier(FXOptionCalcBarrier rhs): base(rhs)
        {
            if (rhs != null)
            {
                m_vannaVolgaAtmVolatility = rhs.m_vannaVolgaAtmVolatility;
                m_vannaVolgaRR25Volatility = rhs.m_vannaVolgaRR25Volatility;
                m_vannaVolgaBF25Volatility = rhs.m_vannaVolgaBF25Volatility;
                m_vannaVolgaPut25Volatility = rhs.m_vannaVolgaPut25Volatility;
                m_vannaVolgaCall25Volatility = rhs.m_vannaVolgaCall25Volatility;
                m_vvRatio = rhs.m_vvRatio;
                m_useVannaVolga = rhs.m_useVannaVolga;
                m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
            }

        }

        /// <summary>
        /// Returns numSteps prices from xMin upward, or null on bad input or on any exception. The
        /// step is (xMax - xMin) / numSteps, so xMax itself is never sampled: xMin 1.0, xMax 1.2
        /// and 4 steps give 1.00, 1.05, 1.10, 1.15.
        /// </summary>
        public override double[] GetPayoff(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            try
            {
                if (numSteps < 1)
                    return null;
                if (Math.Abs(xMax - xMin) < double.Epsilon)
                    return null;
                // Reversed bounds are swapped rather than rejected, so the grid always runs
                // upward.
                if (xMin > xMax)
                {
                    double tmp = xMin;
                    xMin = xMax;
                    xMax = tmp;
                }
                var retVal = new double[numSteps];
                double currentX = xMin;
                double stepX = (xMax - xMin)/numSteps;

                // On the expiry date the terminal payoff is evaluated directly, and no clone is
                // built.
                if (analysisDate == ExpiryDate)
                {
                    for (int i = 0; i < numSteps; ++i, currentX += stepX)
                    {
                        retVal[i] = GetPayoffAtExpiry(currentX);
                    }
                    return retVal;
                }

                // Only this working clone is changed by the loop, so the caller's own
                // UnderlyingPrice and AnalysisDate are left as they were.
                var o = GetUnderlyingOption(xMin, xMax);
                if (o == null)
                    return null;

                using (o)
                {
                    // Calculation is switched off while the analysis date is set and switched back
                    // on after each new underlying price, before Price is read.
                    o.CalcEnabled = false;
                    o.AnalysisDate = analysisDate;
                    for (int i = 0; i < numSteps; ++i, currentX += stepX)
                    {
                        o.UnderlyingPrice = currentX;
                        o.CalcEnabled = true;
                        // Each clone price is scaled by that clone's own vanna-volga ratio.
                        retVal[i] = o.m_vvRatio*o.Price;
                    }
                }
                return retVal;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Fills the at-now price and Greek curves, an expiry curve and a simulation curve on one
        /// grid. It returns null if either clone cannot be built, even though the curves that could
        /// be computed are still filled.
        /// </summary>
        public override PayoffData GetPayoffData(double xMin, double xMax, int numSteps, 
                                                 DateTime expiryDate, DateTime atnowDate, DateTime montecarloDate)
        {
            try
            {
                if (numSteps < 1)
                    return null;
                if (Math.Abs(xMax - xMin) < double.Epsilon)
                    return null;
                if (xMin > xMax)
                {
                    double tmp = xMin;
                    xMin = xMax;
                    xMax = tmp;
                }
                var retVal = new PayoffData()
                    {
                        XMin = xMin,
                        XMax = xMax,
                        NumPoints = numSteps,
                        AtNowAnalysisDate = atnowDate,
                        AtExpiryAnalysisDate = expiryDate,
                        AtMontecarloAnalysisDate = montecarloDate
                    };
                double step = retVal.Step;

                var calculationFailed = false;
                // Declared outside the try so that the finally block can dispose it whichever way
                // the block exits.
                FXOptionCalcBarrier expiryOp = null;

                try
                {
                    // This clone supplies the at-now curves and is disposed by its using block.
                    FXOptionCalcBarrier to = GetUnderlyingOption(xMin, xMax);

                    // A second clone is needed only when the requested expiry date is not the
                    // option's own expiry; otherwise GetPayoffAtExpiry gives the terminal values.
                    if (expiryDate != ExpiryDate)
                    {
                        expiryOp = GetUnderlyingOption(xMin, xMax);
                        if (expiryOp != null)
                        {
                            expiryOp.CalcEnabled = false;
                            expiryOp.AnalysisDate = expiryDate;
                        }
                        else
                        {
                            // A missing expiry clone marks the whole result as failed, but the
                            // at-now loop still runs.
                            calculationFailed = true;
                        }
                    }

                    if (to != null)
                    {
                        using (to)
                        {
                            to.CalcEnabled = false;
                            to.AnalysisDate = atnowDate;

                            double x = xMin;
                            for (int i = 0; i < numSteps; ++i, x += step)
                            {
                                to.UnderlyingPrice = x;
                                to.CalcEnabled = true;
                                retVal.AtNow[i] = to.Price;
                                retVal.DeltaCurve[i] = to.Delta;
                                retVal.GammaCurve[i] = to.Gamma;
                                retVal.ThetaCurve[i] = to.Theta;
                                retVal.VegaCurve[i] = to.Vega;
                                retVal.RhoCurve[i] = to.Rho;

                                // now calculate the barrier option price at expiry
                                if (expiryDate == ExpiryDate)
                                {
                                    // Because of the check above, one of these two branches always
                                    // fills AtExpiry when the calculation has not failed.
                                    retVal.AtExpiry[i] = GetPayoffAtExpiry(x);
                                }
                                else if (expiryOp != null)
                                {
                                    expiryOp.UnderlyingPrice = x;
                                    expiryOp.CalcEnabled = true;
                                    retVal.AtExpiry[i] = expiryOp.Price;
                                }
                            }
                        }
                    }
                    else
                    {
                        calculationFailed = true;
                    }
                }
                finally
                {
                    if (expiryOp != null)
                        expiryOp.Dispose();
                }

                // This branch must come after the loops, since it copies AtExpiry values that
                // those loops have already written.
                if (montecarloDate == expiryDate)
                {
                    // for performance sake if the montecarlo date is equal to expiry date we just copy over the data to avoid
                    // doing the numerics twice
                    Array.Copy(retVal.AtExpiry, retVal.AtMontecarlo, retVal.NumPoints);
                }
                else if (montecarloDate == atnowDate || montecarloDate == DateTime.MinValue || montecarloDate == DateTime.MaxValue || montecarloDate.Year < 1970)
                {
                    // A simulation date equal to the at-now date, or a sentinel such as MinValue,
                    // MaxValue or any year before 1970, reuses the at-now curve.
                    Array.Copy(retVal.AtNow, retVal.AtMontecarlo, retVal.NumPoints);
                }
                else
                {
                    OptionCalc montecarloOp = null;
                    try
                    {
                        // The simulation curve uses a plain copy without the vanna-volga ratio
                        // check. Like the other curves here it is not scaled by the ratio.
                        montecarloOp = CreateCopy();
                        // CreateCopy is used here instead of GetUnderlyingOption, so no ratio
                        // validity check applies to this copy.
                        montecarloOp.CalcEnabled = false;
                        montecarloOp.AnalysisDate = montecarloDate;
                        double x = xMin;
                        for (int i = 0; i < numSteps; ++i, x += step)
                        {
                            montecarloOp.UnderlyingPrice = x;
                            montecarloOp.CalcEnabled = true;
                            retVal.AtMontecarlo[i] = montecarloOp.Price;
                        }
                    }
                    finally
                    {
                        if (montecarloOp != null)
                            montecarloOp.Dispose();
                    }
                }

                // The simulation curve is computed even when the calculation has already failed;
                // the flag only decides what is returned.
                return calculationFailed ? null : retVal;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Clones this instance through the concrete type's copy constructor. If the clone has no
        /// usable ratio, vanna-volga is forced on, a missing spot is set to the middle of the range
        /// (1.0 and 1.2 give 1.1), and calculation is enabled. The clone is returned only if its
        /// ratio then passes IsValidPrice; otherwise it is disposed and null is returned, so the
        /// caller owns any clone it receives.
        /// </summary>
        FXOptionCalcBarrier GetUnderlyingOption(double xMin, double xMax)
        {
            var op = (FXOptionCalcBarrier)Activator.CreateInstance(GetType(), new object[] { this });
            if (op == null)
                return null;

            if (!op.m_vvRatio.IsValuable())
            {
                op.m_useVannaVolga = true;
                if (!op.UnderlyingPrice.IsValuable())
                {
                    op.UnderlyingPrice = (xMin + xMax)*0.5;
                }
                op.CalcEnabled = true;
            }

            if (calneVo.Extensions.IsValidPrice(op.m_vvRatio))
            {
                return op;
            }

            op.Dispose();
            return null;
        }

        /// <summary>
        /// Polynomial approximation of the standard normal cumulative distribution in the variable
        /// K = 1 / (1 + 0.2316419·|d|). The tail value is computed once and reflected: it is
        /// returned as is for negative d and subtracted from 1 for positive d.
        /// </summary>
        static double CND2(double d)
        {
            const double A1 = 0.31938153;
            const double A2 = -0.356563782;
            const double A3 = 1.781477937;
            const double A4 = -1.821255978;
            const double A5 = 1.330274429;
            const double RSQRT2PI = 0.3989422804014327;

            if (d.IsZero())
            {
                return 0.0;
            }
            double K = 1.0/(1.0 + 0.2316419*Math.Abs(d));
            double cnd = RSQRT2PI*Math.Exp(-0.5d*d*d)*(A1*K + A2*K*K + A3*K*K*K + A4*K*K*K*K + A5*K*K*K*K*K);

            if (d < 0)
                return (cnd);
            else
                return 1.0 - cnd;
        }

        /// <summary>
        /// Computes Greeks by reflection: vanilla Black-Scholes values are taken at the mirrored
        /// spot barrier² / spot (barrier 1.2, spot 1.0 gives 1.44) and scaled by alpha =
        /// (barrier/spot)^(2·mu/vol²). Volatility is read as a percentage, so 10 becomes 0.1.
        /// </summary>
        protected void CalculateGreeks(double barrier, out double delta, 
                                                       out double gamma, 
                                                       out double theta, 
                                                       out double vega, 
                                                       out double rho)
        {
            // A zero spot, no option series or zero volatility would make the ratios and powers
            // below undefined, so all Greeks are returned as zero instead.
            if (UnderlyingPrice .IsZero() || m_series == DataFeed.OptionSeries.NONE || Volatility.IsZero())
            {
                rho = delta = gamma = theta = vega = 0.0;
                return;
            }

            var tmpUnderlying = barrier * barrier / UnderlyingPrice;

            double vol = 0.01d * Volatility;

            double mu = m_LLRiskFreeRate - vol*vol*0.5;
            double alpha = Math.Pow(barrier/UnderlyingPrice, 2.0*mu/(vol*vol));

            double varianceS = UnderlyingPrice*vol*vol;
            double q = 2.0*mu/varianceS;

            // Only CALL counts as a call; every other series is priced as a put and gets a sign of
            // -1 in rho.
            double sign = m_series == DataFeed.OptionSeries.CALL ? 1.0 : -1.0;

            double price, vanillaDelta, vanillaGamma, vanillaVega, vanillaTheta, vanillaRho;
            if (m_series == DataFeed.OptionSeries.CALL)
                OptionCalc.BS_Call(tmpUnderlying, Strike, m_yearsToExpiry, m_LLRiskFreeRate, vol, out price, out vanillaDelta, out vanillaGamma, out vanillaVega, out vanillaTheta, out vanillaRho);
            else
                OptionCalc.BS_Put(tmpUnderlying, Strike, m_yearsToExpiry, m_LLRiskFreeRate, vol, out price, out vanillaDelta, out vanillaGamma, out vanillaVega, out vanillaTheta, out vanillaRho);

            delta = alpha*(vanillaDelta - q*price);
            gamma = alpha*(2.0*mu*(2.0*mu + vol*vol)/(varianceS*varianceS)*price + vanillaGamma - 4.0*mu/varianceS*vanillaDelta);
            vega = alpha*(vanillaVega - 4.0*m_LLRiskFreeRate/(vol*vol*vol)*price*Math.Log(barrier/UnderlyingPrice));
            rho = alpha*m_yearsToExpiry*sign*Math.Exp(-m_LLRiskFreeRate*m_yearsToExpiry)*Strike*OptionCalc.CumulativeDistributionFunction(sign*vanillaDelta);
            theta = alpha*vanillaTheta;

            // Only knock-outs are converted, by subtracting the reflected values from the vanilla
            // Greeks; any other barrier kind returns the reflected values unchanged.
            if (m_barrierKIO == BarrierKnockInOutEnum.KnockOut)
            {
                // The vanilla Greeks for the parity are those at the actual spot, not the mirrored one.
                if (m_series == DataFeed.OptionSeries.CALL)
                    OptionCalc.BS_Call(UnderlyingPrice, Strike, m_yearsToExpiry, m_LLRiskFreeRate, vol, out price, out vanillaDelta, out vanillaGamma, out vanillaVega, out vanillaTheta, out vanillaRho);
                else
                    OptionCalc.BS_Put(UnderlyingPrice, Strike, m_yearsToExpiry, m_LLRiskFreeRate, vol, out price, out vanillaDelta, out vanillaGamma, out vanillaVega, out vanillaTheta, out vanillaRho);

                delta = vanillaDelta - delta;
                gamma = vanillaGamma - gamma;
                theta = vanillaTheta - theta;
                vega = vanillaVega - vega;
                rho = vanillaRho - rho;
            }
        }

        /// <summary>
        /// Drift term: m_LLRiskFreeRate is used as it is, while ForeignRiskFreeRate and Volatility
        /// are taken as percentages. For example, 0.03, 1 and 10 give 0.03 - 0.01 - 0.005 = 0.015.
        /// </summary>
        protected double Zhang_V()
        {
            double vol = 0.01d * Volatility;
            return m_LLRiskFreeRate - 0.01d * ForeignRiskFreeRate - vol * vol * 0.5;
        }

        /// <summary>
        /// Returns (ln(A/B) + v·T) / volT and returns zero whenever that cannot be evaluated.
        /// Because the ratio test is negated, a zero B or volT, a non-positive ratio or a NaN ratio
        /// all yield 0.0 rather than an exception or NaN.
        /// </summary>
        protected double Zhang_DBS(double A, double B, double v, double volT)
        {
            if (B.IsZero())
                return 0.0;
            if (volT.IsZero())
                return 0.0;
            if (!(A / B > double.Epsilon))
                return 0.0;

            return (Math.Log(A / B) + v * m_yearsToExpiry) / volT;
        }

        /// <summary>
        /// One row per binary barrier type, indexed by the type's integer value minus one; column 0
        /// becomes eta and column 1 becomes phi in BinaryBarrierPrice.
        /// </summary>
        static readonly int [,]BinaryBarrierSigns = new int [,]{{1, 0}, {-1, 0}, 
            {1, 0}, {-1, 0}, 
            {1, -1}, {-1, 1}, 
            {1, -1}, {-1, 1}, 
            {1, 1}, {-1, -1}, 
            {1, 1}, {-1, -1}, 
            {1, 1}, {-1, 1}, 
            {1, 1}, {-1, 1}, 
            {1, -1}, {-1, -1}, 
            {1, -1}, {-1, -1}, 
            {1, 1}, {-1, 1}, 
            {1, 1}, {-1, 1}, 
            {1, -1}, {-1, -1}, 
            {1, -1}, {-1, -1}};
        
        /// <summary>
        /// Closed-form binary barrier price assembled from the terms a1 to a5 and b1 to b4, chosen
        /// by the type's integer value. Volatility, rates and carry are used exactly as passed. An
        /// invalid underlying or strike, or a time to expiry below double.Epsilon, gives 0.
        /// </summary>
        internal static double BinaryBarrierPrice(BinaryBarrierType type, 
                                 double underlying, 
                                 double strike, 
                                 double barrier, 
                                 double cash, 
                                 double yearsToExpiry, 
                                 double riskFreeRate, 
                                 double costOfCarry, 
                                 double volatility)
        {
            if (!underlying.IsValuable())
                return 0.0;
            if (!strike.IsValuable())
                return 0.0;
            if (yearsToExpiry < double.Epsilon)
                return 0.0;

            int typeIndex = (int)type;
            // The type must map to 1..28; any other value falls outside the table and throws.
            int eta = BinaryBarrierSigns[typeIndex - 1, 0];
            int phi = BinaryBarrierSigns[typeIndex - 1, 1];

            double volSqrtT = volatility*Math.Sqrt(yearsToExpiry);
            double carryDiscount = Math.Exp((costOfCarry - riskFreeRate)*yearsToExpiry);
            double discount = Math.Exp(-riskFreeRate*yearsToExpiry);
            double variance = volatility*volatility;
            double ratio = barrier/underlying;
            double mu = (costOfCarry - variance*0.5)/variance;
            double lambda = Math.Sqrt(mu*mu + 2.0*riskFreeRate/variance);

            double x1 = Math.Log(underlying/strike)/volSqrtT + (mu + 1.0)*volSqrtT;
            double x2 = Math.Log(underlying/barrier)/volSqrtT + (mu + 1.0)*volSqrtT;
            double y1 = Math.Log(barrier*barrier/(underlying*strike))/volSqrtT + (mu + 1.0)*volSqrtT;
            double y2 = Math.Log(ratio)/volSqrtT + (mu + 1.0)*volSqrtT;
            double z = Math.Log(ratio)/volSqrtT + lambda*volSqrtT;

            // The a-terms scale the underlying by the carry discount and the b-terms scale the
            // cash amount by the rate discount; the reflected terms 3 and 4 also carry powers of
            // barrier/underlying.
            double a1 = underlying*carryDiscount*CND2(phi*x1);
            double b1 = cash*discount*CND2(phi*x1 - phi*volSqrtT);
            double a2 = underlying*carryDiscount*CND2(phi*x2);
            double b2 = cash*discount*CND2(phi*x2 - phi*volSqrtT);
            double a3 = underlying*carryDiscount*Math.Pow(ratio, 2.0*(mu + 1.0))*CND2(eta*y1);
            double b3 = cash*discount*Math.Pow(ratio, 2.0*mu)*CND2(eta*y1 - eta*volSqrtT);
            double a4 = underlying*carryDiscount*Math.Pow(ratio, 2.0*(mu + 1.0))*CND2(eta*y2);
            double b4 = cash*discount*Math.Pow(ratio, 2.0*mu)*CND2(eta*y2 - eta*volSqrtT);
            double a5 = cash*(Math.Pow(ratio, mu + lambda)*CND2(eta*z) + Math.Pow(ratio, mu - lambda)*CND2(eta*z - 2.0*eta*lambda*volSqrtT));

            // Types 1–4 return a5, and types 5–12 return fixed pairs of terms regardless of the
            // strike; only types 13–28 depend on how the strike compares with the barrier.
            if (typeIndex < 5)
                return a5;
            if (typeIndex < 7)
                return b2 + b4;
            if (typeIndex < 9)
                return a2 + a4;
            if (typeIndex < 11)
                return b2 - b4;
            if (typeIndex < 13)
                return a2 - a4;

            // For types 22 and 24 with the strike above the barrier, and types 25 and 27 with it
            // at or below, the price is fixed at zero.
            if (strike > barrier)
            {
                switch (typeIndex)
                {
                    case 13:
                    case 14:
                        return b3;
                    case 15:
                        return a3;
                    case 16:
                        return a1;
                    case 17:
                        return b2 - b3 + b4;
                    case 18:
                        return b1 - b2 + b4;
                    case 19:
                        return a2 - a3 + a4;
                    case 20:
                        return a1 - a2 + a3;
                    case 21:
                        return b1 - b3;
                    case 22:
                        return 0.0;
                    case 23:
                        return a1 - a3;
                    case 24:
                        return 0.0;
                    case 25:
                        return b1 - b2 + b3 - b4;
                    case 26:
                        return b2 - b4;
                    case 27:
                        return a1 - a2 + a3 - a4;
                    case 28:
                        return a2 - a4;
                    default:
                        return 0.0;
                }
            }
            else if (strike <= barrier)
            {
                switch (typeIndex)
                {
                    case 13:
                        return b1 - b2 + b4;
                    case 14:
                        return b2 - b3 + b4;
                    case 15:
                        return a1 - a2 + a4;
                    case 16:
                        return a2 - a3 + a4;
                    case 17:
                        return b1;
                    case 18:
                        return b3;
                    case 19:
                        return a1;
                    case 20:
                        return a3;
                    case 21:
                        return b2 - b4;
                    case 22:
                        return b1 - b2 + b3 - b4;
                    case 23:
                        return a2 - a4;
                    case 24:
                        return a1 - a2 + a3 - a4;
                    case 25:
                        return 0.0;
                    case 26:
                        return b1 - b3;
                    case 27:
                        return 0.0;
                    case 28:
                        return a1 - a3;
                    default:
                        return 0.0;
                }
            }

            // Reached only when the strike or the barrier is NaN, since both comparisons above
            // then fail.
            return 0.0;
        }
    }
}
