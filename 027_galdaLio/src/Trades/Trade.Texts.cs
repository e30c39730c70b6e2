/*
 * Builds the display text for a trade: a static constructor sets up a shared trade registry, a
 * tree of property categories, and header and tooltip lookups keyed by Properties, while private
 * methods each turn one trade value into a string. The static data is built once, when Trade is
 * first used, so it exists before any instance needs it. The per-value methods read fields of the
 * current trade and its Instrument. Several return an empty string when the Instrument or a link
 * from it is null, and numeric values are formatted with a culture passed in explicitly rather
 * than the thread's current culture.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Concurrent;

using DevComponents.DotNetBar.SuperGrid;

using DataFeed;

using zalneBex;
using calneVo;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;

using Loader;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable 
    {
        /// <summary>
        /// The runtime runs this once, before the first instance of Trade is created or any static
        /// member is used. If any initializer below throws, for example because a key is added
        /// twice to one of the dictionaries, the type fails to initialize and every later use of
        /// Trade throws as well.
        /// </summary>
        static Trade()
        {
            // The registry is keyed by Guid and uses a ConcurrentDictionary, so several threads
            // can add, look up and remove trades without an outside lock.
            TradesById = new ConcurrentDictionary<Guid, Trade>();

            // The root category has a null Childs list and holds only two sub-categories. The
            // first groups 15 instrument and market properties plus one nested group of the five
            // Greeks. The second groups seven order properties plus four nested groups. Across the
            // whole tree, each of the 55 Properties values listed here appears exactly once.
            Categories = new PropertyCategory<Properties>()
            {
                Name = FXOptionDoubleTouchWindow.ResolveString(3, 0, 827615827), 
                Childs = null,
                SubItems =  new List<PropertyCategory<Properties>>() 
                { 
                    new PropertyCategory<Properties>
                    {
                        // Each category's Name is the string returned by the decoding call. The
                        // arguments are passed through as they stand, and nothing in this file
                        // depends on what the string contains.
                        Name = Resources.Strategy.DecodeString(7, typeof(Security.OnAddRemoveTradeDelegate), 1625829036),
                        Childs = new List<Properties>
                        {
                            Properties.Datafeed, Properties.Symbol,
                            Properties.Name, Properties.SecurityType, Properties.Strike, Properties.Expiry, 
                            Properties.UnderlyingNetPrice, 
                            Properties.UnderlyingRawPrice,                                 
                            Properties.Volatility,
                            Properties.FilledBid, Properties.FilledAsk, Properties.FilledSpread, Properties.FilledSpreadPercent, Properties.StrategyName, Properties.PortfolioName
                        },
                        SubItems = new List<PropertyCategory<Properties>>()
                        {
                            new PropertyCategory<Properties>
                            {
                                // This nested group holds only Delta, Gamma, Theta, Vega and Rho,
                                // and it sits under the first top-level category.
                                Name =  OptionVolatilitySnapshot.GetCachedString(2, 4, 14, 1108838399),
                                Childs = new List<Properties>() 
                                {
                                    Properties.Delta, Properties.Gamma, Properties.Theta, Properties.Vega, Properties.Rho
                                }
                            }
                        }
                    },
                    new PropertyCategory<Properties>
                    {
                        Name = UnderlyingForward.DecodeString(1195225800, 5, 5L),
                        Childs = new List<Properties>
                        {
                            Properties.CorrectionType, Properties.Notes, Properties.Status, Properties.OrderSource, Properties.DatafeedOrderID, Properties.Completed, Properties.ID
                        },
                        SubItems = new List<PropertyCategory<Properties>>()
                        {
                            new PropertyCategory<Properties>
                            {
                                // This is the first of four groups under the second top-level
                                // category. They split the order data into request values, fill
                                // values, amounts in one currency set, and the _SecurityCurrency
                                // variants of those amounts.
                                Name =  WarrantPut.DecodeString(8, 35495411, null),
                                Childs = new List<Properties>() 
                                {
                                    Properties.RequestDateTime, Properties.RequestPrice, Properties.RequestPriceType, Properties.RequestQuantity
                                }
                            },
                            new PropertyCategory<Properties>
                            {
                                Name =  AssemblyResolver.DecodeString(7, 11, 330497348, null),
                                Childs = new List<Properties>() 
                                {
                                    Properties.FilledDateTime, Properties.FilledPrice, Properties.FilledQuantity, Properties.CompletionReason, Properties.FilledExchangeRate
                                }
                            },
                            new PropertyCategory<Properties>
                            {
                                Name =  OptionVolatilitySnapshot.GetCachedString(5, 7, 27, 1108838175),
                                Childs = new List<Properties>() 
                                {
                                    Properties.BrokerCosts, Properties.Amount, Properties.Realized, Properties.DeltaRealized, Properties.ThetaRealized, Properties.VegaRealized, Properties.RhoRealized, Properties.GammaRealized, Properties.NotionalExposure, Properties.BondAccruedRateo
                                }
                            },
                            new PropertyCategory<Properties>
                            {
                                Name =  WarrantPut.DecodeString(5, 35493721, null),
                                Childs = new List<Properties>() 
                                {
                                    Properties.Amount_SecurityCurrency, Properties.Realized_SecurityCurrency, Properties.DeltaRealized_SecurityCurrency, Properties.ThetaRealized_SecurityCurrency, Properties.VegaRealized_SecurityCurrency, Properties.RhoRealized_SecurityCurrency, Properties.GammaRealized_SecurityCurrency, Properties.NotionalExposure_SecurityCurrency, Properties.BondAccruedRateo_SecurityCurrency
                                }
                            }
                        }
                    }
            }};

            // Maps each property to its column header text. It has the same 55 keys that appear in
            // Categories, and each key appears once. The collection initializer calls Add for
            // every entry, so adding a duplicate key throws ArgumentException while the type is
            // being initialized. A new property therefore needs exactly one entry here, one in
            // PropertiesTooltips, and one place in Categories.
            PropertiesHeaders = new Dictionary<Properties, string>()
                {
                    { Properties.RequestDateTime, OptionBAWCall.DecodeString(15, 8, 1462270606) },
                    { Properties.RequestQuantity, WarrantPut.DecodeString(6, 35495405, null) },
                    { Properties.RequestPriceType, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356348720, 3, 6, null) },
                    { Properties.RequestPrice, Resources.Strategy.DecodeString(8, typeof(StrategyContext), 1625829086) },
                    { Properties.FilledDateTime, OptionVolatilitySnapshot.GetCachedString(1, 5, 4, 1108838953) },
                    { Properties.FilledQuantity, OptionBAWCall.DecodeString(8, 5, 1462270847) },
                    { Properties.FilledPrice, WarrantPut.DecodeString(3, 35495387, null) },
                    { Properties.Notes, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356349563, 4, 1, null) },
                    { Properties.Status, FXOptionPutWindowBarrierUpIn.LookupString(6, 11, 1070609839) },
                    { Properties.Datafeed, Resources.Strategy.DecodeString(8, typeof(StrategyContext), 1625827259) },
                    { Properties.Symbol, OptionVolatilitySnapshot.GetCachedString(0, 5, 5, 1108838390) },
                    { Properties.Name, WarrantPut.DecodeString(0, 35493884, null) },
                    { Properties.BrokerCosts, OptionBAWCall.DecodeString(14, 5, 1462268197) },
                    { Properties.Amount, FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(FXOptionBinaryCallWindow), 1921022343) },
                    { Properties.UnderlyingNetPrice, OptionVolatilitySnapshot.GetCachedString(0, 14, 5, 1108838971) },
                    { Properties.OrderSource, OptionBAWCall.DecodeString(7, 3, 1462270827) },
                    { Properties.CorrectionType, WarrantPut.DecodeString(6, 35495375, null) },
                    { Properties.CompletionReason, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356348709, 28, 6, null) },
                    { Properties.DatafeedOrderID, Resources.Strategy.DecodeString(5, typeof(StrategyCalculationMode), 1625829059) },
                    { Properties.Volatility, UnderlyingForward.DecodeString(1195227135, 3, 1L) },
                    { Properties.Delta, WarrantPut.DecodeString(3, 35493853, null) },
                    { Properties.Gamma, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351857, 22, 6, null) },
                    { Properties.Theta, Resources.Strategy.DecodeString(5, typeof(UnderlyingStock), 1625827311) },
                    { Properties.Vega, OptionVolatilitySnapshot.GetCachedString(6, 14, 8, 1108838301) },
                    { Properties.Rho, OptionBAWCall.DecodeString(12, 1, 1462268176) },
                    { Properties.Completed, FXOptionDoubleTouchWindow.ResolveString(1, 0, 827617239) },
                    { Properties.Realized, OptionVolatilitySnapshot.GetCachedString(6, 2, 26, 1108838278) },
                    { Properties.SecurityType, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356348695, 24, 2, null) },
                    { Properties.Strike, Resources.Strategy.DecodeString(7, typeof(UnderlyingForward), 1625826954) },
                    { Properties.Expiry, FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(FXOptionDoubleNoTouch), 1921022410) },
                    { Properties.DeltaRealized, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351056, 11, 2, null) },
                    { Properties.ThetaRealized, Resources.Strategy.DecodeString(2, typeof(AverageLoadTradeList), 1625827069) },
                    { Properties.VegaRealized, OptionVolatilitySnapshot.GetCachedString(6, 2, 25, 1108837523) },
                    { Properties.RhoRealized, OptionBAWCall.DecodeString(4, 6, 1462268455) },
                    { Properties.GammaRealized, OptionVolatilitySnapshot.GetCachedString(5, 3, 10, 1108837710) },
                    { Properties.FilledAsk, OptionBAWCall.DecodeString(14, 7, 1462270814) },
                    { Properties.FilledBid, WarrantPut.DecodeString(3, 35495348, null) },
                    { Properties.FilledSpread, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356348672, 16, 5, null) },
                    { Properties.FilledSpreadPercent, Resources.Strategy.DecodeString(8, typeof(FXOptionEuropeanCallBarrierDownOut), 1625829106) },
                    { Properties.ID, AssemblyResolver.DecodeString(8, 0, 330497491, null) },
                    { Properties.UnderlyingRawPrice, OptionBAWCall.DecodeString(4, 5, 1462270785) },
                    { Properties.NotionalExposure, OptionBAWCall.DecodeString(2, 6, 1462268491) },
                    { Properties.FilledExchangeRate, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356348784, 9, 5, null) },
                    { Properties.Amount_SecurityCurrency, Resources.Strategy.DecodeString(8, typeof(StrategyContext), 1625829092) },
                    { Properties.Realized_SecurityCurrency, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351318, 22, 1, null) },
                    { Properties.DeltaRealized_SecurityCurrency, OptionVolatilitySnapshot.GetCachedString(3, 9, 10, 1108837238) },
                    { Properties.ThetaRealized_SecurityCurrency, OptionBAWCall.DecodeString(4, 1, 1462268968) },
                    { Properties.VegaRealized_SecurityCurrency, WarrantPut.DecodeString(3, 35492509, null) },
                    { Properties.RhoRealized_SecurityCurrency, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356350531, 12, 4, null) },
                    { Properties.GammaRealized_SecurityCurrency, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356350883, 2, 4, null) },
                    { Properties.NotionalExposure_SecurityCurrency, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356350575, 29, 5, null) },
                    { Properties.BondAccruedRateo_SecurityCurrency, WarrantPut.DecodeString(1, 35495339, null) },
                    { Properties.BondAccruedRateo, galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356348765, 22, 8, null) },
                    { Properties.StrategyName, FXOptionPutWindowBarrierUpIn.LookupString(8, 4, 1070609887) },
                    { Properties.PortfolioName, AssemblyResolver.DecodeString(4, 10, 330497292, null) },
                };

            // Tooltips come from the TradeTooltip resource members rather than from decoding
            // calls. The keys and their order match PropertiesHeaders entry for entry, and the
            // same duplicate-key rule applies.
            PropertiesTooltips = new Dictionary<Properties, string>()
                {
                    { Properties.RequestDateTime, TradeTooltip.RequestDateTime },
                    { Properties.RequestQuantity, TradeTooltip.RequestQuantity },
                    { Properties.RequestPriceType, TradeTooltip.RequestPriceType },
                    { Properties.RequestPrice, TradeTooltip.RequestPrice },
                    { Properties.FilledDateTime, TradeTooltip.FilledDateTime },
                    { Properties.FilledQuantity, TradeTooltip.FilledQuantity },
                    { Properties.FilledPrice, TradeTooltip.FilledPrice },
                    { Properties.Notes, TradeTooltip.Notes },
                    { Properties.Status, TradeTooltip.Status },
                    { Properties.Datafeed, TradeTooltip.Datafeed },
                    { Properties.Symbol, TradeTooltip.Symbol },
                    { Properties.Name, TradeTooltip.Name },
                    { Properties.BrokerCosts, TradeTooltip.BrokerCosts },
                    { Properties.Amount, TradeTooltip.Amount },
                    { Properties.UnderlyingNetPrice, TradeTooltip.UnderlyingNetPrice },
                    { Properties.OrderSource, TradeTooltip.OrderSource },
                    { Properties.CorrectionType, TradeTooltip.CorrectionType },
                    { Properties.CompletionReason, TradeTooltip.CompletionReason },
                    { Properties.DatafeedOrderID, TradeTooltip.DatafeedOrderID },
                    { Properties.Volatility, TradeTooltip.Volatility },
                    { Properties.Delta, TradeTooltip.Delta },
                    { Properties.Gamma, TradeTooltip.Gamma },
                    { Properties.Theta, TradeTooltip.Theta },
                    { Properties.Vega, TradeTooltip.Vega },
                    { Properties.Rho, TradeTooltip.Rho },
                    { Properties.Completed, TradeTooltip.Completed },
                    { Properties.Realized, TradeTooltip.Realized },
                    { Properties.SecurityType, TradeTooltip.SecurityType },
                    { Properties.Strike, TradeTooltip.Strike },
                    { Properties.Expiry, TradeTooltip.Expiry },
                    { Properties.DeltaRealized, TradeTooltip.DeltaRealized },
                    { Properties.ThetaRealized, TradeTooltip.ThetaRealized },
                    { Properties.VegaRealized, TradeTooltip.VegaRealized },
                    { Properties.RhoRealized, TradeTooltip.RhoRealized },
                    { Properties.GammaRealized, TradeTooltip.GammaRealized },
                    { Properties.FilledBid, TradeTooltip.FilledBid },
                    { Properties.FilledAsk, TradeTooltip.FilledAsk },
                    { Properties.FilledSpread, TradeTooltip.FilledSpread },
                    { Properties.FilledSpreadPercent, TradeTooltip.FilledSpreadPercent },
                    { Properties.ID, TradeTooltip.ID },
                    { Properties.UnderlyingRawPrice, TradeTooltip.UnderlyingRawPrice },
                    { Properties.NotionalExposure, TradeTooltip.NotionalExposure },
                    { Properties.FilledExchangeRate, TradeTooltip.FilledExchangeRate },
                    { Properties.Amount_SecurityCurrency, TradeTooltip.Amount_SecurityCurrency },
                    { Properties.Realized_SecurityCurrency, TradeTooltip.Realized_SecurityCurrency },
                    { Properties.DeltaRealized_SecurityCurrency, TradeTooltip.DeltaRealized_SecurityCurrency },
                    { Properties.ThetaRealized_SecurityCurrency, TradeTooltip.ThetaRealized_SecurityCurrency },
                    { Properties.VegaRealized_SecurityCurrency, TradeTooltip.VegaRealized_SecurityCurrency },
                    { Properties.RhoRealized_SecurityCurrency, TradeTooltip.RhoRealized_SecurityCurrency },
                    { Properties.GammaRealized_SecurityCurrency, TradeTooltip.GammaRealized_SecurityCurrency },
                    { Properties.NotionalExposure_SecurityCurrency, TradeTooltip.NotionalExposure_SecurityCurrency },
                    { Properties.BondAccruedRateo_SecurityCurrency, TradeTooltip.BondAccruedRateo_SecurityCurrency },
                    { Properties.BondAccruedRateo, TradeTooltip.BondAccruedRateo },
                    { Properties.StrategyName, TradeTooltip.StrategyName },
                    { Properties.PortfolioName, TradeTooltip.PortfolioName }
                };
        }

        /// <summary>
        /// CreatedAt is passed by ref, so it must be a field rather than a property, and FormatDate
        /// works on the field itself instead of a copy. The format text and the two numbers are
        /// passed through unchanged.
        /// </summary>
        private string FormatKxLabel()
        {
            return StrategyMoneynessModeExtensions.FormatDate<string>(ref CreatedAt, FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(Misc.MultiTimeframeHistory<>), 1921022679), 249, 149);
        }

        /// <summary>
        /// Quantity is formatted with the format string from the decoding call and the culture
        /// returned by GetInvariantCulture. So the same quantity gives the same text on any
        /// machine, as long as that call returns the same culture.
        /// </summary>
        private string FormatNumericText()
        {
            return Quantity.ToString(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351907, 27, 1, null), SuspendedStrategyData.GetInvariantCulture(411, 'Ǵ'));
        }

        /// <summary>
        /// Delegates to TradeLimitPriceString, so the limit price text follows whatever rules that
        /// method applies to LimitPrice.
        /// </summary>
        private string GetLimitPriceText()
        {
            return TradeLimitPriceString(LimitPrice);
        }

        /// <summary>
        /// Despite its name, this returns the text of Commission, formatted with the default
        /// numeric format and the culture from GetInvariantCulture.
        /// </summary>
        private string GetCultureText()
        {
            return Commission.ToString(SuspendedStrategyData.GetInvariantCulture(94, '1'));
        }

        /// <summary>
        /// Works like FormatKxLabel but on EndDate, with its own format text and numbers. EndDate
        /// is also passed by ref, so it must be a field.
        /// </summary>
        private string GetKyText()
        {
            return StrategyMoneynessModeExtensions.FormatDate<string>(ref EndDate, FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(Portfolio.PortfolioViewExposureSettings), 1921022675), 141, 225);
        }

        /// <summary>
        /// Calls GetFilledQuantity on every call instead of reading a stored value. It then formats
        /// the result with a format string and a culture, the same way FormatNumericText formats
        /// Quantity.
        /// </summary>
        private string GetFilledQuantityText()
        {
            return GetFilledQuantity(). ToString(galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351906, 17, 0, null), SuspendedStrategyData.GetInvariantCulture(499, 'Ɯ') );
        }

        private string GetFilledPriceText()
        {
            // The initial 0.0 is overwritten on the next line, so the value that is shown always
            // comes from GetFilledPriceDisplay.
            double price = 0.0;

            price = GetFilledPriceDisplay();

            // Any price at or below double.Epsilon takes the first branch and shows the fixed text
            // from the decoding call instead of a number. This includes zero and every negative
            // value. For example, 0.0 gives that fixed text, while 101.25 gives 101.25 in the
            // default numeric format under the culture that GetInvariantCulture returns.
            return price <= double.Epsilon ?
                galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351600, 4, 0, null) :
                price.ToString(SuspendedStrategyData.GetInvariantCulture(775, 'ͨ'));
        }

        /// <summary>
        /// Returns the trade's Comment field as it stands, so a null Comment gives null rather than
        /// an empty string.
        /// </summary>
        private string GetStatusText()
        {
            return this. Comment;
        }

        /// <summary>
        /// Converts Status2 to text through OrderStatusString, so every status label comes from
        /// that one method.
        /// </summary>
        private string GetOrderStatusText()
        {
            return OrderStatusString(this. Status2);
        }

        /// <summary>
        /// Both Instrument and its DataFeed are checked before DataFeedName is read, so a trade
        /// without an instrument or a data feed shows an empty string instead of throwing
        /// NullReferenceException.
        /// </summary>
        private string GetDataFeedName()
        {
            return Instrument != null && Instrument.DataFeed != null ? Instrument. DataFeed.DataFeedName : string.Empty;
        }

        private string GetSymbolText()
        {
            // The symbol text is read only when Instrument is non-null and SymbolSelectionsEqual
            // returns true for Instrument.Symbol. The arguments null, 332 and 257 are passed
            // through as they stand. In every other case the result is an empty string.
            return Instrument != null && GreeksSnapshot.SymbolSelectionsEqual<SymbolSelection, SymbolSelection>(Instrument.Symbol, null, 332, 257) ? Instrument. Symbol.Symbol : string.Empty;
        }

        private string GetSecurityName()
        {
            // Uses only a null check on Instrument, so a null Name on the instrument is returned
            // as null.
            return Instrument != null ? Instrument. Name : string.Empty;
        }

        private string GetBrokerCostsText()
        {
            // BrokerCosts and Amount both go through FormatValue, so they share one number format.
            return FormatValue(BrokerCosts);
        }

        private string GetAmountText()
        {
            return FormatValue(Amount);
        }

        private string GetUnderlyingPriceText()
        {
            // s holds the underlying security found below. It stays null unless the instrument is
            // an Option or an UnderlyingFuture.
            Security s = null;

            if (Instrument == null)
            {
                return string.Empty;
            }

            // When this check on UnderlyingNetPrice returns true, nothing is shown. The arguments
            // are passed through as they stand.
            if (FXOptionEuropeanVanillaPut.ToInt64Value(UnderlyingNetPrice, 'Ë', 178))
            {
                return string.Empty;
            }
            
            // Options and futures are checked in that order, and each exposes its own Underlying.
            // An instrument that is neither leaves s null and ends in the empty-string return
            // below.
            Option o = Instrument as Option;
            if ( o != null)
            {
                s = o.Underlying;
            }
            else
            {
                UnderlyingFuture f = Instrument as UnderlyingFuture;
                if ( f != null)
                {
                    s = f.Underlying;
                }
            }

            // The as-cast filters out an underlying that is not an Underlying. Only that type
            // carries PriceDecimalDigits, which sets the precision.
            Underlying u = s as Underlying;
            if ( u == null)
            {
                return string.Empty;
            }

            // The net price is shown with one more decimal digit than the underlying uses. For
            // example, an underlying with PriceDecimalDigits of 2 gives 3, and that count is put
            // into the format string on the next line.
            int decimals = u.PriceDecimalDigits + 1;
            string format = Options.PutCallParity.PutCallParity.BuildKey<string, string>(WarrantPut.DecodeString(7, 35493387, null), decimals.ToString(), 'Ǿ', 500);
            double value = UnderlyingNetPrice;

            // CultureInfo.InvariantCulture fixes the decimal separator as a period whatever the
            // user's regional settings are.
            return value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        private string GetOrderSourceText()
        {
            // Source, CorrectionType2 and CompletionReason2 are all turned into text by
            // calneVo.Extensions.EnumToString, so enum labels stay consistent across these three
            // columns.
            return calneVo.Extensions.EnumToString(Source);
        }

        private string GetCorrectionTypeText()
        {
            return calneVo.Extensions.EnumToString(CorrectionType2);
        }

        private string GetCompletionReasonText()
        {
            return calneVo.Extensions.EnumToString(CompletionReason2);
        }

        private string GetIdText()
        {
            // Returns the text of DataFeedOrderIDValue using its own ToString with no format or
            // culture, even though the method name refers to an ID.
            return DataFeedOrderIDValue.ToString();
        }
    }
}
