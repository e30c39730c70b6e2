/*
 * Prices an American call on a binomial lattice that models discrete dividends inside the tree.
 * CalculateMethod builds two parallel arrays of dividend times and amounts. They come from the
 * dated schedule, or else from one theoretical dividend placed midway to expiry. The arrays go
 * with spot, strike, rate, volatility and step count to LatticePricer for the price. The Greeks
 * come from a separate LatticePricer call and are rescaled before being stored on the base class.
 * The constructors tag the instance as American, call, new-binomial and non-future, and CreateCopy
 * clones through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataFeed;
using DataFeed.Utilities;

using beeBaseItems.Common;
using renlaVel;

using elbeRen.FX.Barrier.European;
using elbeRen.FiniteDifference;
using OptionPricing;

namespace elbeRen.Binomial
{
    public class OptionCalcBinomialAmericanCall : OptionCalc
    {

        /// <summary>
        /// Intrinsic call value at expiry: with strike 100, a price of 105 gives 5 and a price of
        /// 95 gives 0.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {

            return System.Math.Max(underlyingPrice - Strike, 0.0);

        }
        
        protected override bool CalculateMethod()
        {
		
            double lDelta, lGamma, lTheta, lVega, lRho;
            List<double> dividends, yields;

            dividends = new List<double>();
            yields = new List<double>();

            // The dated schedule is used whenever it has at least one entry; the theoretical
            // amount is used only when the schedule is null or empty, and with neither, both
            // arrays stay empty.
            if (m_dividends != null && m_dividends.Items.Count >= 1)
            {
                // Iterates a list built from Items, so the loop walks that copy rather than Items
                // itself.
                foreach( var lEntry in m_dividends.Items.ToList())
                {
                    var lTimeToDividend = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(lEntry.Key, m_analysisDate, 983, 'χ');
                    var dividendTime = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref lTimeToDividend, 889, 790);

                    // Only dividends whose computed time is above double.Epsilon are kept, so zero
                    // or negative times drop out; a time and its amount are always added together,
                    // keeping the two arrays index-aligned.
                    if (dividendTime > double.Epsilon)
                    {
                        dividends.Add(dividendTime);
                        yields.Add(OptionCalcFiniteDiffAmericanCall.ComputeNetDividend(lEntry.Value, 889, 891));
                    }

                }
            }
            else if (m_theoreticalDividends > 0.0)
            {
                var lTimeToExpiry = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(m_expiryDate, m_analysisDate, 908, 'Μ');
                // The single theoretical dividend sits at half the computed time to expiry, e.g. a
                // fraction of 0.5 places it at 0.25.
                var dividendTime = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref lTimeToExpiry, 818, 861) / 2.0;
                dividends.Add(dividendTime);
                yields.Add(m_theoreticalDividends);
            }

            // Volatility is held in percent, so 25 becomes 0.25 for the lattice.
            Price = LatticePricer.PriceCallLatticeGradient(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps), dividends.ToArray(), yields.ToArray());
            LatticePricer.ComputeCallGreeks(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps), out lDelta, out lGamma, out lTheta, out lVega, out lRho);
            
			Delta = lDelta;
			Gamma = lGamma;
			
			// Vega and rho are divided by 100 and theta by 365, e.g. a raw theta of -36.5 is
			// stored as -0.1.
			Vega = lVega / 100.0;
			Theta = lTheta / 365.0;
			Rho = lRho / 100.0;
            
            return false;
            
        }


        // constructors, copy
        public OptionCalcBinomialAmericanCall()
        {

            m_class     = OptionClass.OPT_CLASS_AMERICAN;
            m_series    = OptionSeries.OPT_SERIES_CALL;

            m_method    = OptionCalcMethod.OPT_CALC_NEW_BINOMIAL;
            m_futureOption = false;
		
        }

        /// <summary>
        /// After base(rhs) copies the inputs, the identity fields are set again for this type.
        /// </summary>
        public OptionCalcBinomialAmericanCall(OptionCalcBinomialAmericanCall rhs): base(rhs)
        {
		
            m_class     = OptionClass.OPT_CLASS_AMERICAN;
            m_series    = OptionSeries.OPT_SERIES_CALL;

            m_method    = OptionCalcMethod.OPT_CALC_NEW_BINOMIAL;
            m_futureOption = false;

        }

        public override OptionCalc CreateCopy()
        {

            return new OptionCalcBinomialAmericanCall(this);

        }

    }
    
}
