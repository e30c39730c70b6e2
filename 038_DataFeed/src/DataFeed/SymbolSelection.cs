/*
 * Describes one tradable instrument and its trading, pricing and session settings, resolving
 * display values such as name, currency, category and sector through lookups on
 * SymbolManagerConnector.Connection and through the data feed that AvailableDataFeeds returns for
 * the instance. Pricing helpers turn quantities and prices into amounts and profit or loss, and
 * they format prices with a tick size taken from TicksMap or from the TickID lookup. Session
 * queries use ExchangeSessions when it is set and otherwise pass MarketIDs to the connection.
 * Saving writes a magic number, a version and then the fields in a fixed order, optionally
 * gzipped. Reading peeks at the magic number to pick a registered serializer, otherwise parses the
 * base layout with version gates, and may swap the result for the instance the data feed returns.
 */
#region using

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using App.Charting;
using calneVo;

#endregion

namespace DataFeed
{
    //-------------------------------------------------------------------
    public partial class SymbolSelection
    {
        #region Data
        //===================================================================
        //		Data
        //===================================================================
        private const int MAGIC_NUMBER = 54520005;
        /// <summary>
        /// Written right after the magic number. ReadBinaryReaderBase compares the stored version
        /// against thresholds, so payloads from older writers skip fields they never contained.
        /// </summary>
        private const int BINARYWRITER_VERSION = 27;

        /// <summary>
        /// Process-wide map from magic number to serializer, filled by RegisterSerializer and read
        /// by ReadBinaryReader. The concurrent dictionary lets registration and lookup run on
        /// different threads.
        /// </summary>
        private static ConcurrentDictionary<int, SymbolSelectionSerializer> m_serializers = new ConcurrentDictionary<int, SymbolSelectionSerializer>();

        /// <summary>
        /// Cache for the Identifier property. It is excluded from serialization, so a deserialized
        /// instance rebuilds it on first access, while CopyFrom carries it over.
        /// </summary>
        [NonSerialized] private string m_identifier        = string.Empty;
		/// <summary>
		/// Raw display name. The Name getter treats both an empty value and the literal "IVOL" as
		/// unset.
		/// </summary>
		protected              string  m_name              = string.Empty;
		
		public string ID            = string.Empty;
		public string Symbol        = string.Empty;
		public string SecurityType  = string.Empty;
		/// <summary>
		/// This initializer is overwritten by Clear, which the constructor calls, so a new instance
		/// starts with DateTime.MinValue. EffectiveExpiry and IsExpired treat both MinValue and any
		/// year-1970 value as having no expiry.
		/// </summary>
		public DateTime Expiry      = new DateTime( 1970, 1, 1 );
		/// <summary>
		/// Text form of the expiry. EffectiveExpiry parses it as dd/MM/yyyy when Expiry is unset,
		/// and GetExpiryString returns it unchanged.
		/// </summary>
		public string strExpiry     = string.Empty;
		public string Right         = string.Empty;
		public string Multiplier    = string.Empty;
		public string Exchange      = string.Empty;
		public string PrimaryExchange = string.Empty;
		public string Currency      = string.Empty;
		public string LocalSymbol   = string.Empty;

		[Obsolete( "Use the OrderType field" )]
		public bool Overnight          = false;
		public double Strike           = 0.0;
		public bool IncludeExpired     = false;
		public double PointValue       = 1.0;
		public double LotSize          = 1.0;
		public int TickID              = -1;
		/// <summary>
		/// The OptionalField attributes let runtime serialization formatters accept older data that
		/// lacks these fields, which then keep their defaults. They have no effect on the
		/// hand-written binary layout in SaveBinaryWriterBase.
		/// </summary>
		[OptionalField(VersionAdded=2)] public int OrderType  = 0;
		[OptionalField(VersionAdded=3)] public int BrokerCostsID = -1;
		[OptionalField(VersionAdded=4)] public string DataFeed = string.Empty;
		/// <summary>
		/// Market identifiers used for name lookup, and for session queries when ExchangeSessions
		/// is null. ProtoAfterDeserialization replaces a null list with an empty one.
		/// </summary>
		[OptionalField(VersionAdded=5)] public List<int> MarketIDs = new List<int>();
		[OptionalField(VersionAdded=6)] public BrokerOrderParameters BrokerOrderParameters = new BrokerOrderParameters();
		[OptionalField(VersionAdded=7)] public double Weight = 1.0;
		[OptionalField(VersionAdded=8)] public string Timezone = string.Empty;
		/// <summary>
		/// When its MarketIDs list has entries, OptionsMarketIDs uses that list instead of
		/// MarketIDs.
		/// </summary>
		[OptionalField(VersionAdded=9)] public OptionsSymbol OptionsData;
		[OptionalField(VersionAdded=10)] public string TradingClass = string.Empty;
		[OptionalField(VersionAdded=11)] public int SectorID = -1;
		[OptionalField(VersionAdded=11)] public int CategoryID = -1;
		[OptionalField(VersionAdded=11)] public int CurrencyID = -1;
		[OptionalField(VersionAdded=12)] public List<FuturesSymbol> FuturesData = null;
		[OptionalField(VersionAdded=13)] public double ETFRatio = 1.0;
		[OptionalField(VersionAdded=15)] protected string m_currencySymbol = string.Empty;
		[OptionalField(VersionAdded=16)] public int SecurityID = -1;
		[OptionalField(VersionAdded=16)] public string ISIN = string.Empty;
		[OptionalField(VersionAdded=17)] public string ImportTicker = string.Empty;
		/// <summary>
		/// NaN marks an unset import multiplier or contract size, and Clear restores NaN.
		/// </summary>
		[OptionalField(VersionAdded=18)] public double ImportMultiplier = double.NaN;
		[OptionalField(VersionAdded=18)] public double ImportContractSize = double.NaN;
		[OptionalField(VersionAdded=20)] public bool UseBidAskForRealtime = false;
		/// <summary>
		/// Factor that SetTicksMap applies to tick sizes. A stored zero is turned into 1 after a
		/// binary read.
		/// </summary>
		[OptionalField(VersionAdded=21)] public int PriceMagnifier = 1;
		[OptionalField(VersionAdded=22)] public double MinimumAmount = 0.0;
		[OptionalField(VersionAdded=22)] public SecurityType? SuggestedSecurityType = null;
		[OptionalField(VersionAdded=22)] public FXPremiumConvention? SuggestedPremiumConvention = null;
		[OptionalField(VersionAdded=22)] public FXDeltaConvention? SuggestedDeltaConvention = null;
		[OptionalField(VersionAdded=22)] public bool UseAsExchangeRate = false;
		[OptionalField(VersionAdded=23)] public NotionalMode? DefaultNotionalMode = null;
		[OptionalField(VersionAdded=24)] public int ContractID = 0;
		/// <summary>
		/// Caller-owned object that is never serialized. CopyFrom shares the same reference instead
		/// of duplicating it.
		/// </summary>
		[NonSerialized] public object Tag = null;
		/// <summary>
		/// When set, price formatting is delegated entirely to PriceDisplayFormat, and the digit
		/// logic in GetPriceString and GetHTMLPriceString is bypassed.
		/// </summary>
		[OptionalField(VersionAdded=25)] public PriceDisplayFormat DisplayFormat = null;
		[OptionalField(VersionAdded=26)] public bool CanHaveHistoricalChart = true;
		[OptionalField(VersionAdded=26)] public bool CanTrade = true;
		/// <summary>
		/// When set, the session and trading-hours methods use this collection instead of asking
		/// the connection about MarketIDs.
		/// </summary>
		[OptionalField(VersionAdded=27)] public ExchangeSessionsCollection ExchangeSessions = null;
		[OptionalField(VersionAdded=27)] public ExchangeSessionsCollection OptionsExchangeSessions = null;
		[OptionalField(VersionAdded=28)] public bool CanBeUsedInMultiLeg = false;
		[OptionalField(VersionAdded=29)] public int OrdersQuantityDecimalDigits = 0;
		[OptionalField(VersionAdded=30)] public double OrdersQuantityBlockSize = 1.0;
		[OptionalField(VersionAdded=31)] public double StrikeMultiplier = 1.0;
		[OptionalField(VersionAdded=30)] public bool UseAmountAsQuantity = false;
		[OptionalField(VersionAdded=32)] public string QuantityFieldHint = null;

