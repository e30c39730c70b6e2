/*
 * Holds one instrument's detail record as read from JSON by Newtonsoft.Json and turns it into a
 * DataFeed SymbolSelection. Every property is optional and left out of written JSON when null, so
 * any of them may be missing. GetSymbol needs AssetType and UIC. It looks up a currency ID by
 * code, fills the basic symbol fields and passes the selection to SearchInstrumentsDescription for
 * detailed info. It then attaches sessions taken from the owner's exchange list, sets a category
 * from the asset type and adds the account's broker order parameters. GetKey and GetInstrumentKey
 * build the instrument's identity from the same two values, AssetType and UIC.
 */
using System;
using System.Linq;
using App.Streaming;
using DataFeed;
using SymbolManagerConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
	/// <summary>
	/// Plain data carrier for one instrument; inside this file SymbolSelection means
	/// DataFeed.SymbolSelection through the alias above, not a type from the other imported
	/// namespaces.
	/// </summary>
	internal sealed class InstrumentDetails
	{
		/// <summary>
		/// Each property carries Required.Default, so a missing or null JSON value is accepted and
		/// the property simply stays null.
		/// </summary>
		[JsonProperty(PropertyName = "AmountDecimals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? AmountDecimals { get; set; }

		/// <summary>
		/// StringEnumConverter reads and writes the enum by member name, so the JSON must hold a
		/// name such as "FxSpot" rather than a number.
		/// </summary>
		[JsonProperty(PropertyName = "AssetType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public AssetType? AssetType { get; set; }

		[JsonProperty(PropertyName = "BondIndexRatio", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public double? BondIndexRatio { get; set; }

		[JsonProperty(PropertyName = "BondType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public BondType? BondType { get; set; }

		/// <summary>
		/// Reference-typed unlike most properties here, so null rather than HasValue marks its
		/// absence.
		/// </summary>
		[JsonProperty(PropertyName = "BuySellRatio", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public BuySellRatio BuySellRatio { get; set; }

		[JsonProperty(PropertyName = "ContractSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? ContractSize { get; set; }

		[JsonProperty(PropertyName = "Coupon", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Coupon { get; set; }

		[JsonProperty(PropertyName = "CouponType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public BondsCouponType? CouponType { get; set; }

		[JsonProperty(PropertyName = "CurrencyCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string CurrencyCode { get; set; }

		/// <summary>
		/// Read as a TimeSpan by the serializer's default handling, since no converter is attached
		/// here.
		/// </summary>
		[JsonProperty(PropertyName = "CutOffTimeForSubscriptions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public TimeSpan? CutOffTimeForSubscriptions { get; set; }

		[JsonProperty(PropertyName = "DefaultAmount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? DefaultAmount { get; set; }

		[JsonProperty(PropertyName = "DefaultSlippage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? DefaultSlippage { get; set; }

		[JsonProperty(PropertyName = "DefaultSlippageType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public DefaultSlippageType? DefaultSlippageType { get; set; }

		[JsonProperty(PropertyName = "DeflationFloorProtectionType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public LocalizedInfo DeflationFloorProtectionType { get; set; }

		[JsonProperty(PropertyName = "Description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Description { get; set; }

		[JsonProperty(PropertyName = "DisplayHint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public DisplayHintType? DisplayHint { get; set; }

		[JsonProperty(PropertyName = "Exchange", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ExchangeSummary Exchange { get; set; }

		[JsonProperty(PropertyName = "ExerciseCutOffTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public TimeSpan? ExerciseCutOffTime { get; set; }

		/// <summary>
		/// Uses IsoDateConverter, while ExpiryDateTime below uses Newtonsoft's
		/// IsoDateTimeConverter, so the two expiry values may expect different text formats.
		/// </summary>
		[JsonProperty(PropertyName = "ExpiryDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IsoDateConverter))]
		public DateTime? ExpiryDate { get; set; }

		[JsonProperty(PropertyName = "ExpiryDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IsoDateTimeConverter))]
		public DateTime? ExpiryDateTime { get; set; }

		/// <summary>
		/// Fully qualified to DataFeed's PriceDisplayFormat so the name cannot bind to a same-named
		/// type from another imported namespace.
		/// </summary>
		[JsonProperty(PropertyName = "Format", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public DataFeed.PriceDisplayFormat Format { get; set; }

		[JsonProperty(PropertyName = "FxForwardMaxForwardDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IsoDateTimeConverter))]
		public DateTime? FxForwardMaxForwardDate { get; set; }

		[JsonProperty(PropertyName = "FxForwardMinForwardDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IsoDateTimeConverter))]
		public DateTime? FxForwardMinForwardDate { get; set; }

		[JsonProperty(PropertyName = "FxSpotDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IsoDateTimeConverter))]
		public DateTime? FxSpotDate { get; set; }

		/// <summary>
		/// The JSON name is "GroupId" but the property is GroupID; the attribute is what maps them,
		/// so renaming the property keeps the JSON unchanged.
		/// </summary>
		[JsonProperty(PropertyName = "GroupId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? GroupID { get; set; }

		[JsonProperty(PropertyName = "IncrementSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? IncrementSize { get; set; }

		[JsonProperty(PropertyName = "IpoDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public IpoDetails IpoDetails { get; set; }

		[JsonProperty(PropertyName = "IsComplex", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsComplex { get; set; }

		[JsonProperty(PropertyName = "IsDmaEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsDmaEnabled { get; set; }

		[JsonProperty(PropertyName = "IsPEAEligible", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsPEAEligible { get; set; }

		[JsonProperty(PropertyName = "IsPEASMEEligible", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsPEASMEEligible { get; set; }

		[JsonProperty(PropertyName = "IsPitTraded", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsPitTraded { get; set; }

		[JsonProperty(PropertyName = "IsTradable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsTradable { get; set; }

		[JsonProperty(PropertyName = "Legs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public StrategyLeg[] Legs { get; set; }

		[JsonProperty(PropertyName = "LotSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? LotSize { get; set; }

		[JsonProperty(PropertyName = "LotSizeText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string LotSizeText { get; set; }

		[JsonProperty(PropertyName = "LotSizeType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public LotSizeType? LotSizeType { get; set; }

		[JsonProperty(PropertyName = "MaxGuaranteedStopOrderSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? MaxGuaranteedStopOrderSize { get; set; }

		[JsonProperty(PropertyName = "MinimumLotSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? MinimumLotSize { get; set; }

		[JsonProperty(PropertyName = "MinimumOrderValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? MinimumOrderValue { get; set; }

		[JsonProperty(PropertyName = "MinimumTradeSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? MinimumTradeSize { get; set; }

		[JsonProperty(PropertyName = "MinimumTradeSizeCurrency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string MinimumTradeSizeCurrency { get; set; }

		[JsonProperty(PropertyName = "NoticeDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IsoDateConverter))]
		public DateTime? NoticeDate { get; set; }

		[JsonProperty(PropertyName = "OptionsChainSubscriptionAllowed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? OptionsChainSubscriptionAllowed { get; set; }

		[JsonProperty(PropertyName = "OrderDistances", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public OrderDistances OrderDistances { get; set; }

		[JsonProperty(PropertyName = "OrderSetting", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public OrderSetting OrderSetting { get; set; }

		[JsonProperty(PropertyName = "PriceCurrency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string PriceCurrency { get; set; }

		[JsonProperty(PropertyName = "PriceToContractFactor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? PriceToContractFactor { get; set; }

		[JsonProperty(PropertyName = "PrimaryListing", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? PrimaryListing { get; set; }

		[JsonProperty(PropertyName = "PutCall", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public PutCall? PutCall { get; set; }

		[JsonProperty(PropertyName = "RelatedInstruments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public InstrumentKey[] RelatedInstruments { get; set; }

		[JsonProperty(PropertyName = "RelatedOptionRoots", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long[] RelatedOptionRoots { get; set; }

		[JsonProperty(PropertyName = "RelatedOptionRootsEnhanced", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public RelatedOptionRoot[] RelatedOptionRootsEnhanced { get; set; }

		[JsonProperty(PropertyName = "SettlementStyle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public SettlementStyle? SettlementStyle { get; set; }

		[JsonProperty(PropertyName = "ShortTradeDisabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? ShortTradeDisabled { get; set; }

		[JsonProperty(PropertyName = "StandardAmounts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal[] StandardAmounts { get; set; }

		[JsonProperty(PropertyName = "StrategyType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public StrategyKind? StrategyType { get; set; }

		[JsonProperty(PropertyName = "StrikePrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? StrikePrice { get; set; }

		/// <summary>
		/// ItemConverterType applies StringEnumConverter to each array element, so every order type
		/// in the array is read by name.
		/// </summary>
		[JsonProperty(PropertyName = "SupportedOrderTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
		public PlaceableOrderType[] SupportedOrderTypes { get; set; }

		[JsonProperty(PropertyName = "SupportedStrategies", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string[] SupportedStrategies { get; set; }

		[JsonProperty(PropertyName = "Symbol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Symbol { get; set; }

		[JsonProperty(PropertyName = "TickSize", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? TickSize { get; set; }

		[JsonProperty(PropertyName = "TickSizeLimitOrder", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? TickSizeLimitOrder { get; set; }

		[JsonProperty(PropertyName = "TickSizeScheme", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public TickSizeScheme TickSizeScheme { get; set; }

		[JsonProperty(PropertyName = "TickSizeStopOrder", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? TickSizeStopOrder { get; set; }

		/// <summary>
		/// Same per-element enum-by-name conversion as SupportedOrderTypes, here for asset types.
		/// </summary>
		[JsonProperty(PropertyName = "TradableAs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
		public AssetType[] TradableAs { get; set; }

		[JsonProperty(PropertyName = "TradableOn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string[] TradableOn { get; set; }

		[JsonProperty(PropertyName = "TradingSessions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public InstrumentTradeSessions TradingSessions { get; set; }

		[JsonProperty(PropertyName = "TradingStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public TradingStatus? TradingStatus { get; set; }

		[JsonProperty(PropertyName = "TradingUnitsPlural", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string TradingUnitsPlural { get; set; }

		[JsonProperty(PropertyName = "TradingUnitsSingular", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string TradingUnitsSingular { get; set; }

		/// <summary>
		/// JSON "Uic" maps to UIC. Together with AssetType it forms the instrument key and becomes
		/// LocalSymbol in GetSymbol.
		/// </summary>
		[JsonProperty(PropertyName = "Uic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? UIC { get; set; }

		[JsonProperty(PropertyName = "UnderlyingAssetType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public AssetType? UnderlyingAssetType { get; set; }

		/// <summary>
		/// JSON "UnderlyingUic" maps to UnderlyingUIC; GetSymbol itself does not read it.
		/// </summary>
		[JsonProperty(PropertyName = "UnderlyingUic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public long? UnderlyingUIC { get; set; }

		/// <summary>
		/// After construction every property is null, so any field the JSON omits stays null and
		/// every reader must check before use.
		/// </summary>
		public InstrumentDetails()
		{
			this.AmountDecimals = null;
			this.AssetType = null;
			this.BondIndexRatio = null;
			this.BondType = null;
			this.BuySellRatio = null;
			this.ContractSize = null;
			this.Coupon = null;
			this.CouponType = null;
			this.CurrencyCode = null;
			this.CutOffTimeForSubscriptions = null;
			this.DefaultAmount = null;
			this.DefaultSlippage = null;
			this.DefaultSlippageType = null;
			this.DeflationFloorProtectionType = null;
			this.Description = null;
			this.DisplayHint = null;
			this.Exchange = null;
			this.ExerciseCutOffTime = null;
			this.ExpiryDate = null;
			this.ExpiryDateTime = null;
			this.Format = null;
			this.FxForwardMaxForwardDate = null;
			this.FxForwardMinForwardDate = null;
			this.FxSpotDate = null;
			this.GroupID = null;
			this.IncrementSize = null;
			this.IpoDetails = null;
			this.IsComplex = null;
			this.IsDmaEnabled = null;
			this.IsPEAEligible = null;
			this.IsPEASMEEligible = null;
			this.IsPitTraded = null;
			this.IsTradable = null;
			this.Legs = null;
			this.LotSize = null;
			this.LotSizeText = null;
			this.LotSizeType = null;
			this.MaxGuaranteedStopOrderSize = null;
			this.MinimumLotSize = null;
			this.MinimumOrderValue = null;
			this.MinimumTradeSize = null;
			this.MinimumTradeSizeCurrency = null;
			this.NoticeDate = null;
			this.OptionsChainSubscriptionAllowed = null;
			this.OrderDistances = null;
			this.OrderSetting = null;
			this.PriceCurrency = null;
			this.PriceToContractFactor = null;
			this.PrimaryListing = null;
			this.PutCall = null;
			this.RelatedInstruments = null;
			this.RelatedOptionRoots = null;
			this.RelatedOptionRootsEnhanced = null;
			this.SettlementStyle = null;
			this.ShortTradeDisabled = null;
			this.StandardAmounts = null;
			this.StrategyType = null;
			this.StrikePrice = null;
			this.SupportedOrderTypes = null;
			this.SupportedStrategies = null;
			this.Symbol = null;
			this.TickSize = null;
			this.TickSizeLimitOrder = null;
			this.TickSizeScheme = null;
			this.TickSizeStopOrder = null;
			this.TradableAs = null;
			this.TradableOn = null;
			this.TradingSessions = null;
			this.TradingStatus = null;
			this.TradingUnitsPlural = null;
			this.TradingUnitsSingular = null;
			this.UIC = null;
			this.UnderlyingAssetType = null;
			this.UnderlyingUIC = null;
		}

		/// <summary>
		/// Builds a new key on each call from the current AssetType and UIC, nulls included.
		/// Nothing is cached, so later changes to those two properties show up in the next call.
		/// </summary>
		public InstrumentKey GetInstrumentKey()
		{
			return new InstrumentKey
			{
				AssetType = this.AssetType,
				UIC = this.UIC
			};
		}

		/// <summary>
		/// Delegates the text form of the identity to InstrumentKey.GetKey, falling back to an
		/// empty string when no key object is available.
		/// </summary>
		public string GetKey()
		{
			InstrumentKey key;

			if ((key = GetInstrumentKey()) == null)
			{
				return string.Empty;
			}

			return key.GetKey();
		}

		public SymbolSelection GetSymbol(SaxoBank owner, AccountDetails account)
		{
			// Both values are needed below, AssetType for SecurityType and the category, UIC for
			// LocalSymbol. Without either, callers get null instead of a partly filled selection.
			if (this.AssetType == null || this.UIC == null)
				return null;

			// Takes the key of the first currency whose Name equals CurrencyCode. With no match
			// the default pair comes back, so cID is 0, which also happens when CurrencyCode is
			// null and no entry's name is null.
			int cID = Connection.currencies
				.FirstOrDefault(kvp => kvp.Value.Name == this.CurrencyCode).Key;

			// SecurityType is the enum member name and LocalSymbol the UIC in decimal, so FxSpot
			// with UIC 21 gives "FxSpot" and "21". With no Exchange, both exchange fields become
			// empty strings rather than null.
			var si = new SymbolSelection
			{
				DataFeed = SaxoBank.DataFeedName,
				SecurityType = this.AssetType.Value.ToString(),
				CurrencyID = cID,
				Currency = this.CurrencyCode,
				Name = this.Description,
				Exchange = this.Exchange != null ? this.Exchange.Name : string.Empty,
				PrimaryExchange = this.Exchange != null ? this.Exchange.ExchangeID : string.Empty,
				Symbol = this.Symbol,
				LocalSymbol = this.UIC.Value.ToString()
			};

			string key = InstrumentKey.GetKey(si.SecurityType, si.LocalSymbol);

			// Runs before the session and category steps. Those steps replace CategoryID only for
			// asset types listed in the switch, and ExchangeSessions only when at least one
			// session qualifies.
			SearchInstrumentsDescription.ApplyDetailedSymbolsInfoToSingleSymbol(si, this);

			// obtain exchange session info.
			ExchangeDescription ed = null;

			// Sessions come only from the owner's cached exchange list. A null owner, a null list
			// or a missing Exchange leaves ed null, and then no sessions are attached.
			if (owner != null && owner.exchanges != null && this.Exchange != null)
			{
				// Matches on ExchangeID equality and takes the first hit if the list holds
				// duplicates.
				ed = owner.exchanges
						.FirstOrDefault(v => v.ExchangeID == this.Exchange.ExchangeID);
			}

			if (ed != null)
			{
				// A null or empty session array is skipped, so si keeps whatever sessions it
				// already had.
				if (ed.ExchangeSessions != null && ed.ExchangeSessions.Length > 0)
				{
					// Built apart from si and assigned only at the end, so a list where every
					// entry is filtered out never replaces existing sessions with an empty
					// collection.
					ExchangeSessionsCollection sessions = new ExchangeSessionsCollection();

					ExchangeSession[] eses = ed.ExchangeSessions;
					for (int i = 0; i < eses.Length; i++)
					{
						ExchangeSession es = eses[i];

						// Null entries are skipped instead of failing the whole symbol.
						if (es == null)
						{
							continue;
						}

						// Start, end and state are all needed: the first two feed the constructor
						// below through .Value, and the state drives the filter.
						if (es.StartTime == null)
							continue;
						if (es.EndTime == null)
							continue;
						if (es.State == null)
							continue;

						// Whitelist of states. In this switch, break only leaves the switch and
						// falls through to adding the session, while continue in the default
						// branch skips to the next loop item, so any state not listed is dropped.
						switch (es.State.Value)
						{
						case ExchangeSessionState.AutomatedTrading:
						case ExchangeSessionState.Break:
						case ExchangeSessionState.CallAuctionTrading:
						case ExchangeSessionState.Halt:
						case ExchangeSessionState.PitTrading:
						case ExchangeSessionState.PostAutomatedTrading:
						case ExchangeSessionState.Suspended:
							break;
						default:
							continue;
						}

						// Only the start and end times are passed on, so the kept states, for
						// example Break and AutomatedTrading, end up indistinguishable in the
						// DataFeed session.
						DataFeed.ExchangeSession data = new DataFeed.ExchangeSession(es.StartTime.Value, es.EndTime.Value);
						sessions.Sessions.Add(data);
					}

					// Attaches the collection only when at least one session survived the checks
					// above.
					if (sessions.Sessions.Count > 0)
					{ 
						si.ExchangeSessions = sessions;
					}
				}
			}

			// Maps the asset type to a DataFeed category. Types not listed hit the default branch
			// and leave CategoryID unchanged. Example: CfdOnStock gives Equity and FxForwards
			// gives Forward.
			switch (this.AssetType.Value)
			{
			// Written with global:: because inside namespace SaxoBank the plain name SaxoBank
			// resolves to the SaxoBank class used for the owner parameter, not to the namespace
			// that holds the AssetType enum.
			case global::SaxoBank.AssetType.Bond:
				si.CategoryID = (int)SymbolCategory.Bond;
				break;
			case global::SaxoBank.AssetType.CfdOnFutures:
			case global::SaxoBank.AssetType.CfdOnIndex:
			case global::SaxoBank.AssetType.CfdOnStock:
			case global::SaxoBank.AssetType.CompanyWarrant:
			case global::SaxoBank.AssetType.ManagedFund:
			case global::SaxoBank.AssetType.PortfolioNote:
			case global::SaxoBank.AssetType.Stock:
				si.CategoryID = (int)SymbolCategory.Equity;
				break;
			// FxKnockInOption and FxVanillaOption count as plain options here, while
			// FxKnockOutOption and the binary and touch variants below go to ExoticOption.
			case global::SaxoBank.AssetType.CfdIndexOption:
			case global::SaxoBank.AssetType.FxKnockInOption:
			case global::SaxoBank.AssetType.FxVanillaOption:
			case global::SaxoBank.AssetType.StockIndexOption:
			case global::SaxoBank.AssetType.StockOption:
				si.CategoryID = (int)SymbolCategory.Option;
				break;
			case global::SaxoBank.AssetType.StockIndex:
				si.CategoryID = (int)SymbolCategory.Index;
				break;
			case global::SaxoBank.AssetType.ContractFutures:
			case global::SaxoBank.AssetType.FuturesOption:
				si.CategoryID = (int)SymbolCategory.Futures;
				break;
			case global::SaxoBank.AssetType.FxBinaryOption:
			case global::SaxoBank.AssetType.FxKnockOutOption:
			case global::SaxoBank.AssetType.FxNoTouchOption:
			case global::SaxoBank.AssetType.FxOneTouchOption:
				si.CategoryID = (int)SymbolCategory.ExoticOption;
				break;
			case global::SaxoBank.AssetType.FxForwards:
				si.CategoryID = (int)SymbolCategory.Forward;
				break;
			// Futures strategies are the only type mapped to Spread.
			case global::SaxoBank.AssetType.FuturesStrategy:
				si.CategoryID = (int)SymbolCategory.Spread;
				break;
			case global::SaxoBank.AssetType.FxSpot:
				si.CategoryID = (int)SymbolCategory.Forex;
				break;
			default:
				break;
			}

			// With no account the broker order parameters stay as they were; with one they are
			// replaced by the account's current parameters.
			if (account != null)
			{
				si.BrokerOrderParameters = account.GetBrokerOrderParameters();
			}
			// The returned selection is newly built on each call, so the caller owns it and
			// repeated calls give separate objects.
			return si;
		}
	}
}
