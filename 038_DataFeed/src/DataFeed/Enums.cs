using System;
using System.ComponentModel.DataAnnotations;

namespace DataFeed {
	/// <summary>
	/// Values are character codes, so a stored or transmitted value reads as the letter itself.
	/// </summary>
	public enum OptionSeries {
		CALL = 'C',
		PUT = 'P',
		NONE = 'N',
		// Set by the IB feed on futures option chains from the trading class: weekly or monthly series.
		opmWeekly = 'W',
		opmMonthly = 'M',
		// 053's OptionLegModel starts its series with it; its code is not in the source
		System = 'S',
		// 053's OptionSeriesSnapshot starts its series with it; no version of this enum holds it
		American = 'A'
	}

    public enum OptionClass {
        AMERICAN = 'A',
        EUROPEAN = 'E',
    }

	public enum OptionCalcMethod {
		BAW,
		BINOMIAL,
        BLACKSCHOLES,
		FINITEDIFF,
		FUTUREBINOMIAL,
		FUTUREBLACKSCHOLES,
	}

	//these numbers are used in the DB as a key.
	public enum SecurityType {
		UNDERLYING_STOCK,
		UNDERLYING_INDEX,
		UNDERLYING_FUTURE,
		UNDERLYING_ETF,
		UNDERLYING_COMMODITY,
		UNDERLYING_CURRENCY,
		OPTION_BAW_CALL,
		OPTION_BAW_PUT,
		OPTION_BINOMIAL_AMERICAN_CALL,
		OPTION_BINOMIAL_AMERICAN_PUT,
		OPTION_BINOMIAL_EUROPEAN_CALL,
		OPTION_BINOMIAL_EUROPEAN_PUT,
		OPTION_BLACKSCHOLES_CALL,
		OPTION_BLACKSCHOLES_PUT,
		OPTION_FINITEDIFF_AMERICAN_CALL,
		OPTION_FINITEDIFF_AMERICAN_PUT,
		OPTION_FINITEDIFF_EUROPEAN_CALL,
		OPTION_FINITEDIFF_EUROPEAN_PUT,
		OPTION_FUTURE_BINOMIAL_CALL,
		OPTION_FUTURE_BINOMIAL_PUT,
		OPTION_FUTURE_EUROPEAN_CALL,
		OPTION_FUTURE_EUROPEAN_PUT, 
		/// <summary>
		/// Placed after the option members, so it keeps the value 22 despite being an underlying.
		/// </summary>
		UNDERLYING_FORWARD,
		OPTION_BARRIER_KI_CALL,
		OPTION_BARRIER_KO_CALL,
		OPTION_BARRIER_KI_PUT,
		OPTION_BARRIER_KO_PUT,
		OPTION_TOUCH_CALL,
		OPTION_TOUCH_PUT,
		OPTION_BINARY_CALL,
		OPTION_BINARY_PUT,
		OPTION_DOUBLE_TOUCH,
		OPTION_DOUBLE_NO_TOUCH,
		OPTION_SEQUENTIAL_BARRIER_CALL,
		OPTION_SEQUENTIAL_BARRIER_PUT,
		UNDERLYING_BOND = 36,
		WARRANT_EUROPEAN_CALL = 37,
		WARRANT_EUROPEAN_PUT = 38,
		BOND_FUTURE = 39,
		FX_OPTION_BLACKSCHOLES_CALL = 40,
		FX_OPTION_BLACKSCHOLES_PUT = 41,
		FX_OPTION_AMERICAN_CALL_UP_IN = 42,
		FX_OPTION_AMERICAN_CALL_UP_OUT = 43,
		FX_OPTION_AMERICAN_CALL_DOWN_IN  = 44,
		FX_OPTION_AMERICAN_CALL_DOWN_OUT = 45, 
		FX_OPTION_AMERICAN_PUT_UP_IN = 46,
		FX_OPTION_AMERICAN_PUT_UP_OUT = 47,
		FX_OPTION_AMERICAN_PUT_DOWN_IN = 48, 
		FX_OPTION_AMERICAN_PUT_DOWN_OUT = 49,
		FX_OPTION_EUROPEAN_CALL_UP_IN = 50,
        FX_OPTION_EUROPEAN_CALL_UP_OUT = 51,
		FX_OPTION_EUROPEAN_CALL_DOWN_IN = 52, 
		FX_OPTION_EUROPEAN_CALL_DOWN_OUT = 53,
		FX_OPTION_EUROPEAN_PUT_UP_IN = 54,
		FX_OPTION_EUROPEAN_PUT_UP_OUT = 55,
		FX_OPTION_EUROPEAN_PUT_DOWN_IN = 56, 
		FX_OPTION_EUROPEAN_PUT_DOWN_OUT = 57,
		FX_OPTION_BINARY_CALL = 58,
		FX_OPTION_BINARY_PUT = 59,
		FX_OPTION_TOUCH_CALL = 60,
		FX_OPTION_TOUCH_PUT = 61,
		FX_OPTION_DOUBLE_TOUCH = 62,
		FX_OPTION_DOUBLE_NO_TOUCH = 63,
		FX_OPTION_BLACKSCHOLES_CALL_FENDETIX = 64,
		FX_OPTION_BLACKSCHOLES_PUT_FENDETIX = 65,
		FX_FUTURE_FENDETIX = 66,
		FX_FUTURE_FENDETIX_CRYPTO = 67,
	    FX_OPTION_BLACKSCHOLES_CALL_FENDETIX_CRYPTO = 68,
	    FX_OPTION_BLACKSCHOLES_PUT_FENDETIX_CRYPTO = 69,
		UNDERLYING_PHYSICAL = 70,
		FX_OPTION_EUROPEAN_CALL_DOUBLE_OUT = 71,
		FX_OPTION_EUROPEAN_PUT_DOUBLE_OUT = 72,
		FX_OPTION_CALL_WINDOW_DOWN_OUT = 73,
		FX_OPTION_CALL_WINDOW_UP_OUT = 74,
		FX_OPTION_PUT_WINDOW_DOWN_OUT = 75,
		FX_OPTION_PUT_WINDOW_UP_OUT = 76,
		FX_OPTION_BINARY_CALL_WINDOW = 77,
		FX_OPTION_BINARY_PUT_WINDOW = 78,
		FX_OPTION_TOUCH_CALL_WINDOW = 79,
		FX_OPTION_TOUCH_PUT_WINDOW = 80,
		FX_OPTION_DOUBLE_TOUCH_WINDOW = 81,
		FX_OPTION_DOUBLE_NO_TOUCH_WINDOW = 82,
		FX_OPTION_CALL_WINDOW_DOWN_IN = 83,
		FX_OPTION_CALL_WINDOW_UP_IN = 84,
		FX_OPTION_PUT_WINDOW_DOWN_IN = 85,
		FX_OPTION_PUT_WINDOW_UP_IN = 86,
		// Read by SecurityTypeExtensions; values after the last one above.
		OPTION_OTC_VANILLA_CALL = 87,
		OPTION_OTC_VANILLA_PUT = 88,
		FX_OPTION_OTC_VANILLA_CALL = 89,
		FX_OPTION_OTC_VANILLA_PUT = 90,
		OPTION_BSM_CALL = 91,
		OPTION_BSM_PUT = 92,
		OPTION_AON_CALL = 93,
		OPTION_AON_PUT = 94,
		UNDERLYING_VOLATILITY_INDEX = 95,
		UNDERLYING_ASIAN_TYPE_INDEX = 96,
		// Contract sizes the strategy search (054) tells apart by a symbol's suggested type when it checks an order's amount.
		STANDARD = 97,
		MINI = 98,
		// The Fendetix feed's (039) option instruments, whose book falls back to the portfolio book.
		Options = 99,
	}

