/*
 * Prices a European binary call on an FX rate that pays 1 when spot finishes at or above the
 * strike, with the strike doubling as the upper barrier and no lower barrier. CalculateMethod
 * takes the value and model greeks from the shared Binary routine, converts delta to the
 * configured FX delta convention, and then either rescales the model vega and theta or replaces
 * them with bump-and-reprice differences from a copy. Volatility and the foreign rate are held in
 * percent, while m_LLRiskFreeRate is used unscaled.
 */
using System;
using System.IO;

using DataFeed;
using beeDivs = renlaVel.Dividends;
using DateTime = System.DateTime;

namespace elbeRen
{
	public partial class FXOptionCalcBinaryCall : OptionCalc
	{
		internal const int MAGIC_NUMBER = 0x2E64C5E;

		public override double LowerBarrier { get => 0; set { } }

		public override double UpperBarrier { get => Strike; set => Strike = value; }

		/// <summary>
		/// When true, theta and vega come from repricing a copy instead of from the Binary outputs.
		/// </summary>
		private bool m_useSimulatedGreeks = true;
		public override bool UseSimulatedGreeks { get => m_useSimulatedGreeks; set => m_useSimulatedGreeks = value; }

		public FXOptionCalcBinaryCall()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_exotic = true;
			m_barrierActive = BarrierActiveEnum.MATURITY;
			m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
			m_exoticType = ExoticType.TOUCH;
			// The foreign rate is stored in percent, so 4 becomes 0.04 once CalculateMethod scales
			// it by 0.01.
			m_foreignRiskFreeRate = 4;
		}

		/// <summary>
		/// Only the contract-type fields are reassigned after the base copy; the exotic and barrier
		/// fields are not set here.
		/// </summary>
		public FXOptionCalcBinaryCall(FXOptionCalcBinaryCall rhs) : base(rhs)
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		public override OptionCalc CreateCopy()
		{
			return new FXOptionCalcBinaryCall(this);
		}

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			var knockoutLevel = Strike;
			if (!PayoffData.GreaterThan(knockoutLevel, 0))
				return 0.0;
			return underlyingPrice >= knockoutLevel ? 1.0 : 0.0;
		}

		protected override bool CalculateMethod()
		{
			// The exotic is flagged alive once spot reaches the strike, and nothing here ever sets
			// it back to false.
			if (!ExoticAlive && m_underlyingPrice >= Strike)
				ExoticAlive = true;

			var S = m_underlyingPrice;

			// Model-based greeks
			double BookieDelta, BookieGamma, BookieVega, BookieTheta, BookieRho;
			var BOFValue = Binary(S, Volatility * 0.01, m_LLRiskFreeRate, m_foreignRiskFreeRate * 0.01, m_yearsToExpiry, Strike, OptionSeries.CALL, m_barrierForeignDomestic, out BookieDelta, out BookieGamma, out BookieVega, out BookieTheta, out BookieRho);

			var premiumPerSpot = BOFValue / S;

			var forward = S * Math.Exp((m_LLRiskFreeRate - m_foreignRiskFreeRate * 0.01) * m_yearsToExpiry);

			var optionPrice = BOFValue;

			switch (m_deltaConvention)
			{
				case FXDeltaConvention.DELTA_SPOT_PERCENT:
					// Premium-adjusted spot delta subtracts value over spot: a value of 0.40 at
					// spot 1.25 removes 0.32.
					BookieDelta -= premiumPerSpot;
					break;
				case FXDeltaConvention.DELTA_FORWARD_PERCENT:
					// Forward deltas are scaled by exp(r_f·T); with 4% and T = 0.5 the factor is
					// exp(0.02) ≈ 1.0202.
					BookieDelta = Math.Exp(m_foreignRiskFreeRate * 0.01 * m_yearsToExpiry) * (BookieDelta - premiumPerSpot);
					break;
				case FXDeltaConvention.DELTA_FORWARD_PIPS:
					BookieDelta = Math.Exp(m_foreignRiskFreeRate * 0.01 * m_yearsToExpiry) * BookieDelta;
					break;
				case FXDeltaConvention.DELTA_SIMPLE:
					// Simple delta is N(ln(F/K)/(σ√T)) on the forward computed above, and it
					// replaces the model delta entirely.
					var d1 = Math.Log(forward / m_strike) / (Volatility * 0.01 * Math.Sqrt(m_yearsToExpiry));
					BookieDelta = OptionCalc.CumulativeDistributionFunction(d1);
					break;
			}

			if (m_useSimulatedGreeks)
			{
				// numerical Theta and Vega
				using (var copy = CreateCopy() as FXOptionCalcBinaryCall)
				{
					// Switching off simulated greeks in the copy stops its CalculateMethod from
					// making a copy of its own.
					copy.m_useSimulatedGreeks = false;
					copy.CalcEnabled = false;
					// Theta is the price change when the analysis date moves one calendar day
					// forward.
					copy.AnalysisDate = AnalysisDate + TimeSpan.FromDays(1.0);
					copy.CalcEnabled = true;
					var nextDayPrice = copy.Price;
					copy.CalcEnabled = false;
					// The date is restored before volatility is bumped, so vega is measured at
					// today's date.
					copy.AnalysisDate = AnalysisDate;

					// Vega is the change for one volatility point, because Volatility is held in
					// percent.
					copy.Volatility = Volatility + 1;
					copy.CalcEnabled = true;
					var bumpedVolPrice = copy.Price;
					BookieTheta = nextDayPrice - optionPrice;
					BookieVega = bumpedVolPrice - optionPrice;
				}
			}
			else
			{
				// Model vega and theta are scaled by 0.01 and by ONE_OVER_365.
				BookieVega *= 0.01;
				BookieTheta *= ONE_OVER_365;
			}

			// Results
			Price = optionPrice;
			Delta = BookieDelta;
			Gamma = BookieGamma;
			Vega = BookieVega;
			Theta = BookieTheta;
			// Rho is scaled by 0.01 to a one-percentage-point rate move.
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
