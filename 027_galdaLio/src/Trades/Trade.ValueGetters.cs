/*
 * Gives the table and export code of a trade its values: raw fields, instrument facts, option
 * greeks and realized figures, each read through a small private accessor. Most accessors return a
 * boxed object, so callers can treat every column the same way and must cast or format the value
 * themselves. The Format methods instead build strings: numbers are formatted through a culture
 * object from a shared helper, dates are formatted from the CreatedAt and EndDate fields, and free
 * text has its commas swapped for another character. The instrument and quotation accessors return
 * null, empty text or zero when the trade has no instrument, no quotation or an instrument of
 * another kind.
 */
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using Loader;
using System;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
        #region Value Accessors - Prices

        /// <summary>
        /// Turns any filled price at or below double.Epsilon into 0, which also covers zero and
        /// negative prices; for example -1.5 gives 0 and 101.25 gives 101.25.
        /// </summary>
        private object PositiveFilledPrice()
        {
            double price = GetFilledPrice();
            // Comparing with double.Epsilon rather than 0 also maps the tiniest positive denormal
            // values to zero.
            if (price <= double.Epsilon)
                return 0d;
            return price;
        }

        /// <summary>
        /// These return the values as boxed objects, unchanged and without null or range checks.
        /// </summary>
        private object GetFilledAsk() => FilledAsk;
        private object GetFilledBid() => FilledBid;
        private object GetFilledSpread() => FilledSpread;
        private object GetFilledSpreadPercent() => FilledSpreadPercent;
        private object GetFilledExchangeRate() => FilledExchangeRate;
        private object GetUnderlyingRawPrice() => UnderlyingRawPrice;
        private object GetUnderlyingNetPrice() => UnderlyingNetPrice;

        #endregion

        #region Value Accessors - Trade Data

        /// <summary>
        /// Returns Comment as it is; FormatLabel gives the same text with its commas swapped.
        /// </summary>
        private object TradeLabel() => Comment;
        private object Identifier() => Status2;
        private object GetBrokerCosts() => BrokerCosts;
        private object GetAmount() => Amount;
        private object GetLd() => Source;
        private object GetLe() => CorrectionType2;
        private object GetLf() => CompletionReason2;
        private object GetLi() => DataFeedOrderIDValue;
        private object GetKw() => Id;
        private object IsCompleteText() => IsComplete();
        private object GetStrategyName() => StrategyName;
        private object GetPortfolioName() => PortfolioName;

        #endregion

        #region Value Accessors - Security

        /// <summary>
        /// Gives null when the trade has no instrument or the instrument has no data feed.
        /// </summary>
        private object SecurityDataFeed()
        {
            if (Instrument == null || Instrument.DataFeed == null)
                return null;
            return Instrument.DataFeed;
        }

        private object SecuritySymbol()
        {
            if (Instrument == null || Instrument.Symbol == null)
                return null;
            return Instrument.Symbol;
        }

        /// <summary>
        /// Unlike SecuritySymbol, a missing instrument or symbol gives an empty string, not null.
        /// </summary>
        private object SecuritySymbolName()
        {
            if (Instrument == null || Instrument.Symbol == null)
                return string.Empty;
            return Instrument.Symbol.Name;
        }

        /// <summary>
        /// The type checks run in order: Underlying, then OptionCall, then OptionPut. Any other
        /// instrument, or none at all, gives an empty string. The texts come from lookup helpers.
        /// </summary>
        private object GetUnderlyingTypeName()
        {
            if (Instrument is Underlying)
                return PortfolioViewHistoryDataSettings.ResolveText(356351212, 5, 6, null);
            if (Instrument is OptionCall)
                return FXOptionDoubleTouchWindow.ResolveString(2, 12, 827616797);
            if (Instrument is OptionPut)
                return OptionVolatilitySnapshot.GetCachedString(2, 0, 29, 1108838919);
            return string.Empty;
        }

        /// <summary>
        /// A null instrument or one that is not an Option makes the cast yield null, so the method
        /// returns 0d, a boxed double.
        /// </summary>
        private object GetOptionStrike()
        {
            Option option = Instrument as Option;
            if (option != null)
                return option.Strike;
            return 0d;
        }

        /// <summary>
        /// A trade without an instrument has no expiry and gives MinValue.
        /// </summary>
        private object GetExpiryDate()
        {
            // DateTime.MaxValue is also treated as "no expiry", so both sentinels come back as the
            // single value MinValue.
            if (Instrument == null || Instrument.ExpiryDate == DateTime.MinValue || Instrument.ExpiryDate == DateTime.MaxValue)
                return DateTime.MinValue;
            return Instrument.ExpiryDate;
        }

        #endregion

        #region Value Accessors - Quotation

        /// <summary>
        /// Guards every Lh accessor below, which all return null unless the trade holds a quotation
        /// and its instrument is an Option.
        /// </summary>
        private bool HasOptionQuotation()
        {
            return Quotation != null && Instrument != null && Instrument is Option;
        }

        private object GetLhUnderlyingOption()
        {
            if (!HasOptionQuotation())
                return null;
            // The quotation and constant arguments are passed to a static helper; Delta and Theta,
            // by contrast, are read straight from the quotation.
            return FXOptionPutWindowBarrierUpIn.GetImpliedVolatility<TheoreticalQuotation>(Quotation, '˲', 695);
        }

        private object GetLhOptionBarrier()
        {
            if (!HasOptionQuotation())
                return null;
            return Quotation.Delta;
        }

        private object GetLhGreeksComposition()
        {
            if (!HasOptionQuotation())
                return null;
            return GreeksComposition.GetQuotationComposition<TheoreticalQuotation>(Quotation, '\u009F', 198);
        }

        private object GetLhWindowBarrier()
        {
            if (!HasOptionQuotation())
                return null;
            return Quotation.Theta;
        }

        private object GetLhNormalLogDelta()
        {
            if (!HasOptionQuotation())
                return null;
            return AutoHedgeNormalLogDelta.ComputeQuotationValue<TheoreticalQuotation>(Quotation, 'λ', 'ϸ');
        }

        private object GetLhWarrantPut()
        {
            if (!HasOptionQuotation())
                return null;
            return WarrantPut.CalculateRho<TheoreticalQuotation>(Quotation, 232, 250);
        }

        #endregion

        #region Value Accessors - Realized

        private object GetRealized2() => Realized;
        private object GetDeltaRealized() => DeltaRealized;
        private object GetThetaRealized() => ThetaRealized;
        private object GetVegaRealized() => VegaRealized;
        private object GetRhoRealized() => RhoRealized;
        private object GetGammaRealized() => GammaRealized;
        private object GetNotionalExposure() => NotionalExposure;
        private object GetBondAccruedRateo() => BondAccruedRateo;

        #endregion

        #region Value Accessors - Security Currency

        private object GetAmountSecurityCurrency() => Amount_SecurityCurrency;
        private object GetRealizedSecurityCurrency() => Realized_SecurityCurrency;
        private object GetDeltaRealizedSecurityCurrency() => DeltaRealized_SecurityCurrency;
        private object GetThetaRealizedSecurityCurrency() => ThetaRealized_SecurityCurrency;
        private object GetVegaRealizedSecurityCurrency() => VegaRealized_SecurityCurrency;
        private object GetRhoRealizedSecurityCurrency() => RhoRealized_SecurityCurrency;
        private object GetGammaRealizedSecurityCurrency() => GammaRealized_SecurityCurrency;
        private object GetNotionalExposureSecurityCurrency() => NotionalExposure_SecurityCurrency;
        private object GetBondAccruedRateoSecurityCurrency() => BondAccruedRateo_SecurityCurrency;

        #endregion

        #region Text Formatting

        /// <summary>
        /// The ref argument requires CreatedAt to be a field, not a property. The format string
        /// comes from a lookup helper.
        /// </summary>
        private string FormatStrategyKey()
        {
            return StrategyMoneynessModeExtensions.FormatDate<string>(ref CreatedAt, FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(PortfolioData), 1921022673), 840, 804);
        }

        private string FormatCurrentValue()
        {
            // Quantity is formatted with a looked-up format string and the culture returned by
            // GetInvariantCulture.
            return Quantity.ToString(PortfolioViewHistoryDataSettings.ResolveText(356351910, 14, 4, null), SuspendedStrategyData.GetInvariantCulture(378, 'ĕ'));
        }

        private string FormatTradeLimitPrice()
        {
            // Commas in the limit price text are swapped for periods, so a decimal comma does not
            // split the field.
            return StrategyMoneynessModeExtensions.ReplaceChars<string>(TradeLimitPriceString(LimitPrice), ',', '.', 935, 913);
        }

        private string FormatKu()
        {
            // Commission gets a culture but no format string, unlike Quantity.
            return Commission.ToString(SuspendedStrategyData.GetInvariantCulture(743, 'ʈ'));
        }

        private string FormatKyKey()
        {
            // Formats the EndDate field the same way FormatStrategyKey formats CreatedAt, but with
            // a different looked-up format string.
            return StrategyMoneynessModeExtensions.FormatDate<string>(ref EndDate, FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(StrategyContext), 1921022679), 857, 821);
        }

        private string FormatFilledQuantity()
        {
            // Reads GetFilledQuantity, not the ordered Quantity used by FormatCurrentValue.
            double quantity = GetFilledQuantity();
            return quantity.ToString(PortfolioViewHistoryDataSettings.ResolveText(356351909, 31, 7, null), SuspendedStrategyData.GetInvariantCulture(682, '˅'));
        }

        private string FormatFilledPrice()
        {
            // Uses GetFilledPriceDisplay, not GetFilledPrice, so its value may differ from
            // PositiveFilledPrice.
            double price = GetFilledPriceDisplay();
            // A price at or below double.Epsilon gives a fixed looked-up text, not the number "0".
            if (price <= double.Epsilon)
                return PortfolioViewHistoryDataSettings.ResolveText(356351602, 30, 2, null);
            return price.ToString(SuspendedStrategyData.GetInvariantCulture(501, 'ƚ'));
        }

        private string FormatLabel()
        {
            // Commas in the comment are swapped for underscores.
            return StrategyMoneynessModeExtensions.ReplaceChars<string>(Comment, ',', '_', 914, 932);
        }

        private string FormatOrderStatus()
        {
            // Status2 is first turned into text by OrderStatusString, and its commas are then
            // swapped for periods.
            return StrategyMoneynessModeExtensions.ReplaceChars<string>(OrderStatusString(Status2), ',', '.', 514, 564);
        }

        private string FormatDataFeedName()
        {
            if (Instrument == null || Instrument.DataFeed == null)
                return string.Empty;
            // Commas in the feed name are swapped for underscores.
            return StrategyMoneynessModeExtensions.ReplaceChars<string>(Instrument.DataFeed.DataFeedName, ',', '_', 550, 528);
        }

        private string FormatSymbolText()
        {
            if (Instrument == null || Instrument.Symbol == null)
                return string.Empty;
            // Uses string.Replace, so "AB,C" becomes "AB.C".
            return Instrument.Symbol.Symbol.Replace(',', '.');
        }

        #endregion
    }
}
