/*
 * Values a European down-and-in FX put and fills its price and Greeks. Pricing uses closed-form
 * Black-Scholes terms built around a spot reflected in the lower barrier. OptionCalc.Barrier
 * supplies the first-order Greeks. The higher-order Greeks come from a vanilla put on the
 * reflected spot, scaled by the ratio of the two values. When simulated Greeks are on, theta and
 * vega come instead from a copy that is re-priced one business day later and at one volatility
 * point higher.
 */
using System;
using System.IO;
using System.Linq;
using DataFeed;

namespace elbeRen
{
    public class FXOptionCalcBarrierEuropeanPutDownIn : FXOptionCalcBarrier
    {
        internal const int MAGIC_NUMBER = 394792704;

		#region Properties

		/// <summary>
		/// Upper Barrier rendered irrelevant by definition in European options
		/// </summary>
		public override double UpperBarrier
        {
            // The upper barrier always reads 0 and assignments are discarded, so only LowerBarrier
            // affects payoff and price.
            get { return 0.0; }
            set { }
        }

        public override bool UseSimulatedGreeks
        {
            get => m_useSimulatedGreeks;
            set => m_useSimulatedGreeks = value;
        }

        #endregion

        public FXOptionCalcBarrierEuropeanPutDownIn()
		{
			// The foreign rate default of 4.0 is in percent; CalculateMethod scales it by 0.01.
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_exotic = true;
			m_barrierActive = BarrierActiveEnum.MATURITY;
			m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
			m_exoticType = ExoticType.BARRIER;
			m_foreignRiskFreeRate = 4.0;
		}

		public FXOptionCalcBarrierEuropeanPutDownIn( FXOptionCalcBarrierEuropeanPutDownIn rhs )
			: base( rhs )
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

        #region Methods

        public override OptionCalc CreateCopy()
		{
			var c = new FXOptionCalcBarrierEuropeanPutDownIn( this );
			
			return c;
		}

		/// <summary>
		/// Get the payoff, with payment at expiry time.
		/// </summary>
		/// <param name="underlyingPrice">The underlying price to use</param>
		/// <returns>Payoff if same as underlying price at expiry date</returns>
		public override double GetPayoffAtExpiry( double underlyingPrice )
        {
            double L = this.LowerBarrier;
            double payoff;

            // A zero barrier means no barrier and gives a plain put. Example with K=100, L=97:
            // spot 95 pays 5, spot 98 pays 0.
            if (L == 0.0)
            {
                payoff = Math.Max(this.Strike - underlyingPrice, 0.0);
            }
            else if (underlyingPrice <= L)
            {
                payoff = Math.Max(this.Strike - underlyingPrice, 0.0);
            }
            else
            {
                payoff = 0.0;
            }

            return ConvertPayoffWithPremiumConvention(payoff);
        }

