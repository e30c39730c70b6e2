/*
 * Sets up a European knock-out call that has only a lower barrier. Its payoff and pricing go to
 * BarrierFormulas, and the returned price and greeks are copied into the inherited properties.
 */
using DataFeed;
using OptionPricing;

namespace elbeRen.FX.Barrier.European
{
	public class FXOptionCalcBarrierEuropeanCallDownOut : FXOptionCalcBarrier
	{
		#region FX Barrier European Call Down Out
		/// <summary>
		/// Fixed at zero with a setter that discards values, so only LowerBarrier reaches the
		/// formulas.
		/// </summary>
		public override double UpperBarrier // = 0
		{ get { return 0; } set {} }

		#region Friendly Properties
		public override bool UseSimulatedGreeks
		{
			get => m_useSimulatedGreeks;
			set => m_useSimulatedGreeks = value;
		}
		#endregion Friendly Properties

		#region Constructors
		/// <summary>
		/// Knock-out with the barrier active at maturity, priced analytically; the foreign rate
		/// starts at the class default.
		/// </summary>
		public FXOptionCalcBarrierEuropeanCallDownOut() // A completely null settings default constructor!
		{
			m_class = OptionClass.European; // 'E'
			m_series = OptionSeries.Call; // 'C'
			m_method = OptionCalcMethod.Analytic;
			m_futureOption = false;
			m_exotic = true;
			m_barrierActive = BarrierActiveEnum.MATURITY;
			m_barrierKIO = BarrierKnockInOutEnum.KnockOut;
			m_exoticType = ExoticType.BARRIER;
			ForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;
		}

		public FXOptionCalcBarrierEuropeanCallDownOut(FXOptionCalcBarrierEuropeanCallDownOut rhs) : base(rhs)
		{			// A copy constructor
			m_class = OptionClass.European; // 'E'				Reissuing them AFTER the BASE copy constructor!
			m_series = OptionSeries.Call; // 'C'
			m_method = OptionCalcMethod.Analytic;
			m_futureOption = false;
		}

		/// <summary>
		/// Copies go through the copy constructor, so they keep these fixed option settings.
		/// </summary>
		public override OptionCalc CreateCopy() => new FXOptionCalcBarrierEuropeanCallDownOut(this);
		#endregion Constructors

		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			var payoff = BarrierFormulas.BarrierPayoff(LowerBarrier, Strike, underlyingPrice);
			return ScalePayoff(payoff);
		}
		/// <summary>
		/// On a failed input check the empty result is copied too, so every output becomes zero and
		/// false is returned.
		/// </summary>
		protected override bool CalculateMethod()
		{
			var greeks = BarrierFormulas.ComputeGreeks(UnderlyingPrice, Strike, LowerBarrier, m_yearsToExpiry, Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate,
				PremiumConvention, DeltaConvention, BarrierRebate, m_barrierKIO, m_barrierActive, UseSimulatedGreeks);
			Price   = greeks.Price;
			Delta   = greeks.Delta;
			Gamma   = greeks.Gamma;
			Theta   = greeks.Theta;
			Vega    = greeks.Vega;
			Rho     = greeks.Rho;
			Vanna   = greeks.Vanna;
			Vomma   = greeks.Vomma;
			Charm   = greeks.Charm;
			Ultima  = greeks.Ultima;
			Speed   = greeks.Speed;
			Zomma   = greeks.Zomma;
			Color   = greeks.Color;
			Veta    = greeks.Veta;
			return greeks.Valid;
		}

		/// <summary>
		/// Writes only the type id; no barrier or pricing values are saved here.
		/// </summary>
		internal override void SaveState(System.IO.BinaryWriter bw) => WriteTypeId(bw, 807931453);
		#endregion FX Barrier European Call Down Out
	}
}
