/*
 * Part of the Trade class that builds static display metadata for trade properties and turns
 * single trade fields into display text. The static constructor runs once, before the type is
 * first used, and fills four shared static members: a concurrent registry of trades keyed by Guid,
 * a category tree that groups the Properties values for display, and two lookup maps from each
 * property to a localized header and to a tooltip. The private Format methods each read one field
 * or related object of the trade instance and return a string, mostly through the ItIT format
 * provider. When the referenced security or its parts are null, they return an empty string
 * instead of throwing.
 */
namespace galdaLio
{
    /// <summary>
    /// Rappresenta l'esecuzione di un ordine su un <see cref="PortfolioData"/> di un <see cref="Security"/> a uno specifico prezzo
    /// </summary>
    public partial class Trade : System.IDisposable
	{
        /// <summary>
        /// Static constructor, which the runtime runs exactly once per application domain before
        /// any static member or instance is used. Every resource lookup below runs inside it. If
        /// one of them throws, the exception surfaces as a TypeInitializationException, and Trade
        /// stays unusable afterwards.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static Trade()
		{
			// The trade registry is keyed by Guid and uses a ConcurrentDictionary so that several
			// threads can add and look up trades without extra locking. It is created here so that
			// it already exists before the first instance is built.
			tradesById = new System.Collections.Concurrent.ConcurrentDictionary<System.Guid, Trade>();

			// Display tree with a root whose Childs is null, so the root only groups two subitems.
			// The first group holds security and market fields plus a Greeks subgroup. The second
			// holds order-state fields plus four subgroups: request, fill, realized values, and
			// values in the security currency. For example, Delta is reached through root, then
			// the first group, then Greeks. A property that is not listed here does not appear in
			// the tree.
			Categories = new calneVo.PropertyCategory<Trade.Properties>() { Name = Resources.Trade.TradeDetails, Childs = null,
                SubItems = new System.Collections.Generic.List<calneVo.PropertyCategory<Trade.Properties>>() {
                    new calneVo.PropertyCategory<Trade.Properties>() { Name = Resources.CtaEvent.breakdown_calculation, Childs = new System.Collections.Generic.List<Trade.Properties>() { Trade.Properties.Datafeed, Trade.Properties.Symbol, Trade.Properties.Name, Trade.Properties.SecurityType, Trade.Properties.Strike, Trade.Properties.Expiry, Trade.Properties.UnderlyingNetPrice, Trade.Properties.UnderlyingRawPrice, Trade.Properties.Volatility, Trade.Properties.FilledBid, Trade.Properties.FilledAsk, Trade.Properties.FilledSpread, Trade.Properties.FilledSpreadPercent, Trade.Properties.StrategyName,Trade.Properties.PortfolioName}, SubItems = new System.Collections.Generic.List<calneVo.PropertyCategory<Trade.Properties>>() {
                            new calneVo.PropertyCategory<Trade.Properties>() { Name = Resources.TradeTooltip.Greeks, Childs = new System.Collections.Generic.List<Trade.Properties>() { Trade.Properties.Delta, Trade.Properties.Gamma, Trade.Properties.Theta, Trade.Properties.Vega, Trade.Properties.Rho } }
                        } },
                    new calneVo.PropertyCategory<Trade.Properties>() { Name = Resources.Tollerance.ToleranceParameters, Childs = new System.Collections.Generic.List<Trade.Properties>() { Trade.Properties.CorrectionType, Trade.Properties.Notes, Trade.Properties.Status, Trade.Properties.OrderSource,Trade.Properties.DatafeedOrderID,Trade.Properties.Completed, Trade.Properties.ID }, SubItems = new System.Collections.Generic.List<calneVo.PropertyCategory<Trade.Properties>>() {
                            new calneVo.PropertyCategory<Trade.Properties>() { Name = Resources.FendetixStrategy.Request, Childs = new System.Collections.Generic.List<Trade.Properties>() { Trade.Properties.RequestDateTime, Trade.Properties.RequestPrice, Trade.Properties.RequestPriceType, Trade.Properties.RequestQuantity } },
                            new calneVo.PropertyCategory<Trade.Properties>() { Name = Resources.Fill.Fill, Childs = new System.Collections.Generic.List<Trade.Properties>() { Trade.Properties.FilledDateTime, Trade.Properties.FilledPrice, Trade.Properties.FilledQuantity, Trade.Properties.CompletionReason, Trade.Properties.FilledExchangeRate } },
                            new calneVo.PropertyCategory<Trade.Properties>() { Name = Resources.TradeTooltip.Realized, Childs = new System.Collections.Generic.List<Trade.Properties>() { Trade.Properties.BrokerCosts, Trade.Properties.Amount, Trade.Properties.Realized, Trade.Properties.DeltaRealized, Trade.Properties.ThetaRealized, Trade.Properties.VegaRealized, Trade.Properties.RhoRealized, Trade.Properties.GammaRealized, Trade.Properties.NotionalExposure,Trade.Properties.BondAccruedRateo } },
                            new calneVo.PropertyCategory<Trade.Properties>() { Name = Resources.FX.SecurityCurrency, Childs = new System.Collections.Generic.List<Trade.Properties>() {Trade.Properties.Amount_SecurityCurrency,Trade.Properties.Realized_SecurityCurrency, Trade.Properties.DeltaRealized_SecurityCurrency, Trade.Properties.ThetaRealized_SecurityCurrency, Trade.Properties.VegaRealized_SecurityCurrency, Trade.Properties.RhoRealized_SecurityCurrency, Trade.Properties.GammaRealized_SecurityCurrency, Trade.Properties.NotionalExposure_SecurityCurrency, Trade.Properties.BondAccruedRateo_SecurityCurrency } },
                        }
                    },
                }
            };
			
			// Maps each property to its column header text. The collection initializer calls Add
			// for every pair, so a repeated key throws ArgumentException during type
			// initialization. Each property must therefore appear only once. Several headers reuse
			// strings from other resource classes rather than from TradeTooltip.
			PropertiesHeaders = new System.Collections.Generic.Dictionary<Trade.Properties, string>() {
				{ Trade.Properties.RequestDateTime, Resources.TradeTooltip.RequestDateTime },
				{ Trade.Properties.RequestQuantity, Resources.PortfolioGeneric.RequestQuantity },
				{ Trade.Properties.RequestPriceType, Resources.PortfolioGeneric.RequestPriceType },
				{ Trade.Properties.RequestPrice, Resources.Underlying.RequestPrice },
				{ Trade.Properties.FilledDateTime, Resources.TradeTooltip.FilledDateTime },
				{ Trade.Properties.FilledQuantity, Resources.TradeTooltip.FilledQuantity },
				{ Trade.Properties.FilledPrice, Resources.Fill.Price },
				{ Trade.Properties.Notes, Resources.PortfolioGeneric.Notes },
				{ Trade.Properties.Status, Resources.InstrumentChainSelection.Status },
				{ Trade.Properties.Datafeed, Resources.Position.DataFeed },
				{ Trade.Properties.Symbol, Resources.Position.Underlying },
				{ Trade.Properties.Name, Resources.DownloadedSecuritySelection.Name },
				{ Trade.Properties.BrokerCosts, Resources.TradeTooltip.BrokerCosts },
				{ Trade.Properties.Amount, Resources.Position.Amount },
				{ Trade.Properties.UnderlyingNetPrice, Resources.TradeTooltip.UnderlyingPrice },
				{ Trade.Properties.OrderSource, Resources.TradeTooltip.OrderSource },
				{ Trade.Properties.CorrectionType, Resources.DownloadedInstrumentConfiguration.Type },
				{ Trade.Properties.CompletionReason, Resources.CustomReport.Reason },
				{ Trade.Properties.DatafeedOrderID, Resources.PortfolioGeneric.Identification },
				{ Trade.Properties.Volatility, Resources.TradeTooltip.Volatility },
				{ Trade.Properties.Delta,Resources.Greeks.DeltaJustified },
				{ Trade.Properties.Gamma,Resources.TradeTooltip.Gamma },
				{ Trade.Properties.Theta,Resources.GreeksMetric.Theta },
				{ Trade.Properties.Vega,Resources.UnderlyingGeneric.Vega },
				{ Trade.Properties.Rho,Resources.GreeksMetric.Rho },
				{ Trade.Properties.Completed,Resources.TradeTooltip.Completed },
				{ Trade.Properties.Realized,Resources.TradeTooltip.Realized },
				{ Trade.Properties.SecurityType,Resources.GeneratorStateMachine.Type },
				{ Trade.Properties.Strike,Resources.SecurityCreateArg.Strike },
				{ Trade.Properties.Expiry,Resources.Underlying.Expiry },
				{ Trade.Properties.DeltaRealized, Resources.TradeTooltip.DeltaRealized },
				{ Trade.Properties.ThetaRealized,Resources.TradeTooltip.ThetaRealized },
				{ Trade.Properties.VegaRealized,Resources.TradeTooltip.VegaRealized },
				{ Trade.Properties.RhoRealized,Resources.TradeTooltip.RhoRealized },
				{ Trade.Properties.GammaRealized, Resources.TradeTooltip.GammaRealized },
				{ Trade.Properties.FilledAsk, Resources.TradeTooltip.FilledAsk },
				{ Trade.Properties.FilledBid, Resources.TradeTooltip.FilledBid },
				{ Trade.Properties.FilledSpread, Resources.TradeTooltip.FilledSpread },
				{ Trade.Properties.FilledSpreadPercent, Resources.TradeTooltip.FilledSpreadPercent },
				{ Trade.Properties.ID, Resources.TradeTooltip.ID },
				{ Trade.Properties.UnderlyingRawPrice, Resources.TradeTooltip.UnderlyingRawPrice },
				{ Trade.Properties.NotionalExposure, Resources.TradeTooltip.NotionalExposure },
                { Trade.Properties.FilledExchangeRate, Resources.TradeTooltip.FilledExchangeRate },
                { Trade.Properties.Amount_SecurityCurrency, Resources.TradeTooltip.Amount_SecurityCurrency },
                { Trade.Properties.Realized_SecurityCurrency, Resources.TradeTooltip.Realized_SecurityCurrency },
                { Trade.Properties.DeltaRealized_SecurityCurrency, Resources.TradeTooltip.DeltaRealized_SecurityCurrency },
                { Trade.Properties.ThetaRealized_SecurityCurrency, Resources.TradeTooltip.ThetaRealized_SecurityCurrency },
                { Trade.Properties.VegaRealized_SecurityCurrency, Resources.TradeTooltip.VegaRealized_SecurityCurrency },
                { Trade.Properties.RhoRealized_SecurityCurrency, Resources.TradeTooltip.RhoRealized_SecurityCurrency },
                { Trade.Properties.GammaRealized_SecurityCurrency, Resources.TradeTooltip.GammaRealized_SecurityCurrency },
                { Trade.Properties.NotionalExposure_SecurityCurrency, Resources.TradeTooltip.NotionalExposure_SecurityCurrency } ,
                { Trade.Properties.BondAccruedRateo_SecurityCurrency, Resources.TradeTooltip.BondAccruedRateo_SecurityCurrency },
                { Trade.Properties.BondAccruedRateo, Resources.TradeTooltip.BondAccruedRateo },
                { Trade.Properties.StrategyName, Resources.TradeTooltip.StrategyName },
                { Trade.Properties.PortfolioName, Resources.TradeTooltip.PortfolioName },
            };
			
			// Maps each property to its tooltip text, using the _it variants from TradeTooltip. It
			// has the same 55 keys as PropertiesHeaders in nearly the same order, so a property
			// added to one map normally needs an entry in the other. Duplicate keys throw here as
			// well.
			PropertiesTooltips = new System.Collections.Generic.Dictionary<Trade.Properties, string>() {
				{ Trade.Properties.RequestDateTime, Resources.TradeTooltip.RequestDateTime_it },
				{ Trade.Properties.RequestQuantity,Resources.TradeTooltip.RequestQuantity_it },
				{ Trade.Properties.RequestPriceType, Resources.TradeTooltip.RequestPriceType_it },
				{ Trade.Properties.RequestPrice,Resources.TradeTooltip.RequestPrice_it },
				{ Trade.Properties.FilledDateTime, Resources.TradeTooltip.FilledDateTime_it },
				{ Trade.Properties.FilledQuantity,Resources.TradeTooltip.FilledQuantity_it },
				{ Trade.Properties.FilledPrice, Resources.TradeTooltip.FilledPrice_it },
				{ Trade.Properties.Notes, Resources.TradeTooltip.Notes_it },
				{ Trade.Properties.Status, Resources.TradeTooltip.Status_it },
				{ Trade.Properties.Datafeed, Resources.TradeTooltip.Datafeed_it },
				{ Trade.Properties.Symbol, Resources.TradeTooltip.Symbol_it },
				{ Trade.Properties.Name, Resources.TradeTooltip.Name_it },
				{ Trade.Properties.BrokerCosts, Resources.TradeTooltip.BrokerCosts_it },
				{ Trade.Properties.Amount, Resources.TradeTooltip.Amount_it },
				{ Trade.Properties.UnderlyingNetPrice, Resources.TradeTooltip.UnderlyingNetPrice_it },
				{ Trade.Properties.OrderSource, Resources.TradeTooltip.OrderSource_it },
				{ Trade.Properties.CorrectionType, Resources.TradeTooltip.CorrectionType_it },
				{ Trade.Properties.CompletionReason, Resources.TradeTooltip.CompletionReason_it },
				{ Trade.Properties.DatafeedOrderID, Resources.TradeTooltip.DatafeedOrderID_it },
				{ Trade.Properties.Volatility, Resources.TradeTooltip.Volatility_it },
				{ Trade.Properties.Delta, Resources.TradeTooltip.Delta_it },
				{ Trade.Properties.Gamma, Resources.TradeTooltip.Gamma_it },
				{ Trade.Properties.Theta, Resources.TradeTooltip.Theta_it },
				{ Trade.Properties.Vega, Resources.TradeTooltip.Vega_it },
				{ Trade.Properties.Rho, Resources.TradeTooltip.Rho_it },
				{ Trade.Properties.Completed, Resources.TradeTooltip.Completed_it },
				{ Trade.Properties.Realized, Resources.TradeTooltip.Realized_it },
				{ Trade.Properties.SecurityType, Resources.TradeTooltip.SecurityType_it },
				{ Trade.Properties.Strike, Resources.TradeTooltip.Strike_it },
				{ Trade.Properties.Expiry, Resources.TradeTooltip.Expiry_it },
				{ Trade.Properties.DeltaRealized, Resources.TradeTooltip.DeltaRealized_it },
				{ Trade.Properties.ThetaRealized, Resources.TradeTooltip.ThetaRealized_it },
				{ Trade.Properties.VegaRealized, Resources.TradeTooltip.VegaRealized_it },
				{ Trade.Properties.RhoRealized, Resources.TradeTooltip.RhoRealized_it },
				{ Trade.Properties.GammaRealized, Resources.TradeTooltip.GammaRealized_it },
                { Trade.Properties.FilledBid, Resources.TradeTooltip.FilledBid_it },
                { Trade.Properties.FilledAsk, Resources.TradeTooltip.FilledAsk_it },
                { Trade.Properties.FilledSpread, Resources.TradeTooltip.FilledSpread_it },
                { Trade.Properties.FilledSpreadPercent, Resources.TradeTooltip.FilledSpreadPercent_it },
                { Trade.Properties.ID, Resources.TradeTooltip.ID_it },
				{ Trade.Properties.UnderlyingRawPrice, Resources.TradeTooltip.UnderlyingRawPrice_it },
				{ Trade.Properties.NotionalExposure, Resources.TradeTooltip.NotionalExposure_it },
                { Trade.Properties.FilledExchangeRate, Resources.TradeTooltip.FilledExchangeRate_it },
				{ Trade.Properties.Amount_SecurityCurrency, Resources.TradeTooltip.Amount_SecurityCurrency_it },
				{ Trade.Properties.Realized_SecurityCurrency, Resources.TradeTooltip.Realized_SecurityCurrency_it },
				{ Trade.Properties.DeltaRealized_SecurityCurrency, Resources.TradeTooltip.DeltaRealized_SecurityCurrency_it },
				{ Trade.Properties.ThetaRealized_SecurityCurrency, Resources.TradeTooltip.ThetaRealized_SecurityCurrency_it },
				{ Trade.Properties.VegaRealized_SecurityCurrency, Resources.TradeTooltip.VegaRealized_SecurityCurrency_it },
				{ Trade.Properties.RhoRealized_SecurityCurrency, Resources.TradeTooltip.RhoRealized_SecurityCurrency_it },
				{ Trade.Properties.GammaRealized_SecurityCurrency, Resources.TradeTooltip.GammaRealized_SecurityCurrency_it },
				{ Trade.Properties.NotionalExposure_SecurityCurrency, Resources.TradeTooltip.NotionalExposure_SecurityCurrency_it },
                { Trade.Properties.BondAccruedRateo_SecurityCurrency, Resources.TradeTooltip.BondAccruedRateo_SecurityCurrency_it },
                { Trade.Properties.BondAccruedRateo, Resources.TradeTooltip.BondAccruedRateo_it },
                { Trade.Properties.StrategyName, Resources.TradeTooltip.StrategyName_it },
                { Trade.Properties.PortfolioName, Resources.TradeTooltip.PortfolioName_it },
			};
			
		}

