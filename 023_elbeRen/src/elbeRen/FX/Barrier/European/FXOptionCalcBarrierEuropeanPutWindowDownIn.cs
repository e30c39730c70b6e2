/*
 * Models a European down-and-in FX put whose barrier counts only inside a date window. The window
 * start and end dates are stored as fields. Their setters ignore DateTime.MinValue,
 * DateTime.MaxValue and any date less than a whole day from the analysis date; otherwise they
 * store the value and recalculate. CalculateMethod turns each window date into years from the
 * analysis date and passes them, with the lower barrier and the knock-in settings, to
 * OptionPricingMath.ComputeGreeks, copying the results into the calculator's outputs. The payoff
 * checks whether the analysis date lies inside the window.
 */
using System;
using System.IO;
using OptionPricing;

namespace elbeRen.FX.Barrier.European
{
	public class FXOptionCalcBarrierEuropeanPutWindowDownIn : FXOptionCalcBarrier
	{
		protected DateTime m_windowStartDate;
		protected DateTime m_windowEndDate;
		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			double payoff = 0.0;
			// The window is inclusive at both ends. While the end date is still the MinValue
			// default, this is false for any later analysis date.
			bool isInWindow = m_analysisDate >= m_windowStartDate && m_analysisDate <= m_windowEndDate;
			payoff = OptionPricingMath.PositivePayoff(LowerBarrier, Strike, underlyingPrice, isInWindow);
			return ConvertPayoffWithPremiumConvention(payoff);
		}
		protected override bool CalculateMethod()
		{
			// A date left at MinValue or MaxValue contributes 0 years. Otherwise, whole days are
			// divided by 365: a start 73 days after the analysis date gives 0.2. A start date
			// before the analysis date gives a negative value.
			double initialHit = 0.0;
			if (WindowStartDate != DateTime.MinValue)
			{
				if (WindowStartDate == DateTime.MaxValue)
				{
				}
				else
				{
					initialHit = (WindowStartDate - m_analysisDate).Days * (1.0 / 365.0);
				}
			}
			double endHit = 0.0;
			if (WindowEndDate != DateTime.MinValue)
			{
				if (WindowEndDate == DateTime.MaxValue)
				{
				}
				else
				{
					endHit = (WindowEndDate - m_analysisDate).Days * (1.0 / 365.0);
				}
			}
			OptionPricingMath.OptionGreeks res = OptionPricingMath.ComputeGreeks(UnderlyingPrice, Strike, LowerBarrier, m_yearsToExpiry, Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate, PremiumConvention, DeltaConvention, BarrierRebate, m_barrierKIO, m_barrierActive, UseSimulatedGreeks, initialHit, endHit);
			Price = res.Premium;
			Delta = res.Delta;
			Gamma = res.Vega;
			Theta = res.Rho;
			Vega = res.Gamma;
			Rho = res.Theta;
			Vanna = res.Vanna;
			Charm = res.Charm;
			Speed = res.Speed;
			Zomma = res.Zomma;
			Color = res.Color;
			Veta = res.Veta;
			Vomma = res.Vomma;
			Ultima = res.Ultima;
			return res.IsValid;
		}
		public override DateTime WindowStartDate
		{
			get
			{
				return m_windowStartDate;
			}
			set
			{
				if (value == DateTime.MinValue || (value == DateTime.MaxValue))
				{
					return;
				}
				TimeSpan ts = value - m_analysisDate;
				// TimeSpan.Days truncates toward zero, so a date 23 hours away counts as 0 days.
				// Such a value is dropped silently, with no recalculation.
				if (Math.Abs(ts.Days) < 1)
				{
					return;
				}
				m_windowStartDate = value;
				// The stored date only affects prices after this recalculation; assigning the
				// field directly would leave outputs stale.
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
				if (value == DateTime.MinValue || (value == DateTime.MaxValue))
				{
					return;
				}
				TimeSpan ts = value - m_analysisDate;
				if (Math.Abs(ts.Days) < 1)
				{
					return;
				}
				m_windowEndDate = value;
				Calculate();
			}
		}
		/// <summary>
		/// This variant has no upper barrier: the getter always returns 0 and the setter discards
		/// its value.
		/// </summary>
		public override double UpperBarrier
		{
			get
			{
				return default(double);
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
		public FXOptionCalcBarrierEuropeanPutWindowDownIn() : base()
		{
			m_class = DataFeed.OptionClass.EUROPEAN;
			m_series = DataFeed.OptionSeries.PUT;
			m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_exotic = true;
			// New instances start as continuously monitored knock-in barriers, with both window
			// dates at MinValue so no window offset applies.
			m_barrierActive = BarrierActiveEnum.CONTINUOS;
			m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
			m_exoticType = ExoticType.BARRIER;
			ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;
			m_windowStartDate = DateTime.MinValue;
			m_windowEndDate = DateTime.MinValue;
			m_useSimulatedGreeks = true;
		}
		/// <summary>
		/// Class, series and method are reassigned, and the window dates and simulated-Greeks flag
		/// are copied from the source instance.
		/// </summary>
		public FXOptionCalcBarrierEuropeanPutWindowDownIn(FXOptionCalcBarrierEuropeanPutWindowDownIn rhs) : base(rhs)
		{
			m_class = DataFeed.OptionClass.EUROPEAN;
			m_series = DataFeed.OptionSeries.PUT;
			m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
			m_windowStartDate = rhs.m_windowStartDate;
			m_windowEndDate = rhs.m_windowEndDate;
			m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
		}
		public override OptionCalc CreateCopy()
		{
			return new FXOptionCalcBarrierEuropeanPutWindowDownIn(this);
		}
		internal override void SaveBinaryWriter(BinaryWriter writer)
		{
			// The fixed integer passed here is handed to the shared writer overload along with the
			// writer.
			SaveBinaryWriter(writer, 932415063);
		}
	}
}
