/*
 * Values a European down-and-out FX put and fills its price and Greeks. With no barrier the expiry
 * payoff is a plain put. With a barrier it pays only when the final spot is at or above the lower
 * barrier. A strike at or below the barrier short-circuits to all-zero outputs. Otherwise
 * CalculateMethod combines vanilla puts on spot and on the barrier-reflected spot. It then
 * converts the result to the premium convention and takes its Greeks the same ways as the
 * down-and-in class: OptionCalc.Barrier, a scaled reference put, or a re-priced copy.
 */
using System;
using System.IO;
using System.Linq;
using DataFeed;

namespace elbeRen
{
    public class FXOptionCalcBarrierEuropeanPutDownOut : FXOptionCalcBarrier
    {
        internal const int MAGIC_NUMBER = 765088831;
        
        #region Properties

		/// <summary>
		/// Upper Barrier rendered irrelevant by definition in European options
		/// </summary>
		public override double UpperBarrier
        {
            // Reads always return 0 and writes are ignored, so pricing depends only on
            // LowerBarrier.
            get { return 0.0; }
            set { }
        }

        public override bool UseSimulatedGreeks
        {
            get => m_useSimulatedGreeks;
            set => m_useSimulatedGreeks = value;
        }

        #endregion
        
        public FXOptionCalcBarrierEuropeanPutDownOut()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_exotic = true;
			m_barrierActive = BarrierActiveEnum.MATURITY;
			// Marks the barrier as knock-out and checked at maturity; the foreign rate of 4.0 is a
			// percent.
			m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
			m_exoticType = ExoticType.BARRIER;
			m_foreignRiskFreeRate = 4.0;
		}

