/*
 * Prices an FX touch put in two ways. The first is a static helper that values the option through
 * OptionPricer2.EvaluateBarrier and gets greeks by shifting inputs and repricing. The second is an
 * OptionCalc subclass that turns window dates into year fractions and passes all market inputs to
 * OptionValuation.CalculateFXOption. CalculateGreeks checks spot and strike, scales the percent
 * inputs, prices once and converts the premium to the requested convention. It then reprices with
 * shifted spot, volatility, time and domestic rate. The subclass keeps its window dates in its own
 * fields, where DateTime.MinValue or MaxValue means no window and becomes 0.0 years.
 */
using System;
using System.IO;
using DataFeed;

using OptionPricing;

namespace OptionPricing
{
	/// <summary>
	/// Has no static fields, and each call builds its own PricingInputs, so calls do not share any
	/// state.
	/// </summary>
	internal static class BarrierPricer2
	{
		#region Type Definitions
		/// <summary>
		/// Returned by CalculateGreeks. When IsValid is false, every other field keeps its default
		/// of zero.
		/// </summary>
		internal struct PricingResult
		{
			public Boolean IsValid;

			public Double Price;

			public Double Delta;

			public Double Gamma;

			public Double Vega;

			public Double Theta;

			public Double Rho;
		};

		/// <summary>
		/// Holds the inputs that stay fixed while the greeks are computed, so Evaluate only takes
		/// spot, domestic rate and volatility. Its fields start at zero and false, so they must be
		/// filled before Evaluate is called.
		/// </summary>
		private sealed class PricingInputs
		{
			public Double Strike;

			public Double Expiry;

			/// <summary>
			/// The foreign rate after CalculateGreeks has divided it by 100.
			/// </summary>
			public Double Rate;

			public Boolean IsForeign;

			internal Double Evaluate(Double spot, Double rateDomestic, Double volatility)
			{
				// Uses the same false flag as the base price in CalculateGreeks, so the shifted
				// prices and the base price come from the same model setting.
				return OptionPricer2.EvaluateBarrier(spot, Strike, Expiry, volatility, rateDomestic, Rate, false, IsForeign);
			}
		};
		#endregion Type Definitions

		#region Pricer

		//-----------------------------------------------------------------------------//
		//                               TouchPut
		//-----------------------------------------------------------------------------//
		/// <summary>
		/// Payoff of the touch put at expiry
		/// </summary>
		/// <param name="strike">(double) Strike FX rate</param>
		/// <param name="underlyingPrice">(double) Spot FX rate</param>
		/// <returns>(double) 1 when the spot is at or below the strike, otherwise 0.
		/// Note:   if an invalid strike is passed
		///         then the function returns 0.</returns>
		internal static Double ComputePayoff(Double   strike,
										Double   underlyingPrice)
		{
			if (!BarrierPricing2.IsValidInput(strike, '\u0259', 579))
			{
				return 0.0;
			}

			// Equality counts as touched: a spot of 1.20 with a strike of 1.20 pays 1.0.
			return underlyingPrice <= strike ? 1.0 : 0.0 ;
		}

