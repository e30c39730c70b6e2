/*
 * Exposes a trade's fields and derived figures to a column display in two forms: the "Column
 * values" getters return raw values as object (numbers and bools get boxed), while the "Column
 * text" formatters build strings. Both kinds read the trade's current state and never write it.
 * Option-quote getters and formatters first check HasOptionQuotation and return null or an empty
 * string when it fails. Several formatters hand their text to ReplaceText with a comma and a
 * period or underscore, and some format with CultureInfo.InvariantCulture.
 */
using System;
using System.Globalization;
using calneVo;
using DataFeed;
using Newtonsoft.Json;
using beeTheoreticals;

namespace galdaLio
{
    public partial class Trade : IDisposable
    {
        #region Column values

        /// <summary>
        /// The plain getters in this region return a property as it stands; value types such as
        /// doubles come back boxed, so callers must unbox to the matching type.
        /// </summary>
        private object GetBrokerCosts()
        {
            return (BrokerCosts);
        }

        private object GetAmount()
        {
            return (Amount);
        }

        private object GetUnderlyingNetPrice()
        {
            return (UnderlyingNetPrice);
        }

        private object GetOrderSource()
        {
            return (SourceKind);
        }

        private object GetCorrectionType()
        {
            return (CorrectionKind);
        }

        private object GetCompletionReason()
        {
            return (CompletionReason2);
        }

        private object GetReference()
        {
            return (CorrelationId);
        }

        /// <summary>
        /// Quote values are only available for options with a theoretical quotation.
        /// </summary>
        private bool HasOptionQuotation()
        {
            // The null check on SecurityRef does no extra work: the `is Option` test is already
            // false for null. Non-option securities and trades with no quotation both fail here.
            return (Quotation != null && SecurityRef != null && SecurityRef is Option);
        }

        /// <summary>
        /// Returns null rather than zero when no quotation applies, so a caller can tell a missing
        /// value from a computed zero.
        /// </summary>
        private object GetQuotation()
        {
            if (!HasOptionQuotation())
                return (null);

            return (FXOptionEuropeanCallBarrierUpIn.GetImplVolatility<TheoreticalQuotation>(Quotation, 204, 243));
        }

        private object GetIndexQuote()
        {
            if (!HasOptionQuotation())
                return (null);

            return (UnderlyingIndex.ComputeTheoreticalValue<TheoreticalQuotation>(Quotation, 376, 378));
        }

        private object GetOptionQuote()
        {
            if (!HasOptionQuotation())
                return (null);

            return (OptionBinomialEuropeanCall.SelectGreek<TheoreticalQuotation>(Quotation, 512, 620));
        }

        private object GetBarrierQuote()
        {
            if (!HasOptionQuotation())
                return (null);

            return (OptionBinomialEuropeanCall.SelectGreek<TheoreticalQuotation>(Quotation, 306, 351));
        }

        private object GetCurrencyQuote()
        {
            if (!HasOptionQuotation())
                return (null);

            // Unlike its neighbours, this call passes a char argument alongside the quotation.
            return (UnderlyingCurrencyCross.ReadQuotationMetric<TheoreticalQuotation>(Quotation, 'λ', 1008));
        }

        private object GetFutureQuote()
        {
            if (!HasOptionQuotation())
                return (null);

            return (OptionFutureBinomialCall.ComputeRho<TheoreticalQuotation>(Quotation, 211, 204));
        }

        private object GetCompletionState()
        {
            // IsComplete's bool is boxed, so readers must cast to bool, not to a numeric type.
            return (IsComplete());
        }

        private object GetRealized2()
        {
            return (Realized);
        }

        /// <summary>
        /// The type checks run in order and the first match wins. Any other security type, or a
        /// null SecurityRef, falls through to an empty string.
        /// </summary>
        private object GetSecurityTypeName()
        {
            if (SecurityRef is Underlying)
                return (ChainViewSettings.LookupString(1243082731, null, 4, typeof(FXOptionCall)));