		[OptionalField(VersionAdded=33)] public StrategyEngineType StrategyEngine = StrategyEngineType.DEFAULT;
		[OptionalField(VersionAdded=34)] public bool UseAsExchangeRateInPutCallParity = false;

		/// <summary>
		/// Null means the value follows CurrencyID; see OrdersQuantityCurrencyID.
		/// </summary>
		[OptionalField(VersionAdded=35)]
		private int? m_ordersQuantityCurrencyID = null;

		[OptionalField(VersionAdded=36)]
		private int? m_quoteCurrencyID = null;

		/// <summary>
		/// Optional separate symbol for historical data. CopyFrom duplicates it through CreateCopy,
		/// and the binary format nests it for version 16 and later.
		/// </summary>
		private SymbolSelection m_historicalDataSymbol;

		/// <summary>
		/// Raised with a null sender by ReadBinaryReader after a base-layout read that was not
		/// swapped for a reloaded instance. Handlers receive the freshly read instance.
		/// </summary>
		public static event EventHandler<SymbolSelection> OnSymbolDeserialized;

		public double RiskFreeRate
		{
			get
			{
				// The currency is looked up by CurrencyID. When the connection has no entry, the
				// property returns the fixed value 3; otherwise it returns that currency's rate.
				SymbolManagerConnector.CurrencyDescription currencyDescription;
				SymbolManagerConnector.Connection.currencies.TryGetValue( CurrencyID, out currencyDescription );
				if (currencyDescription == null)
					return 3;
				return currencyDescription.RiskFreeRate;
			}
		}

		public string Identifier
		{
			get
			{
				// Resolution order: the cached value, then ImportTicker, then the identification
				// from the matching data feed. The last two are stored in the cache.
				if (!string.IsNullOrEmpty( m_identifier ))
					return m_identifier;

				if (!string.IsNullOrEmpty( ImportTicker ))
				{
					m_identifier = ImportTicker;
					return m_identifier;
				}

				// With no matching data feed, Symbol is returned without being cached, so a later
				// call can still reach a feed. A cached value is not refreshed if Symbol or
				// ImportTicker change afterwards.
				IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection( this );
				if (dataFeed == null)
					return Symbol;

				m_identifier = dataFeed.GetSymbolIdentification( this );
				return m_identifier;
			}
		}

		public string Name
		{
			get
			{
				// "IVOL" counts as unset here, so the fallbacks below apply.
				if (!string.IsNullOrEmpty( m_name ) && m_name != "IVOL")
					return m_name;

				// For futures on this one exchange with a currency set, the name becomes the
				// symbol plus the currency. For example, Symbol "ES" with Currency "USD" gives "ES
				// USD". The result is stored in m_name, so later reads return it directly.
				if (SecurityType == "FUT" && Exchange == "CMECBOT" && !string.IsNullOrEmpty( Currency ))
					return m_name = string.Format( "{0} {1}", Symbol, Currency );

				return Symbol;
			}

			set { m_name = value; }
		}

		public string MarketsNames
		{
			get
			{
				// IDs with no known market are skipped. The names are sorted before being joined
				// with ", ", so the text does not depend on the order of MarketIDs.
				List<string> list = new List<string>();
				if (MarketIDs != null)
				{
					foreach (int marketId in MarketIDs)
					{
						SymbolManagerConnector.MarketDescription marketDescription;
						if (!SymbolManagerConnector.Connection.markets.TryGetValue( marketId, out marketDescription ))
							marketDescription = null;

						if (marketDescription != null)
							list.Add( marketDescription.Name );
					}
				}

				list.Sort();
				return list.StringListJoin(", ");
			}
		}

		public string Category
		{
			get
			{
				// An unknown CategoryID yields an empty string rather than null. CategoryCode does
				// the same lookup but returns the abbreviation.
				SymbolManagerConnector.CategoryDescription categoryDescription;
				if (!SymbolManagerConnector.Connection.categories.TryGetValue( CategoryID, out categoryDescription ))
					categoryDescription = null;

				if (categoryDescription != null)
					return categoryDescription.Name;

				return string.Empty;
			}
		}

		public string CategoryCode
		{
			get
			{
				SymbolManagerConnector.CategoryDescription categoryDescription;
				if (!SymbolManagerConnector.Connection.categories.TryGetValue( CategoryID, out categoryDescription ))
					categoryDescription = null;

				if (categoryDescription != null)
					return categoryDescription.Abbreviation;

				return string.Empty;
			}
		}

		public string CurrencyCode
		{
			get
			{
				// Resolution order: the currency table entry for CurrencyID, then the Currency
				// text, then a fixed looked-up default when Currency is empty.
				SymbolManagerConnector.CurrencyDescription currencyDescription;
				if (!SymbolManagerConnector.Connection.currencies.TryGetValue( CurrencyID, out currencyDescription ))
					currencyDescription = null;

				if (currencyDescription != null)
					return currencyDescription.Name;

				if (string.IsNullOrEmpty( Currency ))
					return OpenInterestByStrike.ChartDataItem.ResolveLookupString( 6, 8, 2081050856, 6 );

				return Currency;
			}
		}

		public string CurrencySymbol
		{
			get
			{
				// A symbol set explicitly wins over the currency table. When neither is available,
				// a fixed resource string is returned.
				if (!string.IsNullOrEmpty( m_currencySymbol ))
					return m_currencySymbol;

				SymbolManagerConnector.CurrencyDescription currencyDescription;
				if (!SymbolManagerConnector.Connection.currencies.TryGetValue( CurrencyID, out currencyDescription ))
					currencyDescription = null;

				if (currencyDescription != null)
					return currencyDescription.Symbol;

				return ChartPriceEditor.ResolveResourceString( 19, 989109224, 8 );
			}
			set { m_currencySymbol = value; }
		}

		public string Sector
		{
			get
			{
				string sector = string.Empty;
				// A missing SectorID gives an empty string. The explicit reset keeps a failed
				// TryGetValue from returning null.
				if (!SymbolManagerConnector.Connection.sectors.TryGetValue( SectorID, out sector ))
					sector = string.Empty;
				return sector;
			}
		}

		public List<int> OptionsMarketIDs
		{
			get
			{
				// The options market list replaces MarketIDs only when it has at least one entry.
				// A null or empty options list falls back to MarketIDs.
				if (OptionsData != null && OptionsData.MarketIDs != null && OptionsData.MarketIDs.Count >= 1)
					return OptionsData.MarketIDs;

				return MarketIDs;
			}
		}

		public DateTime EffectiveExpiry
		{
			get
			{
				// A real Expiry is returned unchanged, including its time of day.
				if (Expiry != DateTime.MinValue && Expiry.Year != 1970)
					return Expiry;

				if (string.IsNullOrEmpty( strExpiry ))
					return DateTime.MinValue;

				DateTime endOfDay = DateTime.MinValue;
				// Only the exact dd/MM/yyyy layout in the invariant culture is accepted; any other
				// text yields MinValue.
				if (!DateTime.TryParseExact( strExpiry, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out endOfDay ))
					endOfDay = DateTime.MinValue;

				if (endOfDay == DateTime.MinValue)
					return DateTime.MinValue;

				// The parsed day is moved to 23:59:59, its last whole second, so the contract
				// counts as live for the whole expiry day.
				return endOfDay.Date.AddDays( 1.0 ).AddSeconds( -1.0 );
			}
		}

