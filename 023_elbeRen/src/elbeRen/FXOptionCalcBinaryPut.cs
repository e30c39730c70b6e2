/*
 * Prices a European binary put on an FX rate that pays 1 when spot finishes at or below the
 * strike, with the strike serving as the lower barrier. CalculateMethod first asks
 * FXOptionCalcBarrier.BharadiaKaulAnalytic for a touch value and falls back to the Binary result
 * when that value is not positive. Delta, gamma and rho always come from Binary. Delta is then
 * converted to the chosen FX convention. Theta and vega are either rescaled model values or
 * differences from repricing a copy one day later and one vol point higher.
 */
using System;
using System.IO;

using DataFeed;
using beeDivs = renlaVel.Dividends;
using DateTime = System.DateTime;

namespace elbeRen
{
	public class FXOptionCalcBinaryPut : OptionCalc
	{
		/// <summary>
		/// Because it is declared with new, references inside this class resolve to this value
		/// rather than to any inherited MAGIC_NUMBER.
		/// </summary>
		internal new const int MAGIC_NUMBER = 0x35217863;

		public override double LowerBarrier { get => Strike; set => Strike = value; }

		public override double UpperBarrier { get => 0; set { } }

		private bool m_useSimulatedGreeks = true;
		public override bool UseSimulatedGreeks { get => m_useSimulatedGreeks; set => m_useSimulatedGreeks = value; }

		public FXOptionCalcBinaryPut()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_exotic = true;
			m_barrierActive = BarrierActiveEnum.MATURITY;
			m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
			m_exoticType = ExoticType.TOUCH;
			// The foreign rate is stored in percent and is scaled by 0.01 before use.
			m_foreignRiskFreeRate = 4;
		}

		public FXOptionCalcBinaryPut(FXOptionCalcBinaryPut rhs) : base(rhs)
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
		{
			return new FXOptionCalcBinaryPut(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			var knockoutLevel = Strike;
			if (!PayoffData.GreaterThan(knockoutLevel, 0))
				return 0.0;
			return underlyingPrice <= knockoutLevel ? 1.0 : 0.0;
		}

		protected override bool CalculateMethod()
		{
			// The exotic is flagged alive once spot is at or below the strike, and it is never
			// reset here.
			if (!ExoticAlive && m_underlyingPrice <= Strike)
				ExoticAlive = true;

			var S = m_underlyingPrice;
			var T = m_yearsToExpiry;
			// The percent inputs are converted to decimals; Drift is the domestic rate minus the
			// foreign rate.
			var r_f = ForeignRiskFreeRate * 0.01;
			var Drift = m_LLRiskFreeRate - r_f;
			var sigma = Volatility * 0.01;

			// The barrier argument is LowerBarrier, which returns Strike, so the barrier and the
			// strike coincide.
			var BarrierHit = FXOptionCalcBarrier.BharadiaKaulAnalytic(FXOptionCalcBarrier.TouchOption.BINARY_PUT, S, Strike, LowerBarrier, 1.0, T, Drift, 0, sigma);

			// Model-based greeks
			double BookieDelta, BookieGamma, BookieVega, BookieTheta, BookieRho;
			var BOFValue = Binary(S, sigma, m_LLRiskFreeRate, r_f, T, Strike, OptionSeries.PUT, m_barrierForeignDomestic, out BookieDelta, out BookieGamma, out BookieVega, out BookieTheta, out BookieRho);
			// A touch value that is not positive is replaced by the Binary value.
			if (!PayoffData.GreaterThan(BarrierHit, 0))
				BarrierHit = BOFValue;

			// The premium adjustment uses BarrierHit, the price actually reported, even though the
			// model delta comes from Binary.
			var premiumPerSpot = BarrierHit / S;
			var forward = S * Math.Exp(Drift * T);

			var optionPrice = BarrierHit;

			switch (m_deltaConvention)
			{
				case FXDeltaConvention.DELTA_SPOT_PERCENT:
					BookieDelta -= premiumPerSpot;
					break;
				case FXDeltaConvention.DELTA_FORWARD_PERCENT:
					// Forward deltas are scaled by exp(r_f·T); with 4% and T = 0.5 the factor is
					// exp(0.02) ≈ 1.0202.
					BookieDelta = Math.Exp(m_foreignRiskFreeRate * 0.01 * T) * (BookieDelta - premiumPerSpot);
					break;
				case FXDeltaConvention.DELTA_FORWARD_PIPS:
					BookieDelta = Math.Exp(m_foreignRiskFreeRate * 0.01 * T) * BookieDelta;
					break;
				case FXDeltaConvention.DELTA_SIMPLE:
					var d1 = Math.Log(forward / m_strike) / (sigma * Math.Sqrt(T));
					// The put's simple delta is the negative of N(−d1), so it lies between −1 and
					// 0.
					BookieDelta = -OptionCalc.CumulativeDistributionFunction(-d1);
					break;
			}

			if (m_useSimulatedGreeks)
			{
				// numerical Theta and Vega
				using (var copy = CreateCopy() as FXOptionCalcBinaryPut)
				{
					// Turning off simulated greeks in the copy prevents it from creating a further
					// copy.
					copy.m_useSimulatedGreeks = false;
					copy.CalcEnabled = false;
					copy.AnalysisDate = AnalysisDate + TimeSpan.FromDays(1.0);
					copy.CalcEnabled = true;
					var nextDayPrice = copy.Price;
					copy.CalcEnabled = false;
					copy.AnalysisDate = AnalysisDate;

					// The volatility is bumped after the date is restored, so vega excludes the
					// one-day shift.
					copy.Volatility = Volatility + 1;
					copy.CalcEnabled = true;
					var bumpedVolPrice = copy.Price;
					BookieTheta = nextDayPrice - optionPrice;
					BookieVega = bumpedVolPrice - optionPrice;
				}
			}
			else
			{
				BookieVega *= 0.01;
				BookieTheta *= ONE_OVER_365;
			}

			// Results
			Price = optionPrice;
			Delta = BookieDelta;
			Gamma = BookieGamma;
			Vega = BookieVega;
			Theta = BookieTheta;
			// Rho is expressed per one-percentage-point rate move.
			Rho = BookieRho * 0.01;
			CalculateThirdOrderGreeksFX();

			return true;
		}

		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			SaveBinaryWriter(bw, MAGIC_NUMBER);
		}
	}
}