            if (SecurityRef is OptionCall)
                return (WarrantCall.DecodeString(638905332, 0, null));

            if (SecurityRef is OptionPut)
                return (FXOptionEuropeanCallBarrierUpOut.DecodeString(3, 2061779520, null, typeof(OptionCall)));

            return (string.Empty);
        }

        /// <summary>
        /// A non-option security, or a null SecurityRef, yields a boxed 0d. That is the same value
        /// an option with a strike of zero would give.
        /// </summary>
        private object GetOptionStrike()
        {
            Option      option = SecurityRef as Option;

            if (option != null)
                return (option.Strike);
            else
                return (0d);
        }

        private object GetExpiryDate()
        {
            // A null SecurityRef is returned as DateTime.MinValue, like the sentinel dates. A
            // MinValue expiry, as judged by CompareDates, is returned as DateTime.MinValue.
            if (SecurityRef == null)
                return (DateTime.MinValue);

            if (OptionFiniteDiffAmericanCall.CompareDates(SecurityRef.ExpiryDate, DateTime.MinValue, 580, 520))
                return (DateTime.MinValue);

            // A MaxValue expiry, as judged by CompareDates, is also returned as DateTime.MinValue.
            // Both sentinel ends therefore show as one value.
            if (OptionFiniteDiffAmericanCall.CompareDates(SecurityRef.ExpiryDate, DateTime.MaxValue, 995, 943))
                return (DateTime.MinValue);

            return (SecurityRef.ExpiryDate);
        }

        private object GetDeltaRealized()
        {
            return (DeltaRealized);
        }

        private object GetThetaRealized()
        {
            return (ThetaRealized);
        }

        private object GetVegaRealized()
        {
            return (VegaRealized);
        }

        private object GetRhoRealized()
        {
            return (RhoRealized);
        }

        private object GetGammaRealized()
        {
            return (GammaRealized);
        }

        private object GetFilledAsk()
        {
            return (FilledAsk);
        }

        private object GetFilledBid()
        {
            return (FilledBid);
        }

        private object GetFilledSpread()
        {
            return (FilledSpread);
        }

        private object GetFilledSpreadPercent()
        {
            return (FilledSpreadPercent);
        }

        private object GetIdentifier()
        {
            return (InstrumentId);
        }

        private object GetUnderlyingRawPrice()
        {
            return (UnderlyingRawPrice);
        }

        private object GetNotionalExposure()
        {
            return (NotionalExposure);
        }

        private object GetFilledExchangeRate()
        {
            return (FilledExchangeRate);
        }

        private object GetAmountSecurityCurrency()
        {
            return (Amount_SecurityCurrency);
        }

        private object GetRealizedSecurityCurrency()
        {
            return (Realized_SecurityCurrency);
        }

        private object GetDeltaRealizedSecurityCurrency()
        {
            return (DeltaRealized_SecurityCurrency);
        }

        private object GetThetaRealizedSecurityCurrency()
        {
            return (ThetaRealized_SecurityCurrency);
        }

        private object GetVegaRealizedSecurityCurrency()
        {
            return (VegaRealized_SecurityCurrency);
        }

        private object GetRhoRealizedSecurityCurrency()
        {
            return (RhoRealized_SecurityCurrency);
        }

        private object GetGammaRealizedSecurityCurrency()
        {
            return (GammaRealized_SecurityCurrency);
        }

        private object GetNotionalExposureSecurityCurrency()
        {
            return (NotionalExposure_SecurityCurrency);
        }

        private object GetBondAccruedRateoSecurityCurrency()
        {
            return (BondAccruedRateo_SecurityCurrency);
        }

        private object GetBondAccruedRateo()
        {
            return (BondAccruedRateo);
        }

        private object GetStrategyName2()
        {
            return (StrategyName);
        }

        private object GetPortfolioName2()
        {
            return (PortfolioName);
        }

        #endregion  // Column values

        #region Column text

