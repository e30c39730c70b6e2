/*
 * Prices a European put with an upper knock-out barrier and a start/end window, as a subclass of
 * FXOptionCalcBarrier. The constructors fix the option class, series, method and barrier style.
 * CalculateMethod turns the window dates into year fractions from the analysis date, passes them
 * with the market inputs to PricingKernel.ComputeFxGreeks, and copies the returned price and
 * sensitivities onto the base properties. The window date setters store a date only when it passes
 * their checks, then call Calculate, so an accepted change recalculates at once. GetPayoffAtExpiry
 * decides from the analysis date whether the window is live and converts the kernel payoff by the
 * premium convention.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using OptionPricing;
namespace elbeRen.FX.Barrier.European
{
	public class FXOptionCalcBarrierEuropeanPutWindowUpOut : FXOptionCalcBarrier
	{
		/// <summary>
		///       <see cref="T:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut" /> class constructor.
		/// </summary>
		public FXOptionCalcBarrierEuropeanPutWindowUpOut()
		{
			m_class = DataFeed.OptionClass.EUROPEAN;
			m_series = DataFeed.OptionSeries.PUT;
			m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_exotic = true;
			m_barrierActive = BarrierActiveEnum.CONTINUOS;
			m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
			m_exoticType = elbeRen.ExoticType.BARRIER;
			ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
			// MinValue marks an unset window bound; CalculateMethod treats it as zero years.
			m_windowStartDate = DateTime.MinValue;
			m_windowEndDate = DateTime.MinValue;
			m_useSimulatedGreeks = true;
		}

		/// <summary>
		///       <see cref="M:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut.#ctor(elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut)" /> method definiton.
		/// </summary>
		public FXOptionCalcBarrierEuropeanPutWindowUpOut(FXOptionCalcBarrierEuropeanPutWindowUpOut rhs) : base(rhs)
		{
			// Class, series, method and the future flag are set again here. The window dates and
			// the simulated-greeks flag are copied from rhs, and every other field comes from the
			// base copy constructor.
			m_class = DataFeed.OptionClass.EUROPEAN;
			m_series = DataFeed.OptionSeries.PUT;
			m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_windowStartDate = rhs.m_windowStartDate;
			m_windowEndDate = rhs.m_windowEndDate;
			m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
		}

		/// <summary>
		///       <see cref="M:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut.CalculateMethod" /> method definiton.
		/// </summary>
		protected override bool CalculateMethod()
		{
			TimeSpan span;
			double windowStartYears;
			// A bound that DatesMatch equates with MinValue or MaxValue counts as zero years, so a
			// default-constructed window starts and ends at zero.
			if (PricingKernel.DatesMatch(WindowStartDate, DateTime.MinValue, 217, '\u008F') || PricingKernel.DatesMatch(WindowStartDate, DateTime.MaxValue, 868, '\u0332'))
			{
				windowStartYears = 0d;
			}
			else
			{
				span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowStartDate, m_analysisDate, 186, 'ª');
				// The day count is scaled by 1/365, so 73 days gives 0.2 years.
				windowStartYears = elbeRen.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref span, 1013, 922) * 0.0027397260273972603;
			}

			double windowEndYears;
			if (PricingKernel.DatesMatch(WindowEndDate, DateTime.MinValue, 258, 'Ŕ') || PricingKernel.DatesMatch(WindowEndDate, DateTime.MaxValue, 970, 'Μ'))
			{
				windowEndYears = 0d;
			}
			else
			{
				span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowEndDate, m_analysisDate, 946, '\u03A2');
				windowEndYears = elbeRen.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref span, 295, 328) * 0.0027397260273972603;
			}

			// Only UpperBarrier reaches the kernel; LowerBarrier is fixed at zero in this class.
			PricingKernel.OptionGreeks greeks = PricingKernel.ComputeFxGreeks(UnderlyingPrice, Strike, UpperBarrier, m_yearsToExpiry, Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate, PremiumConvention, DeltaConvention, BarrierRebate, m_barrierKIO, m_barrierActive, UseSimulatedGreeks, windowStartYears, windowEndYears);
			Price = greeks.Price;
			Delta = greeks.Delta;
			Gamma = greeks.Gamma;
			Theta = greeks.Theta;
			Vega = greeks.Vega;
			Rho = greeks.Rho;
			// Several properties take a kernel field of a different name, e.g. Vanna gets
			// greeks.Charm and Speed gets greeks.ForwardGamma.
			Vanna = greeks.Charm;
			Charm = greeks.ForwardDelta;
			Speed = greeks.ForwardGamma;
			Zomma = greeks.Vanna;
			Color = greeks.Volga;
			Veta = greeks.Speed;
			Vomma = greeks.Color;
			Ultima = greeks.Ultima;
			// The properties above are overwritten even when the kernel reports IsValid false.
			return greeks.IsValid;
		}

		/// <summary>
		///       <see cref="M:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut.GetPayoffAtExpiry(System.Double)" /> method definiton.
		/// </summary>
		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			bool inWindow = false;
			// inWindow stays false unless the analysis date passes the window-start check; it then
			// takes the result of the window-end check.
			if (elbeRen.FXOptionCalcDoubleNoTouch.IsOnOrAfter(m_analysisDate, m_windowStartDate, 780, 795))
			{
				inWindow = FXOptionCalcBarrierEuropeanCallWindowUpOut.IsBeforeOrEqual(m_analysisDate, m_windowEndDate, 66, '\u0004');
			}
			// The raw kernel payoff is rescaled by ConvertPayoffWithPremiumConvention before it is
			// returned.
			double payoff = PricingKernel.FxOptionPayoff(UpperBarrier, Strike, underlyingPrice, inWindow);
			return ConvertPayoffWithPremiumConvention(payoff);
		}

		/// <summary>
		///       <see cref="P:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut.WindowStartDate" /> property.
		/// </summary>
		public override DateTime WindowStartDate
		{
			get
			{
				return m_windowStartDate;
			}
			set
			{
				// MinValue and MaxValue are ignored and leave the stored date unchanged, so this
				// setter cannot clear a bound back to unset.
				if (PricingKernel.DatesMatch(value, DateTime.MinValue, 650, '˜') || PricingKernel.DatesMatch(value, DateTime.MaxValue, 599, 'ȁ'))
				{
					return;
				}
				TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 170, 'º');
				// A date whose ToYearFraction distance from the analysis date has an absolute
				// value below 1 is also ignored.
				if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 691, 659)) < 1d)
				{
					return;
				}
				m_windowStartDate = value;
				Calculate();
			}
		}

		/// <summary>
		///       <see cref="P:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut.WindowEndDate" /> property.
		/// </summary>
		public override DateTime WindowEndDate
		{
			get
			{
				return m_windowEndDate;
			}
			set
			{
				// The same acceptance rules apply as for WindowStartDate; only an accepted end
				// date is stored and recalculated.
				if (PricingKernel.DatesMatch(value, DateTime.MinValue, 294, 'Ű') || PricingKernel.DatesMatch(value, DateTime.MaxValue, 1000, 'ξ'))
				{
					return;
				}
				TimeSpan span = FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 478, 'ǎ');
				if (Math.Abs(FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 223, 255)) < 1d)
				{
					return;
				}
				m_windowEndDate = value;
				Calculate();
			}
		}

		/// <summary>
		///       <see cref="P:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut.LowerBarrier" /> property.
		/// </summary>
		public override double LowerBarrier
		{
			get
			{
				// Always zero, and the setter discards its value, because the barrier is
				// upper-only.
				return 0d;
			}
			set
			{
			}
		}

		/// <summary>
		///       <see cref="P:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut.UseSimulatedGreeks" /> property.
		/// </summary>
		public override bool UseSimulatedGreeks
		{
			get
			{
				return m_useSimulatedGreeks;
			}
			set
			{
				// Unlike the window setters, this does not recalculate; the new flag is used on
				// the next CalculateMethod.
				m_useSimulatedGreeks = value;
			}
		}

		/// <summary>
		///       <see cref="M:elbeRen.FXOptionCalcBarrierEuropeanPutWindowUpOut.CreateCopy" /> method definition.
		/// </summary>
		public override OptionCalc CreateCopy()
		{
			// Goes through the copy constructor, so the window dates and the simulated-greeks flag
			// carry over.
			return new FXOptionCalcBarrierEuropeanPutWindowUpOut(this);
		}

		internal override void SaveBinaryWriter(System.IO.BinaryWriter writer)
		{
			SaveBinaryWriter(writer, 793209659);
		}

		/// <summary>
		/// Protected, so the copy constructor and subclasses read the raw bound directly; MinValue
		/// means unset.
		/// </summary>
		protected DateTime m_windowStartDate;

		protected DateTime m_windowEndDate;
	}
}