		/// <summary>
		/// Table from a lower price bound to the tick size that applies above it. It is set through
		/// SetTicksMap or by deserialization, and read by GetMinTick.
		/// </summary>
		public SortedDictionary<double, double> TicksMap { get; protected set; }

		public SymbolSelection HistoricalDataSymbol
		{
			get { return m_historicalDataSymbol; }
			set { m_historicalDataSymbol = value; }
		}

		public int OrdersQuantityCurrencyID
		{
			get
			{
				// Returns the explicit value when one was set. Otherwise it tracks CurrencyID, so
				// changes to CurrencyID show through until a setter call fixes the value.
				// QuoteCurrencyID below behaves the same way.
				if (m_ordersQuantityCurrencyID.HasValue)
					return m_ordersQuantityCurrencyID.GetValueOrDefault();
				return CurrencyID;
			}
			set { m_ordersQuantityCurrencyID = value; }
		}

		public int QuoteCurrencyID
		{
			get
			{
				if (m_quoteCurrencyID.HasValue)
					return m_quoteCurrencyID.GetValueOrDefault();
				return CurrencyID;
			}
			set { m_quoteCurrencyID = value; }
		}

		public bool IsSimpleCurrencyExchange { get; set; } = false;

		public bool UseMontecarloMaxProfitLossAsDefault { get; set; } = false;

		public bool SmartExchangeCombo { get; set; } = true;

		/// <summary>Routed by the broker's smart router rather than to one exchange.</summary>
		public bool IsSmartRouted => string.Equals( Exchange, "SMART", StringComparison.OrdinalIgnoreCase );

		/// <summary>Has an expiry (not the unset 1970/MinValue dates) that lies before today.</summary>
		public bool IsExpired => Expiry != DateTime.MinValue && Expiry.Year != 1970 && Expiry.Date < DateTime.Today;

		/// <summary>
		/// Null means unset. The binary format stores it behind a presence flag, and
		/// OptionCalcMethod is stored the same way.
		/// </summary>
		public OptionClass? OptionExerciseStyle { get; set; } = null;

		public OptionCalcMethod? OptionCalcMethod { get; set; } = null;

		public bool TotalReturn { get; set; } = false;
		#endregion Data

		/// <summary>
		/// Resets the fields that Clear covers before incoming data is applied, so values from
		/// earlier use do not mix with it.
		/// </summary>
		private void ProtoBeforeDeserialization()
		{
			Clear();
		}

		/// <summary>
		/// Normalizes data after a read. A null market list becomes empty, a zero PriceMagnifier
		/// becomes 1 so tick scaling never multiplies by zero, and the data-feed key "SMAP::SMAP"
		/// is rewritten to "CSVImport::CSV Import".
		/// </summary>
		private void ProtoAfterDeserialization()
		{
			if (MarketIDs == null)
				MarketIDs = new List<int>();

			if (PriceMagnifier == 0)
				PriceMagnifier = 1;

			if (DataFeed == "SMAP::SMAP")
				DataFeed = "CSVImport::CSV Import";
		}

		public SymbolSelection()
		{
			// Defaults come from Clear rather than from the field initializers where the two
			// differ, as with Expiry.
			Clear();
		}

		/// <summary>
		/// Always creates the base type. Because the method is virtual, a derived type must
		/// override it to keep its own type and extra fields in the copy.
		/// </summary>
		public virtual SymbolSelection CreateCopy()
		{
			var sel = new SymbolSelection();
			sel.CopyFrom( this );
			return sel;
		}


		public virtual void CopyFrom( SymbolSelection rhs )
		{
			// A null source leaves this instance unchanged.
			if ((object)rhs == null)
				return;

			// The cached identifier is copied too, so the copy reports the same Identifier without
			// a new data-feed lookup.
			m_identifier = rhs.m_identifier;
			ID = rhs.ID;
			m_name = rhs.m_name;
			Symbol = rhs.Symbol;
			SecurityType = rhs.SecurityType;
			Expiry = rhs.Expiry;
			strExpiry = rhs.strExpiry;
			Overnight = rhs.Overnight;
			Strike = rhs.Strike;
			Right = rhs.Right;
			Multiplier = rhs.Multiplier;
			Exchange = rhs.Exchange;
			PrimaryExchange = rhs.PrimaryExchange;
			Currency = rhs.Currency;
			LocalSymbol = rhs.LocalSymbol;
			IncludeExpired = rhs.IncludeExpired;
			PointValue = rhs.PointValue;
			LotSize = rhs.LotSize;
			TickID = rhs.TickID;
			OrderType = rhs.OrderType;
			BrokerCostsID = rhs.BrokerCostsID;
			DataFeed = rhs.DataFeed;
			// Collections, broker parameters, display format, session collections, the ticks map,
			// options and futures data and the historical symbol are all duplicated, so edits on
			// the copy do not reach the source. Tag is the exception and stays shared.
			MarketIDs = new List<int>(rhs.MarketIDs);
			BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty( rhs.BrokerOrderParameters );
			Weight = rhs.Weight;
			Timezone = rhs.Timezone;
			TradingClass = rhs.TradingClass;
			SectorID = rhs.SectorID;
			CategoryID = rhs.CategoryID;
			CurrencyID = rhs.CurrencyID;
			ETFRatio = rhs.ETFRatio;
			m_currencySymbol = rhs.m_currencySymbol;
			SecurityID = rhs.SecurityID;
			ISIN = rhs.ISIN;
			ImportTicker = rhs.ImportTicker;
			ImportMultiplier = rhs.ImportMultiplier;
			ImportContractSize = rhs.ImportContractSize;
			UseBidAskForRealtime = rhs.UseBidAskForRealtime;
			TicksMap = rhs.TicksMap != null ? new SortedDictionary<double,double>( rhs.TicksMap ) : null;
			PriceMagnifier = rhs.PriceMagnifier;
			MinimumAmount = rhs.MinimumAmount;
			SuggestedSecurityType = rhs.SuggestedSecurityType;
			SuggestedPremiumConvention = rhs.SuggestedPremiumConvention;
			SuggestedDeltaConvention = rhs.SuggestedDeltaConvention;
			UseAsExchangeRate = rhs.UseAsExchangeRate;
			DefaultNotionalMode = rhs.DefaultNotionalMode;
			ContractID = rhs.ContractID;
			Tag = rhs.Tag;
			DisplayFormat = rhs.DisplayFormat == null ? null : new PriceDisplayFormat( rhs.DisplayFormat );
			CanHaveHistoricalChart = rhs.CanHaveHistoricalChart;
			CanTrade = rhs.CanTrade;
			ExchangeSessions = rhs.ExchangeSessions != null ? new ExchangeSessionsCollection(rhs.ExchangeSessions) : null;
			OptionsExchangeSessions = rhs.OptionsExchangeSessions != null ? new ExchangeSessionsCollection(rhs.OptionsExchangeSessions) : null;
			CanBeUsedInMultiLeg = rhs.CanBeUsedInMultiLeg;
			OrdersQuantityDecimalDigits = rhs.OrdersQuantityDecimalDigits;
			OrdersQuantityBlockSize = rhs.OrdersQuantityBlockSize;
			UseAmountAsQuantity = rhs.UseAmountAsQuantity;
			StrikeMultiplier = rhs.StrikeMultiplier;
			QuantityFieldHint = rhs.QuantityFieldHint;
			StrategyEngine = rhs.StrategyEngine;
			UseAsExchangeRateInPutCallParity = rhs.UseAsExchangeRateInPutCallParity;
			m_ordersQuantityCurrencyID = rhs.m_ordersQuantityCurrencyID;
			m_quoteCurrencyID = rhs.m_quoteCurrencyID;
			IsSimpleCurrencyExchange = rhs.IsSimpleCurrencyExchange;
			UseMontecarloMaxProfitLossAsDefault = rhs.UseMontecarloMaxProfitLossAsDefault;
			SmartExchangeCombo = rhs.SmartExchangeCombo;
			OptionExerciseStyle = rhs.OptionExerciseStyle;
			this.OptionCalcMethod = rhs.OptionCalcMethod;
			HistoricalDataSymbol = rhs.HistoricalDataSymbol != null ? rhs.HistoricalDataSymbol.CreateCopy() : null;
			OptionsData = rhs.OptionsData != null ? new OptionsSymbol( rhs.OptionsData ) : null;
			// FuturesData is replaced only when the source has a list. A null source list leaves
			// this instance's current list in place.
			if (rhs.FuturesData != null)
			{
				FuturesData = new List<FuturesSymbol>();
				foreach (FuturesSymbol futuresSymbol in rhs.FuturesData)
				{
					var item = new FuturesSymbol(futuresSymbol);
					FuturesData.Add( item );
				}
			}
			TotalReturn = rhs.TotalReturn;
		}

