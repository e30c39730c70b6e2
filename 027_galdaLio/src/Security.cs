/*
 * Holds the shared state of a tradable instrument: its data-feed link and symbol selection, broker
 * costs, trade list, hedging settings, a light quote snapshot, cached display properties and a
 * greeks history. All three constructors create a fresh trade list, subscribe Trades_OnRemoveTrade
 * to its removal event, zero the tick counters and set the expiry to DateTime.MinValue. The binary
 * serialization callbacks forward to virtual INT_ methods so derived types can extend them. Before
 * deserializing, the optional fields get their defaults; afterwards the feed is found again from
 * the symbol, the trades are reattached and recalculated, and the property maps are rebuilt.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Runtime.Serialization;

using calneVo;
using DataFeed;

using elbeRen;

using galdaLio.Strategies;
using galdaLio.Options.FX; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        #region Fields

        #region protected member variables

        // An unique identifier in Guid format
        protected Guid m_id = Guid.NewGuid();

        // Parameter for connecting with datasource
        protected DataFeed.SymbolSelection m_symbol;

        // Datasource object
        [NonSerialized()]
        protected DataFeed.IDataFeed m_datafeed;

        // Security type, needed when loading a portfolio
        protected DataFeed.SecurityType m_securityType;

        // Broker Costs
        protected BrokerCosts m_brokerCosts;

        // Trade Management
        protected galdaLio.Trades.TradeList m_trades;

        // Algo Trading
        protected galdaLio.Strategies.StrategyContext m_strategy;

        /// <summary>
        /// Constructors start the sizes and trade volume at 0 but the daily volume at NaN, so an
        /// unknown daily figure is not mistaken for zero volume.
        /// </summary>
        protected double m_bidSize;
        protected double m_askSize;
        protected double m_tradeVolume;
        protected double m_dailyVolume;
        /// <summary>
        /// Every constructor and the post-deserialization step set this to false; the copy
        /// constructor reads the source's value only to decide whether to call StartRealTime on the
        /// copy.
        /// </summary>
        protected bool m_connected;
        /// <summary>
        /// The feed constructor takes this from the symbol selection's Name, so a null selection
        /// leaves it null; the copy constructor copies it.
        /// </summary>
        protected string m_name;

        // Security can Trade. False means "Close only"
        protected bool m_canTrade = true;
        // Security hedging percent weight
        protected double m_hedgingWeightPercent = 100;

        // Keep unrealized greeks composition by date and time
        protected ConcurrentDictionary<DateTime, GreeksComposition> m_unrealizedGreeksHistory = new ConcurrentDictionary<DateTime, GreeksComposition>();

        // Can be short or not (should be calculated from the market)
        [OptionalField(VersionAdded = 2)]
        protected bool m_canShort = true;
       
        // This value refers to trading side, not to the original model hedging weight percent
        [OptionalField(VersionAdded = 2)]
        protected bool m_useForHedge;

        // Smaller the priority number, higher weight it takes on hedging
        [OptionalField(VersionAdded = 2)]
        protected HedgePriority m_hedgePriority;

        // TradeLimitPrice
        [OptionalField(VersionAdded = 2)]
        protected TradeLimitPrice m_hedgePriceType;

        // SmartMove
        [OptionalField(VersionAdded = 2)]
        protected OrderSmartMove m_hedgeSmartMove = new OrderSmartMove();

        // By this order direction a security would be available . Sell orders only, Buy orders only or both. (Default:both)
        [OptionalField(VersionAdded = 2)]
        protected HedgeOrderDirection m_hedgeOrderDirection;

        // The estimation of the hedge minimum quantity for an option
        [OptionalField(VersionAdded = 3)]
        protected double m_hedgeMinQuantity = 1;

        // Sampled Real-time Volatility
        [OptionalField(VersionAdded = 4)]
        protected double m_sampledRTVolatility = double.NaN;

        // Ticks Cache
        [NonSerialized]
        protected readonly ConcurrentQueue<Tick> m_tickCache = new ConcurrentQueue<Tick>();

        /// <summary>
        /// Light bid, ask, last and unrealized values are zeroed by the constructors and again
        /// before deserialization, so a stream written before version 5, which lacks these fields,
        /// leaves them at 0.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        protected double m_lightBid;
        [OptionalField(VersionAdded = 5)]
        protected double m_lightAsk;
        [OptionalField(VersionAdded = 5)]
        protected double m_lightLast;
        [OptionalField(VersionAdded = 5)]
        protected double m_lightUnRealized;

        /// <summary>
        /// The MinValue initializer applies only when no constructor runs; all three constructors
        /// replace it with the result of PortfolioViewMarginsPieChartSettings.ResolveTimestamp.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        protected DateTime m_lightBidLastTick = DateTime.MinValue;
        [OptionalField(VersionAdded = 5)]
        protected DateTime m_lightAskLastTick = DateTime.MinValue;
        [OptionalField(VersionAdded = 5)]
        protected DateTime m_lightLastLastTick = DateTime.MinValue;
        
        // prices exhibited after an inversion (flag)
        [OptionalField(VersionAdded = 6)]
        protected bool m_invertedPrices;

        // Security depth display digits
        [OptionalField(VersionAdded = 7)]
        protected int m_fixedDecimalDigits = int.MinValue;

        /// <summary>
        /// Starts at NaN, just as the digit count above starts at int.MinValue; these are the
        /// values held until a fixed setting is stored.
        /// </summary>
        [OptionalField(VersionAdded = 7)]
        protected double m_fixedMinTick = double.NaN;

        [OptionalField(VersionAdded = 8)]
        protected NotionalMode m_notionalMode;

        // Serialize historical data
        [NonSerialized()]
        protected bool m_serializeHistoricalData = true;

        /// <summary>
        /// A stream from before version 9 has no coupon, and the field then keeps the type default
        /// of 0.
        /// </summary>
        [OptionalField(VersionAdded = 9)]
        protected double m_bondCoupon;

        // Security analysis price properties presentation
        [OptionalField(VersionAdded = 10)]
        protected bool m_analysisPricePercent;
        // prices multiplier
        [OptionalField(VersionAdded = 10)]
        protected double m_analysisPriceMultiplier = 1;

        // prices multiplier
        [OptionalField(VersionAdded = 11)]
        protected double m_importPriceMultiplier = 1;

        // Ticks presentation color and expiration status
        [NonSerialized]
        protected Color prop_BidStatusColor = Color.Black;
        /// <summary>
        /// Display colors are not serialized, and field initializers do not run when the formatter
        /// creates the object, so INT_OnDeserializing sets them to black again.
        /// </summary>
        [NonSerialized]
        protected Color prop_AskStatusColor = Color.Black;
        [NonSerialized]
        protected Color prop_LastStatusColor = Color.Black;

        /// <summary>
        /// Not serialized; INT_OnDeserializing and INT_OnDeserialized both set it back to true.
        /// </summary>
        [NonSerialized]
        protected bool m_RealTimeEnabled = true;

        // Last properties presentation calculation date
        [NonSerialized]
        protected DateTime m_lastCalcAnalysisDate = DateTime.MinValue;

        // Analysis risk free rate
        protected double? m_riskFreeRate;

        // Live events counters
        [NonSerialized]
        protected int m_bidTickCount;
        /// <summary>
        /// The bid, ask and last tick counters are zeroed in every constructor and in both
        /// deserialization steps.
        /// </summary>
        [NonSerialized]
        protected int m_askTickCount;
        [NonSerialized]
        protected int m_lastTickCount;

        /// <summary>
        /// NaN until UpdateBondsDeltaRatio runs; after loading, that call is made only when the
        /// symbol has an ImportTicker.
        /// </summary>
        [NonSerialized]
        protected internal double m_bondsDeltaRatio = double.NaN;

        /// <summary>
        /// Unlike the neighbouring fields, this rate is serialized; a new instance starts with
        /// OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE.
        /// </summary>
        double m_riskFreeRateForeign = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;

        // For WhatIf Analysis
        [NonSerialized]
        protected double m_correctionQuantity;
        /// <summary>
        /// What-if state is not serialized; INT_OnDeserialized sets the correction quantity back to
        /// 0.
        /// </summary>
        [NonSerialized]
        protected bool m_whatIfAnalysis;
        [NonSerialized]
        protected double m_bidVolume;
        [NonSerialized]
        protected double m_askVolume;

        /// <summary>
        /// Dictionary for holding mapping: property value field → property value getter method (delegate)
        /// </summary>
        [NonSerialized]
        protected Dictionary<Properties, Func<Object>> m_propertiesMap = new Dictionary<Properties, Func<Object>>();

        /// <summary>
        /// Dictionary for holding mapping: property value field → property value getter method (delegate) formatted string
        /// </summary>
        [NonSerialized]
        protected Dictionary<Properties, Func<string>> m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();

        #endregion protected member variables

        #region Static properties

        protected static string invalidFilenameRegex;

        /// <summary>
        /// Shared by every instance and safe for concurrent use; entries are keyed by string.
        /// </summary>
        private static readonly ConcurrentDictionary<string, double> StandardPayoffStrikesCache = new ConcurrentDictionary<string, double>();

        /// <summary>
        /// List of properties containing numeric values
        /// </summary>
        [NonSerialized]
        public static List<Security.Properties> NumericProperties;

        [NonSerialized]
        private static readonly Dictionary<Properties, PropertyChangeHandler> propertyChangeHandlers;

        [NonSerialized]
        private static readonly PropertyCategory<Properties> categories;

        [NonSerialized]
        protected static Dictionary<Properties, string> m_propertiesHeaders;

        /// <summary>
        /// tooltip message for each security property
        /// </summary>
        [NonSerialized]
        public static readonly Dictionary<Properties, string> PropertiesTooltips;

        #endregion Static properties

        // Event handlers
        OnAddRemoveTradeDelegate onAddTrade;
        /// <summary>
        /// Invoked by Trades_OnRemoveTrade, with this security and the removed trade as arguments,
        /// whenever the trade list raises OnRemoveTrade.
        /// </summary>
        OnAddRemoveTradeDelegate onRemoveTrade;

        #region private member variables

        /// <summary>
        /// Backing store for the virtual m_expiryDate property; the constructors write through the
        /// property and not through this field.
        /// </summary>
        private DateTime expiryDate;

        /// <summary>
        /// The property is virtual, so the expiry reset in the constructors runs any override in a
        /// derived type while the base constructor is still executing.
        /// </summary>
        protected virtual DateTime m_expiryDate
        {
            get { return expiryDate; }
            set { expiryDate = value; }
        }

        protected double m_currentPositionMaxProfit;

        /// <summary>
        /// A color for using in plotting the diagrams
        /// </summary>
        protected Color m_legColor;
        /// <summary>
        /// Stores the leg color as a single ARGB integer. Color.Black, for example, gives -16777216
        /// (0xFF000000), and Color.FromArgb restores the same channel values, but as an unnamed
        /// color.
        /// </summary>
        protected int Proto_legColor
        {
            get { return m_legColor.ToArgb(); }
            set { m_legColor = Color.FromArgb(value); }
        }
        #endregion

        #region Security Properties Definitions
        /// <summary>
        /// The prop_ values are cached, computed presentation values; none are serialized, so each
        /// starts at its type default after loading until it is recalculated.
        /// </summary>
        [NonSerialized()]
        protected double prop_MinTick;
        [NonSerialized()]
        protected int prop_PriceDecimalDigits;
        [NonSerialized()]
        protected double prop_PositionMultiplier;
        [NonSerialized()]
        protected double prop_ProfitLossPriceValue;
        [NonSerialized()]
        protected double prop_SpreadPercent;
        [NonSerialized()]
        protected double prop_MarketPressure;
        [NonSerialized()]
        protected double prop_Commitment;
        [NonSerialized()]
        protected double prop_TotalCorrection;
        [NonSerialized()]
        protected double prop_Realized_AssetCurrency;
        [NonSerialized()]
        protected double prop_Realized;
        [NonSerialized()]
        protected double prop_TotalBrokerCosts;
        [NonSerialized()]
        protected double prop_PositionDelta;
        [NonSerialized()]
        protected double prop_PositionGamma;
        [NonSerialized()]
        protected double prop_PositionTheta;
        [NonSerialized()]
        protected double prop_PositionVega;
        [NonSerialized()]
        protected double prop_PositionRho;
        [NonSerialized()]
        protected double prop_PositionTimeValue;
        [NonSerialized()]
        protected double prop_PositionVanna;
        [NonSerialized()]
        protected double prop_PositionVomma;
        [NonSerialized()]
        protected double prop_PositionCharm;
        [NonSerialized()]
        protected double prop_PositionVeta;
        [NonSerialized()]
        protected double prop_PositionColor;
        [NonSerialized()]
        protected double prop_PositionSpeed;
        [NonSerialized()]
        protected double prop_PositionUltima;
        [NonSerialized()]
        protected double prop_PositionZomma;
        [NonSerialized()]
        protected double prop_UnRealizedPercent;
        [NonSerialized()]
        protected double prop_DeltaPercent;
        [NonSerialized()]
        protected double prop_PendingDeltaPercent;
        [NonSerialized()]
        protected double prop_ResidualValue;
        [NonSerialized()]
        protected double prop_MarkToMarket;
        [NonSerialized()]
        protected bool prop_InSession;
        [NonSerialized()]
        protected double prop_ContractDelta;
        [NonSerialized()]
        protected double prop_ContractGamma;
        [NonSerialized()]
        protected double prop_ContractTheta;
        [NonSerialized()]
        protected double prop_ContractVega;
        [NonSerialized()]
        protected double prop_ContractRho;
        [NonSerialized()]
        protected double prop_ContractTimeValue;
        [NonSerialized()]
        protected double prop_ContractVanna;
        [NonSerialized()]
        protected double prop_ContractVomma;
        [NonSerialized()]
        protected double prop_ContractCharm;
        [NonSerialized()]
        protected double prop_ContractVeta;
        [NonSerialized()]
        protected double prop_ContractColor;
        [NonSerialized()]
        protected double prop_ContractSpeed;
        [NonSerialized()]
        protected double prop_ContractUltima;
        [NonSerialized()]
        protected double prop_ContractZomma;
        [NonSerialized()]
        protected bool prop_bidExpired;
        [NonSerialized()]
        protected bool prop_askExpired;
        [NonSerialized()]
        protected bool prop_lastExpired;
        [NonSerialized()]
        protected double prop_NotionalDelta_AssetCurrency;
        [NonSerialized()]
        protected double prop_NotionalDelta;

        [NonSerialized()]
        protected double m_netProfitLossOnDeserialization;

        [NonSerialized()]
        internal FrmBaseDOM domView;

        [NonSerialized()]
        internal DateTime LastUpdateDate;
        [NonSerialized()]
        internal double cachedValue;
        [NonSerialized()]
        internal double ScratchValueTwo;
        [NonSerialized()]
        internal double ScratchValueThree;
        [NonSerialized()]
        internal double ScratchValueFour;
        [NonSerialized()]
        internal double ScratchValueFive;

        private galdaLio.Resources.SecurityTooltip.TooltipState categoryEntry;

        internal double ScratchValueSix;
        #endregion Security Properties Definitions

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Parameterless construction: no feed and no symbol, default broker costs, an empty trade
        /// list, zeroed quotes and a new leg color.
        /// </summary>
        protected Security()
        {
            m_datafeed = null;
            m_symbol = null;
            m_brokerCosts = new BrokerCosts();
            m_trades = GetNewTradeListInstance();
            // Subscribes to removals so that removals made through the list reach onRemoveTrade
            // subscribers with this security as the owner.
            m_trades.OnRemoveTrade += Trades_OnRemoveTrade;
            m_expiryDate = DateTime.MinValue;
            m_lightBid = m_lightAsk = m_lightLast = m_lightUnRealized = 0;
            m_lightBidLastTick = m_lightAskLastTick = m_lightLastLastTick = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings.ResolveTimestamp(221, 253);
            m_bidSize = 0;
            m_askSize = 0;
            m_tradeVolume = 0;
            m_dailyVolume = double.NaN;
            // Each instance takes the next color from Loader.RandomColorSource.
            m_legColor = Loader.RandomColorSource.NextColor();
            m_connected = false;
            // Called after all other fields are set, so the property maps are built over the
            // initialized state.
            InitDynamicProperties();
            m_bidTickCount = m_askTickCount = m_lastTickCount = 0;
        }

        /// <summary>
        /// Binds the security to a data feed and symbol selection; either argument may be null.
        /// </summary>
        protected Security(IDataFeed df, DataFeed.SymbolSelection ss)
        {
            m_datafeed = df;
            m_symbol = ss;

            // Broker costs are loaded only when the selection carries a positive BrokerCostsID; an
            // ID of 0 or a null selection skips the lookup.
            if (ss != null && ss.BrokerCostsID > 0)
            {
                m_brokerCosts = galdaLio.Resources.SecurityTooltip.LoadBrokerCosts(ss.BrokerCostsID, 'õ', 173);
            }
            else
            {
                m_brokerCosts = null;
            }

            // Whether the lookup returned null or was skipped, default BrokerCosts are used, so
            // m_brokerCosts is not null after this point.
            if (m_brokerCosts == null)
            {
                m_brokerCosts = new BrokerCosts();
            }

            if (m_symbol != null)
            {
                // A negative CurrencyID combined with a currency name triggers a scan of the
                // connection's currencies. The first entry whose Name matches supplies the ID and,
                // through FXOptionPut.SetCurrencySymbol, the symbol; with no match the ID stays
                // negative.
                if (m_symbol.CurrencyID < 0 && !string.IsNullOrEmpty(m_symbol.Currency))
                {
                    foreach (var currency in SymbolManagerConnector.Connection.currencies)
                    {
                        if (currency.Value != null && currency.Value.Name == m_symbol.Currency)
                        {
                            m_symbol.CurrencyID = currency.Key;
                            galdaLio.Options.FX.FXOptionPut.SetCurrencySymbol(m_symbol, currency.Value.Symbol, '͆', 869);
                            break;
                        }
                    }
                }

                // When the symbol uses amount as quantity and the ToInt64Value check on the block
                // size passes, that block size replaces the default hedge minimum of 1.
                if (m_symbol.UseAmountAsQuantity && galdaLio.Options.FX.FXOptionEuropeanVanillaPut.ToInt64Value(m_symbol.OrdersQuantityBlockSize, '˃', 699))
                {
                    m_hedgeMinQuantity = m_symbol.OrdersQuantityBlockSize;
                }
            }

            m_trades = GetNewTradeListInstance();
            m_trades.OnRemoveTrade += Trades_OnRemoveTrade;
            m_expiryDate = DateTime.MinValue;
            m_lightBid = m_lightAsk = m_lightLast = m_lightUnRealized = 0;
            m_lightBidLastTick = m_lightAskLastTick = m_lightLastLastTick = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings.ResolveTimestamp(564, 532);
            m_bidSize = 0;
            m_askSize = 0;
            m_tradeVolume = 0;
            m_dailyVolume = double.NaN;
            m_legColor = Loader.RandomColorSource.NextColor();
            m_connected = false;

            // The name is copied only from a non-null selection.
            if (ss != null)
            {
                m_name = ss.Name;
            }

            InitDynamicProperties();
            m_bidTickCount = m_askTickCount = m_lastTickCount = 0;
        }

        /// <summary>
        /// Copy constructor. A null source yields bare defaults with no feed or symbol; otherwise
        /// the state is copied, with a new object made for each mutable part.
        /// </summary>
        protected Security(Security rhs)
        {
            if (rhs == null)
            {
                m_brokerCosts = new BrokerCosts();
                m_trades = GetNewTradeListInstance();
                m_connected = false;
                m_lightBid = m_lightAsk = m_lightLast = m_lightUnRealized = 0;
                m_lightBidLastTick = m_lightAskLastTick = m_lightLastLastTick = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings.ResolveTimestamp(577, 609);
                m_invertedPrices = false;
            }
            else
            {
                // The feed is the same reference as the source's. The symbol selection is cloned
                // through CloneSelection, the trade list is built from the source's list, and the
                // broker costs are copied through their copy constructor.
                m_datafeed = rhs.m_datafeed;
                m_symbol = rhs.m_symbol == null
                    ? null
                    : galdaLio.Portfolio.PortfolioViewCommitmentSettings.CloneSelection(rhs.m_symbol, 932, 'ρ');
                m_trades = GetNewTradeListInstance(rhs.m_trades);
                m_brokerCosts = new BrokerCosts(rhs.m_brokerCosts);

                m_lightBid = rhs.m_lightBid;
                m_lightAsk = rhs.m_lightAsk;
                m_lightLast = rhs.m_lightLast;
                m_lightUnRealized = rhs.m_lightUnRealized;
                m_lightBidLastTick = rhs.m_lightBidLastTick;
                m_lightAskLastTick = rhs.m_lightAskLastTick;
                m_lightLastLastTick = rhs.m_lightLastLastTick;

                m_bidSize = rhs.m_bidSize;
                m_askSize = rhs.m_askSize;
                m_tradeVolume = rhs.m_tradeVolume;
                m_dailyVolume = rhs.m_dailyVolume;
                m_name = rhs.m_name;
                m_legColor = rhs.m_legColor;
                m_securityType = rhs.m_securityType;
                // The Guid is copied, so the copy carries the same identifier as its source.
                m_id = rhs.m_id;
                m_currentPositionMaxProfit = rhs.m_currentPositionMaxProfit;
                m_canTrade = rhs.m_canTrade;
                m_canShort = rhs.m_canShort;
                // A new dictionary is built from the source's entries, so adding or removing dates
                // on one security does not change the other's set of dates.
                m_unrealizedGreeksHistory = new ConcurrentDictionary<DateTime, GreeksComposition>(rhs.m_unrealizedGreeksHistory);
                m_hedgingWeightPercent = rhs.m_hedgingWeightPercent;
                m_useForHedge = rhs.m_useForHedge;
                m_hedgePriority = rhs.m_hedgePriority;
                m_hedgePriceType = rhs.m_hedgePriceType;
                // The smart-move settings are copied through the OrderSmartMove copy constructor;
                // a null source value stays null.
                m_hedgeSmartMove = rhs.m_hedgeSmartMove == null ? null : new OrderSmartMove(rhs.m_hedgeSmartMove);
                m_hedgeOrderDirection = rhs.m_hedgeOrderDirection;
                m_hedgeMinQuantity = rhs.m_hedgeMinQuantity;
                m_sampledRTVolatility = rhs.m_sampledRTVolatility;
                // The tick cache is readonly but may still be replaced here because this is a
                // constructor; the new queue holds the source's ticks in the same order.
                m_tickCache = new ConcurrentQueue<Tick>(rhs.m_tickCache);
                m_serializeHistoricalData = rhs.m_serializeHistoricalData;

                m_lightBid = rhs.m_lightBid;
                m_lightAsk = rhs.m_lightAsk;
                m_lightLast = rhs.m_lightLast;
                m_lightUnRealized = rhs.m_lightUnRealized;
                m_lightBidLastTick = rhs.m_lightBidLastTick;
                m_lightAskLastTick = rhs.m_lightAskLastTick;
                m_lightLastLastTick = rhs.m_lightLastLastTick;

                m_invertedPrices = rhs.m_invertedPrices;
                // The copy starts disconnected and connects itself only when the source was
                // connected. This happens before the removal handler is attached below.
                m_connected = false;

                if (rhs.m_connected)
                {
                    StartRealTime(true);
                }
            }

            // Runs for both branches, so a copy made from null also relays trade removals.
            m_trades.OnRemoveTrade += Trades_OnRemoveTrade;
            // The expiry is reset even for a copy and not taken from the source; any derived
            // override of the setter runs here.
            m_expiryDate = DateTime.MinValue;
            m_bidTickCount = m_askTickCount = m_lastTickCount = 0;
        }

        #region Serialization and Deserialization

        /// <summary>
        /// Used when populating values from serialized CLI_Security
        /// </summary>
        [OnDeserializing()]
        protected void OnDeserializing(StreamingContext sc)
        {
            // The formatter calls this before it reads any field, so a value set in
            // INT_OnDeserializing survives only for non-serialized fields or for optional fields
            // absent from an older stream.
            INT_OnDeserializing();
        }

        /// <summary>
        /// Virtual, so derived types can add their own pre-load defaults.
        /// </summary>
        protected virtual void INT_OnDeserializing()
        {
            // This value refers to trading side, not to the original model hedging weight percent
            m_useForHedge = false;

            m_hedgePriceType = default(TradeLimitPrice);

            // SmartMove
            m_hedgeSmartMove = null;

            // By this order direction a security would be available . Sell orders only, Buy orders only or both. (Default:both)
            m_hedgeOrderDirection = galdaLio.Strategies.HedgeOrderDirection.HEDGE_ORDER_DIRECTION_BOTH;

            // Field initializers do not run for deserialized objects, so the initializer's default
            // of 1 is restated here; streams older than version 3 keep it.
            m_hedgeMinQuantity = 1;

            // Keep unrealized greeks composition by date and time
            m_unrealizedGreeksHistory = new ConcurrentDictionary<DateTime, GreeksComposition>();

            m_bidTickCount = m_askTickCount = m_lastTickCount = 0;

            // Serialize historical data
            m_serializeHistoricalData = true;

            // Not serialized, so the value must be set here for a loaded instance to accept
            // real-time data.
            m_RealTimeEnabled = true;

            prop_BidStatusColor = Color.Black;
            prop_AskStatusColor = Color.Black;
            prop_LastStatusColor = Color.Black;

            m_lightBid = 0.0;
            m_lightAsk = 0;
            m_lightLast = 0;
            m_lightUnRealized = 0;

            // A stream from before version 6 therefore loads with prices not inverted.
            m_invertedPrices = false;
        }

        /// <summary>
        /// Used when populating values from serialized CLI_Security
        /// </summary>
        [OnDeserialized()]
        protected void OnDeserialized(StreamingContext sc)
        {
            // The formatter calls this after all serialized fields have been restored.
            INT_OnDeserialized();
        }

        protected virtual void INT_OnDeserialized()
        {
            // The feed is not serialized, so it is looked up again using the restored symbol
            // selection.
            m_datafeed = galdaLio.Options.OptionFiniteDiffEuropeanPut.FindDataFeed(m_symbol, 557, 630);
            m_correctionQuantity = 0;

            prop_PriceDecimalDigits = GetDecimalDigits(double.NaN);

            m_RealTimeEnabled = true;

            // A stream with no trade list gets an empty one, so the block below always runs.
            if (m_trades == null)
            {
                m_trades = GetNewTradeListInstance();
            }
            if (m_trades != null)
            {
                // The restored trades are attached to this security and recalculated. The removal
                // handler is subscribed again so that onRemoveTrade keeps receiving removals.
                m_trades.AttachToSecurity(this);
                m_trades.ReCalculate();
                m_trades.OnRemoveTrade += Trades_OnRemoveTrade;
            }

            m_bidTickCount = m_askTickCount = m_lastTickCount = 0;

            m_connected = false;
            // Replaces a null history read from the stream with an empty dictionary.
            m_unrealizedGreeksHistory ??= new ConcurrentDictionary<DateTime, GreeksComposition>();

            // A null here comes either from a stream without the field, because
            // INT_OnDeserializing set it to null, or from a saved null. In both cases a new
            // OrderSmartMove is created and passed to SetEnabled with false.
            if (m_hedgeSmartMove == null)
            {
                OrderSmartMove smartMove = new OrderSmartMove();
                galdaLio.Options.OptionFiniteDiffAmericanPut.SetEnabled(smartMove, false, 'ƃ', 'ƭ');
                m_hedgeSmartMove = smartMove;
            }

            // Without an ImportTicker the ratio is not computed and, because initializers do not
            // run on load, it keeps the type default of 0.
            if (m_symbol != null && !string.IsNullOrEmpty(m_symbol.ImportTicker))
            {
                UpdateBondsDeltaRatio();
            }

            // The serialized risk-free rate is discarded, so a loaded security starts with no rate
            // of its own.
            m_riskFreeRate = null;

            // The property maps are not serialized and arrive null, so they must be rebuilt before
            // any property lookup.
            InitDynamicProperties();
        }

        /// <summary>
        /// On Serializing the object
        /// </summary>
        /// <param name="context"></param>
        [OnSerializing()]
        private void OnSerializing(StreamingContext context)
        {
            // Runs before the formatter writes this object's fields.
            INT_OnSerializing();
        }

        protected virtual void INT_OnSerializing()
        {
            // Empties the live history, so no greeks history is written to the stream. The object
            // in memory also loses its history as soon as it is saved.
            m_unrealizedGreeksHistory?.Clear();
        }

        [OnSerialized()]
        private void OnSerialized(StreamingContext context)
        {
            // Runs after this object has been written; INT_OnSerialized does nothing in this
            // class.
            INT_OnSerialized();
        }

        protected virtual void INT_OnSerialized()
        {
        }
        #endregion Serialization and Deserialization
        #endregion Constructors

        /// <summary>
        /// Relays a removal from the trade list to onRemoveTrade. A sender that is not a Trade is
        /// passed on as null, and nothing happens when there are no subscribers.
        /// </summary>
        protected virtual void Trades_OnRemoveTrade(object sender, EventArgs e)
        {
            onRemoveTrade?.Invoke(this, sender as galdaLio.Trades.Trade);
        }

        /// <summary>
        /// This implementation writes nothing and returns true; the method is virtual so derived
        /// types can supply their own storage.
        /// </summary>
        internal virtual bool SaveToDatabase(SQLiteConnection connection)
        {
            return true;
        }
    }
}