	public enum Side {
		Buy,
		Sell,
		BuyIntraday,
		BuyOvernight,
		SellIntraday,
		SellOvernight,
		ShortOvernight,
		// Read by the order panels and by other parts; values after the last one above.
		BuyToOpen,
		BuyToClose,
		BuyToCover,
		SellToOpen,
		SellToClose,
		SellShort,
		BuyMax,
		BuyNMax,
		// Named by the watchlist grid (036) among the sell sides of its price editor; no order panel of this version gives them.
		SellPT,
		SellShortPT,
		// A buy side the Fendetix feed (039) signs its position premium by, beside Buy.
		BuyMinus,
		// Named by 009's chart control among the buy sides of an order line.
		BuyStop,
		// Named by 008's chart control (with Buy, among the sides that draw an order line as a buy) and by 079's order panel; no order panel of this version gives them.
		Close,
		Hold,
		// the side 056's basket (ctlBasket.MarketOrders) reads an order's side as when it gives none
		UNDEFINED,
		// Sides the OblaRel feed (079) sends and its market order panel offers
		BuyPayUp,
		SellPayUp,
		CheckAccData,
		Etf_Sell,
		Sell_ShortExampted
	} 

    public enum StrategyEngineType
    {
        DEFAULT,
        CRYPTO_CURRENCIES
    }

