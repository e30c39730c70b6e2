/*
 * Turns a strategy's computed metrics into display strings or raw values, reading properties of
 * this partial class and never changing them. Most metrics go through GetStrategyCurrencyString.
 * The asset-currency totals go through FXOptionFendetixBlackScholesCall.FormatCurrency with
 * CurrencySymbol. Prices and percentages are formatted with ToString, using format strings fetched
 * from lookup helpers and CultureInfo.InvariantCulture. The Get methods at the end return the
 * underlying values unformatted, typed as object.
 */
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using Loader;
using System;
using System.Globalization;

#pragma warning disable CA1303

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Formatting

        #region [Strategy currency]

        /// <summary>
        /// Every Format*2 member in this region, and the unsuffixed ones after
        /// FormatOptionsMarkToMarket2, hands its property to GetStrategyCurrencyString unchanged,
        /// so a change to that method alters all of them at once.
        /// </summary>
        private string FormatTheta2() => GetStrategyCurrencyString(Theta);
        private string FormatVega2() => GetStrategyCurrencyString(Vega);
        private string FormatRho2() => GetStrategyCurrencyString(Rho);

        private string FormatVanna2() => GetStrategyCurrencyString(Vanna);
        private string FormatVomma2() => GetStrategyCurrencyString(Vomma);
        private string FormatCharm2() => GetStrategyCurrencyString(Charm);
        private string FormatVeta2() => GetStrategyCurrencyString(Veta);
        private string FormatColorGreek2() => GetStrategyCurrencyString(ColorGreek);
        private string FormatSpeed2() => GetStrategyCurrencyString(Speed);
        private string FormatUltima2() => GetStrategyCurrencyString(Ultima);
        private string FormatZomma2() => GetStrategyCurrencyString(Zomma);
        private string FormatTimeValue2() => GetStrategyCurrencyString(TimeValue);
        private string FormatDeltaPercent2() => GetStrategyCurrencyString(DeltaPercent);
        private string FormatGammaPercent2() => GetStrategyCurrencyString(GammaPercent);
        private string FormatThetaPercent2() => GetStrategyCurrencyString(ThetaPercent);
        private string FormatVegaPercent2() => GetStrategyCurrencyString(VegaPercent);
        private string FormatRhoPercent2() => GetStrategyCurrencyString(RhoPercent);
        private string FormatMaxProfit2() => GetStrategyCurrencyString(MaxProfit);
        private string FormatMaxRisk2() => GetStrategyCurrencyString(MaxRisk);
        private string FormatMontecarloMaxProfit2() => GetStrategyCurrencyString(MontecarloMaxProfit);
        private string FormatMontecarloMaxRisk2() => GetStrategyCurrencyString(MontecarloMaxRisk);
        private string FormatExpectedProfit2() => GetStrategyCurrencyString(ExpectedProfit);
        private string FormatSyntheticProfit2() => GetStrategyCurrencyString(SyntheticProfit);
        private string FormatCommitment2() => GetStrategyCurrencyString(Commitment);
        private string FormatValueAtRisk2() => GetStrategyCurrencyString(ValueAtRisk);
        private string FormatUnRealized2() => GetStrategyCurrencyString(UnRealized);
        private string FormatMarkToMarket2() => GetStrategyCurrencyString(MarkToMarket);
        private string FormatToCorrect2() => GetStrategyCurrencyString(ToCorrect);

        /// <summary>
        /// Only zero or negative totals survive the check, and the sign is then flipped, so a debit
        /// prints as a positive amount. For TotalAmount = -250 the value stays -250 and 250 is
        /// formatted. For TotalAmount = 100 the value becomes 0 and negating it yields -0.0; how
        /// that prints is up to GetStrategyCurrencyString.
        /// </summary>
        private string FormatNegatedTotalAmount2()
        {
            double amount = TotalAmount;
            // double.Epsilon is the smallest positive double (about 4.9e-324), so this test works
            // as "amount > 0". NaN fails the comparison and passes through, negated.
            if (amount > double.Epsilon)
                amount = 0d;
            return GetStrategyCurrencyString(-amount);
        }

        /// <summary>
        /// This is the mirror of FormatNegatedTotalAmount2: zero and negative totals are clamped to
        /// 0, and only positive totals keep their value.
        /// </summary>
        private string FormatTotalAmount2()
        {
            double amount = TotalAmount;
            // For TotalAmount = -250 this gives 0, and for 100 it gives 100. NaN is not less than
            // Epsilon, so it is not clamped.
            if (amount < double.Epsilon)
                amount = 0d;
            return GetStrategyCurrencyString(amount);
        }

        private string FormatPortfolioValue2() => GetStrategyCurrencyString(PortfolioValue);
        private string FormatAtNow2() => GetStrategyCurrencyString(AtNow);
        private string FormatRealized2() => GetStrategyCurrencyString(Realized);
        private string FormatUnderlyingsUnRealized2() => GetStrategyCurrencyString(UnderlyingsUnRealized);
        private string FormatUnderlyingsRealized2() => GetStrategyCurrencyString(UnderlyingsRealized);
        private string FormatUnderlyingsDelta2() => GetStrategyCurrencyString(UnderlyingsDelta);
        private string FormatOptionsUnRealized2() => GetStrategyCurrencyString(OptionsUnRealized);
        private string FormatOptionsRealized2() => GetStrategyCurrencyString(OptionsRealized);
        private string FormatOptionsDelta2() => GetStrategyCurrencyString(OptionsDelta);
        private string FormatRealizedDelta2() => GetStrategyCurrencyString(RealizedDelta);
        private string FormatRealizedTheta2() => GetStrategyCurrencyString(RealizedTheta);
        private string FormatRealizedVega2() => GetStrategyCurrencyString(RealizedVega);
        private string FormatRealizedRho2() => GetStrategyCurrencyString(RealizedRho);
        private string FormatUnRealizedDelta2() => GetStrategyCurrencyString(UnRealizedDelta);
        private string FormatUnRealizedTheta2() => GetStrategyCurrencyString(UnRealizedTheta);
        private string FormatUnRealizedVega2() => GetStrategyCurrencyString(UnRealizedVega);
        private string FormatUnRealizedRho2() => GetStrategyCurrencyString(UnRealizedRho);
        private string FormatMarginBaseline2() => GetStrategyCurrencyString(MarginBaseline);
        private string FormatMarginAdjusted2() => GetStrategyCurrencyString(MarginAdjusted);
        private string FormatDeltaProtect2() => GetStrategyCurrencyString(DeltaProtect);
        private string FormatRealizedEquity2() => GetStrategyCurrencyString(RealizedEquity);
        private string FormatAtExpiry2() => GetStrategyCurrencyString(AtExpiry);
        private string FormatExpectedDividends2() => GetStrategyCurrencyString(ExpectedDividends);
        private string FormatRealizedDividends2() => GetStrategyCurrencyString(RealizedDividends);
        private string FormatCurrentPricePayoffFirstExpiry2() => GetStrategyCurrencyString(CurrentPricePayoffFirstExpiry);
        private string FormatPendingDeltaPercent2() => GetStrategyCurrencyString(PendingDeltaPercent);
        private string FormatAtNowEquity2() => GetStrategyCurrencyString(AtNowEquity);
        private string FormatUnderlyingsMarkToMarket2() => GetStrategyCurrencyString(UnderlyingsMarkToMarket);
        private string FormatOptionsMarkToMarket2() => GetStrategyCurrencyString(OptionsMarkToMarket);
        private string FormatNotionalDelta() => GetStrategyCurrencyString(NotionalDelta);
        /// <summary>
        /// Unlike FormatTotalAmount2 and FormatNegatedTotalAmount2, this passes TotalAmount through
        /// with its sign and no clamping.
        /// </summary>
        private string FormatTotalAmountPlain() => GetStrategyCurrencyString(TotalAmount);
        private string FormatDailyPL() => GetStrategyCurrencyString(DailyPL);
        private string FormatMontecarloMaxRiskChange() => GetStrategyCurrencyString(MontecarloMaxRiskChange);
        private string FormatMontecarloMaxProfitChange() => GetStrategyCurrencyString(MontecarloMaxProfitChange);
        private string FormatCommitmentLongAssetCurrency() => GetStrategyCurrencyString(Commitment_Long_AssetCurrency);
        private string FormatCommitmentShortAssetCurrency() => GetStrategyCurrencyString(Commitment_Short_AssetCurrency);
        private string FormatCommitmentLong() => GetStrategyCurrencyString(Commitment_Long);
        private string FormatCommitmentShort() => GetStrategyCurrencyString(Commitment_Short);
        private string FormatValueAtRiskLongAssetCurrency() => GetStrategyCurrencyString(ValueAtRisk_Long_AssetCurrency);
        private string FormatValueAtRiskShortAssetCurrency() => GetStrategyCurrencyString(ValueAtRisk_Short_AssetCurrency);
        private string FormatValueAtRiskLong() => GetStrategyCurrencyString(ValueAtRisk_Long);
        private string FormatValueAtRiskShort() => GetStrategyCurrencyString(ValueAtRisk_Short);
        private string FormatExpectancy() => GetStrategyCurrencyString(Expectancy);
        private string FormatUnderlyingsTotalAmount() => GetStrategyCurrencyString(UnderlyingsTotalAmount);
        private string FormatOptionsTotalAmount() => GetStrategyCurrencyString(OptionsTotalAmount);

        #endregion

        #region [Asset currency]

        /// <summary>
        /// The asset-currency amounts bypass GetStrategyCurrencyString. Each passes its value,
        /// CurrencySymbol and a fixed integer and character argument to
        /// FXOptionFendetixBlackScholesCall.FormatCurrency, and the call is typed with string as
        /// the result.
        /// </summary>
        private string FormatNotionalDeltaAssetCurrency() => FXOptionFendetixBlackScholesCall.FormatCurrency<string>(NotionalDelta_AssetCurrency, CurrencySymbol, 622, 'ɔ');
        private string FormatTotalAmountAssetCurrency() => FXOptionFendetixBlackScholesCall.FormatCurrency<string>(TotalAmount_AssetCurrency, CurrencySymbol, 199, 'ý');
        private string FormatMontecarloMaxRiskChangeAssetCurrency() => FXOptionFendetixBlackScholesCall.FormatCurrency<string>(MontecarloMaxRiskChange_AssetCurrency, CurrencySymbol, 1010, 'ψ');
        private string FormatMontecarloMaxProfitAssetCurrency() => FXOptionFendetixBlackScholesCall.FormatCurrency<string>(MontecarloMaxProfit_AssetCurrency, CurrencySymbol, 744, '˒');
        private string FormatExpectancyAssetCurrency() => FXOptionFendetixBlackScholesCall.FormatCurrency<string>(Expectancy, CurrencySymbol, 492, 'ǖ');
        private string FormatUnderlyingsTotalAmountAssetCurrency() => FXOptionFendetixBlackScholesCall.FormatCurrency<string>(UnderlyingsTotalAmount_AssetCurrency, CurrencySymbol, 286, 'Ĥ');
        private string FormatOptionsTotalAmountAssetCurrency() => FXOptionFendetixBlackScholesCall.FormatCurrency<string>(OptionsTotalAmount_AssetCurrency, CurrencySymbol, 639, 'Ʌ');

        #endregion

        #region [Prices and percentages]

        /// <summary>
        /// The format string comes from AssemblyResolver.GetString. InvariantCulture fixes the
        /// decimal separator and digit grouping regardless of the user's regional settings, and
        /// every numeric ToString below uses it too.
        /// </summary>
        private string FormatDailyPLPercent() => DailyPLPercent.ToString(AssemblyResolver.GetString(0, 6, 330496640, null), CultureInfo.InvariantCulture);

        /// <summary>
        /// The format comes from WarrantPut.DecodeString, and the output uses the same
        /// invariant-culture rule as the daily P/L percentage.
        /// </summary>
        private string FormatCurrentExchangeRate() => CurrentExchangeRate.ToString(WarrantPut.DecodeString(6, 35495826, null), CultureInfo.InvariantCulture);

        /// <summary>
        /// The price is formatted to the main underlying's own number of decimal places.
        /// </summary>
        private string FormatMainUnderlyingPrice()
        {
            // With no main underlying there is no digit count to read, so an empty string is
            // returned rather than a formatted price.
            if (UserDefinedMainUnderlying == null)
                return string.Empty;
            int digits = UserDefinedMainUnderlying.PriceDecimalDigits;
            // Only a positive digit count builds a run of zeros, so 3 yields "000" for
            // PutCallParity.BuildKey. Zero and negative counts take the lookup branch, which also
            // keeps new string from receiving a negative count, which would throw
            // ArgumentOutOfRangeException.
            string format = digits > 0
                ? PutCallParity.BuildKey(FXOptionPutWindowBarrierUpIn.LookupString(8, 3, 1070604956), new string('0', digits), '͵', 895)
                : PortfolioViewHistoryDataSettings.GetString(356351601, 26, 1, null);
            // The value printed is UserDefinedMainUnderlyingPrice, read separately from the
            // UserDefinedMainUnderlying object whose digit count chose the format.
            return UserDefinedMainUnderlyingPrice.ToString(format, CultureInfo.InvariantCulture);
        }

        private string FormatDailyPriceChange()
        {
            // The null-conditional gives null both when there is no main underlying and when it
            // has no Symbol, and either case falls through to the invariant formatting below.
            DataFeed.SymbolSelection symbol = UserDefinedMainUnderlying?.Symbol;
            if (symbol != null)
                return symbol.GetPriceString(DailyPriceChange);
            return DailyPriceChange.ToString(PortfolioViewHistoryDataSettings.GetString(356351909, 5, 7, null), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The percentage is formatted with a string from OptionVolatilitySnapshot.GetCachedString
        /// in the invariant culture.
        /// </summary>
        private string FormatDailyPriceChangePercent() => DailyPriceChangePercent.ToString(OptionVolatilitySnapshot.GetCachedString(3, 2, 22, 1108838144), CultureInfo.InvariantCulture);

        /// <summary>
        /// The value is either replaced by a fixed string or shown as a number followed by a
        /// suffix.
        /// </summary>
        private string FormatAtNowPercentOnMaxRisk()
        {
            // FXOptionEuropeanVanillaPut.ToInt64Value is used here as a boolean test on
            // AtNowPercentOnMaxRisk. When it returns true, the number is not printed at all and
            // the string from FXOptionPutWindowBarrierUpIn.LookupString is returned instead.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(AtNowPercentOnMaxRisk, '͐', 809))
                return FXOptionPutWindowBarrierUpIn.LookupString(1, 8, 1070604956);
            // Otherwise the formatted number and the string from
            // FXOptionDoubleTouchWindow.ResolveString are joined by plain concatenation, so the
            // suffix is not affected by culture.
            return AtNowPercentOnMaxRisk.ToString(AssemblyResolver.GetString(4, 6, 330496644, null), CultureInfo.InvariantCulture) + FXOptionDoubleTouchWindow.ResolveString(7, 1, 827615513);
        }

        /// <summary>
        /// The symbol text is returned as stored, with no formatting and no check for a missing
        /// main underlying.
        /// </summary>
        private string GetMainUnderlyingSymbol() => UserDefinedMainUnderlyingSymbol;

        /// <summary>
        /// These four unrealized percentages each take their own format string from
        /// OptionVolatilitySnapshot.GetCachedString with different arguments, so they need not
        /// share a format.
        /// </summary>
        private string FormatUnderlyingsUnRealizedPercent() => UnderlyingsUnRealizedPercent.ToString(OptionVolatilitySnapshot.GetCachedString(2, 11, 4, 1108838145), CultureInfo.InvariantCulture);
        private string FormatUnderlyingsUnRealizedPercentAssetCurrency() => UnderlyingsUnRealizedPercent_AssetCurrency.ToString(OptionVolatilitySnapshot.GetCachedString(4, 15, 12, 1108838151), CultureInfo.InvariantCulture);
        private string FormatOptionsUnRealizedPercent() => OptionsUnRealizedPercent.ToString(OptionVolatilitySnapshot.GetCachedString(2, 0, 5, 1108838145), CultureInfo.InvariantCulture);
        private string FormatOptionsUnRealizedPercentAssetCurrency() => OptionsUnRealizedPercent_AssetCurrency.ToString(OptionVolatilitySnapshot.GetCachedString(2, 2, 29, 1108838145), CultureInfo.InvariantCulture);

        /// <summary>
        /// Both return-on-investment values use format strings from AssemblyResolver.GetString,
        /// each with its own arguments.
        /// </summary>
        private string FormatMaxProfitReturnOnInvestment()
        {
            return MaxProfitReturnOnInvestment.ToString(AssemblyResolver.GetString(1, 0, 330496641, null), CultureInfo.InvariantCulture);
        }
        private string FormatMaxProfitReturnOnInvestmentAnnualized()
        {
            return MaxProfitReturnOnInvestmentAnnualized.ToString(AssemblyResolver.GetString(0, 3, 330496640, null), CultureInfo.InvariantCulture);
        }

        #endregion

        /// <summary>
        /// From here on, the getters return the properties themselves as object instead of strings,
        /// so any formatting is left to whoever reads them.
        /// </summary>
        private object GetName() => Name;

        #region [Variables: Greeks]

        /// <summary>
        /// The asset-currency Greeks are only returned here. Unlike the strategy-currency Greeks
        /// above, none of them passes through a currency formatter in this class.
        /// </summary>
        private object GetDeltaAssetCurrency() => Delta_AssetCurrency;
        private object GetGammaAssetCurrency() => Gamma_AssetCurrency;
        private object GetThetaAssetCurrency() => Theta_AssetCurrency;
        private object GetVegaAssetCurrency() => Vega_AssetCurrency;
        private object GetRhoAssetCurrency() => Rho_AssetCurrency;
        private object GetVannaAssetCurrency() => Vanna_AssetCurrency;
        private object GetVommaAssetCurrency() => Vomma_AssetCurrency;
        private object GetCharmAssetCurrency() => Charm_AssetCurrency;
        private object GetVetaAssetCurrency() => Veta_AssetCurrency;
        private object GetColorGreekAssetCurrency() => ColorGreek_AssetCurrency;
        private object GetSpeedAssetCurrency() => Speed_AssetCurrency;
        private object GetUltimaAssetCurrency() => Ultima_AssetCurrency;
        private object GetZommaAssetCurrency() => Zomma_AssetCurrency;
        private object GetTimeValueAssetCurrency() => TimeValue_AssetCurrency;
        private object GetDeltaPercentAssetCurrency() => DeltaPercent_AssetCurrency;
        private object GetGammaPercentAssetCurrency() => GammaPercent_AssetCurrency;
        private object GetThetaPercentAssetCurrency() => ThetaPercent_AssetCurrency;
        private object GetVegaPercentAssetCurrency() => VegaPercent_AssetCurrency;
        private object GetRhoPercentAssetCurrency() => RhoPercent_AssetCurrency;

        #endregion

        #region [Variables: Break-even]

        /// <summary>
        /// The break-even levels and Expiries are returned as they are, typed as object like the
        /// other getters.
        /// </summary>
        private object GetDownsideBreakEven() => DownsideBreakEven;
        private object GetUpsideBreakEven() => UpsideBreakEven;
        private object GetExpiries() => Expiries;

        #endregion

        #endregion
    }
    #pragma warning restore CA1303
}