		/// <summary>
		/// Virtual so that derived types can reset their own state. The constructor and
		/// ProtoBeforeDeserialization both go through it.
		/// </summary>
		protected virtual void Clear()
		{
			m_identifier = string.Empty;
			ID = string.Empty;
			m_name = string.Empty;
			Symbol = string.Empty;
			this.SecurityType = string.Empty;
			// This sets MinValue, not the 1970 initializer value; both count as unset elsewhere.
			Expiry = DateTime.MinValue;
			strExpiry = string.Empty;
			Overnight = false;
			Strike = 0.0;
			Right = string.Empty;
			Multiplier = string.Empty;
			Exchange = string.Empty;
			PrimaryExchange = string.Empty;
			Currency = string.Empty;
			LocalSymbol = string.Empty;
			IncludeExpired = false;
			PointValue = 1.0;
			LotSize = 1.0;
			TickID = -1;
			this.OrderType = 0;
			BrokerCostsID = -1;
			DataFeed = string.Empty;
			MarketIDs = new List<int>();
			BrokerOrderParameters = new BrokerOrderParameters();
			Weight = 1.0;
			Timezone = string.Empty;
			ETFRatio = 1.0;
			m_currencySymbol = string.Empty;
			SecurityID = -1;
			ISIN = string.Empty;
			ImportTicker = string.Empty;
			ImportMultiplier = double.NaN;
			ImportContractSize = double.NaN;
			UseBidAskForRealtime = false;
			TicksMap = null;
			PriceMagnifier = 1;
			MinimumAmount = 0.0;
			SuggestedSecurityType = null;
			SuggestedPremiumConvention = null;
			SuggestedDeltaConvention = null;
			UseAsExchangeRate = false;
			DefaultNotionalMode = null;
			ContractID = 0;
			Tag = null;
			DisplayFormat = null;
			CanHaveHistoricalChart = true;
			CanTrade = true;
			ExchangeSessions = null;
			OptionsExchangeSessions = null;
			CanBeUsedInMultiLeg = false;
			OrdersQuantityDecimalDigits = 0;
			OrdersQuantityBlockSize = 1.0;
			UseAmountAsQuantity = false;
			StrikeMultiplier = 1.0;
			QuantityFieldHint = null;
			m_ordersQuantityCurrencyID = null;
			m_quoteCurrencyID = null;
			IsSimpleCurrencyExchange = false;
			UseMontecarloMaxProfitLossAsDefault = false;
			SmartExchangeCombo = true;
			TotalReturn = false;
		}

		/// <summary>
		/// Two instances are equal when their GetData strings match, meaning the Identifier plus,
		/// when broker parameters exist, a separator and the account string. The same identifier on
		/// two different accounts is therefore unequal. Evaluating this may trigger an Identifier
		/// lookup and cache its result.
		/// </summary>
		public static bool operator ==( SymbolSelection Selection1, SymbolSelection Selection2 )
		{
			if (ReferenceEquals( Selection1, Selection2 ))
				return true;

			if ((object)Selection1 == null)
				return false;

			if ((object)Selection2 == null)
				return false;

			return Selection1.GetData() == Selection2.GetData();
		}

		public static bool operator !=( SymbolSelection Selection1, SymbolSelection Selection2 )
		{
			// Two nulls are equal, so != returns false for them; every other case negates ==.
			if ((object)Selection1 == null && (object)Selection2 == null)
				return false;

			return !(Selection1 == Selection2);
		}

		public bool Equals( SymbolSelection other )
		{
			if ((object)other == null)
				return false;

			if (ReferenceEquals( this, other ))
				return true;

			return this == other;
		}

		public override bool Equals( object obj )
		{
			if (obj == null)
				return false;

			if (ReferenceEquals( this, obj ))
				return true;

			// Only exact SymbolSelection instances compare equal through this overload. An
			// argument of a derived type returns false even when its data matches.
			if (obj.GetType() != typeof(SymbolSelection))
				return false;

			return Equals((SymbolSelection) obj);
		}

		public override int GetHashCode()
		{
			// Hashes the same string that == compares, which keeps hash codes consistent with
			// equality.
			return GetData().GetHashCode();
		}

		private string GetData()
		{
			string identifier = Identifier;
			if (BrokerOrderParameters != null)
				identifier = string.Concat( identifier, SingleAssetSettingsControl.DecodeString( 1176216336, 6, '\u00D5', 7 ), BrokerOrderParameters.AccountString );
			return identifier;
		}

		public override string ToString()
		{
			return GetData();
		}

		public string GetExpiryString()
		{
			string result = string.Empty;
			// A set Expiry is formatted as yyyyMMdd unless its month and year match a fixed
			// decoded value. In that case, as with an unset Expiry, the strExpiry text is used
			// instead. With neither available, the result is empty.
			if (Expiry != DateTime.MinValue && Expiry.ToString( "MM/yyyy" ) != SingleAssetSettingsControl.DecodeString( 1176216350, 4, '\u0017', 0 ))
				result = Expiry.ToString( "yyyyMMdd" );
			else if (!string.IsNullOrEmpty( strExpiry ))
				result = strExpiry;
			return result;
		}

		public string GetPriceString( double price )
		{
			// int.MinValue is the marker meaning the digit count should be derived from the tick
			// size.
			return GetPriceString( price, int.MinValue );
		}

		public string GetPriceString( double price, int digits, bool removeTrailingZeros = false )
		{
			// A DisplayFormat overrides all other formatting.
			if (DisplayFormat != null)
				return PriceDisplayFormat.GetPriceString(price, DisplayFormat.Format, DisplayFormat.Decimals, DisplayFormat.NumeratorDecimals);

			string format = SingleAssetChartSource.DecodeString( 6, 495257728, null );
			// Digits are derived from the minimum tick at this price only when that tick passes
			// ValidatePrice. Otherwise digits stay at int.MinValue and the default format is kept.
			if (digits == int.MinValue)
			{
				double minTick = GetMinTick(price);
				if (ControlHelper.ValidatePrice( minTick, 603, 560 ))
					digits = MultiLegOrderRequest.ResolveDecimalDigits( minTick, 134, 149 );
			}

			// Any negative digit count keeps the default format. A positive count appends that
			// many placeholders, using '#' when trailing zeros should be dropped and '0'
			// otherwise.
			if (digits >= 0)
			{
				char repdigit = removeTrailingZeros ? '#' : '0';
				if (digits > 0)
					format = OpenInterestExport.ChartDataItem.LookupString( 1, 241598083, 11 ) + new string( repdigit, digits );
				else
					format = OpenInterestExport.ChartDataItem.LookupString( 7, 241598081, 0 );
			}

			// The invariant culture keeps the decimal separator independent of the machine's
			// locale.
			return price.ToString( format, CultureInfo.InvariantCulture );
		}

		public string GetHTMLPriceString( double price )
		{
			return GetHTMLPriceString( price, int.MinValue );
		}