		/// <summary>
		/// Uses the default DateTime format of the ItIT provider, so the shape of the date and time
		/// depends on that provider.
		/// </summary>
		string FormatRequestDateTime() { return this.OpenedAt.ToString(galdaLio.Resources.TradeTooltip.ItIT); }

		/// <summary>
		/// N4 always shows four decimal places with group separators. For example, 12.5 becomes
		/// 12.5000, with the separators chosen by the ItIT provider.
		/// </summary>
		string FormatRequestPrice() { return this.ReferencePrice.ToString("N4", galdaLio.Resources.TradeTooltip.ItIT); }

		/// <summary>
		/// Turns LimitPrice into its textual price type through TradeLimitPriceString.
		/// </summary>
		string FormatRequestPriceType() { return TradeLimitPriceString(this.LimitPrice); }

		string FormatRequestQuantity() { return this.ExecutedPrice.ToString(galdaLio.Resources.TradeTooltip.ItIT); }

		/// <summary>
		/// Formats the trade's ClosedAt value through the ItIT provider.
		/// </summary>
		string FormatFilledDateTime() { return this.ClosedAt.ToString(galdaLio.Resources.TradeTooltip.ItIT); }

		/// <summary>
		/// N0 rounds to a whole number and adds group separators. For example, 1500.6 is shown as
		/// 1501, with a thousands separator taken from the provider.
		/// </summary>
		string FormatFilledQuantity() { return this.GetFilledQuantity().ToString("N0", galdaLio.Resources.TradeTooltip.ItIT); }