    public enum NotionalMode
	{        
		[Display(Name = "Normal")]
		NOTIONAL_NORMAL,
        [Display(Name = "Strike")]
        NOTIONAL_STRIKE,
		[Display(Name = "Portfolio")]
		NOTIONAL_PORTFOLIO,
		// The Fendetix symbol mappers' (039) defaults: inverse contracts by asset, index by contract, futures by margin.
		Asset,
		Contract,
		Margin,
		// The Bloomberg strategy importer's (053) modes: not given by the caller, currency crosses in currency units,
		// securities whose quantity is a value (the row's amount over its contract size and multiplier).
		Undefined,
		Currency,
		Value,
		// The other Bloomberg importers' (053: BloombergSecurityImporter, BloombergStrategyImporter2) modes; no version holds them.
		Notional,
		Percentage,
		MultipleByRate,
		Units,
		Nominal,
	}

	/// <summary>
	/// Internal, so it is only visible within this assembly.
	/// </summary>
	internal enum OrderPriceSide {
		OrderPriceLowerThanAssetPrice,
		OrderPriceHigherThanAssetPrice,
		OrderPriceMarket
	}

    public enum OptionsChainDownloadMode {
       REGULAR,
       FAST,
       TWS_CONTRACT_DETAILS
    }

	/// <summary>
	/// Powers of two so several options combine in one value.
	/// </summary>
	[Flags]
	public enum OptionsChainDownloadFlags {
		IGNORE_CACHE = 1,
		INCLUDE_LEAPS = 2,
		FORCE_FAST_DOWNLOAD = 4,
		AVOID_UI = 8,
		Default = 0,
		ShowCboeButton = 16,
		IsOnlyCloseOptionDownload = 32,
		UseRemoteCache = 64,
		OpenInterest = 128,
		ModelData = 256,
		// Its value is not in the source: the next free bit. Named by 047's simple chain (CtlSimpleChain.ChainUpdate); no reader tests it.
		DownloadNeeded = 512,
		// Their values are not in the source: the next free bits. Named by 047's option chain controls (ctlChain.Commands/.ChainUpdate, ctlComparison.Recalculation).
		MergeOptionsFromDotNetFiles = 1024,
		ClearExisting = 2048,
		Background = 4096,
		QuickDownNoComputation = 8192,
		Calls = 16384,
		Puts = 32768,
		// Their values are not in the source: the next free bits. Named by 053's portfolio control (ctlIxroLioPortfolio.TabActions).
		SourceIsInContinuousDownloadRun = 65536,
		RaiseGuiErrors = 131072
	}

    /// <summary>
    /// Bit flags describing which order features a connection supports.
    /// </summary>
    [Flags]
    public enum OrdersFeatures {
        OCO = 1,
        BRACKETS = 2,
        SMART_MOVE = 4,
        MARGINS = 8,
        KIDS = 16,
        // Read by ComboRealMarketOrder.Features.
        ComboOrders = 32,
        // Read by 008's chart control (its chart trading menu shows when the source's features hold it).
        ChartTrading = 64
    }

    public enum MarketDepthOperation {
	    Add = 0,
	    Update = 1,
	    Remove = 2
	}

	public enum MarketDepthSide {
        Ask = 0,
        Bid = 1
    }

    public enum OrderType {
		LIMIT,
		STOP,
		MARKET,
		StopLimit,
		OTC_LMT,
		OTC_STP,
		OTC_PASSIVE,
		// The closing order 079's order panel (ChartOrderPanel) leaves out of its order-type list.
		Close
	}

