/*
 * Turns a trade and its instrument into display text, one Format method per column, plus getters
 * that return raw values as objects. The option-quotation columns share one guard: they return an
 * empty string unless both Quotation and Instrument are set and the instrument is an Option. Price
 * columns take their decimal count from PriceDecimalDigits. Security-currency columns all go
 * through FormatCurrency with CurrencySymbol, and most other numeric columns go through
 * FormatValue. Where a value does not apply to the instrument, the usual result is an empty
 * string, so the cell shows blank.
 */
using System;
using System.Globalization;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
        #region Display formatting

        private string FormatQuotationValue()
        {
            // Quotation is read below, so this guard must stay first. Any instrument that is not
            // an Option, such as an Underlying or a future, gets a blank cell.
            if (Quotation == null || Instrument == null || !(Instrument is Option))
                return string.Empty;
            // The number comes from a helper working on the quotation. Formatting with the
            // invariant culture keeps the decimal separator a period whatever the user's locale.
            double value = FXOptionPutWindowBarrierUpIn.GetImpliedVolatility(Quotation, 'ϖ', 915);
            return value.ToString(galdaLio.Resources.Strategy.DecodeLookupString(8, typeof(StrategiesManagement), 1625827210), CultureInfo.InvariantCulture);
        }

        private string FormatQuotationSummary()
        {
            if (Quotation == null || Instrument == null || !(Instrument is Option))
                return string.Empty;
            // Delta is read straight from the quotation, with no helper, and is then formatted
            // with the invariant culture like the other quotation columns.
            double value = Quotation.Delta;
            return value.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(1, typeof(FXOptionEuropeanCallBarrierDownIn), 1921023579), CultureInfo.InvariantCulture);
        }

        private string FormatQuotationRatio()
        {
            if (Quotation == null || Instrument == null || !(Instrument is Option))
                return string.Empty;
            double value = GreeksComposition.ReadQuotationRatio(Quotation, 'ǔ', 397);
            return value.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(galdaLio.Options.PutCallParity.PutCallParityResults), 1921023570), CultureInfo.InvariantCulture);
        }

        private string FormatOptionQuote()
        {
            if (Quotation == null || Instrument == null || !(Instrument is Option))
                return string.Empty;
            // Theta is also read directly from the quotation, unlike the helper-derived values in
            // the neighbouring methods.
            double value = Quotation.Theta;
            return value.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(OptionPut.CurvePayoffState), 1921023582), CultureInfo.InvariantCulture);
        }

        private string FormatBarrierQuote()
        {
            if (Quotation == null || Instrument == null || !(Instrument is Option))
                return string.Empty;
            double value = AutoHedgeNormalLogDelta.ComputeQuotationValue(Quotation, '̂', '́');
            return value.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(0, typeof(global::Loader.PaperTrade2), 1921023578), CultureInfo.InvariantCulture);
        }

        private string FormatWarrantQuote()
        {
            if (Quotation == null || Instrument == null || !(Instrument is Option))
                return string.Empty;
            double value = WarrantPut.CalculateRho(Quotation, 849, 835);
            return value.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(0, typeof(galdaLio.Portfolio.PortfolioData), 1921023578), CultureInfo.InvariantCulture);
        }

        private string FormatCompletionStatus()
        {
            // The result is one of two fixed strings, chosen only by IsComplete, so this column
            // does not depend on Instrument being set.
            if (IsComplete())
                return FXOptionPutWindowBarrierUpIn.LookupString(4, 10, 1070608579);
            return UnderlyingForward.DecodeString(1195227026, 3, 14L);
        }

        private string FormatRealized()
        {
            return FormatValue(Realized);
        }

        private string FormatUnderlyingType()
        {
            // The checks run in this order: Underlying, then OptionCall, then OptionPut. A null
            // instrument fails every `is` test, and so does any other type, so both fall through
            // to an empty string.
            if (Instrument is Underlying)
                return galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351210, 24, 0, null);
            if (Instrument is OptionCall)
                return FXOptionDoubleTouchWindow.ResolveString(4, 10, 827616795);
            if (Instrument is OptionPut)
                return global::Loader.OptionVolatilitySnapshot.GetCachedString(0, 6, 23, 1108838917);
            return string.Empty;
        }

        private string FormatStrike()
        {
            // The `as` cast gives null both for a missing instrument and for a non-option, so
            // either case shows a blank strike.
            Option option = Instrument as Option;
            if (option == null)
                return string.Empty;
            // The strike uses its default numeric format, but with a culture from a helper rather
            // than CultureInfo directly.
            return option.Strike.ToString(SuspendedStrategyData.GetInvariantCulture(866, '̍'));
        }

        /// <summary>
        /// Both bounds count as "no expiry", so an instrument without a real expiry shows a blank
        /// cell instead of a year-1 or year-9999 date. A null instrument also shows a blank
        /// cell.
        /// </summary>
        private string FormatExpiryDate()
        {
            if (Instrument == null)
                return string.Empty;
            if (galdaLio.Resources.Security.IsSameDate(Instrument.ExpiryDate, DateTime.MinValue, 660, 'ˇ')
                || galdaLio.Resources.Security.IsSameDate(Instrument.ExpiryDate, DateTime.MaxValue, 375, 'Ĥ'))
                return string.Empty;
            // DateTime.ToString(string) with no provider uses the current thread culture, unlike
            // the numeric columns here, which pass a culture explicitly.
            return Instrument.ExpiryDate.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(FXOptionBinaryCallWindow), 1921023400));
        }

        private string FormatDeltaRealized()
        {
            return FormatValue(DeltaRealized);
        }

        private string FormatThetaRealized()
        {
            return FormatValue(ThetaRealized);
        }

        private string FormatVegaRealized()
        {
            return FormatValue(VegaRealized);
        }

        private string FormatRhoRealized()
        {
            return FormatValue(RhoRealized);
        }

        private string FormatGammaRealized()
        {
            return FormatValue(GammaRealized);
        }

        private string FormatFilledAsk()
        {
            // With no instrument there is no digit count, so the value prints in the default
            // invariant format instead of a fixed number of decimals.
            if (Instrument == null)
                return FilledAsk.ToString(CultureInfo.InvariantCulture);
            // The format key is built from a prefix and the digit count as text, so the decimals
            // follow the instrument. For example, PriceDecimalDigits of 4 contributes the text
            // "4".
            string format = galdaLio.Options.PutCallParity.PutCallParity.BuildKey(WarrantPut.DecodeString(1, 35493389, null), Instrument.PriceDecimalDigits.ToString(), 'Ͳ', 888);
            return FilledAsk.ToString(format, SuspendedStrategyData.GetInvariantCulture(979, 'μ'));
        }

        private string FormatFilledBid()
        {
            // The null-instrument fallback and the digit-driven format mirror FormatFilledAsk, so
            // bid and ask keep the same precision.
            if (Instrument == null)
                return FilledBid.ToString(CultureInfo.InvariantCulture);
            string format = galdaLio.Options.PutCallParity.PutCallParity.BuildKey(WarrantPut.DecodeString(6, 35493386, null), Instrument.PriceDecimalDigits.ToString(), 'ξ', 948);
            return FilledBid.ToString(format, SuspendedStrategyData.GetInvariantCulture(659, '˼'));
        }

        private string FormatFilledSpread()
        {
            // The spread follows the same rule: default invariant text without an instrument,
            // otherwise the instrument's decimal count.
            if (Instrument == null)
                return FilledSpread.ToString(CultureInfo.InvariantCulture);
            string format = galdaLio.Options.PutCallParity.PutCallParity.BuildKey(WarrantPut.DecodeString(5, 35493385, null), Instrument.PriceDecimalDigits.ToString(), '͵', 895);
            return FilledSpread.ToString(format, SuspendedStrategyData.GetInvariantCulture(892, '̓'));
        }

        private string FormatFilledSpreadPercent()
        {
            // This format does not depend on the instrument, so no null check is needed before it.
            return FilledSpreadPercent.ToString(global::Loader.AssemblyResolver.DecodeString(5, 3, 330496645, null), SuspendedStrategyData.GetInvariantCulture(843, '̤'));
        }

        private string FormatId()
        {
            return Id.ToString();
        }

        private string FormatUnderlyingPrice()
        {
            // The cell is blank when there is no instrument, or when the helper check on
            // UnderlyingRawPrice returns true.
            if (Instrument == null || FXOptionEuropeanVanillaPut.ToInt64Value(UnderlyingRawPrice, 'ͣ', 794))
                return string.Empty;

            Underlying underlying = null;
            // Options and futures both expose an Underlying, and Option is tested first. Any other
            // instrument, including an Underlying itself, leaves underlying null and the cell
            // blank.
            Option option = Instrument as Option;
            if (option != null)
            {
                underlying = option.Underlying;
            }
            else
            {
                UnderlyingFuture future = Instrument as UnderlyingFuture;
                if (future != null)
                    underlying = future.Underlying;
            }

            if (underlying == null)
                return string.Empty;

            // This uses one more decimal than the underlying's own price precision. For example,
            // an underlying with 2 digits passes "3". The precision comes from the underlying, not
            // from the traded instrument.
            string format = galdaLio.Options.PutCallParity.PutCallParity.BuildKey(WarrantPut.DecodeString(7, 35493387, null), (underlying.PriceDecimalDigits + 1).ToString(), 'ƿ', 437);
            return UnderlyingRawPrice.ToString(format, CultureInfo.InvariantCulture);
        }

        private string FormatNotionalExposure()
        {
            return FormatValue(NotionalExposure);
        }

        private string FormatExchangeRate()
        {
            // The exchange rate uses a fixed format from a lookup rather than the instrument's
            // digit count, so it is formatted even when Instrument is null.
            return FilledExchangeRate.ToString(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351905, 7, 3, null), SuspendedStrategyData.GetInvariantCulture(352, 'ď'));
        }

        private string FormatAmountSecurityCurrency()
        {
            // Every security-currency column passes the same CurrencySymbol, so the values in one
            // trade's row carry the same symbol.
            return FXOptionFendetixBlackScholesCall.FormatCurrency(Amount_SecurityCurrency, CurrencySymbol, 744, '˒');
        }

        private string FormatRealizedSecurityCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(Realized_SecurityCurrency, CurrencySymbol, 548, 'Ȟ');
        }

        private string FormatDeltaSecurityCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(DeltaRealized_SecurityCurrency, CurrencySymbol, 55, '\r');
        }

        private string FormatThetaSecurityCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(ThetaRealized_SecurityCurrency, CurrencySymbol, 955, '\u0381');
        }

        private string FormatVegaSecurityCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(VegaRealized_SecurityCurrency, CurrencySymbol, 526, 'ȴ');
        }

        private string FormatRhoSecurityCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(RhoRealized_SecurityCurrency, CurrencySymbol, 28, '&');
        }

        private string FormatGammaSecurityCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(GammaRealized_SecurityCurrency, CurrencySymbol, 25, '#');
        }

        private string FormatNotionalSecurityCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(NotionalExposure_SecurityCurrency, CurrencySymbol, 559, 'ȕ');
        }

        private string FormatAccruedSecurityCurrency()
        {
            return FXOptionFendetixBlackScholesCall.FormatCurrency(BondAccruedRateo_SecurityCurrency, CurrencySymbol, 848, 'ͪ');
        }

        private string FormatBondAccruedRateo()
        {
            // The accrued value here is in the default currency via FormatValue. Its
            // security-currency counterpart is FormatAccruedSecurityCurrency.
            return FormatValue(BondAccruedRateo);
        }

        private string FormatStrategyName()
        {
            // The name is returned as stored. If it is null, the cell receives null rather than
            // the empty string used elsewhere in this file.
            return StrategyName;
        }

        private string FormatPortfolioName()
        {
            return PortfolioName;
        }

        #endregion

        #region Raw values

        /// <summary>
        /// The raw-value getters return typed values boxed as object rather than text, so the
        /// caller can handle the typed value itself instead of parsing a string.
        /// </summary>
        private object GetTradeDate()
        {
            return CreatedAt;
        }

        private object GetQuantity2()
        {
            return Quantity;
        }

        private object GetLimitPrice()
        {
            return LimitPrice;
        }

        private object GetNotional()
        {
            return Commission;
        }

        private object GetExpiryTime()
        {
            return EndDate;
        }

        private object GetFilledQuantityObject()
        {
            // This value goes through the GetFilledQuantity method instead of a property, so it
            // reflects whatever that method returns at call time.
            return GetFilledQuantity();
        }

        #endregion
    }
}