		/// <summary>
		/// Follows the same digit rules as GetPriceString, but always pads with '0' and formats
		/// through the HTML method of PriceDisplayFormat.
		/// </summary>
		public string GetHTMLPriceString( double price, int digits )
		{
			if (DisplayFormat != null)
				return PriceDisplayFormat.GetHTMLPriceString( price, DisplayFormat.Format, DisplayFormat.Decimals, DisplayFormat.NumeratorDecimals );

			string format = SingleAssetChartSource.DecodeString( 3, 495257733, null );
			if (digits == int.MinValue)
			{
				double minTick = GetMinTick( price );
				if (ControlHelper.ValidatePrice( minTick, 464, 443 ))
					digits = MultiLegOrderRequest.ResolveDecimalDigits( minTick, 824, 811 );
			}

			if (digits >= 0)
			{
				if (digits > 0)
					format = OpenInterestExport.ChartDataItem.LookupString( 3, 241598081, 6 ) + new string( '0', digits );
				else
					format = OpenInterestExport.ChartDataItem.LookupString( 2, 241598084, 4 );
			}

			return price.ToString( format, CultureInfo.InvariantCulture );
		}

		public double GetMinTick( double price )
		{
			// The sorted dictionary is ordered by ascending key, so walking it in reverse returns
			// the tick of the largest bound strictly below the price. With bounds 0 → 0.01 and 10
			// → 0.05, a price of 12 gives 0.05 and a price of exactly 10 gives 0.01.
			if (TicksMap != null && TicksMap.Count > 0)
			{
				foreach (KeyValuePair<double, double> keyValuePair in TicksMap.Reverse())
				{
					if (keyValuePair.Key < price)
						return keyValuePair.Value;
				}
			}

			// When the map is null or empty, or no bound lies below the price (for example price 0
			// with a lowest bound of 0), the tick comes from the TickID-based lookup.
			return SingleAssetSettingsControl.GetMinTickValue( TickID, price, 880, 769 );
		}

		public double RoundTick( double price )
		{
			// Invalid prices or invalid ticks are returned unrounded instead of failing.
			if (!ControlHelper.ValidatePrice( price, 25, 114 ))
				return price;

			double minTick = GetMinTick(price);
			if (!ControlHelper.ValidatePrice( minTick, 931, 968 ))
				return price;

			return price.RoundTick(minTick);
		}

		public void SetTicksMap( SortedDictionary<double,double> ticks )
		{
			// Null clears the table, so GetMinTick falls back to the TickID lookup.
			if (ticks == null)
			{
				TicksMap = null;
				return;
			}

			// With a magnifier of 1, a copy of the input is stored; the caller's dictionary is
			// never kept.
			if (PriceMagnifier == 1)
			{
				TicksMap = new SortedDictionary<double, double>(ticks);
				return;
			}

			// Only the tick sizes are scaled, not the price bounds. With PriceMagnifier 100, an
			// entry 10 → 0.01 is stored as 10 → 1.
			var ticksMap = new SortedDictionary<double, double>();
			foreach (KeyValuePair<double, double> tick in ticks)
				ticksMap.Add( tick.Key, tick.Value * PriceMagnifier );
			TicksMap = ticksMap;
		}

		public virtual double GetProfitLoss( double qty, double entryPrice, double exitPrice )
		{
			// Entry 100, exit 105, qty 2, PointValue 50 and LotSize 1 give (105 - 100) * 2 * 50 *
			// 1 = 500. A negative qty for a short position flips the sign.
			return (exitPrice - entryPrice) * qty * PointValue * LotSize;
		}

		public virtual double? GetSecondaryCurrencyTradeQuantity( double qty, double price )
		{
			// The base type reports no secondary-currency quantity; the method is virtual so other
			// types can supply one.
			return null;
		}

		public int CompareForRealtime( SymbolSelection rhs )
		{
			// Without a matching data feed this returns -1 whatever rhs is. Otherwise the feed
			// decides how realtime symbols compare; CompareForOrders works the same way for
			// orders.
			IDataFeed bySymbolSelection = AvailableDataFeeds.GetBySymbolSelection(this);
			if (bySymbolSelection == null)
				return -1;
			return bySymbolSelection.CompareRealtimeSymbols(this, rhs);
		}

		public int CompareForOrders( SymbolSelection rhs )
		{
			IDataFeed bySymbolSelection = AvailableDataFeeds.GetBySymbolSelection(this);
			if (bySymbolSelection == null)
				return -1;
			return bySymbolSelection.CompareOrderSymbols(this, rhs);
		}

		public virtual double GetOrderAmount( double qty, double price )
		{
			// Gross order value, whose sign follows qty and price.
			return qty * price * PointValue * LotSize;
		}

		public virtual double GetOrderPriceByAmount( double amount, double qty )
		{
			// Zero, NaN and infinite amounts give NaN rather than a price.
			if (double.IsInfinity( amount ) || double.IsNaN( amount ) || Math.Abs( amount ) < double.Epsilon)
				return double.NaN;

			// Both signs are dropped. An amount of 10000 with qty -2, PointValue 50 and LotSize 1
			// gives 10000 / (2 * 50 * 1) = 100.
			double divisor = Math.Abs( qty ) * PointValue * LotSize;
			if (double.IsInfinity( divisor ) || double.IsNaN( divisor ) || Math.Abs( divisor ) < double.Epsilon)
				return double.NaN;

			return Math.Abs( amount ) / divisor;
		}

		public virtual double GetTakeProfitStopLossPrice( double profitLossTarget, double qty, double entryPrice, bool roundToNearestTick )
		{
			if (double.IsInfinity( profitLossTarget ) || double.IsNaN( profitLossTarget ) || Math.Abs( profitLossTarget ) < double.Epsilon)
				return double.NaN;

			if (double.IsInfinity( qty ) || double.IsNaN( qty ) || Math.Abs( qty ) < double.Epsilon)
				return double.NaN;

			if (double.IsInfinity( entryPrice ) || double.IsNaN( entryPrice ) || Math.Abs( entryPrice ) < double.Epsilon)
				return double.NaN;

			// The sign of qty is kept, so the price moves in the direction that produces the
			// target for that side.
			double divisor = qty * PointValue * LotSize;
			if (double.IsInfinity( divisor ) || double.IsNaN( divisor ) || Math.Abs( divisor ) < double.Epsilon)
				return double.NaN;

			// This is the inverse of GetProfitLoss. Target 500, qty 2, PointValue 50 and LotSize 1
			// give a divisor of 100 and a price 5 above entry; with qty -2 the same target lands 5
			// below entry.
			double price = entryPrice + profitLossTarget / divisor;
			if (roundToNearestTick)
				price = RoundTick( price );
			return price;
		}

		public virtual string GetProfitLossString( double pl )
		{
			// Formats the amount with CurrencySymbol, which itself falls back to a default symbol
			// when none is known.
			return DataFeedUtils.ConvertCurrencyToString<string>( pl, CurrencySymbol, 542, 513 );
		}

		public virtual bool IsInSession( DateTime dt )
		{
			// Explicit sessions override the connection's market-based schedule.
			if (ExchangeSessions != null)
				return ExchangeSessions.IsInSession( dt );
			return SymbolManagerConnector.Connection.IsInSession( MarketIDs, dt );
		}