	public enum TradeLimitPrice {
        [Display(Name = "At Market")]
		MARKET,
        [Display(Name = "Join")]
		JOIN,
        [Display(Name = "Improve")]
		IMPROVE,
        [Display(Name = "Split")]
		SPLIT,
        [Display(Name = "Shave")]
		SHAVE,
        [Display(Name = "Hit & Take")]
		HIT_TAKE,
        [Display(Name = "Hit & Take+")]
		HIT_TAKE_PLUS,
        [Display(Name = "Stop / Limit")]
		USER_DEFINED_PRICE,
        [Display(Name = "Exercise")]
		EXERCISE_PRICE,
		NONE,
		Aggressive,
		LIMIT_PRICE,
		BID_ASK,
		// the price sources 063's trade editor frame offers (ctlExecWorkflowTrade)
		Traded,
		Opened,
		Closed,
		High,
		Low,
		PreviousClose,
		Last,
		// the price sources 047's chain grid maps an option's P&L price to (ChainGridPanel.ApplyTradeAction)
		Theoretical,
		Settlement,
		// the limit prices 050's HedgeSettingsControl puts in its menu items' Tags
		Mid,
		Best,
		Joinup,
		Conservative,
		Unset,
		// the order price types 024's pair order settings (RealMarketSettingsView) put in its menu items' Tags and name
		Bid,
		Ask,
		Snap,
		Trade,
		Vwap,
		// the limit prices 047's option chain controls map a P&L price to (ctlComparison.StrategyClearing/.PayoffCommands, OptionChainGridControl.Selections)
		Custom,
		Mark,
		Empty,
		// the limit prices 047's what-if control maps a P&L price to (ctlWhatIf.Finalizing/.ChainCallbacks)
		TradedOrMarket,
		ClosingPrice,
		Close,
		// the limit price 059's premium intelligence grid trades its saved strategies' options at (PremiumIntelligenceGrid.StrategySaving)
		Hidden,
		// the limit price 056's basket grid edits and shows (ctlBasket.CellEditing)
		NextValid,
		// the limit price 053's Gallalor importer adds an option's trades at (GallalorImport.Portfolio)
		Position,
	}

	public enum ProfitLossPrice {
		BID,
		ASK,
		LAST,
		MEDIAN,
		IMPROVE,
		SHAVE,
		MARKET,
		THEORETICAL,
		AVERAGE,
		NONE,
		PREV_SETTLE,
		// Named by the search strategies' admin parameters (054) as their default P&L price.
		Custom,
		// Named by 047's chain grid (ChainGridPanel.ApplyTradeAction).
		Close,
		Settlement,
		// Set by the Fendetix book (039) as its P&L price when it is built.
		TickSize,
		// the P&L prices 060's properties strip (CtlStrategyPropertiesHorizontal) offers in its menu
		Last,
		Mid,
		BidAsk,
		Theoretical,
		// the P&L prices 047's option chain controls name (ctlComparison.StrategyClearing/.PayoffCommands/.PriceModes, OptionChainGridControl.Selections, ctlChain.ChainData/.VisibleItems): values not in the source
		Mark,
		Model,
		Current,
		LatestAvailable,
		CorrectForCapitalEvents,
		ActualPrices,
		SecondaryPrices,
		StrategyCurve,
		Event,
		// the P&L prices 047's what-if control names (ctlWhatIf.Finalizing/.ChainCallbacks)
		ClosingPrice,
		HighUncertainty,
		// the P&L prices 056's ctlStrategy and StrategyPanel name (ctlStrategy.Nested/.General, StrategyPanel.ChainSettings): values not in the source
		UnderlyingMidAskBidLast,
		FullValuationForDatabasePrice,
		IVNeutralPrice,
		TheoreticalBid,
		TheoreticalAsk,
		// Named by 053's payoff analysis (PayoffAnalysisControl.4) as an underlying's P&L price.
		GoodSyntheticLast,
	}
	
	public enum OrderStatus {
        [Display(Name = "In Basket")]
        InBasket,
        [Display(Name = "Placed")]
        InBook,
        [Display(Name = "Partially Filled")]
        Partial,
        [Display(Name = "Filled")]
        Filled,
        [Display(Name = "Cancelled")]
        Cancelled,
        [Display(Name = "Rejected")]
        NoExec,
        [Display(Name = "Hidden")]
        Hidden,
        [Display(Name = "Partially Filled and Concluded")]
        PartialAndConcluded,
        [Display(Name = "Editing")]
        Editing,
        // Read by the order manager and the composite chart source; values after the last one above.
        NoStatus,
        Created,
        PendingCancel,
        Error,
        Waiting,
        PendingRequest,
        New,
        WorkInProgress
    }

