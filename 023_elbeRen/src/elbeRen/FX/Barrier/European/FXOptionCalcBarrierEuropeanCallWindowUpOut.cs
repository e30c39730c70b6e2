/*
 * Calculates a European up-and-out call whose payoff is active only inside a date window. The
 * window dates are stored by setters that take only real dates passing a year-fraction check, and
 * each accepted date triggers Calculate. CalculateMethod turns each window date into a time offset
 * from the analysis date, passes both offsets to FxPricingMath.ComputeResult and copies the
 * results onto the calculator. GetPayoffAtExpiry applies the same window to the payoff at expiry.
 */
using System;
using System.IO;
using DataFeed;
using OptionPricing;
namespace elbeRen.FX.Barrier.European
{
	public class FXOptionCalcBarrierEuropeanCallWindowUpOut : FXOptionCalcBarrier
	{
		protected DateTime m_windowStartDate;

		protected DateTime m_windowEndDate;

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			// The start side is tested through IsOnOrAfter and the end side by analysis date <=
			// window end.
			bool isInWindow = global::elbeRen.FXOptionCalcDoubleNoTouch.IsOnOrAfter(m_analysisDate, m_windowStartDate, 91, 76) && m_analysisDate <= m_windowEndDate;
			double num = FxPricingMath.CallPayoff(UpperBarrier, Strike, underlyingPrice, isInWindow);
			return ConvertPayoffWithPremiumConvention(num);
		}

		protected override bool CalculateMethod()
		{
			double num;
			// MinValue and MaxValue count as no date set and give a timing of 0.
			if (WindowStartDate != DateTime.MinValue && WindowStartDate != DateTime.MaxValue)
			{
				TimeSpan t = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowStartDate, m_analysisDate, 146, '\u0082');
				// The day count is scaled by 1/365, so 73 days become 0.2 years.
				num = global::elbeRen.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref t, 50, 93) * (1.0 / 365.0);
			}
			else
			{
				num = 0.0;
			}
			double num2 = num;
			double num3;
			if (WindowEndDate != DateTime.MinValue && WindowEndDate != DateTime.MaxValue)
			{
				TimeSpan t2 = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowEndDate, m_analysisDate, 197, '\u00D5');
				num3 = global::elbeRen.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref t2, 678, 713) * (1.0 / 365.0);
			}
			else
			{
				num3 = 0.0;
			}
			double windowEndTiming = num3;
			// Both window offsets go in as the last two arguments, after the rebate, knock type
			// and barrier monitoring settings.
			FxPricingMath.PricingResult fXOptionCalcParams = FxPricingMath.ComputeResult(UnderlyingPrice, Strike, UpperBarrier, m_yearsToExpiry, Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate, PremiumConvention, DeltaConvention, BarrierRebate, m_barrierKIO, m_barrierActive, UseSimulatedGreeks, num2, windowEndTiming);
			Price = fXOptionCalcParams.Delta;
			Delta = fXOptionCalcParams.Gamma;
			Gamma = fXOptionCalcParams.Theta;
			Theta = fXOptionCalcParams.Rho;
			Vega = fXOptionCalcParams.Vega;
			Rho = fXOptionCalcParams.Premium;
			Vanna = fXOptionCalcParams.Charm;
			Charm = fXOptionCalcParams.Speed;
			Speed = fXOptionCalcParams.Price;
			Zomma = fXOptionCalcParams.Zomma;
			Color = fXOptionCalcParams.Color;
			Veta = fXOptionCalcParams.Veta;
			Vomma = fXOptionCalcParams.Vomma;
			Ultima = fXOptionCalcParams.Ultima;
			return fXOptionCalcParams.IsValid;
		}

		public override DateTime WindowStartDate
		{
			get
			{
				return m_windowStartDate;
			}
			set
			{
				// Sentinel dates and dates failing the check are dropped without a change, so
				// assigning MinValue cannot clear a stored window.
				if (value != DateTime.MinValue && value != DateTime.MaxValue)
				{
					TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 782, '\u031E');
					if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 203, 235)) >= 1.0)
					{
						m_windowStartDate = value;
						// Every accepted date recalculates at once, so setting both window dates
						// runs Calculate twice.
						Calculate();
					}
				}
			}
		}

		public override DateTime WindowEndDate
		{
			get
			{
				return m_windowEndDate;
			}
			set
			{
				if (value != DateTime.MinValue && value != DateTime.MaxValue)
				{
					TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 642, '\u0292');
					if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 986, 1018)) >= 1.0)
					{
						m_windowEndDate = value;
						Calculate();
					}
				}
			}
		}

		/// <summary>
		/// This call has no lower barrier: the getter always returns 0 and the setter discards its
		/// value.
		/// </summary>
		public override double LowerBarrier
		{
			get
			{
				return 0.0;
			}
			set
			{
			}
		}

		public override bool UseSimulatedGreeks
		{
			get
			{
				return m_useSimulatedGreeks;
			}
			set
			{
				m_useSimulatedGreeks = value;
			}
		}

		public FXOptionCalcBarrierEuropeanCallWindowUpOut()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_exotic = true;
			m_barrierActive = BarrierActiveEnum.CONTINUOS;
			m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
			m_exoticType = ExoticType.BARRIER;
			ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
			m_windowStartDate = DateTime.MinValue;
			// Both dates start as MinValue, which CalculateMethod turns into timings of 0 until a
			// setter accepts a date.
			m_windowEndDate = DateTime.MinValue;
			m_useSimulatedGreeks = true;
		}

		/// <summary>
		/// The copy takes the window dates and the greeks flag from rhs and leaves the remaining
		/// state to the base constructor.
		/// </summary>
		public FXOptionCalcBarrierEuropeanCallWindowUpOut(FXOptionCalcBarrierEuropeanCallWindowUpOut rhs)
			: base(rhs)
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_windowStartDate = rhs.m_windowStartDate;
			m_windowEndDate = rhs.m_windowEndDate;
			m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
		}

		public override OptionCalc CreateCopy()
		{
			// CreateCopy goes through the copy constructor, so a copy keeps the source's window
			// dates.
			return new FXOptionCalcBarrierEuropeanCallWindowUpOut(this);
		}

		internal override void SaveBinaryWriter(BinaryWriter file)
		{
			SaveBinaryWriter(file, 55632187);
		}

		internal static bool IsBeforeOrEqual(DateTime first, DateTime second, short key, char salt)
		{
			// Equal dates return true.
			return first <= second;
		}

		internal static object CreateInstanceOf<T>(T type, object[] args, char key, short salt) where T : Type
		{
			// Activator.CreateInstance picks the constructor matching args and throws
			// MissingMethodException if none matches.
			return Activator.CreateInstance(type, args);
		}
	}
}
