/*
 * Turns the portfolio's current figures into strings for display and export. Each method reads one
 * property, or in one case a sum of two, at the moment it is called and keeps no state, so the
 * text always matches the live values. Greeks and similar ratios use Formats.Greeker with the
 * invariant culture, so the decimal separator does not change with the machine's settings. Money
 * amounts go through ToDecimalString. Missing expiries and unset dividend dates become an empty
 * string instead of failing.
 */
using galdaLio;
using System;
using galdaLio;
using galdaLio.Options;
using renlaVel;
using System.Globalization;
using System.Linq;
using beeCorrelation;
using galdaLio.Strategies;
using galdaLio;
using galdaLio;
using galdaLio.Resources;
using beeTheoreticals;
using galdaLio.Underlyings;
using galdaLio;
using System.Collections.Concurrent;
using galdaLio;
using galdaLio.Hedging;
using galdaLio.Analysis;
using System.Data;
using Formats = beeBaseItems.Formats;

namespace galdaLio.Portfolio
{
	public partial class PortfolioData : IDisposable
	{
		/// <summary>
		/// Name and Notes are passed through unchanged, with no formatting or culture applied.
		/// </summary>
		private string ExportName() =>Name;

		private string ExportNotes() =>Notes;

		/// <summary>
		/// Using the invariant culture keeps the output the same on machines with a comma decimal
		/// separator.
		/// </summary>
		private string DeltaText() =>Delta.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string GammaText() =>Gamma.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string ThetaText() =>Theta.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string VegaText() =>Vega.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string RhoText() =>Rho.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		/// <summary>
		/// The percent Greeks share the Greeker format but get no "%" suffix, unlike
		/// AvgDividendYieldText.
		/// </summary>
		private string DeltaPercentText() =>DeltaPercent.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string GammaPercentText() =>GammaPercent.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string ThetaPercentText() =>ThetaPercent.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string VegaPercentText() =>VegaPercent.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string RhoPercentText() =>RhoPercent.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string ExpiriesText()
		{
			// A null Expiries collection returns an empty string here; otherwise the Select below
			// would throw on the null source.
			if (Expiries == null)
			{
				return string.Empty;
			}

			// Each date is formatted to yyyyMMdd before Distinct, so expiries on the same day with
			// different times, such as 09:30 and 16:00, collapse into one entry. Sorting these
			// fixed-width digit strings as text gives chronological order. An empty collection
			// joins to an empty string.
			return string.Join(", ", Expiries.Select(d => d.ToString("yyyyMMdd", CultureInfo.InvariantCulture)).Distinct().OrderBy(d => d));
		}

		/// <summary>
		/// P2 multiplies by 100 and adds a percent sign. With the invariant culture, 0.1234 becomes
		/// "12.34 %".
		/// </summary>
		private string ProfitProbabilityText() =>ProfitProbability.ToString("P2", CultureInfo.InvariantCulture);

		private string CommitmentText() =>Commitment.ToDecimalString();

		private string ValueAtRiskText() =>ValueAtRisk.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string UnRealizedText() =>UnRealized.ToDecimalString();

		private string MarkToMarketText() =>MarkToMarket.ToDecimalString();

		private string ToCorrectText() =>ToCorrect.ToDecimalString();

		/// <summary>
		/// Shows only the positive side of TotalAmount, for example 250 gives 250.
		/// </summary>
		private string TotalAmountText2()
		{
			double value = TotalAmount;
			// Any value below double.Epsilon, including zero and every negative amount, is shown
			// as 0, so -250 gives 0.
			return (value < double.Epsilon ? 0 : value).ToDecimalString();
		}

		/// <summary>
		/// This is the counterpart of TotalAmountText2 and shows only the size of a negative
		/// TotalAmount.
		/// </summary>
		private string NegatedTotalAmountText()
		{
			double value = TotalAmount;
			// Positive values above double.Epsilon are clamped to 0 and anything else is negated,
			// so -250 gives 250 and 250 gives 0. Apart from the tiny band around zero, only one of
			// the two methods shows a non-zero figure.
			return (-(value > double.Epsilon ? 0 : value)).ToDecimalString();
		}

		private string AtNowText() =>AtNow.ToDecimalString();

		private string RealizedText() =>Realized.ToDecimalString();

		private string UserDefinedRealizedStrategiesText() =>UserDefinedRealizedStrategies.ToDecimalString();

		private string UserDefinedRealizedText() =>UserDefinedRealized.ToDecimalString();

		private string BrokerCostsText() =>BrokerCosts.ToDecimalString();

		private string UnderlyingsUnRealizedText() =>UnderlyingsUnRealized.ToDecimalString();

		private string UnderlyingsRealizedText() =>UnderlyingsRealized.ToDecimalString();

		private string UnderlyingsBrokerCostsText() =>UnderlyingsBrokerCosts.ToDecimalString();

