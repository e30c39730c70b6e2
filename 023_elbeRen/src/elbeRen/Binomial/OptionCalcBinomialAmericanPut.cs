/*
 * Prices an American put on a binomial lattice, using the same dividend handling as the American
 * call but with put pricing and Greeks. CalculateMethod collects dividend times and amounts from
 * the dated schedule when it has entries. Otherwise it places one theoretical dividend at half the
 * time to expiry. It passes both arrays to LatticePricer.PricePutLatticeGradient, then stores
 * rescaled Greeks from ComputePutGreeks. The constructors mark the instance as American, put,
 * new-binomial and non-future, and CreateCopy clones via the copy constructor.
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
    public class OptionCalcBinomialAmericanPut : OptionCalc
    {

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {

		    // Intrinsic put value: with strike 100, a price of 90 gives 10 and a price of 110
		    // gives 0.
		    return System.Math.Max(Strike - underlyingPrice, 0.0);
		
        }

        protected override bool CalculateMethod()
        {
		
            double lDelta, lGamma, lTheta, lVega, lRho;
            List<double> dividends, yields;

            dividends = new List<double>();
            yields = new List<double>();

            // With a null or empty schedule, the branch below runs instead, and only if the
            // theoretical amount is positive.
            if (m_dividends != null && m_dividends.Items.Count >= 1)
            {
                foreach( var lEntry in m_dividends.Items.ToList())
                {
                    var lTimeToDividend = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(lEntry.Key, m_analysisDate, 518, 'Ȗ');
                    var dividendTime = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref lTimeToDividend, 132, 235);

                    // Dividends at or before the analysis date yield a time not above
                    // double.Epsilon and are skipped; times and amounts stay paired by index.
                    if (dividendTime > double.Epsilon)
                    {
                        dividends.Add(dividendTime);
                        yields.Add(OptionCalcFiniteDiffAmericanCall.ComputeNetDividend(lEntry.Value, 831, 829));
                    }

                }
            }
            else if (m_theoreticalDividends > 0.0)
            {
                var lTimeToExpiry = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(m_expiryDate, m_analysisDate, 975, 'ϟ');
                // A theoretical dividend is placed midway, so a day fraction of 0.8 puts it at
                // 0.4.
                var dividendTime = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref lTimeToExpiry, 1005, 898) / 2.0;
                dividends.Add(dividendTime);
                yields.Add(m_theoreticalDividends);
            }
            
            // binomial option pricing with divs

            Price = LatticePricer.PricePutLatticeGradient(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps), dividends.ToArray(), yields.ToArray());
            // The Greeks call takes the same inputs as pricing except the two dividend arrays.
            LatticePricer.ComputePutGreeks(m_underlyingPrice, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps), out lDelta, out lGamma, out lTheta, out lVega, out lRho);
            
			Delta = lDelta;
			Gamma = lGamma;
			
			// Vega and rho are divided by 100 and theta by 365; a raw vega of 20 is stored as 0.2.
			Vega = lVega / 100.0;
			Theta = lTheta / 365.0;
			Rho = lRho / 100.0;
			
			return false;
			
        }

        // constructors, copy
        public OptionCalcBinomialAmericanPut()
        {

            m_class     = OptionClass.OPT_CLASS_AMERICAN;
            m_series    = OptionSeries.OPT_SERIES_PUT;

            m_method    = OptionCalcMethod.OPT_CALC_NEW_BINOMIAL;
            m_futureOption = false;
		
        }

        /// <summary>
        /// The identity fields are reassigned after the base copy so the clone carries this type's
        /// tags.
        /// </summary>
        public OptionCalcBinomialAmericanPut(OptionCalcBinomialAmericanPut rhs): base(rhs)
        {
		
            m_class     = OptionClass.OPT_CLASS_AMERICAN;
            m_series    = OptionSeries.OPT_SERIES_PUT;

            m_method    = OptionCalcMethod.OPT_CALC_NEW_BINOMIAL;
            m_futureOption = false;
		
        } 
	
        public override OptionCalc CreateCopy()
        {

            return new OptionCalcBinomialAmericanPut(this);

        }
		

    }


}
