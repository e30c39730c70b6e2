/*
 * Prices a European call on an FX rate with Black-Scholes and expresses price, theta, vega, rho
 * and veta per unit of the underlying by multiplying them by the spot's reciprocal.
 * CalculateMethod takes one of two paths: with no dividend items, BS_CallThirdOrder supplies the
 * price and greeks up to third order; otherwise the price comes from a dividend-adjusted
 * underlying and only first- and second-order greeks are set. Both constructors fix the option
 * class, series and method, and SaveBinaryWriter tags saved data with MAGIC_NUMBER.
 */
using System;
using System.IO;
using System.Collections.Generic;
using static System.Math;

using DataFeed;
using beeDivs = renlaVel.Dividends;
using DateTime = System.DateTime;

namespace elbeRen
{
	public class FXOptionCalcBlackScholesCallFendetix : OptionCalc
	{
		internal const int MAGIC_NUMBER = 0x2FA6D569;

		public FXOptionCalcBlackScholesCallFendetix()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		public FXOptionCalcBlackScholesCallFendetix(FXOptionCalcBlackScholesCallFendetix rhs) : base(rhs)
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()	
		{
			return new FXOptionCalcBlackScholesCallFendetix(this);
		}

        /// <summary>
        /// Returns the call payoff divided by spot, so S=1.25 and K=1.20 give 0.05/1.25 = 0.04; a
        /// spot of zero or below returns 0 and avoids dividing by zero.
        /// </summary>
        public override double GetPayoffAtExpiry(double underlyingPrice)
        {
			if (underlyingPrice > 0.0)
				return Math.Max(underlyingPrice - Strike, 0.0) / underlyingPrice;
			return 0.0;
        }

        /// <summary>
        /// Returns true when spot is not positive (nothing is computed) or after the no-dividend
        /// path, and false when strike is not positive or after the dividend path.
        /// </summary>
        protected override bool CalculateMethod()
		{
			if (!PayoffData.GreaterThan(m_underlyingPrice, 0))
				return true;
			if (!PayoffData.GreaterThan(m_strike, 0))
				return false;

			var One_Over_Underlying = 1 / m_underlyingPrice;

			double theCallPrice, theDelta, theGamma, theVega1d, theTheta, theRho;

			if (null == m_dividends || m_dividends.Items.Count == 0)
			{
				double theVanna, theCharm, theSpeed, theZomma, theColor, theVeta, theVomma, theUltima;
				// Volatility goes in as a fraction (percent over 100), and the foreign rate is
				// scaled by 0.01 while m_LLRiskFreeRate is passed unchanged.
				BS_CallThirdOrder(m_underlyingPrice, m_strike, m_yearsToExpiry, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01, Volatility / 100.0, out theCallPrice, out theDelta, out theGamma, out theVega1d, out theTheta, out theRho, out theVanna, out theCharm, out theSpeed, out theZomma, out theColor, out theVeta, out theVomma, out theUltima);

				Price = theCallPrice * One_Over_Underlying;
				Delta = theDelta;
				Gamma = theGamma;
				Theta = theTheta * One_Over_Underlying;
				Vega = theVega1d * One_Over_Underlying;
				Rho = theRho * One_Over_Underlying;
				Vanna = theVanna;
				Charm = theCharm;
				Speed = theSpeed;
				Zomma = theZomma;
				Color = theColor;
				Veta = theVeta * One_Over_Underlying;
				Vomma = theVomma;
				Ultima = theUltima;
				return true;
			}

			// Starts as spot minus the theoretical dividends and is replaced by
			// PayoffData.WithDividends when dividend items exist.
			var division = m_underlyingPrice - m_theoreticalDividends;
			List<double> times = new List<double>(), amounts = new List<double>();

			if (null != m_dividends)
			{
				if (m_dividends.Items.Count < 1 && m_theoreticalDividends > 0)
				{
					var halfTime = (m_expiryDate - m_analysisDate).TotalDays / 2;
					times.Add(halfTime);
					amounts.Add(m_theoreticalDividends);
				}

				if (m_dividends.Items.Count > 0)
					division = PayoffData.WithDividends(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate);
			}

			// A non-positive adjusted underlying returns early and leaves every output unchanged.
			if (!PayoffData.GreaterThan(division, 0))
				return true;

			double callPrice2 = Option_price_european_call_dividends(division, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, times.ToArray(), amounts.ToArray());

			Price = callPrice2 * One_Over_Underlying;
			// Vanna, charm and the higher-order greeks are not set on this path; vega and rho are
			// scaled by 0.01 and theta by one over 365.
			Option_price_partials_call_black_scholes(division, m_strike, m_LLRiskFreeRate, Volatility / 100.0, m_yearsToExpiry, out theDelta, out theGamma, out theTheta, out theVega1d, out theRho);

			Delta = theDelta;
			Gamma = theGamma;
			Vega = theVega1d * 0.01 * One_Over_Underlying;
			Theta = theTheta * ONE_OVER_365 * One_Over_Underlying;
			Rho = theRho * 0.01 * One_Over_Underlying;
			return false;
		}

		/// <summary>
		/// In the money, the intrinsic (S−K)/S is taken from Price, so Price 0.05, S=1.25 and
		/// K=1.20 give (0.0625−0.05)/1.25 = 0.01; otherwise the whole price is time value.
		/// </summary>
		protected override void CalculateTimeValue()
		{
			double dCallIntrinsic;
			if (m_underlyingPrice >= m_strike)
				dCallIntrinsic = (Price * m_underlyingPrice - (m_underlyingPrice - m_strike)) / m_underlyingPrice;
			else
				dCallIntrinsic = Price;
			TimeValue = dCallIntrinsic;
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			SaveBinaryWriter(bw, MAGIC_NUMBER);
		}
	}
}
