/*
 * Exposes the strategy's computed figures to display code as read-only accessors. The Read methods
 * return one stored value each, typed as object. The Format methods turn values into text along
 * three paths: strategy-currency amounts through GetStrategyCurrencyString, several asset-currency
 * amounts through PortfolioSimulationParameters.FormatAmount with CurrencySymbol, and percentages,
 * rates and prices through double.ToString with a format string and culture taken from helper
 * calls. None of these methods assigns to a field or property, so they can be called in any order
 * and each reflects the properties' values at the moment of the call. Total amount is the one
 * figure that is clamped: a matching pair of methods splits it into a non-negative part and a
 * negated non-positive part.
 */
using System;
using System.Globalization;
using DataFeed;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Each Read method returns one property unchanged, typed as object, so a double comes back
        /// boxed and unboxing it needs the exact stored type rather than a conversion.
        /// </summary>
        Object ReadName()
        {
            return this.Name;
        }

        /// <summary>
        /// The InAssetCurrency readers return the _AssetCurrency-suffixed property, not the plain
        /// property of the same name that the strategy-currency Format methods further down read.
        /// </summary>
        Object ReadDeltaInAssetCurrency()
        {
            return this.Delta_AssetCurrency;
        }

        Object ReadGammaInAssetCurrency()
        {
            return this.Gamma_AssetCurrency;
        }

        Object ReadThetaInAssetCurrency()
        {
            return this.Theta_AssetCurrency;
        }

        Object ReadVegaInAssetCurrency()
        {
            return this.Vega_AssetCurrency;
        }

        Object ReadRhoInAssetCurrency()
        {
            return this.Rho_AssetCurrency;
        }

        Object ReadVannaInAssetCurrency()
        {
            return this.Vanna_AssetCurrency;
        }

        Object ReadVommaInAssetCurrency()
        {
            return this.Vomma_AssetCurrency;
        }

        Object ReadCharmInAssetCurrency()
        {
            return this.Charm_AssetCurrency;
        }

        Object ReadVetaInAssetCurrency()
        {
            return this.Veta_AssetCurrency;
        }

        Object ReadColorGreekInAssetCurrency()
        {
            return this.ColorGreek_AssetCurrency;
        }

        Object ReadSpeedInAssetCurrency()
        {
            return this.Speed_AssetCurrency;
        }

        Object ReadUltimaInAssetCurrency()
        {
            return this.Ultima_AssetCurrency;
        }

        Object ReadZommaInAssetCurrency()
        {
            return this.Zomma_AssetCurrency;
        }

        Object ReadTimeValueInAssetCurrency()
        {
            return this.TimeValue_AssetCurrency;
        }

        /// <summary>
        /// The percent readers do no scaling here, so whether a stored 0.05 or 5 means five percent
        /// is settled wherever these properties are computed.
        /// </summary>
        Object ReadDeltaPercentInAssetCurrency()
        {
            return this.DeltaPercent_AssetCurrency;
        }

        Object ReadGammaPercentInAssetCurrency()
        {
            return this.GammaPercent_AssetCurrency;
        }

        object ReadThetaPercentInAssetCurrency()
        {
            return this.ThetaPercent_AssetCurrency;
        }

        Object ReadVegaPercentInAssetCurrency()
        {
            return this.VegaPercent_AssetCurrency;
        }

        Object ReadRhoPercentInAssetCurrency()
        {
            return this.RhoPercent_AssetCurrency;
        }

        Object ReadDownsideBreakEven()
        {
            return this.DownsideBreakEven;
        }

        Object ReadUpsideBreakEven()
        {
            return this.UpsideBreakEven;
        }

        Object ReadExpiries()
        {
            return this.Expiries;
        }

        Object ReadKellyBetFraction()
        {
            return this.KellyBetFraction;
        }

        Object ReadOdds()
        {
            return this.Odds;
        }

        object ReadMaxProfitInAssetCurrency()
        {
            return this.MaxProfit_AssetCurrency;
        }

        object ReadMaxRiskInAssetCurrency()
        {
            return this.MaxRisk_AssetCurrency;
        }

        Object ReadMontecarloMaxProfitInAssetCurrency()
        {
            return this.MontecarloMaxProfit_AssetCurrency;
        }

        object ReadMontecarloMaxRiskInAssetCurrency()
        {
            return this.MontecarloMaxRisk_AssetCurrency;
        }

        Object ReadProfitProbability()
        {
            return this.ProfitProbability;
        }

        Object ReadExpectedProfitInAssetCurrency()
        {
            return this.ExpectedProfit_AssetCurrency;
        }

        Object ReadSyntheticProfitInAssetCurrency()
        {
            return this.SyntheticProfit_AssetCurrency;
        }

        Object ReadReturnRateToExpiry()
        {
            return this.ReturnRateToExpiry;
        }

        Object ReadCommitmentInAssetCurrency()
        {
            return this.Commitment_AssetCurrency;
        }

        Object ReadValueAtRiskInAssetCurrency()
        {
            return this.ValueAtRisk_AssetCurrency;
        }

        object ReadUnRealizedInAssetCurrency()
        {
            return this.UnRealized_AssetCurrency;
        }

        Object ReadMarkToMarketInAssetCurrency()
        {
            return this.MarkToMarket_AssetCurrency;
        }

        Object ReadToCorrectInAssetCurrency()
        {
            return this.ToCorrect_AssetCurrency;
        }

        /// <summary>
        /// Keeps only the non-positive side of the total and flips its sign. A total above
        /// double.Epsilon, the smallest positive double, is treated as positive and becomes zero.
        /// For example, -250 returns 250 and 40 returns a zero value.
        /// </summary>
        object ReadNegatedTotalAmountInAssetCurrency()
        {
            double a;

            a = this.TotalAmount_AssetCurrency;
            // Comparing against double.Epsilon instead of 0 still treats every ordinary positive
            // amount as positive, because double.Epsilon is far below any amount that can be
            // shown.
            if (a > double.Epsilon)
            {
                a = 0;
            }

            return -a;
        }

        /// <summary>
        /// The counterpart of the negated reader keeps only the positive side: 40 returns 40, while
        /// -250 or 0 returns 0. Between them, the two readers give a debit figure and a credit
        /// figure for the same total.
        /// </summary>
        object ReadTotalAmountInAssetCurrency()
        {
            double a;

            a = this.TotalAmount_AssetCurrency;
            if (a < double.Epsilon)
            {
                a = 0;
            }

            return a;
        }

        Object ReadPortfolioValueInAssetCurrency()
        {
            return this.PortfolioValue_AssetCurrency;
        }

        Object ReadAtNowInAssetCurrency()
        {
            return this.AtNow_AssetCurrency;
        }

        Object ReadRealizedInAssetCurrency()
        {
            return this.Realized_AssetCurrency;
        }

        Object ReadUserDefinedRealized()
        {
            return this.UserDefinedRealized;
        }

        Object ReadBrokerCosts()
        {
            return this.BrokerCosts;
        }

        Object ReadMaxProfitTotalAmount()
        {
            return this.MaxProfitTotalAmount;
        }

        Object ReadMaxProfitRisk()
        {
            return this.MaxProfitRisk;
        }

        Object ReadExpectedProfitRisk()
        {
            return this.ExpectedProfitRisk;
        }

        Object ReadDownsideBreakEvenPercent()
        {
            return this.DownsideBreakEvenPercent;
        }

        Object ReadUpsideBreakEvenPercent()
        {
            return this.UpsideBreakEvenPercent;
        }

        /// <summary>
        /// From here on, strategy-currency amounts go through GetStrategyCurrencyString, so symbol
        /// placement and decimals for all of them are decided in that one helper.
        /// </summary>
        string FormatMarkToMarket()
        {
            return this.GetStrategyCurrencyString(this.MarkToMarket);
        }

        string FormatToCorrect()
        {
            return this.GetStrategyCurrencyString(this.ToCorrect);
        }

        /// <summary>
        /// Applies the same clamp as ReadNegatedTotalAmountInAssetCurrency, but to the
        /// strategy-currency TotalAmount, and returns text. A total of -80 is formatted as 80, and
        /// a total of 15 is formatted as a zero amount.
        /// </summary>
        string FormatNegatedTotalAmount()
        {
            double b;

            b = this.TotalAmount;
            if (b > double.Epsilon)
            {
                b = 0;
            }

            return this.GetStrategyCurrencyString(-b);
        }

        /// <summary>
        /// Clamps the strategy-currency TotalAmount the same way as ReadTotalAmountInAssetCurrency:
        /// 15 is formatted as 15, and -80 as 0.
        /// </summary>
        string FormatTotalAmountChecked()
        {
            double b;

            b = this.TotalAmount;
            if (b < double.Epsilon)
            {
                b = 0;
            }

            return this.GetStrategyCurrencyString(b);
        }

        string FormatPortfolioValue()
        {
            return this.GetStrategyCurrencyString(this.PortfolioValue);
        }

        string FormatAtNow()
        {
            return this.GetStrategyCurrencyString(this.AtNow);
        }

        string FormatRealized()
        {
            return this.GetStrategyCurrencyString(this.Realized);
        }

        string FormatUnderlyingsUnRealized()
        {
            return this.GetStrategyCurrencyString(this.UnderlyingsUnRealized);
        }

        string FormatUnderlyingsRealized()
        {
            return this.GetStrategyCurrencyString(this.UnderlyingsRealized);
        }

        string FormatUnderlyingsDelta()
        {
            return this.GetStrategyCurrencyString(this.UnderlyingsDelta);
        }

        string FormatOptionsUnRealized()
        {
            return this.GetStrategyCurrencyString(this.OptionsUnRealized);
        }

        string FormatOptionsRealized()
        {
            return this.GetStrategyCurrencyString(this.OptionsRealized);
        }

        string FormatOptionsDelta()
        {
            return this.GetStrategyCurrencyString(this.OptionsDelta);
        }

        string FormatRealizedDelta()
        {
            return this.GetStrategyCurrencyString(this.RealizedDelta);
        }

        string FormatRealizedTheta()
        {
            return this.GetStrategyCurrencyString(this.RealizedTheta);
        }

        string FormatRealizedVega()
        {
            return this.GetStrategyCurrencyString(this.RealizedVega);
        }

        string FormatRealizedRho()
        {
            return this.GetStrategyCurrencyString(this.RealizedRho);
        }

        string FormatUnRealizedDelta()
        {
            return this.GetStrategyCurrencyString(this.UnRealizedDelta);
        }

        string FormatUnRealizedTheta()
        {
            return this.GetStrategyCurrencyString(this.UnRealizedTheta);
        }

        string FormatUnRealizedVega()
        {
            return this.GetStrategyCurrencyString(this.UnRealizedVega);
        }

        string FormatUnRealizedRho()
        {
            return this.GetStrategyCurrencyString(this.UnRealizedRho);
        }

        string FormatMarginBaseline()
        {
            return this.GetStrategyCurrencyString(this.MarginBaseline);
        }

        string FormatMarginAdjusted()
        {
            return this.GetStrategyCurrencyString(this.MarginAdjusted);
        }

        string FormatDeltaProtect()
        {
            return this.GetStrategyCurrencyString(this.DeltaProtect);
        }

        string FormatRealizedEquity()
        {
            return this.GetStrategyCurrencyString(this.RealizedEquity);
        }

        string FormatAtExpiry()
        {
            return this.GetStrategyCurrencyString(this.AtExpiry);
        }

        string FormatExpectedDividends()
        {
            return this.GetStrategyCurrencyString(this.ExpectedDividends);
        }

        string FormatRealizedDividends()
        {
            return this.GetStrategyCurrencyString(this.RealizedDividends);
        }

        string FormatCurrentPricePayoffFirstExpiry()
        {
            return this.GetStrategyCurrencyString(this.CurrentPricePayoffFirstExpiry);
        }

        string FormatPendingDeltaPercent()
        {
            return this.GetStrategyCurrencyString(this.PendingDeltaPercent);
        }

        string FormatAtNowEquity()
        {
            return this.GetStrategyCurrencyString(this.AtNowEquity);
        }

        string FormatUnderlyingsMarkToMarket()
        {
            return this.GetStrategyCurrencyString(this.UnderlyingsMarkToMarket);
        }

        string FormatOptionsMarkToMarket()
        {
            return this.GetStrategyCurrencyString(this.OptionsMarkToMarket);
        }

        /// <summary>
        /// The character and integer arguments to FormatAmount differ at every call site in this
        /// file and are passed through unchanged, so copy them exactly when touching a call.
        /// </summary>
        string FormatNotionalDeltaInAssetCurrency()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(this.NotionalDelta_AssetCurrency, this.CurrencySymbol, 'Ϧ', 988);
        }

        string FormatNotionalDelta()
        {
            return this.GetStrategyCurrencyString(this.NotionalDelta);
        }

        /// <summary>
        /// This asset-currency total is formatted without the clamp used by
        /// ReadTotalAmountInAssetCurrency, so a negative total is shown as negative.
        /// </summary>
        string FormatTotalAmountInAssetCurrency()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(this.TotalAmount_AssetCurrency, this.CurrencySymbol, 'ˉ', 755);
        }

        /// <summary>
        /// Unlike FormatTotalAmountChecked, no clamp is applied here, so a total of -80 is
        /// formatted as a negative amount.
        /// </summary>
        string FormatTotalAmount()
        {
            return this.GetStrategyCurrencyString(this.TotalAmount);
        }

        string FormatDailyPL()
        {
            return this.GetStrategyCurrencyString(this.DailyPL);
        }

        /// <summary>
        /// The percentage is formatted with a format string from ParameterBuilder.GetFormat and a
        /// provider from TradeTooltip.GetFormatCulture, so the thread's current culture does not
        /// affect the result.
        /// </summary>
        string FormatDailyPLPercent()
        {
            return this.DailyPLPercent.ToString(global::App.Trading.ParameterBuilder.GetFormat(1550697941, 1, 12L), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(975, 983));
        }

        /// <summary>
        /// The Montecarlo asset-currency figures use FormatAmount with CurrencySymbol, while the
        /// Change variants just below use the strategy-currency helper.
        /// </summary>
        string FormatMontecarloMaxRiskChangeInAssetCurrency()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(this.MontecarloMaxRiskChange_AssetCurrency, this.CurrencySymbol, '\u0096', 172);
        }

        string FormatMontecarloMaxProfitInAssetCurrency()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(this.MontecarloMaxProfit_AssetCurrency, this.CurrencySymbol, '\u0003', 57);
        }

        string FormatMontecarloMaxRiskChange()
        {
            return this.GetStrategyCurrencyString(this.MontecarloMaxRiskChange);
        }

        string FormatMontecarloMaxProfitChange()
        {
            return this.GetStrategyCurrencyString(this.MontecarloMaxProfitChange);
        }

        /// <summary>
        /// All eight long and short commitment and value-at-risk methods go through
        /// GetStrategyCurrencyString, including the _AssetCurrency ones. Those are therefore
        /// rendered by the same helper as the strategy-currency values, not by FormatAmount with
        /// CurrencySymbol.
        /// </summary>
        string FormatCommitmentLongInAssetCurrency()
        {
            return this.GetStrategyCurrencyString(this.Commitment_Long_AssetCurrency);
        }

        string FormatCommitmentShortInAssetCurrency()
        {
            return this.GetStrategyCurrencyString(this.Commitment_Short_AssetCurrency);
        }

        string FormatCommitmentLong()
        {
            return this.GetStrategyCurrencyString(this.Commitment_Long);
        }

        string FormatCommitmentShort()
        {
            return this.GetStrategyCurrencyString(this.Commitment_Short);
        }

        string FormatValueAtRiskLongInAssetCurrency()
        {
            return this.GetStrategyCurrencyString(this.ValueAtRisk_Long_AssetCurrency);
        }

        string FormatValueAtRiskShortInAssetCurrency()
        {
            return this.GetStrategyCurrencyString(this.ValueAtRisk_Short_AssetCurrency);
        }

        string FormatValueAtRiskLong()
        {
            return this.GetStrategyCurrencyString(this.ValueAtRisk_Long);
        }

        string FormatValueAtRiskShort()
        {
            return this.GetStrategyCurrencyString(this.ValueAtRisk_Short);
        }

        /// <summary>
        /// The exchange rate has its own format string, separate from the amount helpers, so its
        /// number of decimals can differ from that of currency amounts.
        /// </summary>
        string FormatCurrentExchangeRate()
        {
            return this.CurrentExchangeRate.ToString(WarrantCall.DecodeString(638909726, 8, null), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(781, 789));
        }

        /// <summary>
        /// Formats the main underlying's price with a fixed number of decimal places when the
        /// underlying specifies digits, and returns an empty string when there is no main
        /// underlying.
        /// </summary>
        string FormatUserDefinedMainUnderlyingPrice()
        {
            int digits;
            string format;
            double price;

            // Without this guard, reading PriceDecimalDigits on a missing underlying would throw.
            // An empty string lets the display show a blank cell.
            if (this.UserDefinedMainUnderlying == null)
                return string.Empty;

            digits = this.UserDefinedMainUnderlying.PriceDecimalDigits;
            // The string passed here holds one '0' per decimal digit, for example "000" when
            // digits is 3. A zero or negative digits count takes the else branch and uses a
            // separately looked-up format.
            if (digits > 0)
                format = FXOptionPutBarrier.BuildPairKey<string, string>(galdaLio.Portfolio.PortfolioViewBreakDownSettings.ResolveName(typeof(PortfolioData.ContextUpdateClosure), 2001575757, 6), new string('0', digits), 'Ȃ', 'Ȅ');
            else
                format = galdaLio.Resources.TradeTooltip.GetText(null, 1573703630, 5);

            price = this.UserDefinedMainUnderlyingPrice;
            // InvariantCulture always writes the decimal separator as '.', whatever the user's
            // locale. The percent methods in this file use GetFormatCulture instead.
            return price.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Prefers the symbol's own price formatting for the daily change and falls back to a
        /// generic numeric format.
        /// </summary>
        string FormatDailyPriceChange()
        {
            SymbolSelection values;
            double _c;

            // values is null whenever no main underlying is set, so the later branch never reads
            // Symbol from a missing underlying.
            values = this.UserDefinedMainUnderlying == null ? null : this.UserDefinedMainUnderlying.Symbol;
            // The SymbolsDiffer check of values against null decides whether the symbol's
            // GetPriceString formats the change, so the change is shown with that symbol's own
            // price formatting.
            if (FXOptionPutBarrier.SymbolsDiffer<SymbolSelection, SymbolSelection>(values, null, 'Ǹ', 436))
            {
                return values.GetPriceString(this.DailyPriceChange);
            }

            // Fallback path: the raw double is formatted with a looked-up format string and
            // culture, independent of any symbol.
            _c = this.DailyPriceChange;
            return _c.ToString(galdaLio.ChainViewSettings.LookupString(1243082598, null, 8, typeof(galdaLio.Portfolio.PortfolioViewMarginsHistogramSettings)), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(552, 560));
        }

        string FormatDailyPriceChangePercent()
        {
            return this.DailyPriceChangePercent.ToString(EquityChartTemplate.ResolveText(7, null, 129502514, 24), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(221, 197));
        }

        /// <summary>
        /// Returns a fixed text instead of a number when the percentage fails
        /// Underlying.IsInvalidNumber.
        /// </summary>
        string FormatAtNowPercentOnMaxRisk()
        {
            double b;

            // Checking first keeps a value that IsInvalidNumber rejects from reaching ToString,
            // whose output would not be a usable figure.
            if (Underlying.IsInvalidNumber(this.AtNowPercentOnMaxRisk, 238, 250))
            {
                return WarrantCall.DecodeString(638907454, 7, null);
            }

            b = this.AtNowPercentOnMaxRisk;
            // The formatted number has a suffix appended from LookupString, so the number itself
            // is formatted without that suffix.
            return b.ToString(global::App.Trading.ParameterBuilder.GetFormat(1550697939, 7, 7L), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(521, 529)) + galdaLio.ChainViewSettings.LookupString(1243082609, null, 4, typeof(AutoHedgeBase.HedgeDelegateCache));
        }

        string FormatUserDefinedMainUnderlyingSymbol()
        {
            return this.UserDefinedMainUnderlyingSymbol;
        }

        /// <summary>
        /// Passes Expectancy, the same property FormatExpectancy reads, so the two methods differ
        /// only in the formatting path: FormatAmount with CurrencySymbol here,
        /// GetStrategyCurrencyString there.
        /// </summary>
        string FormatExpectancyInAssetCurrency()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(this.Expectancy, this.CurrencySymbol, '΄', 958);
        }

        string FormatExpectancy()
        {
            return this.GetStrategyCurrencyString(this.Expectancy);
        }

        string FormatUnderlyingsTotalAmount()
        {
            return this.GetStrategyCurrencyString(this.UnderlyingsTotalAmount);
        }

        string FormatUnderlyingsTotalAmountInAssetCurrency()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(this.UnderlyingsTotalAmount_AssetCurrency, this.CurrencySymbol, 'Ȍ', 566);
        }

        /// <summary>
        /// The underlyings and options percent methods each use their own format lookup and culture
        /// arguments, so two of them can show a different number of decimals for the same value.
        /// </summary>
        string FormatUnderlyingsUnRealizedPercent()
        {
            return this.UnderlyingsUnRealizedPercent.ToString(EquityChartTemplate.ResolveText(2, null, 129502519, 4), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(741, 765));
        }

        string FormatUnderlyingsUnRealizedPercentInAssetCurrency()
        {
            double value;

            value = this.UnderlyingsUnRealizedPercent_AssetCurrency;
            return value.ToString(EquityChartTemplate.ResolveText(7, null, 129502514, 16), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(454, 478));
        }

        string FormatOptionsTotalAmount()
        {
            return this.GetStrategyCurrencyString(this.OptionsTotalAmount);
        }

        string FormatOptionsTotalAmountInAssetCurrency()
        {
            return PortfolioSimulationParameters.FormatAmount<string>(this.OptionsTotalAmount_AssetCurrency, this.CurrencySymbol, 'Ş', 356);
        }

        string FormatOptionsUnRealizedPercent()
        {
            return this.OptionsUnRealizedPercent.ToString(EquityChartTemplate.ResolveText(4, null, 129502513, 3), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(860, 836));
        }

        string FormatOptionsUnRealizedPercentInAssetCurrency()
        {
            return this.OptionsUnRealizedPercent_AssetCurrency.ToString(EquityChartTemplate.ResolveText(2, null, 129502519, 12), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(256, 280));
        }

        /// <summary>
        /// Return on investment is formatted as a plain double with a looked-up format and culture.
        /// No currency helper is involved, since the value is a ratio.
        /// </summary>
        string FormatMaxProfitReturnOnInvestment()
        {
            double value;

            value = this.MaxProfitReturnOnInvestment;
            return value.ToString(global::App.Trading.ParameterBuilder.GetFormat(1550697941, 1, 0L), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(971, 979));
        }

        /// <summary>
        /// The annualized return uses a different format lookup from the non-annualized one above,
        /// so the two can show different precision.
        /// </summary>
        string FormatMaxProfitReturnOnInvestmentAnnualized()
        {
            double b;

            b = this.MaxProfitReturnOnInvestmentAnnualized;
            return b.ToString(global::App.Trading.ParameterBuilder.GetFormat(1550697936, 4, 5L), (IFormatProvider)galdaLio.Resources.TradeTooltip.GetFormatCulture(340, 332));
        }
    }
}