		public virtual bool IsInSession( DateTime dt, double minutesOffset, bool useOptionsMarkets )
		{
			// Options route: explicit options sessions come first, then OptionsMarketIDs, which
			// itself falls back to MarketIDs when the options list is empty.
			if (useOptionsMarkets)
			{
				if (OptionsExchangeSessions != null)
					return OptionsExchangeSessions.IsInSession( dt, minutesOffset );

				List<int> optionsMarketIds = OptionsMarketIDs;
				if (optionsMarketIds == null || optionsMarketIds.Count < 1)
					return false;

				// The time counts as in session as soon as any one market reports it within its
				// session. The minutes offset is passed to each check.
				foreach (int marketId in OptionsMarketIDs)
				{
					if (global::DataFeed.Properties.Resources.IsWithinSession( marketId, dt, minutesOffset, '\u0362', 773 ))
						return true;
				}
				return false;
			}

			if (ExchangeSessions != null)
				return ExchangeSessions.IsInSession( dt, minutesOffset );

			// With no markets the time is never in session.
			if (MarketIDs == null || MarketIDs.Count < 1)
				return false;

			foreach (int marketId in MarketIDs)
			{
				if (global::DataFeed.Properties.Resources.IsWithinSession( marketId, dt, minutesOffset, '\u0257', 560 ))
					return true;
			}
			return false;
		}

		public virtual void GetCurrentTimeSession( DateTime analysisDate, out DateTime dtStart, out DateTime dtEnd )
		{
			// MinValue in both outputs is the state GetTradingHours reads as no session found.
			dtStart = dtEnd = DateTime.MinValue;
			if (ExchangeSessions != null)
				ExchangeSessions.GetCurrentTimeSession( analysisDate, out dtStart, out dtEnd );
			else
				SymbolManagerConnector.Connection.GetCurrentTimeSession( MarketIDs, analysisDate, out dtStart, out dtEnd );
		}

		public virtual void GetTodayTimeSession( DateTime analysisDate, out DateTime dtStart, out DateTime dtEnd )
		{
			dtStart = dtEnd = DateTime.MinValue;
			if (ExchangeSessions != null)
				ExchangeSessions.GetTodayTimeSession( analysisDate, out dtStart, out dtEnd );
			else
				SymbolManagerConnector.Connection.GetTodayTimeSession( MarketIDs, analysisDate, out dtStart, out dtEnd );
		}

		public virtual void GetTradingHours( DateTime analysisDate, Action<TimeSpan, TimeSpan, bool> onComplete )
		{
			// Without explicit sessions, the connection handles both the request and the callback,
			// including when onComplete is null.
			if (ExchangeSessions == null)
			{
				SymbolManagerConnector.Connection.GetTradingHours( MarketIDs, analysisDate, onComplete );
				return;
			}

			bool inSession = false;
			TimeSpan tsStart = TimeSpan.Zero;
			TimeSpan tsEnd = TimeSpan.Zero;
			// With explicit sessions, a null callback makes this call do nothing.
			if (onComplete == null)
				return;

			DateTime date = analysisDate;
			DateTime dtStart = DateTime.MinValue;
			DateTime dtEnd = DateTime.MinValue;
			// Searches forward one day at a time until a session is found. The loop stops once the
			// date is more than seven days past analysisDate, so at most nine dates are tried:
			// analysisDate and the eight days after it.
			while (true)
			{
				GetCurrentTimeSession( date, out dtStart, out dtEnd );
				if (dtStart != DateTime.MinValue || dtEnd != DateTime.MinValue)
					break;
				if ((date - analysisDate).TotalDays > 7.0)
					break;
				date = date.AddDays( 1.0 );
			}

			// Both bounds must be set. inSession is evaluated at analysisDate even when the
			// session was found on a later date, and only the times of day are reported.
			if (dtStart != DateTime.MinValue && dtEnd != DateTime.MinValue)
			{
				inSession = IsInSession( analysisDate );
				tsStart = dtStart.TimeOfDay;
				tsEnd = dtEnd.TimeOfDay;
			}

			// The callback runs synchronously here, with zeros and false when nothing was found.
			onComplete( tsStart, tsEnd, inSession );
		}

		/// <summary>
		/// Synchronous variant. With explicit sessions, only the session at analysisDate itself is
		/// examined, with no forward search.
		/// </summary>
		public virtual void GetTradingHours( DateTime analysisDate, out TimeSpan tsStart, out TimeSpan tsEnd, out bool inSession )
		{
			inSession = false;
			tsStart = TimeSpan.Zero;
			tsEnd = TimeSpan.Zero;
			if (ExchangeSessions == null)
			{
				SymbolManagerConnector.Connection.GetTradingHours( MarketIDs, analysisDate, out tsStart, out tsEnd, out inSession, false );
				return;
			}

			DateTime dtStart, dtEnd;
			GetCurrentTimeSession( analysisDate, out dtStart, out dtEnd );
			if (dtStart == DateTime.MinValue || dtEnd == DateTime.MinValue)
				return;

			inSession = IsInSession( analysisDate );
			tsStart = dtStart.TimeOfDay;
			tsEnd = dtEnd.TimeOfDay;
		}

		public static void RegisterSerializer( int magicNumber, SymbolSelectionSerializer serializer )
		{
			if (serializer == null)
				return;
			m_serializers.AddOrUpdate( magicNumber, serializer, ( key, existing ) => serializer );
		}

		[MethodImpl( MethodImplOptions.AggressiveInlining )]
		public virtual void SaveBinaryWriter( BinaryWriter bw )
		{
			// Base instances write the base magic number. SaveBinaryWriterBase accepts another
			// number, which lets ReadBinaryReader dispatch such a payload to the serializer
			// registered for it.
			SaveBinaryWriterBase( bw, MAGIC_NUMBER );
		}

