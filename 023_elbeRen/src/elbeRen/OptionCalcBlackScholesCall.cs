/*
 * Prices a European call under Black-Scholes and solves for the volatility that reproduces a
 * target price. CalculateVolatility and the dividend path of CalculateMethod replace the spot with
 * the underlying price net of dividends. When a dividend list has items, that net price comes from
 * PayoffData.PV. CalculateVolatility runs a Newton search on volatility and hands off to the base
 * search if it fails to converge. CalculateMethod fills either first-order Greeks (with dividends)
 * or the full third-order set.
 */
using System;
using System.IO;
using DataFeed;
using renlaVel;

namespace elbeRen
{
	/// <summary>
	/// Summary description for OptionCalcBlackScholesCall.
	/// </summary>
	public class OptionCalcBlackScholesCall : OptionCalc
	{		
		/// <summary>
		/// SaveBinaryWriter passes this value to the shared overload, and each class here declares
		/// its own.
		/// </summary>
		internal const Int32 MAGIC_NUMBER = 955569675;

		public OptionCalcBlackScholesCall()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		
		/// <summary>
		/// base(rhs) copies the source state first, then the four fields are reset, so a copy is
		/// always a European, non-future Black-Scholes call.
		/// </summary>
		public OptionCalcBlackScholesCall(OptionCalcBlackScholesCall rhs)
			: base(rhs)
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
		{
			return new OptionCalcBlackScholesCall(this);
		}

		/// <summary>
		/// Strike 100 with underlying 105 gives 5, and with underlying 95 gives 0.
		/// </summary>
		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return Math.Max(underlyingPrice - Strike, 0.0);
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
			// A non-empty dividend list replaces the theoretical-dividend adjustment with the
			// present value computed up to expiry.
			double target = m_underlyingPrice - m_theoreticalDividends;
			if (m_dividends != null)
				if (m_dividends.Items.Count > 0)
					target = PayoffData.PV(m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate);
			
			// When this holds, no search runs and the minimum volatility is returned, and also set
			// if AutoSet is true.
			if (target < 0.99 * (target - m_strike * Math.Exp(-m_yearsToExpiry * m_LLRiskFreeRate)))
			{
				if (AutoSet)
					SetVolatility( MIN_VOLATILITY_VALUE, false );
				return MIN_VOLATILITY_VALUE;
			}

			double prec = Strikes.Pow10(-Precision - 2);
			double rootYears = Math.Sqrt(m_yearsToExpiry);
			var vols = new System.Collections.Generic.List<double>();
			// Inputs are percentages, so 25 becomes 0.25, and min 20 with max 40 gives the
			// midpoint 0.30. Only vols[0] seeds the search, so the first nonzero input in this
			// order wins.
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

			// This estimate is always added, so vols[0] exists even when every volatility input is
			// zero.
			vols.Add(TargetPrice / target / (0.398 * rootYears));
			double volAnn = vols[0];

			Int32 count = 0;
			// Stops after 100 Newton steps or if the estimate lands exactly on zero.
			while (count < 100 && volAnn != 0.0)
			{
				double px = OptionCalc.Option_price_call_black_scholes(target, m_strike, m_LLRiskFreeRate, volAnn, m_yearsToExpiry);
				double Diff = TargetPrice - px;
				if (Math.Abs(Diff) < prec)
				{
					// The result goes back to percent and is clamped to the range
					// MIN_VOLATILITY_VALUE to 1000.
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
				double vega = target * rootYears * OptionCalc.Normal(d1);
				// Dividing by a vega below double.Epsilon would blow up, so 1% of the price gap is
				// added instead. Otherwise a gap of 0.5 with vega 20 raises volatility by 0.025.
				if (Math.Abs(vega) < double.Epsilon)
					volAnn += Diff * 0.01;
				else
					volAnn += Diff / vega;

				count++;
			}

			// Reached only when 100 steps did not converge.
			return base.CalculateVolatility(TargetPrice, AutoSet, Precision, minVolatility,
				maxVolatility, underlyingVolatility);
		}

		protected override bool CalculateMethod()
		{
			double price = 0.0;
			double deltaCall, gammaCall, vegaCall, thetaCall, rhoCall, vanna, charm, speed, zomma, color, veta, vomma, ultima;
			// Only the price and first-order Greeks are computed here, and the higher-order
			// properties are not assigned on this path.
			if (m_dividends != null && m_dividends.Items.Count != 0)
			{
				double target = m_underlyingPrice - m_theoreticalDividends;
				if (m_dividends != null)
					if (m_dividends.Items.Count > 0)
						target = PayoffData.PV( m_dividends, m_underlyingPrice, m_analysisDate, m_expiryDate, m_LLRiskFreeRate );

				Price = OptionCalc.Option_price_call_black_scholes(target, m_strike, m_LLRiskFreeRate, Volatility * 0.01, m_yearsToExpiry);
				OptionCalc.Option_price_partials_call_black_scholes(target, m_strike, m_LLRiskFreeRate, Volatility * 0.01, m_yearsToExpiry,
					out deltaCall, out gammaCall, out thetaCall, out vegaCall, out rhoCall);

				Delta = deltaCall;
				Gamma = gammaCall;
				// Vega and Rho are scaled to one percentage point, and Theta to one day via
				// ONE_OVER_365.
				Vega = vegaCall * 0.01;
				Theta = thetaCall * ONE_OVER_365;
				Rho = rhoCall * 0.01;

				return false;
			}
			
			// The raw underlying price is used, and the foreign rate and volatility are converted
			// from percent. The outputs are stored without rescaling.
			BS_CallThirdOrder( m_underlyingPrice, m_strike, m_yearsToExpiry, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01, 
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

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			SaveBinaryWriter( bw, MAGIC_NUMBER );
		}
	}
}
