/*
 * Prices a European put under Black-Scholes and solves for the volatility that reproduces a target
 * price. CalculateVolatility seeds a Newton search from the first nonzero volatility input and
 * iterates on the dividend-adjusted spot. After 100 steps without convergence it defers to the
 * base search. CalculateMethod returns false after filling price and first-order Greeks when
 * discrete dividends exist, and returns true after the third-order routine otherwise. CreateCopy
 * uses the copy constructor, so copies stay this type.
 */
using System;
using System.IO;
using DataFeed;
using renlaVel;

namespace elbeRen
{
	/// <summary>
	/// Summary description for OptionCalcBlackScholesPut.
	/// </summary>
	public class OptionCalcBlackScholesPut : OptionCalc
	{
		
		/// <summary>
		/// Handed to the shared SaveBinaryWriter overload, distinct from the call class's value.
		/// </summary>
		internal const Int32 MAGIC_NUMBER = 320251383;

		public OptionCalcBlackScholesPut()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		
		/// <summary>
		/// The base copy runs first, and the fields reset afterwards fix the copy as a European,
		/// non-future put.
		/// </summary>
		public OptionCalcBlackScholesPut(OptionCalcBlackScholesPut rhs)
			: base(rhs)
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcBlackScholesPut(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			// Strike 100 with underlying 90 pays 10, and with underlying 110 pays 0.
			return Math.Max(Strike - underlyingPrice, 0.0);
		}

		// returns volatility

		// inputs
		// TargetPrice in $ per underlying unit
		// AutoSet - if True, after finding volatility to target, fair price will be set
		//           automatically from it
		// Precision - price tolerance is 10^(-Precision-2)
		// end inputs

		public override double CalculateVolatility(double TargetPrice, bool AutoSet, Int32 Precision, double minVolatility,
			double maxVolatility, double underlyingVolatility)
		{
			double target = m_underlyingPrice - m_theoreticalDividends;
			if (m_dividends != null)
				if (m_dividends.Items.Count > 0)
					target = PayoffData.PV(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate);
			
			// If true, the minimum volatility is returned at once, skipping the search.
			if (target < 0.99 * (target - m_strike * Math.Exp(-m_yearsToExpiry * m_LLRiskFreeRate)))
			{
				if (AutoSet)
					SetVolatility( MIN_VOLATILITY_VALUE, false );
				return MIN_VOLATILITY_VALUE;
			}

			double prec = Strikes.Pow10(-Precision - 2);
			double rootYears = Math.Sqrt(m_yearsToExpiry);
			var vols = new System.Collections.Generic.List<double>();
			// Each input is in percent and becomes a fraction. Min 10 with max 30 adds 0.20. The
			// first entry alone starts the search.
			if (Volatility != 0.0)
				vols.Add(Volatility * 0.01);
		
			if (underlyingVolatility != 0.0)
				vols.Add(underlyingVolatility * 0.01);
		
			if (minVolatility != 0.0 && maxVolatility != 0.0)
				vols.Add((minVolatility + maxVolatility) * 0.005);
		
			if (minVolatility != 0.0)
				vols.Add(minVolatility * 0.01);
		
			if (maxVolatility != 0.0)
				vols.Add(maxVolatility * 0.01);

			// This target-based estimate guarantees the list is never empty.
			vols.Add(TargetPrice / target / (0.398 * rootYears));
			double volAnn = vols[0];

			Int32 count = 0;
			// Newton search, capped at 100 steps, that also stops if volatility reaches exactly
			// zero.
			while (count < 100 && volAnn != 0.0)
			{
				double px = OptionCalc.Option_price_put_black_scholes(target, m_strike, m_LLRiskFreeRate, volAnn, m_yearsToExpiry);
				double Diff = TargetPrice - px;
				if (Math.Abs(Diff) < prec)
				{
					// Back to percent, clamped to MIN_VOLATILITY_VALUE through 1000, and applied
					// with SetVolatility only when AutoSet is true.
					double retVol = volAnn * 100.0;

					if (retVol < MIN_VOLATILITY_VALUE)
						retVol = MIN_VOLATILITY_VALUE;
					else if (retVol > 1000.0)
						retVol = 1000.0;

					if (AutoSet)
						SetVolatility( retVol, false );
					return retVol;
				}

				double d1 = (Math.Log(target / m_strike) + m_LLRiskFreeRate * m_yearsToExpiry) / (volAnn * rootYears) + 0.5 * volAnn * rootYears;
				// The vega formula is the same as for the call, since put and call vega coincide
				// under these inputs.
				double vega = target * rootYears * OptionCalc.Normal(d1);
				// With vega under double.Epsilon the step is 1% of the gap. Otherwise a gap of 0.2
				// with vega 10 adds 0.02.
				if (Math.Abs(vega) < double.Epsilon)
					volAnn += Diff * 0.01;
				else
					volAnn += Diff / vega;

				count++;
			}

			// The base class retries when Newton fails to converge.
			return base.CalculateVolatility(TargetPrice, AutoSet, Precision, minVolatility,
				maxVolatility, underlyingVolatility);
		}

		protected override bool CalculateMethod()
		{
			double price, deltaCall, gammaCall, vegaCall, thetaCall, rhoCall, vanna, charm, speed, zomma, color, veta, vomma, ultima;
			// On the dividend path, the locals named for calls receive put values. Only
			// first-order results are assigned.
			if (m_dividends != null && m_dividends.Items.Count != 0)
			{
				double target = m_underlyingPrice - m_theoreticalDividends;
				if (m_dividends != null)
					if (m_dividends.Items.Count > 0)
						target = PayoffData.PV( m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate );

				Price = OptionCalc.Option_price_put_black_scholes(target, m_strike, m_LLRiskFreeRate, Volatility * 0.01, m_yearsToExpiry);
				OptionCalc.Option_price_partials_put_black_scholes(target, m_strike, m_LLRiskFreeRate, Volatility * 0.01, m_yearsToExpiry,
					out deltaCall, out gammaCall, out thetaCall, out vegaCall, out rhoCall);

				Delta = deltaCall;
				Gamma = gammaCall;
				// Vega and Rho are per percentage point, and Theta is per day through
				// ONE_OVER_365.
				Vega = vegaCall * 0.01;
				Theta = thetaCall * ONE_OVER_365;
				Rho = rhoCall * 0.01;

				return false;
			}
			
			// Uses the unadjusted underlying price, with the foreign rate and volatility divided
			// into fractions. The results are assigned directly.
			BS_PutThirdOrder( m_underlyingPrice, m_strike, m_yearsToExpiry, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01, 
				Volatility / 100.0, out price, out deltaCall, out gammaCall, out vegaCall, out thetaCall, out rhoCall, out vanna, out charm, out speed, 
				out zomma, out color, out veta, out vomma, out ultima );

			Price = price;
			Delta = deltaCall;
			Gamma = gammaCall;
			Vega = vegaCall;
			Theta = thetaCall;
			Rho = rhoCall;
			Vanna = vanna;
			Charm = charm;
			Speed = speed;
			Zomma = zomma;
			Color = color;
			Veta = veta;
			Vomma = vomma;
			Ultima = ultima;

			return true;
		}

		/// <summary>
		/// Writes through the shared overload using this class's MAGIC_NUMBER.
		/// </summary>
		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			SaveBinaryWriter( bw, MAGIC_NUMBER );
		}
	}
}