	/// <summary>
	/// Negative values mark non-time-based modes and Second; the other time-based ones start at
	/// Ticks = 0 and grow with bar length.
	/// </summary>
	public enum Periodicity {
		All = -1,
		ContractsDays = -3,
		Contracts = -2,
		Ticks = 0,
		Minutely = 1,
		Hourly = 2,
		Daily = 3,
		Weekly = 4,
		Monthly = 5,
		// Second sorts below Ticks, so the intraday checks (< Minutely, < Daily) hold for it.
		Second = -4,
		Range = -5,
		TickByTick = -6,
		EOD = 6,
		// Bars of a fixed volume (intraday) and of a day's volume; the IB feed builds them from minute bars.
		Volume = -7,
		DailyVolume = 7,
		// Used by the LannoVia feed (069): adjusted/unadjusted minute bars, regular-trading-hours bars and spread series sort as
		// intraday (below Ticks), calendar quarters/years and the implied volatility series above the daily ones.
		Minute_Unadjusted = -8, Minute_Split_Adjusted = -9, Minute_Split_Dividend_Adjusted = -10, Minute_Dividend_Adjusted = -11,
		S_P_Intraday = -12, TickBar_RTH = -13, VolumeBar_RTH = -14, RangeBar_RTH = -15,
		Quarter = 8, Year = 9, S_P_Spread = 10, S_P_Ratio = 11, ImpliedVolatility = 12,
		// The BarChart feed's (001) latest-ticks series (intraday).
		LastTick = -16,
		// Named by the watchlist grid (036) beside Ticks and Second as a timeframe that needs tick data; no feed builds it.
		None = -17,
		// The Fendetix feed's (039) tick series and its bars of a number of trades each.
		Tenths = -18,
		DailyBar = 13,
		// Named by 060's portfolio history chart beside EOD and Weekly (the periodicities whose points it labels by date alone); no feed builds it.
		Raw = 14,
		// Named by the cointegration pairs (024) beside Hourly and Daily as bar lengths of their own (intraday, so below Ticks).
		FifteenMinutes = -19, FourHours = -20,
		// Named by 053's hedge history chart beside Minutely and Hourly as bars of several hours (intraday, so below Ticks).
		HoursMultiple = -21
	}

	/// <summary>
	/// Numbering starts at 1, so a default zero value is not a valid result.
	/// </summary>
	public enum SubscriptionConnectionResult
	{
		CONNECTED = 1,
		DELAYED = 2,
        NOT_CONNECTED = 3,
        ALREADY_IN_USE = 4,
        Pending = 5,
        NoContent = 6,
        NotSupported = 7,
        NotAvailable = 8,
        Disabled = 9
	}
	
	/// <summary>
	/// None = 0 means no filter; the others are distinct bits that may be combined.
	/// </summary>
	[Flags]
	public enum SymbolSelectionFlags {
		None = 0,
		MultiSelect = 1,
		OnlyOptions = 2,
		OnlyPredefined = 4,
		OnlyCustom = 8,
		MultiLeg = 16,
		Browser = 32,
		AutoComplete = 64,
		FilterSelection = 128,
		InstrumentType = 256,
		// The BarChart feed's (001) picker filters.
		Futures = 512,
		Stock = 1024,
		Index = 2048,
		Forex = 4096,
		// The Fendetix feed's (039) picker filters.
		DisableOptions = 8192,
		DisableLiveFeedSelections = 16384,
		DisableSymbolFilter = 32768,
		DisableCustomPortfolioMenu = 65536,
		// The hedging settings panel's (050) picker filter.
		ContractHead = 131072,
		// The gamma scalping panel's (049) picker filter.
		UnderlyingsOnly = 262144,
		// The premium intelligence panel's (059) picker filters.
		Securities = 524288,
		IndexLeaders = 1048576,
		// The picker filter 056's ctlStrategy asks for when it adds an underlying (AddUnderlying).
		DefaultNew = 2097152
	}

	public enum WhatIfSettlementMethod
    {
        [Display(Name = "Cash")]
        Cash,
        [Display(Name = "Physical Delivery")]
        Physical,
        // the settlement methods 047's what-if control tests at expiry (ctlWhatIf.OptionCalculation)
        Flat,
        Exercise,
    }

    public enum WhatIfPriceType
    {
        [Display(Name = "Last")]
        Last,
        [Display(Name = "Net")]
        Net,
    }

    public enum PriceDisplayFormatType {
       AllowDecimalPips = 0,
       Fractions = 1,
       ModernFractions = 2,
       Normal = 3,
       Percentage = 4
    }
}