		/// <summary>
		/// Shows the fill price, or the not-available text when there is no positive fill price.
		/// </summary>
		string FormatFilledPrice() {
			double filled_price = GetFilledPriceDisplay();
			// Any value at or below Double.Epsilon counts as missing, and that includes zero and
			// every negative price. For example, 0 returns FilledPriceNotAvailable and 0.25 is
			// formatted normally. NaN fails the comparison and is therefore formatted rather than
			// replaced.
			if (filled_price <= System.Double.Epsilon)
				return galdaLio.Resources.TradeTooltip.FilledPriceNotAvailable;
			return filled_price.ToString(galdaLio.Resources.TradeTooltip.ItIT);
		}

		string FormatStrategyName() { return this.ExecutionVenue; }

		/// <summary>
		/// Turns StatusCode into text through OrderStatusString.
		/// </summary>
		string FormatOrderStatus() { return OrderStatusString(this.StatusCode); }

		/// <summary>
		/// Both SecurityRef and its DataFeed must be non-null. Otherwise the result is an empty
		/// string, so a trade without a security shows a blank cell rather than throwing.
		/// </summary>
		string FormatDatafeedName() { return this.SecurityRef != null && this.SecurityRef.DataFeed != null ? this.SecurityRef.DataFeed.DataFeedName : System.String.Empty; }