        private string FormatStartTime()
        {
            // OpenedAt is passed by ref, so FormatDate gets the field itself rather than a copy
            // and may change it.
            return (FXOptionEuropeanPutBarrierDownOut.FormatDate<string>(ref OpenedAt, ChainViewSettings.LookupString(1243079135, null, 8, typeof(App.Trading.ႰႰႠ)), 271, 'ł'));
        }

        private string FormatQuantity()
        {
            // The text comes from ReferencePrice, not from a quantity field. It uses a looked-up
            // format string and the provider returned by the TradeTooltip call.
            return (ReferencePrice.ToString(ChainViewSettings.LookupString(1243082606, null, 0, typeof(DailyRealizedDividend.Properties)), (IFormatProvider)Resources.TradeTooltip.ႠႣ(945, 937)));
        }

        private string FormatLimitPrice()
        {
            return (GammaScalpingSeries.ReplaceText<string>(TradeLimitPriceString(LimitPrice), ',', '.', 483, 464));
        }

        /// <summary>
        /// The text comes from ExecutedPrice, with no explicit format string.
        /// </summary>
        private string FormatCommission()
        {
            return (ExecutedPrice.ToString((IFormatProvider)Resources.TradeTooltip.ႠႣ(542, 518)));
        }

        private string FormatEndTime()
        {
            // As in FormatStartTime, ClosedAt goes in by ref, so FormatDate may change the field.
            return (FXOptionEuropeanPutBarrierDownOut.FormatDate<string>(ref ClosedAt, ChainViewSettings.LookupString(1243079126, null, 1, typeof(StrategyContext.SquaredDeviationCalculator)), 817, 'ͼ'));
        }

        private string FormatFilledQuantity2()
        {
            // GetFilledQuantity is evaluated on each call. The result is not cached.
            double      filledQuantity = GetFilledQuantity();

            return (filledQuantity.ToString(ChainViewSettings.LookupString(1243082602, null, 4, typeof(FXOptionEuropeanPutBarrierDoubleOut)), (IFormatProvider)Resources.TradeTooltip.ႠႣ(527, 535)));
        }

        private string FormatFilledPrice2()
        {
            double      filledPrice = GetFilledPriceDisplay();

            // Any value at or below double.Epsilon takes this branch: zero, negative values, and
            // the smallest positive double. For example, 0 returns the result of the TradeTooltip
            // call, while 1.25 is formatted as a number.
            if (filledPrice <= double.Epsilon)
                return (Resources.TradeTooltip.Ⴃ(null, 1573703630, 5));

            return (filledPrice.ToString((IFormatProvider)Resources.TradeTooltip.ႠႣ(456, 464)));
        }

        private string FormatLabel()
        {
            return (GammaScalpingSeries.ReplaceText<string>(ExecutionVenue, ',', '_', 345, 362));
        }

        private string FormatOrderStatus2()
        {
            return (GammaScalpingSeries.ReplaceText<string>(OrderStatusString(StatusCode), ',', '.', 733, 750));
        }

        private string FormatInstrumentName()
        {
            // Both the security and its data feed must be present. A trade with no feed gets an
            // empty name rather than an exception.
            if (SecurityRef == null || SecurityRef.DataFeed == null)
                return (string.Empty);

            return (GammaScalpingSeries.ReplaceText<string>(SecurityRef.DataFeed.DataFeedName, ',', '_', 808, 795));
        }

        private string FormatSymbol2()
        {
            // Returns empty when there is no security or when SymbolsDiffer reports that the
            // symbol does not differ from null. Only then is SecurityRef.Symbol.Symbol read.
            if (SecurityRef == null || !FXOptionPutBarrier.SymbolsDiffer<SymbolSelection, SymbolSelection>(SecurityRef.Symbol, null, 'ǀ', 396))
                return (string.Empty);

            // string.Replace swaps every comma for a period, so "1,5" becomes "1.5".
            return (SecurityRef.Symbol.Symbol.Replace(',', '.'));
        }

