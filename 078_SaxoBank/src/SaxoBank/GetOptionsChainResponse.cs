/*
 * Holds the options-chain description for one option root that Json.NET fills from a response
 * body, on top of whatever BaseResponse adds. Each JSON member is bound by an explicit name to a
 * public property, and each property only stores or returns its own private field. Every mapping
 * ignores null, so members the body leaves out stay null and are dropped again if the object is
 * serialized. Enum members travel as their names through StringEnumConverter, and date members use
 * ISO converters.
 */
using Newtonsoft.Json;
using DataFeed;
using Newtonsoft.Json.Converters;
using System;

namespace SaxoBank
{ 
	/// <summary>
	/// Internal and sealed, so it is only built and read inside this assembly. Because every
	/// value-type member is nullable, callers can tell an absent member (null) from a real zero or
	/// false and must check HasValue before use.
	/// </summary>
	internal sealed class GetOptionsChainResponse
		: BaseResponse
	{
		/// <summary>
		/// Backing fields, one per JSON member. None are read or written except through the
		/// matching property, so a property can be renamed freely as long as its JsonProperty name
		/// stays the same.
		/// </summary>
		private long? amountDecimals;
		private global::SaxoBank.AssetType? assetType;
		private bool? canParticipateInMultiLegOrder;
		private decimal? contractSize;
		private string currencyCode;
		private decimal? defaultAmount;
		private DateTime? defaultExpiry;
		private global::SaxoBank.ContractOption defaultOption;
		private string description;
		private global::SaxoBank.DisplayHintType? displayHint;
		private global::SaxoBank.ExchangeSummary exchange;
		private global::SaxoBank.ExerciseStyle? exerciseStyle;
		private DateTime? expiryDate;
		private PriceDisplayFormat format;
		private long? groupID;
		private decimal? incrementSize;
		private bool? isComplex;
		private bool? isTradable;
		private decimal? lotSize;
		private global::SaxoBank.LotSizeType? lotSizeType;
		private decimal? minimumLotSize;
		private decimal? minimumOrderValue;
		private DateTime? noticeDate;
		private long? optionRootID;
		/// <summary>
		/// Array members such as this one stay null when the body omits them, so null and an empty
		/// array mean different things: the member was missing versus the member was present but
		/// empty.
		/// </summary>
		private global::SaxoBank.ContractOptionEntry[] optionSpace;
		private global::SaxoBank.OrderDistances orderDistances;
		private string priceCurrency;
		private decimal? priceToContractFactor;
		private long? primaryListing;
		private global::SaxoBank.InstrumentKey[] relatedInstruments;
		private long[] relatedOptionRoots;
		private global::SaxoBank.RelatedOptionRoot[] relatedOptionRootsEnhanced;
		private global::SaxoBank.SettlementStyle? settlementStyle;
		private decimal[] standardAmounts;
		private global::SaxoBank.PlaceableOrderType[] supportedOrderTypes;
		private global::SaxoBank.OptionsStrategyType[] supportedStrategies;
		private string symbol;
		private decimal? tickSize;
		private string[] tradableOn;
		private global::SaxoBank.AssetType? underlyingAssetType;

		/// <summary>
		/// NullValueHandling.Ignore here and on every other property means a JSON null is skipped
		/// on reading, leaving the field at its current value, and a null field is left out on
		/// writing.
		/// </summary>
		[JsonProperty(PropertyName = "AmountDecimals", NullValueHandling = NullValueHandling.Ignore)]
		public long? AmountDecimals
		{
			get
			{
				return this.amountDecimals;
			}
			set
			{
				this.amountDecimals = value;
			}
		}

		/// <summary>
		/// StringEnumConverter reads and writes the enum by its name, e.g. a text value matching an
		/// AssetType member name, rather than by its number.
		/// </summary>
		[JsonProperty(PropertyName = "AssetType", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public global::SaxoBank.AssetType? AssetType
		{
			get
			{
				return this.assetType;
			}
			set
			{
				this.assetType = value;
			}
		}

		[JsonProperty(PropertyName = "CanParticipateInMultiLegOrder", NullValueHandling = NullValueHandling.Ignore)]
		public bool? CanParticipateInMultiLegOrder
		{
			get
			{
				return this.canParticipateInMultiLegOrder;
			}
			set
			{
				this.canParticipateInMultiLegOrder = value;
			}
		}

		[JsonProperty(PropertyName = "ContractSize", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? ContractSize
		{
			get
			{
				return this.contractSize;
			}
			set
			{
				this.contractSize = value;
			}
		}

		[JsonProperty(PropertyName = "CurrencyCode", NullValueHandling = NullValueHandling.Ignore)]
		public string CurrencyCode
		{
			get
			{
				return this.currencyCode;
			}
			set
			{
				this.currencyCode = value;
			}
		}

		[JsonProperty(PropertyName = "DefaultAmount", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? DefaultAmount
		{
			get
			{
				return this.defaultAmount;
			}
			set
			{
				this.defaultAmount = value;
			}
		}

		/// <summary>
		/// Marked Obsolete but still mapped, because the attribute only raises compiler warnings in
		/// code that uses the property and does not stop Json.NET from binding it. Dates here go
		/// through Json.NET's own IsoDateTimeConverter, while ExpiryDate and NoticeDate use the
		/// SaxoBank IsoDateConverter, so the two kinds of date member may not share a text format.
		/// </summary>
		[Obsolete]
		[JsonConverter(typeof(IsoDateTimeConverter))]
		[JsonProperty(PropertyName = "DefaultExpiry", NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? DefaultExpiry
		{
			get
			{
				return this.defaultExpiry;
			}
			set
			{
				this.defaultExpiry = value;
			}
		}

		/// <summary>
		/// Obsolete like DefaultExpiry and still bound by Json.NET. The constructor does not assign
		/// it, so it starts null only through the field default.
		/// </summary>
		[JsonProperty(PropertyName = "DefaultOption", NullValueHandling = NullValueHandling.Ignore)]
		[Obsolete]
		public global::SaxoBank.ContractOption DefaultOption
		{
			get
			{
				return this.defaultOption;
			}
			set
			{
				this.defaultOption = value;
			}
		}

		[JsonProperty(PropertyName = "Description", NullValueHandling = NullValueHandling.Ignore)]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		[JsonProperty(PropertyName = "DisplayHint", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public global::SaxoBank.DisplayHintType? DisplayHint
		{
			get
			{
				return this.displayHint;
			}
			set
			{
				this.displayHint = value;
			}
		}

		[JsonProperty(PropertyName = "Exchange", NullValueHandling = NullValueHandling.Ignore)]
		public global::SaxoBank.ExchangeSummary Exchange
		{
			get
			{
				return this.exchange;
			}
			set
			{
				this.exchange = value;
			}
		}

		[JsonProperty(PropertyName = "ExerciseStyle", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public global::SaxoBank.ExerciseStyle? ExerciseStyle
		{
			get
			{
				return this.exerciseStyle;
			}
			set
			{
				this.exerciseStyle = value;
			}
		}

		/// <summary>
		/// Uses the SaxoBank IsoDateConverter, not the Json.NET IsoDateTimeConverter that
		/// DefaultExpiry uses, so changing one converter does not change the other.
		/// </summary>
		[JsonProperty(PropertyName = "ExpiryDate", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(global::SaxoBank.IsoDateConverter))]
		public DateTime? ExpiryDate
		{
			get
			{
				return this.expiryDate;
			}
			set
			{
				this.expiryDate = value;
			}
		}

		/// <summary>
		/// Not a nullable value type, so PriceDisplayFormat is a reference type, which is why the
		/// constructor can assign null to it.
		/// </summary>
		[JsonProperty(PropertyName = "Format", NullValueHandling = NullValueHandling.Ignore)]
		public PriceDisplayFormat Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
		}

		/// <summary>
		/// The JSON name is "GroupId" while the property is GroupID, so the explicit PropertyName
		/// is what keeps the binding. OptionRootID follows the same pattern with "OptionRootId".
		/// </summary>
		[JsonProperty(PropertyName = "GroupId", NullValueHandling = NullValueHandling.Ignore)]
		public long? GroupID
		{
			get
			{
				return this.groupID;
			}
			set
			{
				this.groupID = value;
			}
		}

		[JsonProperty(PropertyName = "IncrementSize", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? IncrementSize
		{
			get
			{
				return this.incrementSize;
			}
			set
			{
				this.incrementSize = value;
			}
		}

		[JsonProperty(PropertyName = "IsComplex", NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsComplex
		{
			get
			{
				return this.isComplex;
			}
			set
			{
				this.isComplex = value;
			}
		}

		[JsonProperty(PropertyName = "IsTradable", NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsTradable
		{
			get
			{
				return this.isTradable;
			}
			set
			{
				this.isTradable = value;
			}
		}

		[JsonProperty(PropertyName = "LotSize", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? LotSize
		{
			get
			{
				return this.lotSize;
			}
			set
			{
				this.lotSize = value;
			}
		}

		[JsonProperty(PropertyName = "LotSizeType", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public global::SaxoBank.LotSizeType? LotSizeType
		{
			get
			{
				return this.lotSizeType;
			}
			set
			{
				this.lotSizeType = value;
			}
		}

		[JsonProperty(PropertyName = "MinimumLotSize", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? MinimumLotSize
		{
			get
			{
				return this.minimumLotSize;
			}
			set
			{
				this.minimumLotSize = value;
			}
		}

		[JsonProperty(PropertyName = "MinimumOrderValue", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? MinimumOrderValue
		{
			get
			{
				return this.minimumOrderValue;
			}
			set
			{
				this.minimumOrderValue = value;
			}
		}

		[JsonProperty(PropertyName = "NoticeDate", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(global::SaxoBank.IsoDateConverter))]
		public DateTime? NoticeDate
		{
			get
			{
				return this.noticeDate;
			}
			set
			{
				this.noticeDate = value;
			}
		}

		/// <summary>
		/// The key of the option root this chain describes, when the body supplies one.
		/// </summary>
		[JsonProperty(PropertyName = "OptionRootId", NullValueHandling = NullValueHandling.Ignore)]
		public long? OptionRootID
		{
			get
			{
				return this.optionRootID;
			}
			set
			{
				this.optionRootID = value;
			}
		}

		[JsonProperty(PropertyName = "OptionSpace", NullValueHandling = NullValueHandling.Ignore)]
		public global::SaxoBank.ContractOptionEntry[] OptionSpace
		{
			get
			{
				return this.optionSpace;
			}
			set
			{
				this.optionSpace = value;
			}
		}

		[JsonProperty(PropertyName = "OrderDistances", NullValueHandling = NullValueHandling.Ignore)]
		public global::SaxoBank.OrderDistances OrderDistances
		{
			get
			{
				return this.orderDistances;
			}
			set
			{
				this.orderDistances = value;
			}
		}

		[JsonProperty(PropertyName = "PriceCurrency", NullValueHandling = NullValueHandling.Ignore)]
		public string PriceCurrency
		{
			get
			{
				return this.priceCurrency;
			}
			set
			{
				this.priceCurrency = value;
			}
		}

		[JsonProperty(PropertyName = "PriceToContractFactor", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? PriceToContractFactor
		{
			get
			{
				return this.priceToContractFactor;
			}
			set
			{
				this.priceToContractFactor = value;
			}
		}

		[JsonProperty(PropertyName = "PrimaryListing", NullValueHandling = NullValueHandling.Ignore)]
		public long? PrimaryListing
		{
			get
			{
				return this.primaryListing;
			}
			set
			{
				this.primaryListing = value;
			}
		}

		[JsonProperty(PropertyName = "RelatedInstruments", NullValueHandling = NullValueHandling.Ignore)]
		public global::SaxoBank.InstrumentKey[] RelatedInstruments
		{
			get
			{
				return this.relatedInstruments;
			}
			set
			{
				this.relatedInstruments = value;
			}
		}

		/// <summary>
		/// Obsolete alongside RelatedOptionRootsEnhanced, which carries related roots as
		/// RelatedOptionRoot objects instead of bare long keys. Both are still read when present,
		/// so code may find either, both or neither filled.
		/// </summary>
		[JsonProperty(PropertyName = "RelatedOptionRoots", NullValueHandling = NullValueHandling.Ignore)]
		[Obsolete]
		public long[] RelatedOptionRoots
		{
			get
			{
				return this.relatedOptionRoots;
			}
			set
			{
				this.relatedOptionRoots = value;
			}
		}

		[JsonProperty(PropertyName = "RelatedOptionRootsEnhanced", NullValueHandling = NullValueHandling.Ignore)]
		public global::SaxoBank.RelatedOptionRoot[] RelatedOptionRootsEnhanced
		{
			get
			{
				return this.relatedOptionRootsEnhanced;
			}
			set
			{
				this.relatedOptionRootsEnhanced = value;
			}
		}

		[JsonProperty(PropertyName = "SettlementStyle", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(StringEnumConverter))]
		public global::SaxoBank.SettlementStyle? SettlementStyle
		{
			get
			{
				return this.settlementStyle;
			}
			set
			{
				this.settlementStyle = value;
			}
		}

		[JsonProperty(PropertyName = "StandardAmounts", NullValueHandling = NullValueHandling.Ignore)]
		public decimal[] StandardAmounts
		{
			get
			{
				return this.standardAmounts;
			}
			set
			{
				this.standardAmounts = value;
			}
		}

		/// <summary>
		/// ItemConverterType applies StringEnumConverter to each array element, so the list is read
		/// as an array of names, e.g. two name strings give a two-element PlaceableOrderType array.
		/// SupportedStrategies below uses the same per-element handling.
		/// </summary>
		[JsonProperty(PropertyName = "SupportedOrderTypes", ItemConverterType = typeof(StringEnumConverter), NullValueHandling = NullValueHandling.Ignore)]
		public global::SaxoBank.PlaceableOrderType[] SupportedOrderTypes
		{
			get
			{
				return this.supportedOrderTypes;
			}
			set
			{
				this.supportedOrderTypes = value;
			}
		}

		[JsonProperty(PropertyName = "SupportedStrategies", ItemConverterType = typeof(StringEnumConverter), NullValueHandling = NullValueHandling.Ignore)]
		public global::SaxoBank.OptionsStrategyType[] SupportedStrategies
		{
			get
			{
				return this.supportedStrategies;
			}
			set
			{
				this.supportedStrategies = value;
			}
		}

		[JsonProperty(PropertyName = "Symbol", NullValueHandling = NullValueHandling.Ignore)]
		public string Symbol
		{
			get
			{
				return this.symbol;
			}
			set
			{
				this.symbol = value;
			}
		}

		[JsonProperty(PropertyName = "TickSize", NullValueHandling = NullValueHandling.Ignore)]
		public decimal? TickSize
		{
			get
			{
				return this.tickSize;
			}
			set
			{
				this.tickSize = value;
			}
		}

		[JsonProperty(PropertyName = "TradableOn", NullValueHandling = NullValueHandling.Ignore)]
		public string[] TradableOn
		{
			get
			{
				return this.tradableOn;
			}
			set
			{
				this.tradableOn = value;
			}
		}

		/// <summary>
		/// Unlike AssetType, this enum carries no StringEnumConverter attribute, so its text form
		/// on reading and writing depends on the serializer's own settings rather than on this
		/// class.
		/// </summary>
		[JsonProperty(PropertyName = "UnderlyingAssetType", NullValueHandling = NullValueHandling.Ignore)]
		public global::SaxoBank.AssetType? UnderlyingAssetType
		{
			get
			{
				return this.underlyingAssetType;
			}
			set
			{
				this.underlyingAssetType = value;
			}
		}

		/// <summary>
		/// Sets the listed properties to null through their setters before Json.NET fills any of
		/// them. Reference and nullable fields already default to null, so every member, including
		/// the ones not listed here, starts empty whether or not it appears in this list.
		/// </summary>
		public GetOptionsChainResponse()
		{
			this.AmountDecimals = null;
			this.AssetType = null;
			this.CanParticipateInMultiLegOrder = null;
			this.ContractSize = null;
			this.CurrencyCode = null;
			this.DefaultAmount = null;
			this.Description = null;
			this.DisplayHint = null;
			this.Exchange = null;
			this.ExerciseStyle = null;
			this.ExpiryDate = null;
			// Format is the only reference-type member here that is neither a string nor an array,
			// so it stays null until the body provides a Format object.
			this.Format = null;
			this.GroupID = null;
			this.IncrementSize = null;
			this.IsComplex = null;
			this.IsTradable = null;
			this.LotSize = null;
			this.LotSizeType = null;
			this.MinimumLotSize = null;
			this.MinimumOrderValue = null;
			this.NoticeDate = null;
			this.OptionRootID = null;
			this.OptionSpace = null;
			this.OrderDistances = null;
			this.PriceCurrency = null;
			this.PriceToContractFactor = null;
			this.PrimaryListing = null;
			this.RelatedInstruments = null;
			this.RelatedOptionRootsEnhanced = null;
			this.SettlementStyle = null;
			this.StandardAmounts = null;
			this.SupportedOrderTypes = null;
			this.Symbol = null;
			this.TickSize = null;
			this.TradableOn = null;
			// After construction Json.NET writes each member the body contains through these
			// setters, and members the body omits keep the null set here.
			this.UnderlyingAssetType = null;
		}
	}
}
