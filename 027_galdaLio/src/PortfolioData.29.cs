/*
 * Turns the portfolio's stored figures into display text and raw boxed values. Greeks, percentages
 * and ratios are formatted with a fixed number of decimals in the culture held by the TradeTooltip
 * resource class. Amounts go through the shared OrDefault extension. Dates use the option expiry
 * format. The methods only read properties, keep no state of their own and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using beeBook;
using beeCorrelation;
using beeDevelop;
using elbeRen;
using elbeRen;
using galdaLio.Analysis;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio;
using galdaLio.WhatIf;
using beeSettings;
using Montecarlo;
using EasyScript;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        string GetName()
        {
            return Name;
        }

        string GetNotes()
        {
            return Notes;
        }

        /// <summary>
        /// F0 rounds Delta to a whole number, so 1234.6 shows as "1235". Any other culture-specific
        /// symbols come from Resources.TradeTooltip.Culture, not from the thread's current culture.
        /// </summary>
        string FormatDelta()
        {
            return Delta.ToString( "F0", Resources.TradeTooltip.Culture );
        }

        /// <summary>
        /// Gamma gets four decimals because its values are usually small; 0.012345 shows as
        /// "0.0123" in a culture that uses a point as the decimal separator.
        /// </summary>
        string FormatGamma()
        {
            return Gamma.ToString( "F4", Resources.TradeTooltip.Culture );
        }

        /// <summary>
        /// Theta gets six decimals, the most of any figure here, so very small per-period changes
        /// still show digits other than zero.
        /// </summary>
        string FormatTheta()
        {
            return Theta.ToString( "F6", Resources.TradeTooltip.Culture );
        }

        string FormatVega()
        {
            return Vega.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatRho()
        {
            return Rho.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        /// <summary>
        /// The percent figures use F2 rather than the P format, so the stored value is shown as is,
        /// with no scaling by 100 and no percent sign: 12.3456 shows as "12.35".
        /// </summary>
        string FormatDeltaPercent()
        {
            return DeltaPercent.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatGammaPercent()
        {
            return GammaPercent.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatThetaPercent()
        {
            return ThetaPercent.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatVegaPercent()
        {
            return VegaPercent.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatRhoPercent()
        {
            return RhoPercent.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        /// <summary>
        /// Builds a comma-separated list of distinct expiry dates; a null Expiries gives an empty
        /// string, and an empty collection also gives an empty string through string.Join.
        /// </summary>
        string GetExpiriesText()
        {
            if ( Expiries is null )
            {
                return string.Empty;
            }

            // Duplicates are removed after formatting, so two expiries whose formatted text is the
            // same appear only once.
            var strings = new HashSet<string>();

            foreach ( var expiry in Expiries )
                { _ = strings.Add( expiry.ToString( OptionBase.EXPIRY_FORMAT ) ); }

            // OrderBy on the formatted strings sorts them as text with the default string
            // comparer, not as dates, so the order is chronological only where EXPIRY_FORMAT text
            // sorts that way; items are joined with "," and no space.
            return string.Join( ",", strings.OrderBy( q => q ) );
        }

        string FormatProfitProbability()
        {
            return ProfitProbability.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string GetCommitmentText()
        {
            return Commitment.OrDefault();
        }

        string FormatValueAtRisk()
        {
            return ValueAtRisk.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string GetUnRealizedText()
        {
            return UnRealized.OrDefault();
        }

        string GetMarkToMarketText()
        {
            return MarkToMarket.OrDefault();
        }

        string GetToCorrectText()
        {
            return ToCorrect.OrDefault();
        }

        /// <summary>
        /// Keeps only the outflow side of TotalAmount. Any value above double.Epsilon is cleared to
        /// zero before the sign flips, so -250 is passed on as 250 and +100 becomes zero.
        /// </summary>
        string GetNegatedTotalAmountText()
        {
            var amount = TotalAmount;
            if ( amount > double.Epsilon )
                { amount = 0d; }

            return ( -amount ).OrDefault();
        }

        /// <summary>
        /// Keeps only the inflow side of TotalAmount. Zero and negative values, anything below
        /// double.Epsilon, are cleared to zero, so 100 stays 100 and -250 becomes 0. Paired with
        /// the method above, each nonzero total shows up on one side only.
        /// </summary>
        string GetSignedTotalAmountText()
        {
            var amount = TotalAmount;
            if ( amount < double.Epsilon )
                { amount = 0d; }

            return ( amount ).OrDefault();
        }

        string GetAtNowText()
        {
            return AtNow.OrDefault();
        }

        string GetRealizedText()
        {
            return Realized.OrDefault();
        }

        string GetUserDefinedRealizedStrategiesText()
        {
            return UserDefinedRealizedStrategies.OrDefault();
        }

        string GetUserDefinedRealizedText()
        {
            return UserDefinedRealized.OrDefault();
        }

        string GetBrokerCostsText()
        {
            return BrokerCosts.OrDefault();
        }

        string GetUnderlyingsUnRealizedText()
        {
            return UnderlyingsUnRealized.OrDefault();
        }

        string GetUnderlyingsRealizedText()
        {
            return UnderlyingsRealized.OrDefault();
        }

        string GetUnderlyingsBrokerCostsText()
        {
            return UnderlyingsBrokerCosts.OrDefault();
        }

        /// <summary>
        /// Underlyings and options delta use two decimals, while the portfolio Delta above is
        /// rounded to whole units.
        /// </summary>
        string FormatUnderlyingsDelta()
        {
            return UnderlyingsDelta.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string GetOptionsUnRealizedText()
        {
            return OptionsUnRealized.OrDefault();
        }

        string GetOptionsRealizedText()
        {
            return OptionsRealized.OrDefault();
        }

        string GetOptionsBrokerCostsText()
        {
            return OptionsBrokerCosts.OrDefault();
        }

        string FormatOptionsDelta()
        {
            return OptionsDelta.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string GetRealizedDeltaText()
        {
            return RealizedDelta.OrDefault();
        }

        string GetRealizedThetaText()
        {
            return RealizedTheta.OrDefault();
        }

        string GetRealizedVegaText()
        {
            return RealizedVega.OrDefault();
        }

        string GetRealizedRhoText()
        {
            return RealizedRho.OrDefault();
        }

        string GetUnRealizedDeltaText()
        {
            return UnRealizedDelta.OrDefault();
        }

        string GetUnRealizedThetaText()
        {
            return UnRealizedTheta.OrDefault();
        }

        string GetUnRealizedVegaText()
        {
            return UnRealizedVega.OrDefault();
        }

        string GetUnRealizedRhoText()
        {
            return UnRealizedRho.OrDefault();
        }

        string GetMarginBaselineText()
        {
            return MarginBaseline.OrDefault();
        }

        string GetMarginAdjustedText()
        {
            return MarginAdjusted.OrDefault();
        }

        string GetMarginPortfolioAdjustedText()
        {
            return MarginPortfolioAdjusted.OrDefault();
        }

        /// <summary>
        /// The higher-order Greeks, from Vanna through Zomma, and TimeValue all share the same
        /// two-decimal F2 format.
        /// </summary>
        string FormatVanna()
        {
            return Vanna.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatVomma()
        {
            return Vomma.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatCharm()
        {
            return Charm.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatVeta()
        {
            return Veta.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatColorGreek()
        {
            return ColorGreek.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatSpeed()
        {
            return Speed.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatUltima()
        {
            return Ultima.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatZomma()
        {
            return Zomma.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatTimeValue()
        {
            return TimeValue.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        /// <summary>
        /// The Montecarlo extremes are kept separate from MaxProfit and MaxRisk further down, and
        /// both pairs are formatted the same way through OrDefault.
        /// </summary>
        string GetMontecarloMaxProfitText()
        {
            return MontecarloMaxProfit.OrDefault();
        }

        string GetMontecarloMaxRiskText()
        {
            return MontecarloMaxRisk.OrDefault();
        }

        string GetMaxProfitText()
        {
            return MaxProfit.OrDefault();
        }

        string GetMaxRiskText()
        {
            return MaxRisk.OrDefault();
        }

        string GetExpectedDividendsText()
        {
            return ExpectedDividends.OrDefault();
        }

        string GetRealizedDividendsText()
        {
            return RealizedDividends.OrDefault();
        }

        /// <summary>
        /// DateTime.MinValue stands for "no date", so an unset next dividend date shows as an empty
        /// string rather than the year-one date.
        /// </summary>
        string GetNextDividendsDateText()
        {
            var date = NextDividendsDate;
            return date != DateTime.MinValue ? date.ToString( OptionBase.EXPIRY_FORMAT ) : string.Empty;
        }

        /// <summary>
        /// Uses the same MinValue-as-unset rule as the next dividend date.
        /// </summary>
        string GetLastRealizedDividendsDateText()
        {
            var date = LastRealizedDividendsDate;
            return date != DateTime.MinValue ? date.ToString( OptionBase.EXPIRY_FORMAT ) : string.Empty;
        }

        /// <summary>
        /// P2 multiplies by 100 and adds the culture's percent symbol, so 0.0345 becomes about
        /// "3.45 %" depending on the culture's pattern. The " p.a." suffix is appended as a literal
        /// and is not localized.
        /// </summary>
        string GetAvgDividendYieldText()
        {
            return AvgDividendYield.ToString( "P2", Resources.TradeTooltip.Culture ) + " p.a.";
        }

        string GetNonHedgeUnRealizedText()
        {
            return NonHedgeUnRealized.OrDefault();
        }

        string GetNonHedgeAtNowText()
        {
            return NonHedgeAtNow.OrDefault();
        }

        string GetHedgeUnRealizedText()
        {
            return HedgeUnRealized.OrDefault();
        }

        string GetHedgeAtNowText()
        {
            return HedgeAtNow.OrDefault();
        }

        string GetNonHedgeMarkToMarketText()
        {
            return NonHedgeMarkToMarket.OrDefault();
        }

        string GetHedgeMarkToMarketText()
        {
            return HedgeMarkToMarket.OrDefault();
        }

        /// <summary>
        /// The hedge and non-hedge delta percentages are stored figures and go through OrDefault,
        /// unlike the Greek percentages above, which use F2.
        /// </summary>
        string GetNonHedgeTotalWeightedDeltaPercentText()
        {
            return NonHedgeTotalWeightedDeltaPercent.OrDefault();
        }

        string GetHedgeTotalDeltaPercentText()
        {
            return HedgeTotalDeltaPercent.OrDefault();
        }

        string GetHedgeDeltaCorrectionText()
        {
            return HedgeDeltaCorrection.OrDefault();
        }

        string GetUnAccountedText()
        {
            return UnAccounted.OrDefault();
        }

        /// <summary>
        /// AtNow and UnAccounted are summed before formatting, so AtNow 120 with UnAccounted -20 is
        /// shown as 100.
        /// </summary>
        string GetAtNowUnAccountedText()
        {
            return ( AtNow + UnAccounted ).OrDefault();
        }

        string GetUnderlyingsMarkToMarketText()
        {
            return UnderlyingsMarkToMarket.OrDefault();
        }

        string GetOptionsMarkToMarketText()
        {
            return OptionsMarkToMarket.OrDefault();
        }

        string GetExpectedProfitText()
        {
            return ExpectedProfit.OrDefault();
        }

        string GetNotionalDeltaText()
        {
            return NotionalDelta.OrDefault();
        }

        string GetTotalAmountText()
        {
            return TotalAmount.OrDefault();
        }

        /// <summary>
        /// The change figures are read from their own properties and are not worked out here from
        /// the Montecarlo maxima.
        /// </summary>
        string GetMontecarloMaxRiskChangeText()
        {
            return MontecarloMaxRiskChange.OrDefault();
        }

        string GetMontecarloMaxProfitChangeText()
        {
            return MontecarloMaxProfitChange.OrDefault();
        }

        string GetCommitmentLongText()
        {
            return CommitmentLong.OrDefault();
        }

        string GetCommitmentShortText()
        {
            return CommitmentShort.OrDefault();
        }

        string GetValueAtRiskLongText()
        {
            return ValueAtRiskLong.OrDefault();
        }

        string GetValueAtRiskShortText()
        {
            return ValueAtRiskShort.OrDefault();
        }

        string GetExpectancyText()
        {
            return Expectancy.OrDefault();
        }

        /// <summary>
        /// These two ratios use F2 like the other percentages, so they are shown unscaled and
        /// without a percent sign.
        /// </summary>
        string FormatAtNowPercent()
        {
            return AtNowPercent.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string FormatAtNowPercentOnMaxRisk()
        {
            return AtNowPercentOnMaxRisk.ToString( "F2", Resources.TradeTooltip.Culture );
        }

        string GetOptionsTotalAmountText()
        {
            return OptionsTotalAmount.OrDefault();
        }

        string GetUnderlyingsTotalAmountText()
        {
            return UnderlyingsTotalAmount.OrDefault();
        }

        string GetDailyPLText()
        {
            return DailyPL.OrDefault();
        }

        /// <summary>
        /// The object getters return the stored values themselves rather than text, so callers
        /// receive the raw numbers and strings; each double is boxed anew on every call.
        /// </summary>
        object GetNameValue()
        {
            return Name;
        }

        object GetNotesValue()
        {
            return Notes;
        }

        object GetDeltaValue()
        {
            return Delta;
        }

        object GetGammaValue()
        {
            return Gamma;
        }

        object GetThetaValue()
        {
            return Theta;
        }

        object GetVegaValue()
        {
            return Vega;
        }

        object GetRhoValue()
        {
            return Rho;
        }

        object GetDeltaPercentValue()
        {
            return DeltaPercent;
        }

        object GetGammaPercentValue()
        {
            return GammaPercent;
        }

        object GetThetaPercentValue()
        {
            return ThetaPercent;
        }

        object GetVegaPercentValue()
        {
            return VegaPercent;
        }

        object GetRhoPercentValue()
        {
            return RhoPercent;
        }

        /// <summary>
        /// Returns the Expiries collection itself, null included, unlike GetExpiriesText, which
        /// turns null into an empty string and removes duplicates.
        /// </summary>
        object GetExpiriesValue()
        {
            return Expiries;
        }

        object GetProfitProbabilityValue()
        {
            return ProfitProbability;
        }

        /// <summary>
        /// Commitment, ValueAtRisk and the amounts that follow are returned unformatted, so no
        /// OrDefault handling or culture applies to them here.
        /// </summary>
        object GetCommitmentValue()
        {
            return Commitment;
        }

        object GetValueAtRiskValue()
        {
            return ValueAtRisk;
        }

        object GetUnRealizedValue()
        {
            return UnRealized;
        }

        object GetMarkToMarketValue()
        {
            return MarkToMarket;
        }

        object GetToCorrectValue()
        {
            return ToCorrect;
        }
    }
}