        private string FormatSymbolName()
        {
            if (SecurityRef == null || !FXOptionPutBarrier.SymbolsDiffer<SymbolSelection, SymbolSelection>(SecurityRef.Symbol, null, '\u0003', 79))
                return (string.Empty);

            // Guarded by the same SecurityRef and SymbolsDiffer test as FormatSymbol2. Here the
            // text comes from the Resources.Trade call, and string.Replace then swaps every comma
            // for a period.
            return (Resources.Trade.Ⴍ<SymbolSelection>(SecurityRef.Symbol, '˕', 712).Replace(',', '.'));
        }

        private string FormatBrokerCosts2()
        {
            return (BrokerCosts.ToString((IFormatProvider)Resources.TradeTooltip.ႠႣ(506, 482)));
        }

        private string FormatAmount2()
        {
            return (Amount.ToString((IFormatProvider)Resources.TradeTooltip.ႠႣ(596, 588)));
        }

        private string FormatUnderlyingNetPrice()
        {
            // The price is copied to a local, so the range check and the formatting use the same
            // reading.
            double      underlyingNetPrice = UnderlyingNetPrice;

            // A price that fails IsValidPriceRange is shown as blank rather than as a number.
            if (!FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(underlyingNetPrice, 777, 815))
                return (string.Empty);

            // Invariant culture keeps the decimal separator fixed whatever the user's locale is.
            return (underlyingNetPrice.ToString(WarrantCall.DecodeString(638909715, 5, null), CultureInfo.InvariantCulture));
        }

        private string FormatOrderSource2()
        {
            // EnumToString turns SourceKind into text before ReplaceText runs. The next two
            // formatters follow the same path for CorrectionKind and CompletionReason2.
            return (GammaScalpingSeries.ReplaceText<string>(calneVo.Extensions.EnumToString<OrderSource>(SourceKind), ',', '.', 504, 459));
        }

        private string FormatCorrectionType2()
        {
            return (GammaScalpingSeries.ReplaceText<string>(calneVo.Extensions.EnumToString<OrderCorrectionType>(CorrectionKind), ',', '.', 1013, 966));
        }

        private string FormatCompletionReason2()
        {
            return (GammaScalpingSeries.ReplaceText<string>(calneVo.Extensions.EnumToString<OrderCompletionReason>(CompletionReason2), ',', '.', 457, 506));
        }

        private string FormatReference()
        {
            // CorrelationId's own ToString is used, with no format string or provider.
            return (CorrelationId.ToString());
        }

        private string FormatRawValue()
        {
            // The text formatters return an empty string when there is no option quotation, where
            // the matching value getters return null.
            if (!HasOptionQuotation())
                return (string.Empty);

            // This calls the same method as GetQuotation but with other trailing arguments, so the
            // text is computed separately and not derived from the value getter.
            double      value = FXOptionEuropeanCallBarrierUpIn.GetImplVolatility<TheoreticalQuotation>(Quotation, 197, 250);

            return (value.ToString(App.Trading.ParameterBuilder.Ⴍ(1550697937, 5, 12L), CultureInfo.InvariantCulture));
        }

        private string FormatIndexValue()
        {
            if (!HasOptionQuotation())
                return (string.Empty);

            double      value = UnderlyingIndex.ComputeTheoreticalValue<TheoreticalQuotation>(Quotation, 989, 991);

            // The format string for this figure comes from a separate FXOptionCall.DecodeString
            // call. The value is formatted with the invariant culture.
            return (value.ToString(FXOptionCall.DecodeString(null, 13, 2131616361, 1), CultureInfo.InvariantCulture));
        }

        private string FormatOptionValue()
        {
            if (!HasOptionQuotation())
                return (string.Empty);

            // Same method as GetOptionQuote with different trailing arguments. The result is
            // formatted with the invariant culture and a format string from DecodeString.
            double      value = OptionBinomialEuropeanCall.SelectGreek<TheoreticalQuotation>(Quotation, 892, 784);

            return (value.ToString(FXOptionCall.DecodeString(null, 2, 2131616366, 6), CultureInfo.InvariantCulture));
        }

        #endregion  // Column text
    }
}