		/// <summary>
		/// Applies the same null guard as the data-feed name, this time on the Symbol object.
		/// </summary>
		string FormatSymbol() { return this.SecurityRef != null && this.SecurityRef.Symbol != null ? this.SecurityRef.Symbol.Symbol : System.String.Empty; }

		/// <summary>
		/// Only SecurityRef is checked, so a security whose Name is null passes that null straight
		/// through.
		/// </summary>
		string FormatName() { return this.SecurityRef != null ? this.SecurityRef.Name : System.String.Empty; }

		string FormatBrokerCosts() { return FormatMoney(this.BrokerCosts); }

		string FormatAmount() { return FormatMoney(this.Amount); }

		/// <summary>
		/// Shows the underlying net price only for options and underlying futures whose underlying
		/// is an Underlying. Every other case yields an empty string.
		/// </summary>
		string FormatUnderlyingPrice2() {
			if (this.SecurityRef == null)
				return System.String.Empty;
			// NaN or infinite prices are rejected before any type checks, because formatting them
			// would show the raw non-number text.
			if (!calneVo.Math.IsFinite(this.UnderlyingNetPrice))
				return System.String.Empty;

			// Only Option and UnderlyingFuture expose an underlying here. Any other security type
			// leaves underlying null and falls through to the empty result below.
			Security underlying = null;
			var option = this.SecurityRef as Option;
			if (option != null) {
				underlying = option.Underlying;
			}
			else {
				var future = this.SecurityRef as UnderlyingFuture;
				if (future != null)
					underlying = future.Underlying;
			}

			// The type test is false for null as well, so this one check covers both a missing
			// underlying and an underlying of another Security type.
			if (!(underlying is Underlying))
				return System.String.Empty;

			// The precision is one digit more than the underlying's PriceDecimalDigits. For
			// example, an underlying with 2 digits appends 3 to the PortfolioGeneric.N resource
			// string.
			var format = galdaLio.Resources.PortfolioGeneric.N + ((underlying as Underlying).PriceDecimalDigits + 1);
			// Uses InvariantCulture rather than the ItIT provider that the other formatters use,
			// so separators here do not follow that provider.
			return this.UnderlyingNetPrice.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Delegates the text of the SourceKind enum value to calneVo.Extensions.EnumToString.
		/// </summary>
		string FormatOrderSource() { return calneVo.Extensions.EnumToString<OrderSource>(this.SourceKind); }

		/// <summary>
		/// Delegates the text of the CorrectionKind enum value to calneVo.Extensions.EnumToString.
		/// </summary>
		string FormatCorrectionType() { return calneVo.Extensions.EnumToString<OrderCorrectionType>(this.CorrectionKind); }

		/// <summary>
		/// Delegates the text of the CompletionReason2 enum value to
		/// calneVo.Extensions.EnumToString.
		/// </summary>
		string FormatCompletionReason() { return calneVo.Extensions.EnumToString<OrderCompletionReason>(this.CompletionReason2); }

		/// <summary>
		/// Uses the default ToString of CorrelationId with no format provider.
		/// </summary>
		string FormatDatafeedOrderId() { return this.CorrelationId.ToString(); }
	}
}
