/*
 * Prices a European call on a binomial lattice, folding dividends into the spot instead of the
 * tree. CalculateMethod lowers the spot by the dated schedule through
 * OptionPricingMath2.AdjustedSpot, or by the flat theoretical amount when the schedule has no
 * entries. It then uses that one adjusted spot for both the LatticePricer price and the Greeks,
 * which are rescaled before being stored. The constructors tag the instance as European, call,
 * new-binomial and non-future, and CreateCopy clones via the copy constructor.
 */
using System;
using System.Linq;

using DataFeed;
using DataFeed.Utilities;

using beeBaseItems.Common;
using renlaVel;

using OptionPricing;

namespace elbeRen.Binomial
{
    public class OptionCalcBinomialEuropeanCall : OptionCalc
    {

        public override double GetPayoffAtExpiry(double underlyingPrice)
        {

            // Call payoff at expiry: strike 100 with price 104 gives 4, and any price at or below
            // 100 gives 0.
            return System.Math.Max(underlyingPrice - Strike, 0.0);

        }

        protected override bool CalculateMethod()
        {
		
            double lDelta, lGamma, lTheta, lVega, lRho;
			
            // stocks are adjusted for divs
            double lAdjustedStock;
            
            // adjust the stock for dividends
            if(m_dividends != null)
            {

                // A null schedule and an empty one both subtract the theoretical amount: spot 100
                // with 2 gives 98, and with 0 it stays 100.
                if (m_dividends.Items.Count > 0)
                {

                    lAdjustedStock = OptionPricingMath2.AdjustedSpot(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate, '¾', '¥');

                }
                else
                {
                    lAdjustedStock = m_underlyingPrice - m_theoreticalDividends;
                }

            }
            else
            {
                lAdjustedStock = m_underlyingPrice - m_theoreticalDividends;
            }
            
            Price = LatticePricer.PriceLatticeViaPutSearch(lAdjustedStock, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps));
            // The Greeks are computed on the adjusted spot too, so price and sensitivities rest on
            // the same input.
            LatticePricer.ComputeCallGreeks(lAdjustedStock, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, OptionCalc.CALC_STEPS(m_numSteps), out lDelta, out lGamma, out lTheta, out lVega, out lRho);
            
			Delta = lDelta;
			Gamma = lGamma;
			
			// Vega and rho are divided by 100 and theta by 365.
			Vega = lVega / 100.0;
			Theta = lTheta / 365.0;
			Rho = lRho / 100.0;
            
            return false;
            
        }
        
        // constructors, copy
        public OptionCalcBinomialEuropeanCall()
        {

            m_class     = OptionClass.OPT_CLASS_EUROPEAN;
            m_series    = OptionSeries.OPT_SERIES_CALL;

            m_method    = OptionCalcMethod.OPT_CALC_NEW_BINOMIAL;
            m_futureOption = false;
		
        }

        /// <summary>
        /// Re-tags the clone after base(rhs) copies the inputs.
        /// </summary>
        public OptionCalcBinomialEuropeanCall(OptionCalcBinomialEuropeanCall rhs): base(rhs)
        {
		
            m_class     = OptionClass.OPT_CLASS_EUROPEAN;
            m_series    = OptionSeries.OPT_SERIES_CALL;

            m_method    = OptionCalcMethod.OPT_CALC_NEW_BINOMIAL;
            m_futureOption = false;

        }

        public override OptionCalc CreateCopy()
        {

            return new OptionCalcBinomialEuropeanCall(this);

        }

    }
    
}