		protected virtual void SaveBinaryWriterBase( BinaryWriter bw, int magicNumber )
		{
			if (bw == null)
				return;

			// The payload is built in a memory buffer first and handed to LoadSave.Write together
			// with the target writer at the end.
			using (var ms = new MemoryStream())
			using (var writer = new BinaryWriter( ms ))
			{
				writer.Write( magicNumber );
				writer.Write( BINARYWRITER_VERSION );

				// Null strings are turned into empty strings in place because
				// BinaryWriter.Write(string) throws on null. Saving therefore changes the instance
				// as a side effect.
				if (string.IsNullOrEmpty( ID )) ID = string.Empty;
				if (string.IsNullOrEmpty( m_name )) m_name = string.Empty;
				if (string.IsNullOrEmpty( Symbol )) Symbol = string.Empty;
				if (string.IsNullOrEmpty( this.SecurityType )) this.SecurityType = string.Empty;
				if (string.IsNullOrEmpty( strExpiry )) strExpiry = string.Empty;
				if (string.IsNullOrEmpty( Right )) Right = string.Empty;
				if (string.IsNullOrEmpty( Multiplier )) Multiplier = string.Empty;
				if (string.IsNullOrEmpty( Exchange )) Exchange = string.Empty;
				if (string.IsNullOrEmpty( PrimaryExchange )) PrimaryExchange = string.Empty;
				if (string.IsNullOrEmpty( Currency )) Currency = string.Empty;
				if (string.IsNullOrEmpty( LocalSymbol )) LocalSymbol = string.Empty;
				if (string.IsNullOrEmpty( DataFeed )) DataFeed = string.Empty;
				if (string.IsNullOrEmpty( Timezone )) Timezone = string.Empty;
				if (string.IsNullOrEmpty( TradingClass )) TradingClass = string.Empty;
				if (string.IsNullOrEmpty( m_currencySymbol )) m_currencySymbol = string.Empty;
				if (string.IsNullOrEmpty( ISIN )) ISIN = string.Empty;
				if (string.IsNullOrEmpty( ImportTicker )) ImportTicker = string.Empty;

				// A null enum is encoded as int.MinValue, which the reader maps back to null.
				int suggestedSecurityType = SuggestedSecurityType.HasValue ? (int)SuggestedSecurityType.Value : int.MinValue;
				int suggestedPremiumConvention = SuggestedPremiumConvention.HasValue ? (int)SuggestedPremiumConvention.Value : int.MinValue;
				int suggestedDeltaConvention = SuggestedDeltaConvention.HasValue ? (int)SuggestedDeltaConvention.Value : int.MinValue;
				int defaultNotionalMode = DefaultNotionalMode.HasValue ? (int)DefaultNotionalMode.Value : int.MinValue;

				// This write order defines the format. ReadBinaryReaderBase reads the same fields
				// in the same order, so a new field has to be appended at the end on both sides
				// and placed behind a new version check.
				writer.Write( ID );
				writer.Write( m_name );
				writer.Write( Symbol );
				writer.Write( this.SecurityType );
				writer.Write( Expiry.Ticks );
				writer.Write( strExpiry );
				writer.Write( Overnight );
				writer.Write( Strike );
				writer.Write( Right );
				writer.Write( Multiplier );
				writer.Write( Exchange );
				writer.Write( PrimaryExchange );
				writer.Write( Currency );
				writer.Write( LocalSymbol );
				writer.Write( IncludeExpired );
				writer.Write( PointValue );
				writer.Write( LotSize );
				writer.Write( TickID );
				writer.Write( this.OrderType );
				writer.Write( BrokerCostsID );
				writer.Write( DataFeed );
				LoadSave.WriteObject<List<int>>( writer, MarketIDs );
				SerializationSupport.WriteBrokerOrderParameters( writer, BrokerOrderParameters );
				writer.Write( Weight );
				writer.Write( Timezone );
				SerializationSupport.WriteOptionsSymbol( writer, OptionsData );
				writer.Write( TradingClass );
				writer.Write( SectorID );
				writer.Write( CategoryID );
				writer.Write( CurrencyID );
				writer.Write( ETFRatio );
				writer.Write( m_currencySymbol );

				// Futures data is stored as a count followed by that many entries. Null and empty
				// lists both write 0, and both read back as null.
				if (FuturesData != null && FuturesData.Count >= 1)
				{
					writer.Write( FuturesData.Count );
					for (int i = 0; i < FuturesData.Count; i++)
						SerializationSupport.WriteFuturesSymbol( writer, FuturesData[i] );
				}
				else
				{
					writer.Write( 0 );
				}

				writer.Write( SecurityID );
				writer.Write( ISIN );
				writer.Write( ImportTicker );
				writer.Write( ImportMultiplier );
				writer.Write( ImportContractSize );
				LoadSave.WriteObject<SortedDictionary<double, double>>( writer, TicksMap );
				writer.Write( UseBidAskForRealtime );
				writer.Write( PriceMagnifier );
				writer.Write( MinimumAmount );
				writer.Write( suggestedSecurityType );
				writer.Write( suggestedPremiumConvention );
				writer.Write( suggestedDeltaConvention );
				writer.Write( UseAsExchangeRate );
				writer.Write( defaultNotionalMode );
				writer.Write( ContractID );
				SerializationSupport.WritePriceDisplayFormat( writer, DisplayFormat );
				writer.Write( CanHaveHistoricalChart );
				writer.Write( CanTrade );
				SerializationSupport.WriteExchangeSessionsCollection( writer, ExchangeSessions );
				SerializationSupport.WriteExchangeSessionsCollection( writer, OptionsExchangeSessions );
				writer.Write( CanBeUsedInMultiLeg );
				writer.Write( OrdersQuantityDecimalDigits );
				SerializationSupport.Write( writer, HistoricalDataSymbol );
				writer.Write( OrdersQuantityBlockSize );
				writer.Write( UseAmountAsQuantity );
				writer.Write( StrikeMultiplier );

				// Values that may be absent are written as a bool presence flag, followed by the
				// value only when the flag is true.
				if (QuantityFieldHint != null)
				{
					writer.Write( true );
					writer.Write( QuantityFieldHint );
				}
				else
				{
					writer.Write( false );
				}

				writer.Write( (int)StrategyEngine );
				writer.Write( UseAsExchangeRateInPutCallParity );

				if (m_ordersQuantityCurrencyID.HasValue)
				{
					writer.Write( true );
					writer.Write( m_ordersQuantityCurrencyID.Value );
				}
				else
				{
					writer.Write( false );
				}

				if (m_quoteCurrencyID.HasValue)
				{
					writer.Write( true );
					writer.Write( m_quoteCurrencyID.Value );
				}
				else
				{
					writer.Write( false );
				}

				writer.Write( IsSimpleCurrencyExchange );
				writer.Write( UseMontecarloMaxProfitLossAsDefault );
				writer.Write( SmartExchangeCombo );

				if (OptionExerciseStyle.HasValue)
				{
					writer.Write( true );
					writer.Write( (int)OptionExerciseStyle.Value );
				}
				else
				{
					writer.Write( false );
				}

				if (this.OptionCalcMethod.HasValue)
				{
					writer.Write( true );
					writer.Write( (int)this.OptionCalcMethod.Value );
				}
				else
				{
					writer.Write( false );
				}

				writer.Write( TotalReturn );
				LoadSave.Write( bw, ms );
			}
		}

		public static SymbolSelection ReadBinaryReader( BinaryReader br, bool reloadFromSymbolManagerIfAvailable )
		{
			// A null reader gives null.
			if (br == null)
				return null;

			using (var ms = new MemoryStream())
			{
				// The whole payload is copied into a memory buffer first, so its magic number can
				// be inspected and the stream rewound for whichever reader handles it.
				OpenInterestExport.ReadStream<MemoryStream, BinaryReader>( br, ms, '\u0243', '\u024E' );
				ms.Seek( 0L, SeekOrigin.Begin );

				int magicNumber = 0;
				// leaveOpen true keeps the buffer usable after this peeking reader is disposed.
				using (var reader = new BinaryReader( ms, LoginControl.GetDefaultEncoding( 677, 757 ), true ))
				{
					magicNumber = reader.ReadInt32();
				}

				ms.Seek( 0L, SeekOrigin.Begin );

				SymbolSelectionSerializer serializer;
				if (!m_serializers.TryGetValue( magicNumber, out serializer ))
					serializer = null;

				// A serializer registered for the magic number takes over completely; neither the
				// reload nor OnSymbolDeserialized happens on that path.
				if (serializer != null)
					return serializer.ReadBinaryReader( ms );

				var selection = new SymbolSelection();
				// Without a registered serializer the base layout is required. A mismatched magic
				// number or any read error returns null.
				if (!selection.ReadBinaryReaderBase( ms, MAGIC_NUMBER ))
					return null;

				// When reloading is requested and SecurityID is positive, a non-null instance
				// returned by the data feed for that ID is returned instead. Only OrderType is
				// taken from the stream, and the event is not raised for the reloaded instance.
				if (reloadFromSymbolManagerIfAvailable && selection.SecurityID > 0)
				{
					IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection( selection );
					if (dataFeed != null)
					{
						SymbolSelection reloaded = dataFeed.GetSymbolSelectionFromSymbolManagerID( selection.SecurityID, selection.BrokerOrderParameters );
						if (reloaded != null)
						{
							reloaded.OrderType = selection.OrderType;
							return reloaded;
						}
					}
				}

				// A local copy of the delegate keeps a handler removed concurrently from causing a
				// call through null.
				EventHandler<SymbolSelection> handler = OnSymbolDeserialized;
				if (handler != null)
					handler( null, selection );
				return selection;
			}
		}

