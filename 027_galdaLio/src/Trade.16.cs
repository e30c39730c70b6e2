/*
 * Turns the values of a single trade into display strings, with one private method per field and
 * each method returning a single value. Most methods call ToString with a format provider, and
 * some also pass a format string; these come from helper calls with fixed numeric arguments.
 * Option-only values return an empty string when the trade has no quotation or when its security
 * is not an option. The Properties enum names the addressable fields, and DetachFromSecurity asks
 * the user to confirm before it removes the trade from its security's trade collection.
 */
using App.Trading;
using galdaLio.Resources;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace galdaLio
{
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// Field identifiers for a trade; most monetary and realized-greek fields come in pairs,
        /// with the _SecurityCurrency member holding the same figure expressed in the security's
        /// own currency.
        /// </summary>
        public enum Properties
        {
            RequestDateTime,
            RequestQuantity,
            RequestPriceType,
            RequestPrice,
            FilledDateTime,
            FilledQuantity,
            FilledPrice,
            Notes,
            Status,
            Datafeed,
            Symbol,
            Name,
            BrokerCosts,
            Amount,
            UnderlyingNetPrice,
            OrderSource,
            CorrectionType,
            CompletionReason,
            DatafeedOrderID,
            Volatility,
            Delta,
            Gamma,
            Theta,
            Vega,
            Rho,
            Completed,
            Realized,
            SecurityType,
            Strike,
            Expiry,
            DeltaRealized,
            ThetaRealized,
            VegaRealized,
            RhoRealized,
            GammaRealized,
            FilledBid,
            FilledAsk,
            FilledSpread,
            FilledSpreadPercent,
            Id,
            UnderlyingRawPrice,
            NotionalExposure,
            FilledExchangeRate,
            Amount_SecurityCurrency,
            Realized_SecurityCurrency,
            DeltaRealized_SecurityCurrency,
            ThetaRealized_SecurityCurrency,
            VegaRealized_SecurityCurrency,
            RhoRealized_SecurityCurrency,
            GammaRealized_SecurityCurrency,
            NotionalExposure_SecurityCurrency,
            BondAccruedRateo_SecurityCurrency,
            BondAccruedRateo,
            StrategyName,
            PortfolioName,
        }

        /// <summary>
        /// Produces text only when a quotation is present and SecurityRef is an Option; otherwise
        /// it returns String.Empty, so non-option trades show a blank cell.
        /// </summary>
        private string FormatTheoreticalPrice2()
        {
            // Invariant culture keeps the decimal separator a period whatever the user's regional
            // settings are, so 0.5 never appears as 0,5.
            if (this.Quotation != null && this.SecurityRef is Option)
                return OptionBinomialEuropeanCall.SelectGreek(this.Quotation, 222, 179).ToString(FXOptionCall.DecodeString(null, 3, 2131616352, 8), CultureInfo.InvariantCulture);
            else
                return String.Empty;
        }

        private string FormatTheoreticalDelta()
        {
            // Uses the same quotation-and-option guard as the method above, and formats the metric
            // with invariant culture.
            if (this.Quotation != null && this.SecurityRef is Option)
                return UnderlyingCurrencyCross.ReadQuotationMetric(this.Quotation, 'Î', 133).ToString(FXOptionCall.DecodeString(null, 3, 2131616360, 0), CultureInfo.InvariantCulture);
            else
                return String.Empty;
        }

        private string FormatTheoreticalTheta()
        {
            // Shares the quotation-and-option guard; on any other security, or on a missing
            // quotation, the result is empty.
            if (this.Quotation != null && this.SecurityRef is Option)
            {
                double vega = OptionFutureBinomialCall.ComputeRho(this.Quotation, 15, 16);
                return vega.ToString(FXOptionCall.DecodeString(null, 6, 2131616360, 0), CultureInfo.InvariantCulture);
            }
            else
                return String.Empty;
        }

        /// <summary>
        /// Returns one of two resource texts, depending on whether IsComplete reports the trade as
        /// finished.
        /// </summary>
        private string FormatStrikeOrDefault()
        {
            if (this.IsComplete())
                return ParameterBuilder.GetText(1550700114, 3, 11L);
            else
                return FXOptionEuropeanPutBarrierUpIn.DecodeText(6, typeof(Security.Properties), 125592309);
        }

        private string FormatRealized2()
        {
            return this.Realized.ToString(TradeTooltip.GetFormatProvider(818, 810));
        }

        /// <summary>
        /// The checks run in order: Underlying first, then OptionCall, then OptionPut. A null
        /// SecurityRef or any other security type fails every is-test and falls through to an empty
        /// string.
        /// </summary>
        private string FormatOptionTypeValue()
        {
            if (this.SecurityRef is Underlying)
                return ChainViewSettings.LookupString(1243082735, null, 0, typeof(PortfolioDataTooltip));
            else if (this.SecurityRef is OptionCall)
                return WarrantCall.DecodeString(638905329, 5, null);
            else if (this.SecurityRef is OptionPut)
                return FXOptionEuropeanCallBarrierUpOut.DecodeString(4, 2061779527, null, typeof(GammaScalping.EmailNotification));
            else
                return String.Empty;
        }

        private string FormatStrike()
        {
            // The as-cast yields null both for a null SecurityRef and for a non-option security,
            // so both cases return empty before Strike is read.
            var option = (this.SecurityRef as Option);

            if (option == null) return String.Empty;

            return option.Strike.ToString(TradeTooltip.GetFormatProvider(484, 508));
        }

        private string FormatExpiry()
        {
            // The expiry is only formatted when a security exists.
            if (this.SecurityRef == null) return String.Empty;
            // Dates equal to DateTime.MinValue or DateTime.MaxValue count as unset; for example,
            // default(DateTime) equals MinValue and so gives an empty string instead of a year-1
            // date.
            if (this.SecurityRef.ExpiryDate <= DateTime.MinValue || this.SecurityRef.ExpiryDate >= DateTime.MaxValue) return String.Empty;

            return this.SecurityRef.ExpiryDate.ToString(EquityChartTemplate.ResolveText(1, null, 129501883, 23));
        }

        private string FormatDeltaRealized2()
        {
            // The realized-greek formatters below each pass only an IFormatProvider, with their
            // own argument pair, so the default format of the value's type applies.
            return DeltaRealized.ToString(TradeTooltip.GetFormatProvider(236, 244));
        }

        private string FormatThetaRealized2()
        {
            return ThetaRealized.ToString(TradeTooltip.GetFormatProvider(314, 290));
        }

        private string FormatVegaRealized2()
        {
            return VegaRealized.ToString(TradeTooltip.GetFormatProvider(1013, 1005));
        }

        private string FormatRhoRealized2()
        {
            return RhoRealized.ToString(TradeTooltip.GetFormatProvider(36, 60));
        }

        private string FormatGammaRealized2()
        {
            return GammaRealized.ToString(TradeTooltip.GetFormatProvider(667, 643));
        }

        private string FormatFilledAsk2()
        {
            // The filled quote figures follow the same pattern, with one provider per field and no
            // explicit format string.
            return FilledAsk.ToString(TradeTooltip.GetFormatProvider(505, 481));
        }

        private string FormatFilledBid2()
        {
            return FilledBid.ToString(TradeTooltip.GetFormatProvider(523, 531));
        }

        private string FormatFilledSpread2()
        {
            return FilledSpread.ToString(TradeTooltip.GetFormatProvider(997, 1021));
        }

        private string FormatFilledSpreadPercent2()
        {
            return FilledSpreadPercent.ToString(TradeTooltip.GetFormatProvider(313, 289));
        }

        private string FormatId()
        {
            // ToString is called without a format or provider argument.
            return this.InstrumentId.ToString();
        }

        private string FormatUnderlyingPrice3()
        {
            // The raw underlying price is shown only when IsValidPriceRange accepts it; a rejected
            // price gives an empty string instead of a number.
            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(this.UnderlyingRawPrice, 124, 90))
                return this.UnderlyingRawPrice.ToString(WarrantCall.DecodeString(638909719, 1, null), CultureInfo.InvariantCulture);
            else
                return String.Empty;
        }

        private string FormatNotionalExposure2()
        {
            return NotionalExposure.ToString(TradeTooltip.GetFormatProvider(250, 226));
        }

        private string FormatFilledExchangeRate2()
        {
            // Unlike its neighbours, this call passes both an explicit format string and a
            // provider.
            return this.FilledExchangeRate.ToString(ChainViewSettings.LookupString(1243082598, null, 8, typeof(StrategyContext.AtExpiryProvider)), TradeTooltip.GetFormatProvider(395, 403));
        }

        private string FormatAmountSecurityCurrency()
        {
            // The security-currency formatters mirror the base-currency ones above, each with its
            // own provider argument pair.
            return Amount_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(437, 429));
        }

        private string FormatRealizedSecurityCurrency()
        {
            return this.Realized_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(29, 5));
        }

        private string FormatDeltaRealizedSecurityCurrency()
        {
            return this.DeltaRealized_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(519, 543));
        }

        private string FormatThetaRealizedSecurityCurrency()
        {
            return this.ThetaRealized_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(724, 716));
        }

        private string FormatVegaRealizedSecurityCurrency()
        {
            return this.VegaRealized_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(581, 605));
        }

        private string FormatRhoRealizedSecurityCurrency()
        {
            return this.RhoRealized_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(547, 571));
        }

        private string FormatGammaRealizedSecurityCurrency()
        {
            return this.GammaRealized_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(754, 746));
        }

        private string FormatNotionalExposureSecurityCurrency()
        {
            return this.NotionalExposure_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(821, 813));
        }

        private string FormatBondAccruedRateoSecurityCurrency()
        {
            return this.BondAccruedRateo_SecurityCurrency.ToString(TradeTooltip.GetFormatProvider(890, 866));
        }

        private string FormatBondAccruedRateo()
        {
            return this.BondAccruedRateo.ToString(TradeTooltip.GetFormatProvider(895, 871));
        }

        private string FormatStrategyName2()
        {
            // Every comma becomes an underscore, so the returned text never contains a comma; for
            // example, "Iron, Condor" becomes "Iron_ Condor".
            return this.StrategyName.Replace(',', '_');
        }

        private string FormatPortfolioName()
        {
            // Applies the same comma-to-underscore replacement to the portfolio name.
            return this.PortfolioName.Replace(',', '_');
        }

        /// <summary>
        /// Returns the current instance; neither argument is read.
        /// </summary>
        private  Trade FindTrade(Guid guid, Trade A_1)
        {
            return this;
        }

        private void SetParentId(Guid guid, Guid strategyID)
        {
            // Assigns strategyID to CorrelationId; the first guid parameter is not read.
            this.CorrelationId = strategyID;
        }

        /// <summary>
        /// Removes the trade from its security after asking the user for confirmation
        /// </summary>
        private void DetachFromSecurity()
        {
            // The name is read before the dialog opens, and an empty string stands in when no
            // security is attached, so the question text can still be formatted.
            string securityName = this.SecurityRef == null ? string.Empty : this.SecurityRef.Name;

            // The modal dialog is shown with the localized title, the question and Yes/No labels;
            // any return value other than 100 leaves the trade untouched.
            if (WarrantPut.ShowDialog<string, string, string, string, string, IWin32Window>(Resources.Trade.RemoveTradeTitle(), String.Format(Resources.Trade.RemoveTradeQuestion(), securityName), new[] { Resources.Trade.RemoveTradeYes(), Resources.Trade.RemoveTradeNo() }, null, EquityChartTemplate.ResolveText(0, null, 129501549, 15), EquityChartTemplate.ResolveText(3, null, 129501550, 9), false, EquityChartTemplate.ResolveText(5, null, 129501544, 8), 4, 42) != 100)
                return;

            // These checks run after the dialog closes, so the security's state at removal time
            // decides; a missing, disposed or trade-less security ends the call silently.
            if (this.SecurityRef == null || this.SecurityRef.IsDisposed || this.SecurityRef.Trades == null) return;

            // Removal goes through the security's own trade collection instead of the trade
            // changing itself.
            this.SecurityRef.Trades.RemoveTrade(this, true);
        }
    }
}