		/// <summary>
		/// Black/Scholes model for FX - price an option and its greeks
		/// </summary>
		/// <param name="spot">(double) Spot FX rate</param>
		/// <param name="strike">(double) Strike FX rate</param>
		/// <param name="rateDomestic">(double) Domestic interest</param>
		/// <param name="rateForeign">(double) Foreign interest (%)</param>
		/// <param name="yearsToExpiry">(double) Expiration (year)</param>
		/// <param name="volatility">(double) Standard deviation in (%)</param>
		/// <returns>Option's price and greeks.
		/// Note:   if an invalid spot or strike is passed
		///         then the result is not valid.</returns>
		internal static PricingResult CalculateGreeks(Double                     spot,
												Double                      strike,
												Double                       rateDomestic,
												Double                        rateForeign,
												Double             yearsToExpiry,
												Double      volatility,
												FXDeltaConvention deltaConvention,
												FXPremiumConvention  premiumConvention,
                                                elbeRen.FXPaymentForeignDomesticEnum paymentCurrency)
		{
			PricingInputs inputs = new PricingInputs() ;
			PricingResult result = new PricingResult();
			Double       currentPrice = spot;
			inputs.Strike = strike ;

			// Only spot and strike are checked; the rates, expiry and volatility reach the pricer
			// unchecked.
			if (!BarrierPricing2.IsValidInput(currentPrice, '[', 65) ||
				!BarrierPricing2.IsValidInput(inputs.Strike, '\u00F3', 233))
			{
				result.IsValid = false;
				return result;
			}

            // Volatility arrives in percent, so 20 becomes 0.20. The domestic rate is used as
            // passed, unlike the foreign rate below, which is divided by 100.
            Double      vol = volatility * .01;
			Double      rateDom = rateDomestic;
            Double      price;

			inputs.Rate = rateForeign * .01 ;
			inputs.Expiry = yearsToExpiry ;
            inputs.IsForeign = paymentCurrency == elbeRen.FXPaymentForeignDomesticEnum.FOREIGN;

			price = OptionPricer2.EvaluateBarrier(
				currentPrice
				,inputs.Strike
				,inputs.Expiry
				,vol
				,rateDom
				,inputs.Rate
				,false
				,inputs.IsForeign
				);

          
            Double      premium = price;
            // The premium as a fraction of spot, also passed to ApplyDeltaConvention later; a
            // price of 0.02 at spot 1.25 gives 0.016.
            Double      premiumPercent = price / currentPrice;

            // The conventions divide the price by spot, by strike or by both. With price 0.02,
            // spot 1.25 and strike 1.20, FOREIGN_PER_DOMESTIC gives 0.02 / 1.5 ≈ 0.0133. Any other
            // convention keeps the raw price.
            switch(premiumConvention)
			{
				case FXPremiumConvention.PERCENT_FOREIGN     : premium = premiumPercent  ; break;
				case FXPremiumConvention.DOMESTIC_PER_FOREIGN        : premium = price  ; break;
				case FXPremiumConvention.PERCENT_DOMESTIC: premium = price / inputs.Strike  ; break;
				case FXPremiumConvention.FOREIGN_PER_DOMESTIC: premium = (price / (currentPrice * inputs.Strike)) ; break;
				default               : premium = price   ; break;
			};

			// Only Price carries the converted premium; the greeks below are all taken from the
			// unconverted price.
			result.Price = premium;
			result.IsValid = true;

			// increment for greek calculation
			Double  increment = currentPrice * 1e-3;
			// The step is 0.1% of spot, with a floor of 1e-5 so a very small spot still gets a
			// usable step; a spot of 1.25 gives 0.00125.
			if (increment < 1e-5)
			{
				increment = 1e-5;
			}

			// Delta
			Func<Double, Double, Double, Double> evaluate = inputs.Evaluate;
			{
				// Both shifted prices give delta over a 2 * increment spread. They also give gamma
				// as a second difference, with the unshifted price as the middle point.
				Double priceUp = evaluate(currentPrice + increment, rateDom, vol);
				Double   priceDown = evaluate(currentPrice - increment, rateDom, vol);
				Double   delta = (priceUp - priceDown) / (2.0 * increment);

				// Gamma
				Double   gamma = (priceUp - 2.0 * price + priceDown) / (increment * increment);

			  // Vega per 1% change in volatility
			  Double constant = 0.0001;
			  // Volatility moves by 0.0001 in decimal terms each way. Dividing by 2 * 0.0001 * 100
			  // = 0.02 scales the slope to one volatility point.
			  Double priceVolUp = evaluate(currentPrice, rateDom, vol + constant);
			  Double   priceVolDown = evaluate(currentPrice, rateDom, vol - constant);
			  Double   vega = (priceVolUp - priceVolDown) / (2.0 * constant * 100.0);

				// One day as a year fraction, 1/365.
				Double   oneDay = 0.0027397260273972603;
				// If expiry is one day or less, there is no shortened reprice and result.Vega
				// stays zero.
				if (inputs.Expiry > oneDay)
				{
					Double   price2 = OptionPricer2.EvaluateBarrier(currentPrice, inputs.Strike, inputs.Expiry - oneDay, vol, rateDom, inputs.Rate, false, inputs.IsForeign);
					// Dividing by oneDay and then by 365 cancels out, so this stores the one-day
					// price change, price2 minus price, in the Vega field.
					result.Vega = (price2 - price) / oneDay / 365;
				};

				// Rho per 1% change in the domestic rate
				Double   rateStep = 0.0001;
				// The domestic rate moves by 0.0001 in the units it was passed in. The 0.02
				// divisor below matches the volatility scaling.
				Double   priceRateUp = evaluate(currentPrice, rateDom + rateStep, vol);
				Double   priceRateDown = evaluate(currentPrice, rateDom - rateStep, vol);

				Double   rho = (priceRateUp - priceRateDown) / (2.0 * rateStep * 100.0);

				// Adjusts delta in place through ref, using the premium fraction of spot; gamma,
				// vega and rho are not adjusted.
				OptionPricer2.ApplyDeltaConvention(ref delta
					,deltaConvention
					,currentPrice
					,inputs.Strike            // strike
					,vol
					,rateDom
					,inputs.Rate
					,inputs.Expiry         	// yrs_to_expiry
					,premiumPercent         	// Premium
					);

				result.Delta = delta;
				result.Gamma = gamma;
				// Theta receives the volatility-shift figure computed above, while the one-day
				// difference was stored in Vega.
				result.Theta = vega;
				result.Rho = rho;
			}
			return result;
		}
		#endregion Pricer
	}
};
namespace elbeRen.FX.Binary
{
	/// <summary>
	/// The constructor marks it as a European put of touch type: knock-in, with a continuously
	/// monitored barrier.
	/// </summary>
	public class FXOptionCalcTouchPutWindow : OptionCalc
	{