		public FXOptionCalcBarrierEuropeanPutDownOut( FXOptionCalcBarrierEuropeanPutDownOut rhs )
			: base( rhs )
		{
			// Re-sets the fixed option kind after the base copy constructor runs.
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		#region Methods

		public override OptionCalc CreateCopy()
		{
			var c = new FXOptionCalcBarrierEuropeanPutDownOut( this );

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

            // A zero barrier is treated as absent, giving a vanilla put payoff.
            if ( LowerBarrier == 0 || LowerBarrier == 0.0 )
            {
                // No border.
                payoff = Math.Max(this.Strike - underlyingPrice, 0.0);
            }
            else
            if (underlyingPrice >= L)
            {
                payoff = Math.Max(this.Strike - underlyingPrice, 0.0);
            }
            else
            {
                payoff = 0;
            }

            return( ConvertPayoffWithPremiumConvention( payoff ) );
		}

		protected override bool CalculateMethod()
		{
			m_vvRatio = 1.0;

			double S = this.UnderlyingPrice;
			double K = this.Strike;
			double B = this.LowerBarrier;

			//  Calculation Rules to ensure valid values. Otherwise valid price cannot be calculated
			if (S == 0 || K == 0 || B == 0)
				return false;

			//  Strike at or below the barrier: the option is worthless
			if (K <= B)
			{
				// Every output is zeroed and true is returned before volatility is checked, so a
				// zero volatility still succeeds here.
				Price = 0.0;
				Delta = 0.0;
				Gamma = 0.0;
				Theta = 0.0;
				Vega = 0.0;
				Rho = 0.0;
				Vanna = 0.0;
				Charm = 0.0;
				Speed = 0.0;
				Zomma = 0.0;
				Color = 0.0;
				Veta = 0.0;
				Vomma = 0.0;
				Ultima = 0.0;

				return true;
			}

			// r is the volatility converted from percent, so 12 becomes 0.12.
			double r = this.Volatility * 0.01;

			if (r == 0)
				return false;

			double b=ForeignRiskFreeRate * 0.01;
			double v=Zhang_V();
			double vr=r*Math.Sqrt(m_yearsToExpiry);
			double ps=Math.Exp(-m_LLRiskFreeRate*m_yearsToExpiry);
			// q=B/S, Bv=B²/S is the reflected spot, and Al=q^n with n=2v/r² weights the reflected
			// part.
			double q=B/S;
			double Bv=B*q;
			double n=(2.0*v)/(r*r);
			double Al=Math.Pow(q,n);
			// The puts are on spot at K, on spot at the barrier, and on the reflected spot at the
			// barrier; the fourth, at Bv with strike K, comes from BS_PutThirdOrder below.
			double standardPut=OptionCalc.BS_Put(S,K,m_yearsToExpiry,m_LLRiskFreeRate,b,r);
			double downOutPut=OptionCalc.BS_Put(S,B,m_yearsToExpiry,m_LLRiskFreeRate,b,r);
			double downOutPut2=OptionCalc.BS_Put(Bv,B,m_yearsToExpiry,m_LLRiskFreeRate,b,r);

			double refPut, refDelta, refGamma, refTheta, refVega, refRho;
			double refVanna, refCharm, refSpeed, refZomma, refColor, refVeta, refVomma, refUltima;

			OptionCalc.BS_PutThirdOrder(Bv,K,m_yearsToExpiry,m_LLRiskFreeRate,b,r,
				out refPut, out refDelta, out refGamma, out refTheta, out refVega, out refRho,
				out refVanna, out refCharm, out refSpeed, out refZomma, out refColor, out refVeta, out refVomma, out refUltima);

			// Each sum adds (B−K)·ps·N(−d) on its side of the barrier; because K>B here, both sums
			// are negative.
			double sum=(B-K)*ps*OptionCalc.SNorm(-Zhang_DBS(S,B,v,vr));
			double sum2=(B-K)*ps*OptionCalc.SNorm(-Zhang_DBS(B,S,v,vr));
			double downInPut=standardPut-downOutPut+sum;
			double downInPut2=refPut-downOutPut2+sum2;

			// The reflected combination, weighted by Al, is subtracted from the spot combination
			// to give the value used below.
			downInPut-=Al*downInPut2;

			// A zero reference put leaves the higher-order Greeks unscaled.
			double vr_over_pOtm=(refPut!=0.0)?downInPut/refPut:1.0;

			double rhoDownOut=downInPut/S;
			double phi=S*Math.Exp((m_LLRiskFreeRate-b)*m_yearsToExpiry);

			double Premium;

			// The value is divided by S, K or S·K for the percent and cross conventions; the
			// default passes it through.
			switch(m_premiumConvention)
			{
				case FXPremiumConvention.PERCENT_FOREIGN:
					Premium=rhoDownOut;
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
				using (FXOptionCalcBarrierEuropeanPutDownOut fix = CreateCopy() as FXOptionCalcBarrierEuropeanPutDownOut)
				{
					// Turning simulation off on the copy stops it from building copies of its own.
					fix.m_useSimulatedGreeks=false;
					fix.CalcEnabled=false;
					
					//	calculate premium - 1 day theta adjusted 
					fix.AnalysisDate = AnalysisDate.GetBusinessDay(1.0);
					fix.CalcEnabled=true;
					double unit1dDecay_L=fix.Price;
					
					//	restore the original analysis date
					fix.CalcEnabled=false;
					fix.AnalysisDate=AnalysisDate;

					//	calculate Vega - 1.00 percent adjusted premium value
					fix.Volatility=Volatility+1.0;
					fix.CalcEnabled=true;
					double unit_v_L=fix.Price;
					
					theta = unit1dDecay_L - Premium;
					vega = unit_v_L - Premium;
				}
			}
			else
			{
				//	convert to percent
				vega *= 0.01;
				// Analytic Greeks are rescaled: vega per volatility point, theta per calendar day.
				theta *= ONE_OVER_365;	//	Returns one per day
			}

			rho *= 0.01;

			// Adjusts delta to the configured FX delta convention; an unmatched convention keeps
			// the delta from OptionCalc.Barrier.
			switch(m_deltaConvention)
			{
				case FXDeltaConvention.DELTA_SPOT_PERCENT:
					delta -= rhoDownOut;
					break;
				case FXDeltaConvention.DELTA_FORWARD_PIPS:
					delta = Math.Exp(b*m_yearsToExpiry)*delta;
					break;
				case FXDeltaConvention.DELTA_FORWARD_PERCENT:
					delta = Math.Exp(b*m_yearsToExpiry)*(delta-rhoDownOut);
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
			// Higher-order Greeks are the reference put's values times the value ratio.
			Vanna = refVanna * vr_over_pOtm;
			Charm = refCharm * vr_over_pOtm;
			Speed = refSpeed * vr_over_pOtm;
			Zomma = refZomma * vr_over_pOtm;
			Color = refColor * vr_over_pOtm;
			Veta = refVeta * vr_over_pOtm;
			Vomma = refVomma * vr_over_pOtm;
			Ultima = refUltima * vr_over_pOtm;

			return true;
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			// Writes the object with this class's constant through the base overload.
			SaveBinaryWriter(bw, MAGIC_NUMBER);
		}
		#endregion
	}
}