		protected virtual bool ReadBinaryReaderBase( MemoryStream ms, int requiredMagicNumber )
		{
			// Any exception during parsing yields false, and this instance may then be left partly
			// overwritten with data from the stream.
			try
			{
				if (ms == null)
					return false;

				ms.Seek( 0L, SeekOrigin.Begin );
				using (var br = new BinaryReader( ms ))
				{
					if (br.ReadInt32() != requiredMagicNumber)
						return false;

					int version = br.ReadInt32();
					ID = br.ReadString();
					m_name = br.ReadString();
					Symbol = br.ReadString();
					this.SecurityType = br.ReadString();
					Expiry = new DateTime( br.ReadInt64() );
					strExpiry = br.ReadString();
					Overnight = br.ReadBoolean();
					Strike = br.ReadDouble();
					Right = br.ReadString();
					Multiplier = br.ReadString();
					Exchange = br.ReadString();
					PrimaryExchange = br.ReadString();
					Currency = br.ReadString();
					LocalSymbol = br.ReadString();
					IncludeExpired = br.ReadBoolean();
					PointValue = br.ReadDouble();
					LotSize = br.ReadDouble();
					TickID = br.ReadInt32();
					this.OrderType = br.ReadInt32();
					BrokerCostsID = br.ReadInt32();
					DataFeed = br.ReadString();
					MarketIDs = LoadSave.ReadObject<List<int>>( br );
					BrokerOrderParameters = SerializationSupport.ReadBrokerOrderParameters( br );
					Weight = br.ReadDouble();
					Timezone = br.ReadString();
					OptionsData = SerializationSupport.ReadOptionsSymbol( br );
					TradingClass = br.ReadString();
					SectorID = br.ReadInt32();
					CategoryID = br.ReadInt32();
					CurrencyID = br.ReadInt32();
					ETFRatio = br.ReadDouble();

					// Payloads older than version 11 hold a double and two ints at this position.
					// They are read and discarded to keep the following fields aligned.
					if (version < 11)
					{
						br.ReadDouble();
						br.ReadInt32();
						br.ReadInt32();
					}

					m_currencySymbol = br.ReadString();
					// Only a positive count creates the list, and null entries returned by the
					// reader are skipped.
					int futuresCount = br.ReadInt32();
					if (futuresCount > 0)
					{
						FuturesData = new List<FuturesSymbol>();
						for (int i = 0; i < futuresCount; i++)
						{
							FuturesSymbol futuresSymbol = SerializationSupport.ReadFuturesSymbol( br );
							if (futuresSymbol != null)
								FuturesData.Add( futuresSymbol );
						}
					}

					// Each block below reads fields that exist only from its version onward. For
					// example, a version 5 payload reads TicksMap but stops before
					// UseBidAskForRealtime, leaving the later fields at the values Clear gave
					// them.
					if (version > 1)
					{
						SecurityID = br.ReadInt32();
						ISIN = br.ReadString();
					}

					if (version > 2)
						ImportTicker = br.ReadString();

					if (version > 3)
					{
						ImportMultiplier = br.ReadDouble();
						ImportContractSize = br.ReadDouble();
					}

					if (version > 4)
						TicksMap = LoadSave.ReadObject<SortedDictionary<double, double>>( br );

					if (version > 5)
						UseBidAskForRealtime = br.ReadBoolean();

					if (version > 6)
						PriceMagnifier = br.ReadInt32();

					if (version > 7)
					{
						MinimumAmount = br.ReadDouble();
						int securityType = br.ReadInt32();
						int premiumConvention = br.ReadInt32();
						int deltaConvention = br.ReadInt32();

						// int.MinValue leaves the nullable at null, matching how the writer
						// encodes an absent value.
						try
						{
							if (securityType != int.MinValue)
								SuggestedSecurityType = (SecurityType)securityType;
						}
						catch
						{
							SuggestedSecurityType = null;
						}

						try
						{
							if (premiumConvention != int.MinValue)
								SuggestedPremiumConvention = (FXPremiumConvention)premiumConvention;
						}
						catch
						{
							SuggestedPremiumConvention = null;
						}

						try
						{
							if (deltaConvention != int.MinValue)
								SuggestedDeltaConvention = (FXDeltaConvention)deltaConvention;
						}
						catch
						{
							SuggestedDeltaConvention = null;
						}

						UseAsExchangeRate = br.ReadBoolean();
					}

					if (version > 8)
					{
						int notionalMode = br.ReadInt32();
						try
						{
							if (notionalMode != int.MinValue)
								DefaultNotionalMode = (NotionalMode)notionalMode;
						}
						catch
						{
							DefaultNotionalMode = null;
						}
					}

					if (version > 9)
						ContractID = br.ReadInt32();

					if (version > 10)
						DisplayFormat = SerializationSupport.ReadPriceDisplayFormat( br );

					if (version > 11)
					{
						CanHaveHistoricalChart = br.ReadBoolean();
						CanTrade = br.ReadBoolean();
					}

					if (version > 12)
					{
						ExchangeSessions = SerializationSupport.ReadExchangeSessionsCollection( br );
						OptionsExchangeSessions = SerializationSupport.ReadExchangeSessionsCollection( br );
					}

					if (version > 13)
						CanBeUsedInMultiLeg = br.ReadBoolean();

					if (version > 14)
						OrdersQuantityDecimalDigits = br.ReadInt32();

					if (version > 15)
						HistoricalDataSymbol = SerializationSupport.ReadSymbolSelection( br, true );

					if (version > 16)
					{
						OrdersQuantityBlockSize = br.ReadDouble();
						UseAmountAsQuantity = br.ReadBoolean();
					}

					if (version > 17)
						StrikeMultiplier = br.ReadDouble();

					if (version > 18)
					{
						if (br.ReadBoolean())
							QuantityFieldHint = br.ReadString();
					}

					if (version > 19)
					{
						int strategyEngine = br.ReadInt32();
						try
						{
							StrategyEngine = (StrategyEngineType)strategyEngine;
						}
						catch
						{
							StrategyEngine = StrategyEngineType.DEFAULT;
						}
					}

					if (version > 20)
						UseAsExchangeRateInPutCallParity = br.ReadBoolean();

					if (version > 21)
					{
						if (br.ReadBoolean())
							m_ordersQuantityCurrencyID = br.ReadInt32();
					}

					if (version > 22)
					{
						if (br.ReadBoolean())
							m_quoteCurrencyID = br.ReadInt32();
						IsSimpleCurrencyExchange = br.ReadBoolean();
					}

					if (version > 23)
						UseMontecarloMaxProfitLossAsDefault = br.ReadBoolean();

					if (version > 24)
						SmartExchangeCombo = br.ReadBoolean();

					if (version > 25)
					{
						if (br.ReadBoolean())
							OptionExerciseStyle = (OptionClass)br.ReadInt32();
						if (br.ReadBoolean())
							this.OptionCalcMethod = (OptionCalcMethod)br.ReadInt32();
					}

					if (version > 26)
						TotalReturn = br.ReadBoolean();

					// Runs the same normalization as the other deserialization hook, so readers
					// always see a non-null MarketIDs and a non-zero PriceMagnifier.
					ProtoAfterDeserialization();
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		public List<byte> SaveToStream()
		{
			try
			{
				using (var ms = new MemoryStream())
				{
					// leaveOpen true keeps ms alive after the gzip stream closes. Disposing the
					// writer and the gzip stream first flushes the compressed bytes into ms before
					// it is read.
					using (var zip = new GZipStream( ms, CompressionMode.Compress, true ))
					using (var writer = new BinaryWriter( zip ))
					{
						SaveBinaryWriter( writer );
					}

					ms.Position = 0L;
					// An empty buffer is reported as null, and so is any exception.
					if (ms.Length <= 0L)
						return null;

					byte[] bytes = new byte[ms.Length];
					ms.Read( bytes, 0, (int)ms.Length );
					return new List<byte>( bytes );
				}
			}
			catch
			{
				return null;
			}
		}

		public static SymbolSelection LoadFromStream( List<byte> data, bool reloadFromSymbolManagerIfAvailable )
		{
			try
			{
				// The input must be gzip data in the layout SaveToStream produces. A null list,
				// corrupt data or a failed read returns null.
				using (var ms = new MemoryStream( data.ToArray() ))
				using (var zip = new GZipStream( ms, CompressionMode.Decompress, false ))
				using (var reader = new BinaryReader( zip ))
				{
					return ReadBinaryReader( reader, reloadFromSymbolManagerIfAvailable );
				}
			}
			catch
			{
				return null;
			}
		}
    }
}