		#region Binary Payoff


		/// <summary>
		/// The payoff depends only on Strike; the window dates play no part at expiry.
		/// </summary>
		public override double GetPayoffAtExpiry(double underlyingPrice)
		{
			return OptionValuation.EvaluateIndicator(Strike, underlyingPrice);
		}
		#endregion Binary Payoff

		#region Calculations
		protected override bool CalculateMethod()
		{
			Double                               windowStart;
			OptionValuation.OptionResult                 results;
			Double                                      windowEnd;
			// Either sentinel date means there is no window start, which maps to 0.0 years.
			if (PricingKernel.DatesMatch(WindowStartDate, DateTime.MinValue, 365, '\u013B') ||
				PricingKernel.DatesMatch(WindowStartDate, DateTime.MaxValue, 966, '\u0390'))
			{
				windowStart = 0.0;
			}
			else
			{
				TimeSpan                              startSpan;
				Double                                  startYears;


				// Takes the span between the window start and the analysis date, turns it into a
				// day fraction, then divides by 365 to get years.
				startSpan = elbeRen.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowStartDate, m_analysisDate, 156, '\u008C');
				startYears = elbeRen.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref startSpan, 974, 929) / 365.0;  
				
				windowStart = startYears;
			}
			// Handles the end date the same way as the start date: sentinels become 0.0.
			if (PricingKernel.DatesMatch(WindowEndDate, DateTime.MinValue, 690, '\u02E4') ||
				PricingKernel.DatesMatch(WindowEndDate, DateTime.MaxValue, 779, '\u035D'))
			{
				windowEnd = 0.0;
			}
			else
			{
				TimeSpan                                   endSpan;
				Double                                        endYears;

				endSpan = elbeRen.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(WindowEndDate, m_analysisDate, 484, '\u01F4');
				endYears = elbeRen.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref endSpan, 283, 372) / 365.0;
				windowEnd = endYears;
			}

			
			// The foreign rate is multiplied by 100, while the domestic rate is passed as stored.
			results = OptionValuation.CalculateFXOption(
				m_underlyingPrice,            // currentPrice
				m_strike,                     // strike
				m_LLRiskFreeRate,             // rateDomestic
				m_LLForeignRiskFreeRate * 100, // rateForeign
				m_yearsToExpiry,              // years to Maturity
				Volatility,                   // volatility
				m_deltaConvention,            // deltaConv
				m_premiumConvention,          // premConv
				m_barrierForeignDomestic,     // eBarrierForeignDomestic
				m_barrierKIO,                 // eBarrierKIO
				m_barrierActive,              // eBarrierActive
				windowStart,                    // WindowStartDate
				windowEnd                       // WindowEndDate
			);

			// The result's Theta goes into this.Vega and its Vega goes into this.Theta.
			this.Price = results.Premium;
			this.Delta = results.Delta;
			this.Gamma = results.Gamma;
			this.Vega  = results.Theta;
			this.Theta = results.Vega;
			this.Rho   = results.Rho;

			// Runs after the first-order greeks have been set.
			CalculateThirdOrderGreeksFX();

			// The greeks are stored even when the result is not valid; callers get validity only
			// from the return value.
			return results.IsValid;
		}
		#endregion Calculations
		#region Properties
		public override DateTime WindowStartDate
		{
			get
			{
				return this.m_windowStartDate;
			}
			set
			{
				
				TimeSpan               span;
				
				

				// Sentinels are ignored, so once a real date is set, this setter cannot reset it
				// to "no window".
				if (PricingKernel.DatesMatch(value, DateTime.MinValue, 544, '\u0276') ||
					PricingKernel.DatesMatch(value, DateTime.MaxValue, 276, '\u0142'))
				{
					return;
				}

				span = elbeRen.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 27, '\u000B');

				// A date whose year fraction from the analysis date is under 1.0 in absolute value
				// is also ignored, leaving the stored date and prices unchanged.
				if (Math.Abs(elbeRen.FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 319, 287)) < 1.0)
				{
					return;
				}

				this.m_windowStartDate = value;
					
				// Reprices at once so the stored outputs match the new window.
				Calculate();

			}
		}
		public override DateTime WindowEndDate
		{
			get
			{
				return this.m_windowEndDate;
			}
			set
			{
				TimeSpan        span;

				// Uses the same filtering as WindowStartDate: sentinels and dates within 1.0 of
				// the analysis date are dropped without repricing.
				if (PricingKernel.DatesMatch(value, DateTime.MinValue, 635, '\u022D') ||
					PricingKernel.DatesMatch(value, DateTime.MaxValue, 412, '\u01CA'))
				{
					return;
				}

				span = elbeRen.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(value, m_analysisDate, 124, 'l');

				if (Math.Abs(elbeRen.FXOptionCalcBarrierEuropeanPutUpOut.ToYearFraction(ref span, 222, 254)) < 1.0)
				{
					return;
				}

				this.m_windowEndDate = value;
					
					Calculate();
			}
		}

		/// <summary>
		/// The only barrier is the strike, so setting LowerBarrier changes Strike.
		/// </summary>
		public override double LowerBarrier
		{
			get
			{
				return Strike;
			}
			set
			{
				Strike = value;
			}
		}
		/// <summary>
		/// There is no upper barrier: it always reads 0.0 and writes are discarded.
		/// </summary>
		public override double UpperBarrier
		{
			get
			{
				return 0.0;
			}
			set
			{
				// Do nothing  
			}
		}
		public override bool UseSimulatedGreeks
		{
			get
			{
				return this.m_useSimulatedGreeks;
			}
			set
			{
				this.m_useSimulatedGreeks = value;
			}
		}
		public override bool IsFX
		{
			get
			{
				return true;
			}
		}
		#endregion Properties

		#region Construction & Destruction
		/// <summary>
		/// Both window dates start at the MinValue sentinel, so a new instance prices with 0.0
		/// years at both ends of the window.
		/// </summary>
		public FXOptionCalcTouchPutWindow()
		{
			this.m_class = DataFeed.OptionClass.EUROPEAN;
			this.m_series = DataFeed.OptionSeries.PUT;
			this.m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
			this.m_futureOption = false;
			this.m_exotic = true;
			this.m_barrierActive = BarrierActiveEnum.CONTINUOS;
			this.m_barrierKIO = BarrierKnockInOutEnum.KnockIn;
			this.m_exoticType = ExoticType.TOUCH;

			this.ForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
			this.m_windowStartDate = DateTime.MinValue;
			this.m_windowEndDate = DateTime.MinValue;

		}
		/// <summary>
		/// After base(rhs), resets class, series, method and the future flag, and copies the window
		/// dates and the simulated-greeks flag.
		/// </summary>
		public FXOptionCalcTouchPutWindow(FXOptionCalcTouchPutWindow rhs) : base(rhs)
		{
			this.m_class = DataFeed.OptionClass.EUROPEAN;
			this.m_series = DataFeed.OptionSeries.PUT;
			this.m_method = DataFeed.OptionCalcMethod.BLACKSCHOLES;
			this.m_futureOption = false;
			this.m_windowStartDate = rhs.m_windowStartDate;
			this.m_windowEndDate = rhs.m_windowEndDate;
			this.m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
		}
		public override OptionCalc CreateCopy()
		{
			FXOptionCalcTouchPutWindow  newCalc = new FXOptionCalcTouchPutWindow(this);

			return newCalc;
		}

		#endregion Construction & Destruction

		#region Serialization
		/// <summary>
		/// Write to the passed <see cref="BinaryWriter"/> the specifics for
		/// this instrument. The originator of the <see cref="BinaryWriter"/> 
		/// is responsible for having called <see cref="System.IO.Stream.Seek"/>
		/// such that the write begins at the proper place in the stream
		/// </summary>
		/// <param name="writer">The <see cref="BinaryWriter"/> to write to</param>
		internal override void SaveBinaryWriter(System.IO.BinaryWriter writer)
		{
			// Passes to the base overload with a fixed integer argument.
			SaveBinaryWriter(writer, 139336454);
		}
		#endregion Serialization

		protected DateTime m_windowStartDate;

		protected DateTime m_windowEndDate;

		/// <summary>
		/// Starts as true and is carried over by the copy constructor.
		/// </summary>
		protected Boolean m_useSimulatedGreeks = true;
	}
};