		private string UnderlyingsDeltaText() =>UnderlyingsDelta.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string OptionsUnRealizedText() =>OptionsUnRealized.ToDecimalString();

		private string OptionsRealizedText() =>OptionsRealized.ToDecimalString();

		private string OptionsBrokerCostsText() =>OptionsBrokerCosts.ToDecimalString();

		private string OptionsDeltaText() =>OptionsDelta.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		/// <summary>
		/// Unlike the plain Greeks, the realized and unrealized Greek amounts are formatted with
		/// ToDecimalString, like the money amounts.
		/// </summary>
		private string RealizedDeltaText() =>RealizedDelta.ToDecimalString();

		private string RealizedThetaText() =>RealizedTheta.ToDecimalString();

		private string RealizedVegaText() =>RealizedVega.ToDecimalString();

		private string RealizedRhoText() =>RealizedRho.ToDecimalString();

		private string UnRealizedDeltaText() =>UnRealizedDelta.ToDecimalString();

		private string UnRealizedThetaText() =>UnRealizedTheta.ToDecimalString();

		private string UnRealizedVegaText() =>UnRealizedVega.ToDecimalString();

		private string UnRealizedRhoText() =>UnRealizedRho.ToDecimalString();

		private string MarginBaselineText() =>MarginBaseline.ToDecimalString();

		private string MarginAdjustedText() =>MarginAdjusted.ToDecimalString();

		private string MarginPortfolioAdjustedText() =>MarginPortfolioAdjusted.ToDecimalString();

		/// <summary>
		/// The higher-order Greeks follow the same invariant Greeker formatting as Delta.
		/// </summary>
		private string VannaText() =>Vanna.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string VommaText() =>Vomma.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string CharmText() =>Charm.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string VetaText() =>Veta.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string ColorGreekText() =>ColorGreek.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string SpeedText() =>Speed.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string UltimaText() =>Ultima.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string ZommaText() =>Zomma.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string TimeValueText() =>TimeValue.ToString(Formats.Greeker, CultureInfo.InvariantCulture);

		private string MontecarloMaxProfitText() =>MontecarloMaxProfit.ToDecimalString();

		private string MontecarloMaxRiskText() =>MontecarloMaxRisk.ToDecimalString();

		private string MaxProfitText() =>MaxProfit.ToDecimalString();

		private string MaxRiskText() =>MaxRisk.ToDecimalString();

		private string ExpectedDividendsText() =>ExpectedDividends.ToDecimalString();

		private string RealizedDividendsText() =>RealizedDividends.ToDecimalString();

		private string NextDividendsDateText()
		{
			System.DateTime value = NextDividendsDate;
			// DateTime.MinValue stands for no date and yields an empty string. Other dates get the
			// "E " prefix and are formatted with the DateFormat short pattern through the current
			// culture, not the invariant one.
			if (value != DateTime.MinValue)
				return "E " + value.ToString(DateFormat.ShortDatePattern);
			return string.Empty;
		}

		private string LastRealizedDividendsDateText()
		{
			System.DateTime value = LastRealizedDividendsDate;
			// This works the same way as NextDividendsDateText but uses the "R " prefix.
			if (value != DateTime.MinValue)
				return "R " + value.ToString(DateFormat.ShortDatePattern);
			return string.Empty;
		}

		/// <summary>
		/// The number is printed as it is, followed by a literal "%". There is no scaling by 100 as
		/// with the P2 format above.
		/// </summary>
		private string AvgDividendYieldText() =>AvgDividendYield.ToString(Formats.Greeker, CultureInfo.InvariantCulture) + "%";

		private string NonHedgeUnRealizedText() =>NonHedgeUnRealized.ToDecimalString();

		private string NonHedgeAtNowText() =>NonHedgeAtNow.ToDecimalString();

		private string HedgeUnRealizedText() =>HedgeUnRealized.ToDecimalString();

		private string HedgeAtNowText() =>HedgeAtNow.ToDecimalString();

		private string NonHedgeMarkToMarketText() =>NonHedgeMarkToMarket.ToDecimalString();

		private string HedgeMarkToMarketText() =>HedgeMarkToMarket.ToDecimalString();

		private string NonHedgeTotalWeightedDeltaPercentText() =>NonHedgeTotalWeightedDeltaPercent.ToDecimalString();

		private string HedgeTotalDeltaPercentText() =>HedgeTotalDeltaPercent.ToDecimalString();

		private string HedgeDeltaCorrectionText() =>HedgeDeltaCorrection.ToDecimalString();

		private string UnAccountedText() =>UnAccounted.ToDecimalString();

		/// <summary>
		/// The two amounts are added before formatting, so the result is one formatted figure
		/// rather than two joined strings.
		/// </summary>
		private string AtNowUnAccountedText() =>(AtNow + UnAccounted).ToDecimalString();

		private string UnderlyingsMarkToMarketText() =>UnderlyingsMarkToMarket.ToDecimalString();
	}
}
