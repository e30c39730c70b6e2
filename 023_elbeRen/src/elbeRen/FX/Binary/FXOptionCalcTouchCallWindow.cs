/*
 * Models a touch call whose barrier sits at the strike and is watched only between two window
 * dates. CalculateMethod turns the window dates into year fractions measured from the analysis
 * date and passes them with the market inputs to OptionPricingMath2.PriceTouchOption. It copies
 * the returned price and Greeks onto the calculator and then adds third-order FX Greeks. The
 * window setters store a date only when it passes their checks, and each accepted date
 * recalculates at once.
 */
using System;
using DataFeed;
using OptionPricing;
using elbeRen.FX.Barrier.European;

namespace elbeRen.FX.Binary
{
	public partial class FXOptionCalcTouchCallWindow : OptionCalc
	{
		protected DateTime m_windowStartDate;
		protected DateTime m_windowEndDate;
		protected bool m_useSimulatedGreeks = true;

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{		
			return OptionPricingMath2.BinaryCallPayoff(Strike, underlyingPrice);
		}

		protected override bool CalculateMethod()
		{
			// A MinValue or MaxValue window date leaves its boundary at 0 years. Any other date
			// becomes a day fraction divided by 365, so 73 days gives 0.2.
			double windowStart = 0d;
			double windowEnd = 0d;

			if (!PricingKernel.DatesMatch(WindowStartDate, DateTime.MinValue, 364, '\u013A'))
			{
				if (!PricingKernel.DatesMatch(WindowStartDate, DateTime.MaxValue, 884, '\u0322'))
				{
					TimeSpan startSpan = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowStartDate, m_analysisDate, 765, '\u02ED');
					windowStart = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref startSpan, 620, 515) * (1d / 365d);
				}
				else
				{
					windowStart = 0d;
				}
			}
			if (!PricingKernel.DatesMatch(WindowEndDate, DateTime.MinValue, 778, '\u035C'))
			{
				if (!PricingKernel.DatesMatch(WindowEndDate, DateTime.MaxValue, 227, '\u00B5'))
				{
					TimeSpan endSpan = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowEndDate, m_analysisDate, 816, '\u0320');
					windowEnd = OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref endSpan, 917, 1018) * (1d / 365d);
				}
				else
				{
					windowEnd = 0d;
				}
			}

			// The foreign rate is multiplied by 100 here because PriceTouchOption scales it back
			// by 0.01, so the two steps cancel.
			OptionPricingMath2.PricingResult greeks = OptionPricingMath2.PriceTouchOption(
				m_underlyingPrice,
				m_strike,
				m_LLRiskFreeRate,
				m_LLForeignRiskFreeRate * 100d,
				m_yearsToExpiry,
				Volatility,
				m_deltaConvention,
				m_premiumConvention,
				m_barrierForeignDomestic,
				m_barrierKIO,
				m_barrierActive,
				windowStart,
				windowEnd);

			this.Price = greeks.Price;
			this.Delta = greeks.Delta;
			this.Gamma = greeks.Gamma;
			this.Vega = greeks.Vega;
			this.Theta = greeks.Theta;
			this.Rho = greeks.Rho;

			CalculateThirdOrderGreeksFX();
			// The Greeks are copied even when the result is invalid; in that case they are all
			// zero.
			return greeks.Valid;
		}

		#region Public Properites

		public override DateTime WindowStartDate
		{
			get
			{
				return m_windowStartDate;
			}
			set
			{
				// MinValue and MaxValue are ignored silently. So is any date whose year-fraction
				// distance from the analysis date is below 1 in magnitude, and a rejected value
				// leaves the stored date and the last calculation untouched.
				if (PricingKernel.DatesMatch(value, DateTime.MinValue, 668, '\u02CA'))
				{
					return;
				}
				if (PricingKernel.DatesMatch(value, DateTime.MaxValue, 81, '\u0007'))
				{
					return;
				}

				TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 427, '\u01BB');
				if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 548, 516)) < 1d)
				{
					return;
				}

				m_windowStartDate = value;
				// An accepted date triggers a full recalculation straight away.
				Calculate();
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
				// The same rules as WindowStartDate apply: sentinel dates and dates whose
				// ToYearFraction distance from the analysis date is below 1 in magnitude are
				// ignored.
				if (PricingKernel.DatesMatch(value, DateTime.MinValue, 616, '\u023E'))
				{
					return;
				}
				if (PricingKernel.DatesMatch(value, DateTime.MaxValue, 775, '\u0351'))
				{
					return;
				}

				TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 379, '\u016B');
				if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 3, 35)) < 1d)
				{
					return;
				}

				m_windowEndDate = value;
				Calculate();
			}
		}

		public override double LowerBarrier
		{
			get
			{
				// The barrier is one-sided, so the lower barrier is always 0 and assignments to it
				// are discarded.
				return 0;
			}
			set
			{

			}
		}

		public override double UpperBarrier
		{
			get
			{
				// The upper barrier is the strike itself, so setting it changes Strike.
				return Strike;
			}
			set
			{
				Strike = value;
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

		public override bool IsFX
		{
			get
			{
				return true;
			}
		}

		#endregion Public Properites		

		public FXOptionCalcTouchCallWindow() : base()
		{    		
			m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
            m_exotic = true;
            m_barrierActive = BarrierActiveEnum.CONTINUOS;
            m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
            m_exoticType = ExoticType.TOUCH;
            ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
			// Both window dates start as MinValue, which CalculateMethod reads as a zero-year
			// boundary until a setter accepts a real date.
			m_windowStartDate = DateTime.MinValue;
			m_windowEndDate = DateTime.MinValue;
		}

		public FXOptionCalcTouchCallWindow(FXOptionCalcTouchCallWindow rhs) : base(rhs)
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.CALL;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;

            // The window dates and the simulated-Greeks flag are copied from rhs on top of the
            // base copy.
            m_windowStartDate = rhs.m_windowStartDate;
            m_windowEndDate = rhs.m_windowEndDate;
			m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
		}

		public override OptionCalc CreateCopy()
		{
			return new FXOptionCalcTouchCallWindow(this);
		}
	}
}