        protected override bool CalculateMethod()
        {
            m_vvRatio = 1.0;

            double S = this.UnderlyingPrice;
            double K = this.Strike;
            double B = this.LowerBarrier;
			// r holds the volatility as a decimal, so 10 becomes 0.10. It is used as sigma and as
			// a divisor in n, which is why zero is rejected.
			double r = this.Volatility * 0.01;

			//  Calculation Rules to ensure valid values. Otherwise valid price cannot be calculated
			if (S == 0 || K == 0 || B == 0)
				return false;
			
			if (r == 0)
				return false;

 			double b=ForeignRiskFreeRate * 0.01;
			double v=Zhang_V();
			double vr=r*Math.Sqrt(m_yearsToExpiry);
			double ps=Math.Exp(-m_LLRiskFreeRate*m_yearsToExpiry);
			// q=B/S, and Bv=B²/S is the spot reflected in the barrier; Al=q^n weights the
			// reflected terms.
			double q=B/S;
			double Bv=B*q;
			double n=(2.0*v)/(r*r);
			double Al=Math.Pow(q,n);
			double KB=Math.Max(B,K);
			double sum=0.0;

			// The reflected correction applies only when the strike is above the barrier;
			// otherwise sum stays 0.
			if (K>B)
			{
				double standardCall=OptionCalc.BS_Call(Bv,K,m_yearsToExpiry,m_LLRiskFreeRate,b,r);
				double barrierCall=OptionCalc.BS_Call(Bv,B,m_yearsToExpiry,m_LLRiskFreeRate,b,r);
				sum=Al*(standardCall-barrierCall-(B-K)*ps*OptionCalc.SNorm(Zhang_DBS(B,S,v,vr)));
			}

			// The base term is a put struck at max(B,K), corrected by the digital-like term when K
			// is below B.
			double downInPut=OptionCalc.BS_Put(S,KB,m_yearsToExpiry,m_LLRiskFreeRate,b,r);
			downInPut-=(KB-K)*ps*OptionCalc.SNorm(-Zhang_DBS(S,KB,v,vr));
			downInPut+=sum;

			double refPut, refDelta, refGamma, refTheta, refVega, refRho;
			double refVanna, refCharm, refSpeed, refZomma, refColor, refVeta, refVomma, refUltima;

			OptionCalc.BS_PutThirdOrder(Bv,K,m_yearsToExpiry,m_LLRiskFreeRate,b,r,
				out refPut, out refDelta, out refGamma, out refTheta, out refVega, out refRho,
				out refVanna, out refCharm, out refSpeed, out refZomma, out refColor, out refVeta, out refVomma, out refUltima);

			// The ratio of the barrier value to the reference put scales the reference
			// higher-order Greeks; a zero reference put leaves them unscaled.
			double vr_over_pItm=(refPut!=0.0)?downInPut/refPut:1.0;

			double rhoDownIn=downInPut/S;
			double phi=S*Math.Exp((m_LLRiskFreeRate-b)*m_yearsToExpiry);

			double Premium;

			// With a value of 2, S=1.25 and K=1.20: PERCENT_FOREIGN gives 1.6, PERCENT_DOMESTIC
			// about 1.667, and FOREIGN_PER_DOMESTIC about 1.333.
			switch(m_premiumConvention)
			{
				case FXPremiumConvention.PERCENT_FOREIGN:
					Premium=rhoDownIn;
					break;
				case FXPremiumConvention.PERCENT_DOMESTIC:
					Premium=downInPut/K;
					break;
				case FXPremiumConvention.FOREIGN_PER_DOMESTIC:
					Premium=downInPut/(S*K);
					break;
				default:
					Premium=downInPut;	//	Straight Premium-method. Payment is equal to premium.
					break;
			}

			double delta, gamma, theta, vega, rho;

			OptionCalc.Barrier(S, r, m_LLRiskFreeRate, b, m_yearsToExpiry, K, B, 0.0, m_barrierRebate, m_series, m_barrierKIO, m_barrierActive, out delta, out gamma, out theta, out vega, out rho);

			if (m_useSimulatedGreeks)
			{
				//	Three Point Formulas have been implemented for Vega and Theta
				using (FXOptionCalcBarrierEuropeanPutDownIn fix = CreateCopy() as FXOptionCalcBarrierEuropeanPutDownIn)
				{
					// The copy must not simulate again, or each copy would spawn another copy.
					fix.m_useSimulatedGreeks=false;
					fix.CalcEnabled=false;

					//	calculate premium - 1 day theta adjusted 
					fix.AnalysisDate = AnalysisDate.GetBusinessDay(1.0);
					fix.CalcEnabled=true;
					double unit1dDecay_H=fix.Price;
					
					//	restore the original analysis date
					fix.CalcEnabled=false;
					fix.AnalysisDate=AnalysisDate;

					//	calculate Vega - 1.00 percent adjusted premium value
					fix.Volatility=Volatility+1.0;
					fix.CalcEnabled=true;
					double unit_v_H=fix.Price;

					// Both are differences against this object's Premium, so they are in the same
					// premium-convention units: theta per business day, vega per one volatility
					// point.
					theta = unit1dDecay_H - Premium;
					vega = unit_v_H - Premium;
				}
			}
			else
			{
				//	convert to percent
				vega *= 0.01;
				// Analytic vega becomes per volatility point and theta per calendar day.
				theta *= ONE_OVER_365;	//	Returns one per day
			}

			rho *= 0.01;

			// Spot and forward percent deltas subtract value/S; forward deltas multiply by
			// exp(b·T); DELTA_SIMPLE replaces delta with N(ln(phi/K)/(r√T)) on the forward phi.
			switch(m_deltaConvention)
			{
				case FXDeltaConvention.DELTA_SPOT_PERCENT:
					delta -= rhoDownIn;
					break;
				case FXDeltaConvention.DELTA_FORWARD_PIPS:
					delta = Math.Exp(b*m_yearsToExpiry)*delta;
					break;
				case FXDeltaConvention.DELTA_FORWARD_PERCENT:
					delta = Math.Exp(b*m_yearsToExpiry)*(delta-rhoDownIn);
					break;
				case FXDeltaConvention.DELTA_SIMPLE:
					delta = OptionCalc.CumulativeDistributionFunction(Math.Log(phi/K)/(r*Math.Sqrt(m_yearsToExpiry)));
					break;
				default:
					break;
			}

			Price = Premium;
			Delta = delta;
			Gamma = gamma;
			Theta = theta;
			Vega = vega;
			Rho = rho;
			Vanna = refVanna * vr_over_pItm;
			Charm = refCharm * vr_over_pItm;
			Speed = refSpeed * vr_over_pItm;
			Zomma = refZomma * vr_over_pItm;
			Color = refColor * vr_over_pItm;
			Veta = refVeta * vr_over_pItm;
			Vomma = refVomma * vr_over_pItm;
			Ultima = refUltima * vr_over_pItm;

			return true;
        }

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			// The class constant is passed to the base writer overload.
			SaveBinaryWriter(bw, MAGIC_NUMBER);
		}

		#endregion
	}
}
