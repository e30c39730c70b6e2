/*
 * Builds three lookup tables that turn a trade's properties into values: one of formatted strings,
 * one of raw objects and one of CSV strings. Each table is keyed by a Trade.Properties member and
 * holds delegates rather than computed values. RegisterPropertyFormatters fills all three tables
 * in one pass. It returns at once when FormattedPropertiesMap already has entries, so calling it
 * again adds nothing. GetAvailableProperties does not depend on that registration: it reads only
 * PropertiesHeaders and pairs each property key with its header text, sorted by that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
        /// <summary>
        /// Returns a new list on each call, so callers may sort or trim it without touching
        /// PropertiesHeaders. Item1 is the key held as object and Item2 is its text. Ordering uses
        /// the text alone: headers Symbol, Amount and Delta come out as Amount, Delta, Symbol, each
        /// still paired with its own key.
        /// </summary>
        public static List<Tuple<object, string>> GetAvailableProperties()
        {
            // The list starts empty, so an empty PropertiesHeaders yields an empty list rather
            // than null.
            var tuplePropertyList = new List<Tuple<object, string>>();

            // OrderBy sorts by the header string with the default comparer, which for strings
            // follows the current culture's rules. OrderBy is a stable sort, so two properties
            // with identical header text keep the order in which PropertiesHeaders enumerates
            // them.
            foreach (var pair in PropertiesHeaders.OrderBy(x => x.Value))
            {
                // The key is stored as object so keys of any type fit the same tuple shape. A
                // value-type key is boxed here, so a caller reading Item1 must cast it back to the
                // key type.
                var item = new Tuple<object, string>(pair.Key, pair.Value);
                tuplePropertyList.Add(item);
            }

            // Nothing is cached: each call reads PropertiesHeaders again, so a header change shows
            // up in the next result.
            return tuplePropertyList;
        }

        /// <summary>
        /// Fills FormattedPropertiesMap, PropertiesMap and CSVPropertiesMap, and must run before
        /// any lookup by property key, because a key with no entry has no delegate to call. Because
        /// the method is virtual, a derived type can replace or extend the registration. An
        /// override that still wants these entries must call this method, and the early-return
        /// check then sees whatever the maps hold at that point.
        /// </summary>
        internal virtual void RegisterPropertyFormatters()
        {
            // Only FormattedPropertiesMap is checked, since this one method fills all three maps
            // together. On the first call the count is 0, so 55 formatted, 56 raw and 55 CSV
            // entries are added. A second call sees a count of 55 and returns, so the same keys
            // are never added a second time.
            if (FormattedPropertiesMap.Count > 0)
            {
                // Returning here leaves all three maps exactly as the first call filled them.
                return;
            }

            // Formatted-string entries. Each one wraps a method group in a Func, so nothing is
            // formatted now. The method runs every time the delegate is invoked, so its text
            // reflects the trade's state at that moment, not at registration.
            FormattedPropertiesMap.Add(Trade.Properties.RequestDateTime, new Func<string>(FormatKxLabel));
            FormattedPropertiesMap.Add(Trade.Properties.RequestQuantity, new Func<string>(FormatNumericText));
            FormattedPropertiesMap.Add(Trade.Properties.RequestPriceType, new Func<string>(GetLimitPriceText));
            FormattedPropertiesMap.Add(Trade.Properties.RequestPrice, new Func<string>(GetCultureText));
            FormattedPropertiesMap.Add(Trade.Properties.FilledDateTime, new Func<string>(GetKyText));
            FormattedPropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<string>(GetFilledQuantityText));
            FormattedPropertiesMap.Add(Trade.Properties.FilledPrice, new Func<string>(GetFilledPriceText));
            FormattedPropertiesMap.Add(Trade.Properties.Notes, new Func<string>(GetStatusText));
            FormattedPropertiesMap.Add(Trade.Properties.Status, new Func<string>(GetOrderStatusText));
            FormattedPropertiesMap.Add(Trade.Properties.Datafeed, new Func<string>(GetDataFeedName));
            FormattedPropertiesMap.Add(Trade.Properties.Symbol, new Func<string>(GetSymbolText));
            FormattedPropertiesMap.Add(Trade.Properties.Name, new Func<string>(GetSecurityName));
            FormattedPropertiesMap.Add(Trade.Properties.BrokerCosts, new Func<string>(GetBrokerCostsText));
            FormattedPropertiesMap.Add(Trade.Properties.Amount, new Func<string>(GetAmountText));
            FormattedPropertiesMap.Add(Trade.Properties.UnderlyingNetPrice, new Func<string>(GetUnderlyingPriceText));
            FormattedPropertiesMap.Add(Trade.Properties.OrderSource, new Func<string>(GetOrderSourceText));
            FormattedPropertiesMap.Add(Trade.Properties.CorrectionType, new Func<string>(GetCorrectionTypeText));
            FormattedPropertiesMap.Add(Trade.Properties.CompletionReason, new Func<string>(GetCompletionReasonText));
            FormattedPropertiesMap.Add(Trade.Properties.DatafeedOrderID, new Func<string>(GetIdText));
            FormattedPropertiesMap.Add(Trade.Properties.Volatility, new Func<string>(FormatQuotationValue));
            FormattedPropertiesMap.Add(Trade.Properties.Delta, new Func<string>(FormatQuotationSummary));
            FormattedPropertiesMap.Add(Trade.Properties.Gamma, new Func<string>(FormatQuotationRatio));
            FormattedPropertiesMap.Add(Trade.Properties.Theta, new Func<string>(FormatOptionQuote));
            FormattedPropertiesMap.Add(Trade.Properties.Vega, new Func<string>(FormatBarrierQuote));
            FormattedPropertiesMap.Add(Trade.Properties.Rho, new Func<string>(FormatWarrantQuote));
            FormattedPropertiesMap.Add(Trade.Properties.Completed, new Func<string>(FormatCompletionStatus));
            FormattedPropertiesMap.Add(Trade.Properties.Realized, new Func<string>(FormatRealized));
            FormattedPropertiesMap.Add(Trade.Properties.SecurityType, new Func<string>(FormatUnderlyingType));
            FormattedPropertiesMap.Add(Trade.Properties.Strike, new Func<string>(FormatStrike));
            FormattedPropertiesMap.Add(Trade.Properties.Expiry, new Func<string>(FormatExpiryDate));
            // The five realized Greek keys appear in the same order, Delta, Theta, Vega, Rho,
            // Gamma, in all three maps. Their _SecurityCurrency variants repeat that order, which
            // makes the blocks easy to compare line by line.
            FormattedPropertiesMap.Add(Trade.Properties.DeltaRealized, new Func<string>(FormatDeltaRealized));
            FormattedPropertiesMap.Add(Trade.Properties.ThetaRealized, new Func<string>(FormatThetaRealized));
            FormattedPropertiesMap.Add(Trade.Properties.VegaRealized, new Func<string>(FormatVegaRealized));
            FormattedPropertiesMap.Add(Trade.Properties.RhoRealized, new Func<string>(FormatRhoRealized));
            FormattedPropertiesMap.Add(Trade.Properties.GammaRealized, new Func<string>(FormatGammaRealized));
            FormattedPropertiesMap.Add(Trade.Properties.FilledAsk, new Func<string>(FormatFilledAsk));
            FormattedPropertiesMap.Add(Trade.Properties.FilledBid, new Func<string>(FormatFilledBid));
            FormattedPropertiesMap.Add(Trade.Properties.FilledSpread, new Func<string>(FormatFilledSpread));
            FormattedPropertiesMap.Add(Trade.Properties.FilledSpreadPercent, new Func<string>(FormatFilledSpreadPercent));
            FormattedPropertiesMap.Add(Trade.Properties.ID, new Func<string>(FormatId));
            FormattedPropertiesMap.Add(Trade.Properties.UnderlyingRawPrice, new Func<string>(FormatUnderlyingPrice));
            FormattedPropertiesMap.Add(Trade.Properties.NotionalExposure, new Func<string>(FormatNotionalExposure));
            FormattedPropertiesMap.Add(Trade.Properties.FilledExchangeRate, new Func<string>(FormatExchangeRate));
            // Properties with a _SecurityCurrency suffix get their own formatter, separate from
            // the entry for the same property without the suffix, so the two texts come from
            // independent methods.
            FormattedPropertiesMap.Add(Trade.Properties.Amount_SecurityCurrency, new Func<string>(FormatAmountSecurityCurrency));
            FormattedPropertiesMap.Add(Trade.Properties.Realized_SecurityCurrency, new Func<string>(FormatRealizedSecurityCurrency));
            FormattedPropertiesMap.Add(Trade.Properties.DeltaRealized_SecurityCurrency, new Func<string>(FormatDeltaSecurityCurrency));
            FormattedPropertiesMap.Add(Trade.Properties.ThetaRealized_SecurityCurrency, new Func<string>(FormatThetaSecurityCurrency));
            FormattedPropertiesMap.Add(Trade.Properties.VegaRealized_SecurityCurrency, new Func<string>(FormatVegaSecurityCurrency));
            FormattedPropertiesMap.Add(Trade.Properties.RhoRealized_SecurityCurrency, new Func<string>(FormatRhoSecurityCurrency));
            FormattedPropertiesMap.Add(Trade.Properties.GammaRealized_SecurityCurrency, new Func<string>(FormatGammaSecurityCurrency));
            FormattedPropertiesMap.Add(Trade.Properties.NotionalExposure_SecurityCurrency, new Func<string>(FormatNotionalSecurityCurrency));
            FormattedPropertiesMap.Add(Trade.Properties.BondAccruedRateo_SecurityCurrency, new Func<string>(FormatAccruedSecurityCurrency));
            // BondAccruedRateo is registered after its _SecurityCurrency variant, which reverses
            // the plain-then-variant order the other pairs follow. This ordering is the same in
            // all three maps.
            FormattedPropertiesMap.Add(Trade.Properties.BondAccruedRateo, new Func<string>(FormatBondAccruedRateo));
            FormattedPropertiesMap.Add(Trade.Properties.StrategyName, new Func<string>(FormatStrategyName));
            FormattedPropertiesMap.Add(Trade.Properties.PortfolioName, new Func<string>(FormatPortfolioName));
            // Raw-value getters return object so one map can hold values of any type. Callers that
            // compare, sort or calculate with a value must cast or unbox it to the type the getter
            // actually returns. This map has one key more than the other two: DTEdt, which has no
            // formatted or CSV entry here.
            PropertiesMap.Add(Trade.Properties.RequestDateTime, new Func<object>(GetTradeDate));
            PropertiesMap.Add(Trade.Properties.RequestQuantity, new Func<object>(GetQuantity2));
            PropertiesMap.Add(Trade.Properties.RequestPriceType, new Func<object>(GetLimitPrice));
            PropertiesMap.Add(Trade.Properties.RequestPrice, new Func<object>(GetNotional));
            PropertiesMap.Add(Trade.Properties.FilledDateTime, new Func<object>(GetExpiryTime));
            // DTEdt is bound to the same GetExpiryTime method as FilledDateTime, so both keys
            // yield whatever that method returns at the time of the call. A change to
            // GetExpiryTime changes both.
            PropertiesMap.Add(Trade.Properties.DTEdt, new Func<object>(GetExpiryTime));
            PropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<object>(GetFilledQuantityObject));
            PropertiesMap.Add(Trade.Properties.FilledPrice, new Func<object>(PositiveFilledPrice));
            PropertiesMap.Add(Trade.Properties.Notes, new Func<object>(TradeLabel));
            PropertiesMap.Add(Trade.Properties.Status, new Func<object>(Identifier));
            PropertiesMap.Add(Trade.Properties.Datafeed, new Func<object>(SecurityDataFeed));
            PropertiesMap.Add(Trade.Properties.Symbol, new Func<object>(SecuritySymbol));
            PropertiesMap.Add(Trade.Properties.Name, new Func<object>(SecuritySymbolName));
            PropertiesMap.Add(Trade.Properties.BrokerCosts, new Func<object>(GetBrokerCosts));
            PropertiesMap.Add(Trade.Properties.Amount, new Func<object>(GetAmount));
            PropertiesMap.Add(Trade.Properties.UnderlyingNetPrice, new Func<object>(GetUnderlyingNetPrice));
            PropertiesMap.Add(Trade.Properties.OrderSource, new Func<object>(GetLd));
            PropertiesMap.Add(Trade.Properties.CorrectionType, new Func<object>(GetLe));
            PropertiesMap.Add(Trade.Properties.CompletionReason, new Func<object>(GetLf));
            PropertiesMap.Add(Trade.Properties.DatafeedOrderID, new Func<object>(GetLi));
            PropertiesMap.Add(Trade.Properties.Volatility, new Func<object>(GetLhUnderlyingOption));
            PropertiesMap.Add(Trade.Properties.Delta, new Func<object>(GetLhOptionBarrier));
            PropertiesMap.Add(Trade.Properties.Gamma, new Func<object>(GetLhGreeksComposition));
            PropertiesMap.Add(Trade.Properties.Theta, new Func<object>(GetLhWindowBarrier));
            PropertiesMap.Add(Trade.Properties.Vega, new Func<object>(GetLhNormalLogDelta));
            PropertiesMap.Add(Trade.Properties.Rho, new Func<object>(GetLhWarrantPut));
            PropertiesMap.Add(Trade.Properties.Completed, new Func<object>(IsCompleteText));
            PropertiesMap.Add(Trade.Properties.Realized, new Func<object>(GetRealized2));
            PropertiesMap.Add(Trade.Properties.SecurityType, new Func<object>(GetUnderlyingTypeName));
            PropertiesMap.Add(Trade.Properties.Strike, new Func<object>(GetOptionStrike));
            PropertiesMap.Add(Trade.Properties.Expiry, new Func<object>(GetExpiryDate));
            // As in the formatted map, each realized Greek has its own getter. The raw value and
            // its formatted text therefore come from different methods and are not derived from
            // each other here.
            PropertiesMap.Add(Trade.Properties.DeltaRealized, new Func<object>(GetDeltaRealized));
            PropertiesMap.Add(Trade.Properties.ThetaRealized, new Func<object>(GetThetaRealized));
            PropertiesMap.Add(Trade.Properties.VegaRealized, new Func<object>(GetVegaRealized));
            PropertiesMap.Add(Trade.Properties.RhoRealized, new Func<object>(GetRhoRealized));
            PropertiesMap.Add(Trade.Properties.GammaRealized, new Func<object>(GetGammaRealized));
            PropertiesMap.Add(Trade.Properties.FilledAsk, new Func<object>(GetFilledAsk));
            PropertiesMap.Add(Trade.Properties.FilledBid, new Func<object>(GetFilledBid));
            PropertiesMap.Add(Trade.Properties.FilledSpread, new Func<object>(GetFilledSpread));
            PropertiesMap.Add(Trade.Properties.FilledSpreadPercent, new Func<object>(GetFilledSpreadPercent));
            PropertiesMap.Add(Trade.Properties.ID, new Func<object>(GetKw));
            PropertiesMap.Add(Trade.Properties.UnderlyingRawPrice, new Func<object>(GetUnderlyingRawPrice));
            PropertiesMap.Add(Trade.Properties.NotionalExposure, new Func<object>(GetNotionalExposure));
            PropertiesMap.Add(Trade.Properties.FilledExchangeRate, new Func<object>(GetFilledExchangeRate));
            // The security-currency getters are separate delegates from the plain ones, such as
            // GetAmount for Amount. Each value comes from its own method, not from converting the
            // other.
            PropertiesMap.Add(Trade.Properties.Amount_SecurityCurrency, new Func<object>(GetAmountSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.Realized_SecurityCurrency, new Func<object>(GetRealizedSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.DeltaRealized_SecurityCurrency, new Func<object>(GetDeltaRealizedSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.ThetaRealized_SecurityCurrency, new Func<object>(GetThetaRealizedSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.VegaRealized_SecurityCurrency, new Func<object>(GetVegaRealizedSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.RhoRealized_SecurityCurrency, new Func<object>(GetRhoRealizedSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.GammaRealized_SecurityCurrency, new Func<object>(GetGammaRealizedSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.NotionalExposure_SecurityCurrency, new Func<object>(GetNotionalExposureSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.BondAccruedRateo_SecurityCurrency, new Func<object>(GetBondAccruedRateoSecurityCurrency));
            PropertiesMap.Add(Trade.Properties.BondAccruedRateo, new Func<object>(GetBondAccruedRateo));
            PropertiesMap.Add(Trade.Properties.StrategyName, new Func<object>(GetStrategyName));
            PropertiesMap.Add(Trade.Properties.PortfolioName, new Func<object>(GetPortfolioName));
            // CSV-text entries are kept apart from FormattedPropertiesMap, so a property's CSV
            // text comes from a different method than its formatted text. The keys and their order
            // match FormattedPropertiesMap exactly. A new property meant for both outputs needs an
            // entry in each block, plus one in PropertiesMap if its raw value is wanted.
            CSVPropertiesMap.Add(Trade.Properties.RequestDateTime, new Func<string>(FormatStrategyKey));
            CSVPropertiesMap.Add(Trade.Properties.RequestQuantity, new Func<string>(FormatCurrentValue));
            CSVPropertiesMap.Add(Trade.Properties.RequestPriceType, new Func<string>(FormatTradeLimitPrice));
            CSVPropertiesMap.Add(Trade.Properties.RequestPrice, new Func<string>(FormatKu));
            CSVPropertiesMap.Add(Trade.Properties.FilledDateTime, new Func<string>(FormatKyKey));
            CSVPropertiesMap.Add(Trade.Properties.FilledQuantity, new Func<string>(FormatFilledQuantity));
            CSVPropertiesMap.Add(Trade.Properties.FilledPrice, new Func<string>(FormatFilledPrice));
            CSVPropertiesMap.Add(Trade.Properties.Notes, new Func<string>(FormatLabel));
            CSVPropertiesMap.Add(Trade.Properties.Status, new Func<string>(FormatOrderStatus));
            CSVPropertiesMap.Add(Trade.Properties.Datafeed, new Func<string>(FormatDataFeedName));
            CSVPropertiesMap.Add(Trade.Properties.Symbol, new Func<string>(FormatSymbolText));
            CSVPropertiesMap.Add(Trade.Properties.Name, new Func<string>(SymbolText));
            CSVPropertiesMap.Add(Trade.Properties.BrokerCosts, new Func<string>(BrokerCostsText));
            CSVPropertiesMap.Add(Trade.Properties.Amount, new Func<string>(AmountText));
            CSVPropertiesMap.Add(Trade.Properties.UnderlyingNetPrice, new Func<string>(UnderlyingNetPriceText));
            CSVPropertiesMap.Add(Trade.Properties.OrderSource, new Func<string>(OrderSourceText));
            CSVPropertiesMap.Add(Trade.Properties.CorrectionType, new Func<string>(OrderCorrectionTypeText));
            CSVPropertiesMap.Add(Trade.Properties.CompletionReason, new Func<string>(OrderCompletionReasonText));
            CSVPropertiesMap.Add(Trade.Properties.DatafeedOrderID, new Func<string>(IdText));
            CSVPropertiesMap.Add(Trade.Properties.Volatility, new Func<string>(QuotationText));
            CSVPropertiesMap.Add(Trade.Properties.Delta, new Func<string>(StrikeQuotationText));
            CSVPropertiesMap.Add(Trade.Properties.Gamma, new Func<string>(GreeksText));
            CSVPropertiesMap.Add(Trade.Properties.Theta, new Func<string>(SecurityQuotationText));
            CSVPropertiesMap.Add(Trade.Properties.Vega, new Func<string>(OptionQuotationText));
            CSVPropertiesMap.Add(Trade.Properties.Rho, new Func<string>(ValueQuotationText));
            CSVPropertiesMap.Add(Trade.Properties.Completed, new Func<string>(DefaultLabel));
            CSVPropertiesMap.Add(Trade.Properties.Realized, new Func<string>(RealizedText));
            CSVPropertiesMap.Add(Trade.Properties.SecurityType, new Func<string>(ExposureLabel));
            CSVPropertiesMap.Add(Trade.Properties.Strike, new Func<string>(StrikeText));
            CSVPropertiesMap.Add(Trade.Properties.Expiry, new Func<string>(ExpiryDateText));
            CSVPropertiesMap.Add(Trade.Properties.DeltaRealized, new Func<string>(DeltaRealizedText));
            CSVPropertiesMap.Add(Trade.Properties.ThetaRealized, new Func<string>(ThetaRealizedText));
            CSVPropertiesMap.Add(Trade.Properties.VegaRealized, new Func<string>(VegaRealizedText));
            CSVPropertiesMap.Add(Trade.Properties.RhoRealized, new Func<string>(RhoRealizedText));
            CSVPropertiesMap.Add(Trade.Properties.GammaRealized, new Func<string>(GammaRealizedText));
            CSVPropertiesMap.Add(Trade.Properties.FilledAsk, new Func<string>(FilledAskText));
            CSVPropertiesMap.Add(Trade.Properties.FilledBid, new Func<string>(FilledBidText));
            CSVPropertiesMap.Add(Trade.Properties.FilledSpread, new Func<string>(FilledSpreadText));
            CSVPropertiesMap.Add(Trade.Properties.FilledSpreadPercent, new Func<string>(FilledSpreadPercentText));
            CSVPropertiesMap.Add(Trade.Properties.ID, new Func<string>(KeyText));
            CSVPropertiesMap.Add(Trade.Properties.UnderlyingRawPrice, new Func<string>(UnderlyingRawPriceText));
            CSVPropertiesMap.Add(Trade.Properties.NotionalExposure, new Func<string>(NotionalExposureText));
            CSVPropertiesMap.Add(Trade.Properties.FilledExchangeRate, new Func<string>(FilledExchangeRateText));
            CSVPropertiesMap.Add(Trade.Properties.Amount_SecurityCurrency, new Func<string>(AmountSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.Realized_SecurityCurrency, new Func<string>(RealizedSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.DeltaRealized_SecurityCurrency, new Func<string>(DeltaRealizedSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.ThetaRealized_SecurityCurrency, new Func<string>(ThetaRealizedSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.VegaRealized_SecurityCurrency, new Func<string>(VegaRealizedSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.RhoRealized_SecurityCurrency, new Func<string>(RhoRealizedSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.GammaRealized_SecurityCurrency, new Func<string>(GammaRealizedSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.NotionalExposure_SecurityCurrency, new Func<string>(NotionalExposureSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.BondAccruedRateo_SecurityCurrency, new Func<string>(BondAccruedRateoSecurityCurrencyText));
            CSVPropertiesMap.Add(Trade.Properties.BondAccruedRateo, new Func<string>(BondAccruedRateoText));
            CSVPropertiesMap.Add(Trade.Properties.StrategyName, new Func<string>(StrategyNameLabel));
            // PortfolioName is the last entry in all three blocks. Entries appended after it in
            // one block only would leave that key missing from the other two maps.
            CSVPropertiesMap.Add(Trade.Properties.PortfolioName, new Func<string>(PortfolioNameLabel));
        }
    }
}
