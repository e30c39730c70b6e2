/*
 * Builds three lookup tables that map each Properties key of a Trade to a parameterless delegate
 * reading the matching member: one for display text, one for the raw value and one for CSV text.
 * Each delegate captures this trade and reads its member only when invoked, so a lookup made after
 * a field changes returns the new value without rebuilding the tables. InitializePropertyMaps
 * fills all three tables in a single pass, and its early return makes later calls do nothing.
 * Callers can then fetch any property by key, in whichever of the three forms they need.
 */
using System;
using renlaVel;
using calneVo;
using elbeRen;
using DataFeed;
using Montecarlo;

namespace galdaLio
{
    public partial class Trade : IDisposable
    {
        #region Maps initialization
        /// <summary>
        /// Initializes the property maps
        /// </summary>
        internal virtual void InitializePropertyMaps()
        {
            // Only FormattedPropertiesMap is tested, because this method fills all three tables
            // together; a non-empty display table is taken to mean all three are filled. So a
            // second call returns at once instead of adding every key again. Any code that clears
            // one table but not the others would break that assumption.
            if (FormattedPropertiesMap.Count > 0) return;

            // The display table turns each value into text through per-kind helpers:
            // FormattedDateTime for time stamps, FormattedQuantity for quantities, FormattedPrice
            // for prices, FormattedAmount for money amounts and ToString for enumerated kinds such
            // as the request price type.
            FormattedPropertiesMap.Add(Properties.RequestDateTime, ()=>RequestDateTime.FormattedDateTime());
            FormattedPropertiesMap.Add(Properties.RequestQuantity, ()=>RequestQuantity.FormattedQuantity());
            FormattedPropertiesMap.Add(Properties.RequestPriceType, ()=>RequestPriceType.ToString());
            FormattedPropertiesMap.Add(Properties.RequestPrice, ()=>RequestPrice.FormattedPrice());
            FormattedPropertiesMap.Add(Properties.FilledDateTime, ()=>FilledDateTime.FormattedDateTime());
            FormattedPropertiesMap.Add(Properties.FilledQuantity, ()=>FilledQuantity.FormattedQuantity());
            FormattedPropertiesMap.Add(Properties.FilledPrice, ()=>FilledPrice.FormattedPrice());
            // Text members such as Notes, Symbol and Name are returned unchanged, since they need
            // no formatting for display.
            FormattedPropertiesMap.Add(Properties.Notes, () => Notes);
            FormattedPropertiesMap.Add(Properties.Status, ()=>Status.ToString());
            // The entry shows the data feed by its Name. Datafeed is only dereferenced when the
            // entry is invoked, so it must be set by the time of the lookup, not at the time the
            // table is built.
            FormattedPropertiesMap.Add(Properties.Datafeed, ()=>Datafeed.Name);
            FormattedPropertiesMap.Add(Properties.Symbol, ()=>Symbol);
            FormattedPropertiesMap.Add(Properties.Name, ()=>Name);
            FormattedPropertiesMap.Add(Properties.BrokerCosts, ()=>BrokerCosts.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.Amount, ()=>Amount.FormattedAmount());
            // The underlying net price goes through FormattedDecimal(2) rather than
            // FormattedPrice, which is the helper UnderlyingRawPrice uses further down. The net
            // and raw underlying prices can therefore render differently.
            FormattedPropertiesMap.Add(Properties.UnderlyingNetPrice, ()=>UnderlyingNetPrice.FormattedDecimal(2));
            FormattedPropertiesMap.Add(Properties.OrderSource, ()=>OrderSource.ToString());
            FormattedPropertiesMap.Add(Properties.CorrectionType, ()=>CorrectionType.ToString());
            FormattedPropertiesMap.Add(Properties.CompletionReason, ()=>CompletionReason.ToString());
            FormattedPropertiesMap.Add(Properties.DatafeedOrderID, () => DatafeedOrderID);
            // Volatility uses the percent helper FormattedPercent2Decimal. FilledSpreadPercent
            // further down uses FormattedPercentage instead.
            FormattedPropertiesMap.Add(Properties.Volatility, ()=>Volatility.FormattedPercent2Decimal());
            // Delta uses the default FormattedDelta overload, while Gamma on the next line passes
            // 4 to the same helper. Theta, Vega and Rho are shown as amounts.
            FormattedPropertiesMap.Add(Properties.Delta, ()=>Delta.FormattedDelta());
            FormattedPropertiesMap.Add(Properties.Gamma, ()=>Gamma.FormattedDelta(4));
            FormattedPropertiesMap.Add(Properties.Theta, ()=>Theta.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.Vega, ()=>Vega.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.Rho, ()=>Rho.FormattedAmount());
            // Completed and SecurityType are returned directly with no formatting call, unlike the
            // enumerated members around them.
            FormattedPropertiesMap.Add(Properties.Completed, () => Completed);
            FormattedPropertiesMap.Add(Properties.Realized, () => Realized.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.SecurityType, () => SecurityType);
            FormattedPropertiesMap.Add(Properties.Strike, ()=>Strike.FormattedStrike());
            FormattedPropertiesMap.Add(Properties.Expiry, ()=>Expiry.FormattedDate());
            // Among the realized Greeks, only DeltaRealized uses the delta helper. ThetaRealized,
            // VegaRealized, RhoRealized and GammaRealized all use FormattedAmount, even though
            // Gamma itself is shown through FormattedDelta.
            FormattedPropertiesMap.Add(Properties.DeltaRealized, ()=>DeltaRealized.FormattedDelta());
            FormattedPropertiesMap.Add(Properties.ThetaRealized, ()=>ThetaRealized.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.VegaRealized, ()=>VegaRealized.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.RhoRealized, ()=>RhoRealized.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.GammaRealized, ()=>GammaRealized.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.FilledAsk, ()=>FilledAsk.FormattedPrice());
            FormattedPropertiesMap.Add(Properties.FilledBid, ()=>FilledBid.FormattedPrice());
            FormattedPropertiesMap.Add(Properties.FilledSpread, ()=>FilledSpread.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.FilledSpreadPercent, ()=>FilledSpreadPercent.FormattedPercentage());
            // ID is returned as-is, like the other text identifiers.
            FormattedPropertiesMap.Add(Properties.ID, ()=>ID);
            FormattedPropertiesMap.Add(Properties.UnderlyingRawPrice, ()=>UnderlyingRawPrice.FormattedPrice());
            FormattedPropertiesMap.Add(Properties.NotionalExposure,()=>NotionalExposure.FormattedAmount());
            // FilledExchangeRate passes 4 to FormattedPrice, while the other prices use the
            // overload without an argument.
            FormattedPropertiesMap.Add(Properties.FilledExchangeRate,()=>FilledExchangeRate.FormattedPrice(4));
            // The _SecurityCurrency entries copy the helper choices of their counterparts: amounts
            // through FormattedAmount, and DeltaRealized_SecurityCurrency through FormattedDelta.
            FormattedPropertiesMap.Add(Properties.Amount_SecurityCurrency,()=>Amount_SecurityCurrency.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.Realized_SecurityCurrency,()=>Realized_SecurityCurrency.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.DeltaRealized_SecurityCurrency,()=>DeltaRealized_SecurityCurrency.FormattedDelta());
            FormattedPropertiesMap.Add(Properties.ThetaRealized_SecurityCurrency,()=>ThetaRealized_SecurityCurrency.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.VegaRealized_SecurityCurrency,()=>VegaRealized_SecurityCurrency.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.RhoRealized_SecurityCurrency,()=>RhoRealized_SecurityCurrency.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.GammaRealized_SecurityCurrency,()=>GammaRealized_SecurityCurrency.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.NotionalExposure_SecurityCurrency,()=>NotionalExposure_SecurityCurrency.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.BondAccruedRateo_SecurityCurrency,()=>BondAccruedRateo_SecurityCurrency.FormattedAmount());
            FormattedPropertiesMap.Add(Properties.BondAccruedRateo,()=>BondAccruedRateo.FormattedAmount());
            // StrategyName and PortfolioName end the display table. Any key added to Properties
            // needs an entry here and in the two tables below, so that all three tables answer for
            // the same keys.
            FormattedPropertiesMap.Add(Properties.StrategyName,()=>StrategyName);
            FormattedPropertiesMap.Add(Properties.PortfolioName,()=>PortfolioName);


            // The raw table returns each member's value without conversion, for callers that need
            // the actual value (sorting, comparing, computing) rather than its text. It lists the
            // same keys in the same order as the display table.
            PropertiesMap.Add(Properties.RequestDateTime, () => RequestDateTime);
            PropertiesMap.Add(Properties.RequestQuantity, () => RequestQuantity);
            PropertiesMap.Add(Properties.RequestPriceType, () => RequestPriceType);
            PropertiesMap.Add(Properties.RequestPrice, () => RequestPrice);
            PropertiesMap.Add(Properties.FilledDateTime, () => FilledDateTime);
            PropertiesMap.Add(Properties.FilledQuantity, () => FilledQuantity);
            PropertiesMap.Add(Properties.FilledPrice, () => FilledPrice);
            PropertiesMap.Add(Properties.Notes, () => Notes);
            PropertiesMap.Add(Properties.Status, () => Status);
            // Unlike both text tables, this entry returns the Datafeed object itself, not its
            // Name.
            PropertiesMap.Add(Properties.Datafeed, () => Datafeed);
            PropertiesMap.Add(Properties.Symbol, () => Symbol);
            PropertiesMap.Add(Properties.Name, () => Name);
            PropertiesMap.Add(Properties.BrokerCosts, () => BrokerCosts);
            PropertiesMap.Add(Properties.Amount, () => Amount);
            PropertiesMap.Add(Properties.UnderlyingNetPrice, () => UnderlyingNetPrice);
            PropertiesMap.Add(Properties.OrderSource, () => OrderSource);
            PropertiesMap.Add(Properties.CorrectionType, () => CorrectionType);
            PropertiesMap.Add(Properties.CompletionReason, () => CompletionReason);
            PropertiesMap.Add(Properties.DatafeedOrderID, () => DatafeedOrderID);
            PropertiesMap.Add(Properties.Volatility, () => Volatility);
            PropertiesMap.Add(Properties.Delta, () => Delta);
            PropertiesMap.Add(Properties.Gamma, () => Gamma);
            PropertiesMap.Add(Properties.Theta, () => Theta);
            PropertiesMap.Add(Properties.Vega, () => Vega);
            PropertiesMap.Add(Properties.Rho, () => Rho);
            PropertiesMap.Add(Properties.Completed, () => Completed);
            PropertiesMap.Add(Properties.Realized, () => Realized);
            PropertiesMap.Add(Properties.SecurityType, () => SecurityType);
            PropertiesMap.Add(Properties.Strike, () => Strike);
            // Expiry is returned as the member itself here, while the display table renders it
            // with FormattedDate.
            PropertiesMap.Add(Properties.Expiry, () => Expiry);
            PropertiesMap.Add(Properties.DeltaRealized, () => DeltaRealized);
            PropertiesMap.Add(Properties.ThetaRealized, () => ThetaRealized);
            PropertiesMap.Add(Properties.VegaRealized, () => VegaRealized);
            PropertiesMap.Add(Properties.RhoRealized, () => RhoRealized);
            PropertiesMap.Add(Properties.GammaRealized, () => GammaRealized);
            PropertiesMap.Add(Properties.FilledAsk, () => FilledAsk);
            PropertiesMap.Add(Properties.FilledBid, () => FilledBid);
            PropertiesMap.Add(Properties.FilledSpread, () => FilledSpread);
            PropertiesMap.Add(Properties.FilledSpreadPercent, () => FilledSpreadPercent);
            PropertiesMap.Add(Properties.ID, () => ID);
            PropertiesMap.Add(Properties.UnderlyingRawPrice, () => UnderlyingRawPrice);
            PropertiesMap.Add(Properties.NotionalExposure, () => NotionalExposure);
            PropertiesMap.Add(Properties.FilledExchangeRate, () => FilledExchangeRate);
            PropertiesMap.Add(Properties.Amount_SecurityCurrency, () => Amount_SecurityCurrency);
            PropertiesMap.Add(Properties.Realized_SecurityCurrency, () => Realized_SecurityCurrency);
            PropertiesMap.Add(Properties.DeltaRealized_SecurityCurrency, () => DeltaRealized_SecurityCurrency);
            PropertiesMap.Add(Properties.ThetaRealized_SecurityCurrency, () => ThetaRealized_SecurityCurrency);
            PropertiesMap.Add(Properties.VegaRealized_SecurityCurrency, () => VegaRealized_SecurityCurrency);
            PropertiesMap.Add(Properties.RhoRealized_SecurityCurrency, () => RhoRealized_SecurityCurrency);
            PropertiesMap.Add(Properties.GammaRealized_SecurityCurrency, () => GammaRealized_SecurityCurrency);
            PropertiesMap.Add(Properties.NotionalExposure_SecurityCurrency, () => NotionalExposure_SecurityCurrency);
            PropertiesMap.Add(Properties.BondAccruedRateo_SecurityCurrency, () => BondAccruedRateo_SecurityCurrency);
            PropertiesMap.Add(Properties.BondAccruedRateo, () => BondAccruedRateo);
            PropertiesMap.Add(Properties.StrategyName, () => StrategyName);
            // This is the last raw entry. Keeping the three blocks in the same key order makes it
            // easy to check that every table covers every key.
            PropertiesMap.Add(Properties.PortfolioName, () => PortfolioName);

            // The CSV table uses FormattedDateTimeCSV for both request and fill times instead of
            // the display helper. Plain ToString replaces every numeric formatting helper, so no
            // precision argument such as the 2 or 4 used above is applied.
            CSVPropertiesMap.Add(Properties.RequestDateTime, () => RequestDateTime.FormattedDateTimeCSV());
            // Quantities, prices and amounts fall back to their own ToString, so their CSV text
            // depends only on the member's type and not on the display helpers.
            CSVPropertiesMap.Add(Properties.RequestQuantity, () => RequestQuantity.ToString());
            CSVPropertiesMap.Add(Properties.RequestPriceType, () => RequestPriceType.ToString());
            CSVPropertiesMap.Add(Properties.RequestPrice, () => RequestPrice.ToString());
            CSVPropertiesMap.Add(Properties.FilledDateTime, () => FilledDateTime.FormattedDateTimeCSV());
            CSVPropertiesMap.Add(Properties.FilledQuantity, () => FilledQuantity.ToString());
            CSVPropertiesMap.Add(Properties.FilledPrice, () => FilledPrice.ToString());
            // Notes, Symbol and Name pass through unchanged, exactly as in the display table.
            CSVPropertiesMap.Add(Properties.Notes, () => Notes);
            CSVPropertiesMap.Add(Properties.Status, () => Status.ToString());
            // As in the display table, the data feed is written by Name, so Datafeed must be set
            // at the time the entry is read.
            CSVPropertiesMap.Add(Properties.Datafeed, () => Datafeed.Name);
            CSVPropertiesMap.Add(Properties.Symbol, () => Symbol);
            CSVPropertiesMap.Add(Properties.Name, () => Name);
            CSVPropertiesMap.Add(Properties.BrokerCosts, () => BrokerCosts.ToString());
            CSVPropertiesMap.Add(Properties.Amount, () => Amount.ToString());
            CSVPropertiesMap.Add(Properties.UnderlyingNetPrice, () => UnderlyingNetPrice.ToString());
            CSVPropertiesMap.Add(Properties.OrderSource, () => OrderSource.ToString());
            CSVPropertiesMap.Add(Properties.CorrectionType, () => CorrectionType.ToString());
            CSVPropertiesMap.Add(Properties.CompletionReason, () => CompletionReason.ToString());
            CSVPropertiesMap.Add(Properties.DatafeedOrderID, () => DatafeedOrderID);
            CSVPropertiesMap.Add(Properties.Volatility, () => Volatility.ToString());
            CSVPropertiesMap.Add(Properties.Delta, () => Delta.ToString());
            CSVPropertiesMap.Add(Properties.Gamma, () => Gamma.ToString());
            CSVPropertiesMap.Add(Properties.Theta, () => Theta.ToString());
            CSVPropertiesMap.Add(Properties.Vega, () => Vega.ToString());
            CSVPropertiesMap.Add(Properties.Rho, () => Rho.ToString());
            // Completed gets an explicit ToString here, while the display table returns it
            // directly.
            CSVPropertiesMap.Add(Properties.Completed, () => Completed.ToString());
            CSVPropertiesMap.Add(Properties.Realized, () => Realized.ToString());
            // SecurityType is likewise converted with ToString, unlike its direct return in the
            // display table.
            CSVPropertiesMap.Add(Properties.SecurityType, () => SecurityType.ToString());
            CSVPropertiesMap.Add(Properties.Strike, () => Strike.ToString());
            // Expiry uses plain ToString rather than a CSV date helper. Its CSV text therefore
            // follows the member type's default form, not FormattedDateTimeCSV as the two time
            // stamps do.
            CSVPropertiesMap.Add(Properties.Expiry, () => Expiry.ToString());
            CSVPropertiesMap.Add(Properties.DeltaRealized, () => DeltaRealized.ToString());
            CSVPropertiesMap.Add(Properties.ThetaRealized, () => ThetaRealized.ToString());
            CSVPropertiesMap.Add(Properties.VegaRealized, () => VegaRealized.ToString());
            CSVPropertiesMap.Add(Properties.RhoRealized, () => RhoRealized.ToString());
            CSVPropertiesMap.Add(Properties.GammaRealized, () => GammaRealized.ToString());
            CSVPropertiesMap.Add(Properties.FilledAsk, () => FilledAsk.ToString());
            CSVPropertiesMap.Add(Properties.FilledBid, () => FilledBid.ToString());
            CSVPropertiesMap.Add(Properties.FilledSpread, () => FilledSpread.ToString());
            CSVPropertiesMap.Add(Properties.FilledSpreadPercent, () => FilledSpreadPercent.ToString());
            // ID is written unchanged, matching the other two tables.
            CSVPropertiesMap.Add(Properties.ID, () => ID);
            CSVPropertiesMap.Add(Properties.UnderlyingRawPrice, () => UnderlyingRawPrice.ToString());
            CSVPropertiesMap.Add(Properties.NotionalExposure, () => NotionalExposure.ToString());
            // The exchange rate is written with ToString, without the 4 that the display table
            // passes to FormattedPrice.
            CSVPropertiesMap.Add(Properties.FilledExchangeRate, () => FilledExchangeRate.ToString());
            // The _SecurityCurrency members follow the same rule as their counterparts: plain
            // ToString for every numeric value.
            CSVPropertiesMap.Add(Properties.Amount_SecurityCurrency, () => Amount_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.Realized_SecurityCurrency, () => Realized_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.DeltaRealized_SecurityCurrency, () => DeltaRealized_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.ThetaRealized_SecurityCurrency, () => ThetaRealized_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.VegaRealized_SecurityCurrency, () => VegaRealized_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.RhoRealized_SecurityCurrency, () => RhoRealized_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.GammaRealized_SecurityCurrency, () => GammaRealized_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.NotionalExposure_SecurityCurrency, () => NotionalExposure_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.BondAccruedRateo_SecurityCurrency, () => BondAccruedRateo_SecurityCurrency.ToString());
            CSVPropertiesMap.Add(Properties.BondAccruedRateo, () => BondAccruedRateo.ToString());
            // The names close the CSV table unchanged. Adding a key to Properties means adding it
            // here too, or CSV output will lack that key.
            CSVPropertiesMap.Add(Properties.StrategyName, () => StrategyName);
            CSVPropertiesMap.Add(Properties.PortfolioName, () => PortfolioName);

        }

        #endregion Maps initialization
    }
}
