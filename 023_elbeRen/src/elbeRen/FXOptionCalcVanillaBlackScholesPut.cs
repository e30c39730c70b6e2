/*
 * Prices a European FX put with a flat-volatility Black-Scholes model and reports the premium with
 * first and second order greeks. CalculateMethod builds d1 and d2 from spot, strike, both interest
 * rates, volatility and time to expiry. It then picks the premium form by the premium convention
 * and the delta form by the delta convention, and rescales the greeks to market units. With
 * simulated greeks on, theta and vega are replaced by repricing a copy one day later and one
 * volatility point higher. The finally block always publishes the values reached, which all start
 * at zero.
 */
using DataFeed;
using System;

namespace elbeRen
{
    /// <summary>
    /// Summary description for FXOptionCalcVanillaBlackScholesPut.
    /// </summary>
    public class FXOptionCalcVanillaBlackScholesPut : OptionCalc
    {

		#region Internal public methods

		/// <summary>
		/// Setting UseSimulatedGreeks to true will cause model prices
		/// to be re-calculated at slightly perturbed underlyings and/or
		/// volatilities and greeks to be evaluated using finite difference techniques
		/// </summary>
		public override bool UseSimulatedGreeks 
		{
			get { return m_useSimulatedGreeks; }
			set { m_useSimulatedGreeks = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>

		public FXOptionCalcVanillaBlackScholesPut() : base() 
        {
			m_useSimulatedGreeks = true;
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="rhs"></param>

		public FXOptionCalcVanillaBlackScholesPut(FXOptionCalcVanillaBlackScholesPut rhs) : base(rhs) 
        {
			// Only the simulated-greeks flag is taken from rhs; a null rhs keeps the fixed
			// settings below.
			m_useSimulatedGreeks = true;
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
            if (rhs != null) 
            {
				m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
			}
		}

		#endregion

		#region Overrides

		public override OptionCalc CreateCopy() 
        {
			// CalculateMethod reprices this copy for bumped theta and vega, so it must carry the
			// same inputs.
			return new FXOptionCalcVanillaBlackScholesPut(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice) 
        {
			// Put intrinsic value: strike 1.10 and underlying 1.05 give 0.05, and any underlying
			// at or above strike gives 0.
			double intrinsicValue = Math.Max(Strike - underlyingPrice, 0);
			return ConvertPayoffWithPremiumConvention(intrinsicValue);
		}


		/***************************************************************************
		 * Calculate model price and greeks according to flat volatility
		 ***************************************************************************/
		protected override bool CalculateMethod() 
		{
			double price	= 0;
			double delta	= 0;
			double gamma	= 0;
			double theta	= 0;
			double vega		= 0;
            double rho      = 0;

            // second order sensitivities ...
			double vanna	= 0;
            double charm    = 0;
			double speed	= 0;
			double zomma	= 0;
			double color	= 0;
			double vomma	= 0;
			double ultima	= 0;
			double veta		= 0;

			try
			{
				// Zero spot would make the log of f over strike undefined; returning here still
				// runs finally, publishing all zeros.
				if (Math.Abs(m_underlyingPrice) < double.Epsilon) 
				{
					return true;
				}

				// At or past expiry the square root of T in the denominator would be zero, so the
				// same zero results are published.
				if (m_yearsToExpiry < double.Epsilon) 
				{
					return true;
				}

				double f = m_underlyingPrice;
				double X = m_strike;
				double r_LL = m_LLRiskFreeRate;
				// The foreign rate is held in percent and scaled here, while the domestic rate is
				// used as stored.
				double r_F = m_foreignRiskFreeRate * 0.01;

				double T = m_yearsToExpiry;
				// Volatility is in percent, so 10 becomes 0.10 and beta becomes 0.005.
				double vol = Volatility * 0.01;
				double beta = 0.5*vol*vol;
				double exp = Math.Exp(-r_LL*T);
				double fxexp = Math.Exp(-r_F*T);
				double F = f*Math.Exp((r_LL - r_F)*T);

				double lnFXM = Math.Log(f/m_strike);
				double sqrtT = Math.Sqrt(T); double denom = vol*sqrtT;
				double d1 = (lnFXM + (r_LL-r_F + beta)*T)/denom;
				double d2 = (lnFXM + (r_LL-r_F - beta)*T)/denom;

				// The negated arguments give the put weights N(-d1) and N(-d2), while the density
				// is taken at d1.
				double Nd1 = CumulativeDistributionFunction(-d1);
				double Nd2 = CumulativeDistributionFunction(-d2);	
				double pd1 = ProbabilityDensityFunction(d1);

				double d1d2 = d1*d1;
				double d1d2D = d1*d2;

				double dTdenom = 2*T*denom;
				
				// Shared by charm and color below.
				double cDelta = 2*(r_LL - r_F)*T - d2*denom;  
				
				// Price in native currency
				double nativePrice = -exp*(F*Nd1 - X*Nd2);
				// Premium divided by spot, for example 0.02 at spot 1.25 gives 0.016.
				double foreignPrice = nativePrice / f;

				// An unmatched convention leaves price at zero.
				switch(m_premiumConvention)
				{
				case FXPremiumConvention.DOMESTIC_PER_FOREIGN:
					price = nativePrice;
					break;
				case FXPremiumConvention.PERCENT_FOREIGN:
					price = foreignPrice;
					break;
				case FXPremiumConvention.PERCENT_DOMESTIC:
					price = nativePrice / X;
					break;
				case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
					price = nativePrice / (f*X);
					break;
				}

				// The mean of d1 and d2 equals ln(F/X) over vol times root T.
				double simpleDelta = -CumulativeDistributionFunction(-((d1+d2)*0.5));

				switch(m_deltaConvention)
				{
				case FXDeltaConvention.DELTA_SIMPLE: // negative
					delta = simpleDelta;
					break;
				case FXDeltaConvention.DELTA_FORWARD_PERCENT: // negative
					delta = -X/F*Nd2;
					break;
				case FXDeltaConvention.DELTA_SPOT_PIPS:
					delta = -fxexp*Nd1;
					break;
				case FXDeltaConvention.DELTA_SPOT_PERCENT:
					// Spot percent delta removes the foreign-terms premium from the spot pips
					// delta.
					delta = -(fxexp*Nd1 - foreignPrice);
					break;
				case FXDeltaConvention.DELTA_FORWARD_PIPS: // negative
					delta = -Nd1;
					break;
				}

				gamma = fxexp*pd1/(f*denom);
				theta = -fxexp*pd1*f*vol/(2*sqrtT) - (r_F*f*fxexp*Nd1 - r_LL*X*exp*Nd2);
				vega = f*fxexp*sqrtT*pd1;
				rho  = -X*T*exp*Nd2;

				speed = -fxexp*pd1/(f*f*denom)*(d1/denom + 1);
				charm = r_F*fxexp*Nd1 + -fxexp*pd1*(cDelta/dTdenom);
				color = -fxexp*pd1/(2*f*T*denom)*(2*r_F*T + 1 + cDelta/dTdenom*d1);
				vomma = f*fxexp*sqrtT*pd1*d1d2D/vol;
				vanna = -fxexp*pd1*d2/vol;
				zomma = pd1*(d1d2D - 1)/(f*vol*sqrtT);
				veta = f*pd1*sqrtT*(r_LL*d1/denom - (1 + d1d2D)/(2*T));
				ultima = -vega/(vol*vol)*(d1d2D*(1 - d1d2D) + d1d2 + d2*d2)*0.01;

				// convert to market conventions
				theta *= ONE_OVER_365;
				// Vega and rho are expressed per one percentage point; theta, charm, color and
				// veta are scaled by ONE_OVER_365.
				vega *= 0.01;
				rho *= 0.01;

				vanna *= 0.01;
				charm *= ONE_OVER_365;
				color *= ONE_OVER_365;
				veta = veta*0.01*ONE_OVER_365;
				vomma *= 0.01;
				ultima *= 0.01;

				if (m_useSimulatedGreeks) 
				{
					// Theta from a one day shift, vega from a 1% volatility shift
					using (FXOptionCalcVanillaBlackScholesPut l = CreateCopy() as FXOptionCalcVanillaBlackScholesPut)
					{
						// The flag is cleared on the copy so its own pricing does not start
						// another round of bumps.
						l.m_useSimulatedGreeks = false;
						// CalcEnabled is cleared while an input changes and set again just before
						// Price is read.
						l.CalcEnabled = false;

						l.AnalysisDate = AnalysisDate.AddDays(1);
						l.CalcEnabled = true;
						double priceNextDay = l.Price;
						l.CalcEnabled = false;

						// The date is restored first so the vega bump differs from this option in
						// volatility only.
						l.AnalysisDate = AnalysisDate;
						l.Volatility = Volatility + 1;
						l.CalcEnabled = true;
						double priceVolUp = l.Price;

						// The differences use the convention-adjusted price, so price 0.0200 and
						// next-day 0.0197 give theta -0.0003.
						theta = priceNextDay - price;
						vega = priceVolUp - price;
					}
				}
			}
			catch
			{
			}
			finally
			{
				Price = price;
				Delta = delta;
				Gamma = gamma;
				Theta = theta;
				Vega = vega;
				Rho = rho;
				Vanna = vanna;
				Charm = charm;
				Speed = speed;
				Zomma = zomma;
				Color = color;
				Veta = veta;
				Vomma = vomma;
				Ultima = ultima;
			}

			return true;
		}

		protected override void CalculateTimeValue() {
			// An in-the-money put takes intrinsic value as a fraction of spot: strike 1.10 and
			// spot 1.00 give 0.10, and at-the-money gives 0.
			if (m_underlyingPrice <= m_strike) 
			{
				double intrinsicValue = (m_strike - m_underlyingPrice)/m_underlyingPrice;
				TimeValue = Price - intrinsicValue;
			}
			else
			{
				// Out of the money, the whole price is time value.
				TimeValue = Price;
			}
		}

        internal override void SaveBinaryWriter(System.IO.BinaryWriter b)
        {
            // Passes a fixed integer to the base overload along with the writer.
            SaveBinaryWriter(b, 972312173);
        }
        #endregion

		#region Private members
		/// <summary>
		/// Set true by both constructors unless copied from another instance.
		/// </summary>
		private bool m_useSimulatedGreeks;
        #endregion

        /// <summary>
        /// Wraps Math.Max, returning the larger of a and b.
        /// </summary>
        internal static double max(double a, double b) => Math.Max(a, b);
    }
}
