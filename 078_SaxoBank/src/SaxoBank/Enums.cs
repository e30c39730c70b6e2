/*
 * Declares the enumerations for accounts, instruments, orders, positions, prices and sessions,
 * with no logic of their own. Unless a value is set explicitly, a member's number is its position
 * in the list. Reordering or inserting members therefore changes the number behind any value
 * already cast, stored or compared as an integer. Most lists are alphabetical, so a member named
 * None or Undefined is often not the zero value that default() produces. A few enums start at 1,
 * and OrderType sets every value by hand, including names that share a number.
 */
namespace SaxoBank
{
	/// <summary>
	/// EquitySaving is 0 and None is 1, so an unset field of this type reads as EquitySaving, not
	/// None.
	/// </summary>
	internal enum AccountSubType
	{
		EquitySaving,
		None,
		PEA,
		PEA_PME,
	}

	internal enum AccountType
	{
		AutoTradingFollower,
		AutoTradingLeader,
		BlockTrading,
		Collateral,
		Commission,
		Funding,
		Interest,
		MarginLending,
		Normal,
		Omnibus,
		Other,
		Settlement,
		SettlementTrading,
		Tax,
		TaxFavoredAccount,
	}

	internal enum ActivityFieldGroup
	{
		DisplayAndFormat,
		ExchangeInfo,
	}

	internal enum ActivityType
	{
		AccountDepreciation,
		AccountFundings,
		MarginCalls,
		Orders,
		PositionDepreciation,
		Positions,
	}

	internal enum AssetClass
	{
		Complex,
		NonComplex,
	}

	/// <summary>
	/// Numbering starts at 1 (Bond=1, Cash=2, and so on), so default(AssetType) is 0, which has no
	/// name and prints as the number.
	/// </summary>
	internal enum AssetType
	{
		Bond = 1,
		Cash,
		CertificateBonus,
		CertificateCappedBonus,
		CertificateCappedCapitalProtected,
		CertificateCappedOutperformance,
		CertificateConstantLeverage,
		CertificateDiscount,
		CertificateExpress,
		CertificateTracker,
		CertificateUncappedCapitalProtection,
		CertificateUncappedOutperformance,
		CfdIndexOption,
		CfdOnCompanyWarrant,
		CfdOnFutures,
		CfdOnIndex,
		CfdOnStock,
		CompanyWarrant,
		ContractFutures,
		FuturesOption,
		FuturesStrategy,
		FxBinaryOption,
		FxForwards,
		FxKnockInOption,
		FxKnockOutOption,
		FxNoTouchOption,
		FxOneTouchOption,
		FxSpot,
		FxVanillaOption,
		GuaranteeNote,
		IpoOnStock,
		ManagedFund,
		MiniFuture,
		MutualFund,
		PortfolioNote,
		SrdOnStock,
		Stock,
		StockIndex,
		StockIndexOption,
		StockOption,
		Warrant,
		WarrantDoubleKnockOut,
		WarrantKnockOut,
		WarrantOpenEndKnockOut,
		WarrantSpread,
		/// <summary>
		/// These last four come after the alphabetical run, at FxSwap=46 through
		/// SingleStockOption=49. Adding new members at the end keeps every earlier number
		/// unchanged.
		/// </summary>
		FxSwap,
		CfdStockOption,
		CfdFutureOption,
		SingleStockOption,
	}

	/// <summary>
	/// Numbered from Convertible=1 to Perpetual=6, so 0 is an unnamed default.
	/// </summary>
	internal enum BondType
	{
		Convertible = 1,
		DualCurrency,
		FloatingRateNote,
		InflationLinked,
		NonInflationLinked,
		Perpetual,
	}

	/// <summary>
	/// Fixed=1 makes None equal 2, so a zero value is neither None nor any other member.
	/// </summary>
	internal enum BondsCouponType
	{
		Fixed = 1,
		None,
		Other,
		Variable,
	}

	internal enum BuySell
	{
		Buy,
		Sell,
	}

	internal enum CalculationReliability
	{
		ApproximatedPrice,
		CurrencyConversionFailed,
		FailedToCalculateCollateral,
		NoMarketAccess,
		Ok,
		OkWithConditions,
		PricePending,
		SystemError,
		UnknownPrice,
	}

	internal enum ChartFieldGroupSpec
	{
		BlockInfo,
		ChartInfo,
		Data,
		DisplayAndFormat,
	}

	internal enum ChartRequestMode
	{
		From,
		UpTo,
	}

	internal enum ClientContractType
	{
		JointAccount,
	}

	internal enum ClientPositionNettingMethod
	{
		Average,
		FIFO,
	}

	internal enum ClientPositionNettingMode
	{
		EndOfDay,
		Intraday,
	}

	internal enum ClientPositionNettingProfile
	{
		AverageRealTime,
		FifoEndOfDay,
		FifoRealTime,
	}

	internal enum CollateralMonitoringMode
	{
		CollateralCreditValue,
		MaxOfCollateralCreditValueAndCollateralCreditLine,
	}

	internal enum CorrelationType
	{
		Allocation,
		Assignment,
		AutoAssignment,
		AutoExercise,
		AutoTrade,
		CopyTrade,
		Exercise,
	}

	/// <summary>
	/// Percentage=1, Pips=2, Ticks=3, and 0 has no name.
	/// </summary>
	internal enum DefaultSlippageType
	{
		Percentage = 1,
		Pips,
		Ticks,
	}

	internal enum DisplayHintType
	{
		Continuous,
		CryptoCurrencies,
		Etc,
		Etf,
		Etn,
		Forex,
		Fund,
		Interests,
		/// <summary>
		/// None is 8, and the zero default is Continuous.
		/// </summary>
		None,
		PreciousMetal,
		Rights,
		StockIndices,
		Warrant,
	}

	internal enum DocumentType
	{
		AnnualFinancialStatement,
		CommercialMemorandum,
		FactSheet,
		KFS,
		KIIDs,
		PHS,
		PRIIPKIDs,
		Prospectus,
		SemiAnnualFinancialStatement,
		SimplifiedProspectus,
	}

	internal enum DurationType
	{
		DayOrder,
		FillOrKill,
		GoodForPeriod,
		GoodTillCancel,
		GoodTillDate,
		ImmediateOrCancel,
	}

	internal enum EntityType
	{
		ContractOptionRoot,
		Instrument,
	}

	internal enum ErrorCode
	{
		DealerCancelsQuote,
		DealerCannotQuote,
		DealerCannotTrade,
		DealerDisconnected,
		DealerIsBusy,
		DealerIsUnavailable,
		DealerRejectsQuoteRequest,
		/// <summary>
		/// None is 7, while the zero default is DealerCancelsQuote, so an unset code cannot be told
		/// apart from that member by its value.
		/// </summary>
		None,
		QuoteHasTimedOut,
		TooSmallTrade,
		WarningAmountLargeOrderSize,
		WarningAmountTooSmall,
	}

	/// <summary>
	/// ExchangeSessionState and InstrumentSessionState list the same fifteen names in the same
	/// order. An integer cast between them keeps the name only while both lists stay identical.
	/// </summary>
	internal enum ExchangeSessionState
	{
		Auction,
		AutomatedTrading,
		Break,
		CallAuctionTrading,
		Closed,
		Halt,
		OpeningAuction,
		PitTrading,
		PostAutomatedTrading,
		PostTrading,
		PreAutomatedTrading,
		PreTrading,
		Suspended,
		TradingAtLast,
		Undefined,
	}

	internal enum ExerciseStyle
	{
		American,
		European,
		None,
	}

	internal enum ExpiryCut
	{
		Budapest,
		Mexico,
		Moscow,
		None,
		NY,
		PreciousMetals,
		TK,
		Turkey,
		Unknown,
		Warsaw,
	}

	internal enum InstrumentSessionState
	{
		Auction,
		AutomatedTrading,
		Break,
		CallAuctionTrading,
		Closed,
		Halt,
		OpeningAuction,
		PitTrading,
		PostAutomatedTrading,
		PostTrading,
		PreAutomatedTrading,
		PreTrading,
		Suspended,
		TradingAtLast,
		Undefined,
	}

	internal enum LoginStatus
	{
		Successful,
		Unsuccessful,
	}

	internal enum LotSizeType
	{
		BuyOnly,
		NotUsed,
		OddLotsAllowed,
		OddLotsNotAllowed,
	}

	internal enum ManagementType
	{
		Client,
		ExternallyManaged,
		ModelAdvisory,
		ModelManaged,
		SelfPeriodicInvestment,
		TradeAdvisory,
	}

	/// <summary>
	/// No is 0, None is 1 and Yes is 2, so an unset value reads as No.
	/// </summary>
	internal enum MarginLendingEnabled
	{
		No,
		None,
		Yes,
	}

	internal enum MarginMonitoringMode
	{
		Equity,
		Lines,
		Margin,
	}

	internal enum MessageDisplayType
	{
		Default,
		Popup,
	}

	internal enum MultiLegPriceFieldGroups
	{
		Commissions,
		DisplayAndFormat,
		Greeks,
		InstrumentPriceDetails,
		MarginImpactBuySell,
		Quote,
	}

	internal enum MutualFundsCashAmountOrderCurrency
	{
		Account,
		Instrument,
	}

	internal enum OpenOrderRelation
	{
		IfDoneMaster,
		IfDoneSlave,
		IfDoneSlaveOco,
		Oco,
		StandAlone,
	}

	internal enum OptionSpaceSegment
	{
		AllDates,
		DefaultDates,
		None,
		SpecificDates,
		UnderlyingUic,
	}

	internal enum OptionsStrategyType
	{
		BackRatio,
		Butterfly,
		CalendarSpread,
		Condor,
		Custom,
		Diagonal,
		Gut,
		IronButterfly,
		IronCondor,
		RiskReversal,
		Straddle,
		Strangle,
		Synthetic,
		Vertical,
	}

	internal enum OrderAmountType
	{
		CashAmount,
		Quantity,
	}

	/// <summary>
	/// Undefined is 3, and the zero default is Percentage.
	/// </summary>
	internal enum OrderDistanceType
	{
		Percentage,
		Pips,
		Price,
		Undefined,
	}

	internal enum OrderDurationType
	{
		AtTheClose,
		AtTheOpening,
		DayOrder,
		FillOrKill,
		GoodForPeriod,
		GoodTillCancel,
		GoodTillDate,
		ImmediateOrCancel,
		Unknown,
	}

	internal enum OrderFieldGroup
	{
		DisplayAndFormat,
		ExchangeInfo,
		Greeks,
	}

	internal enum OrderStatus
	{
		Cancelled,
		Changed,
		DoneForDay,
		Expired,
		Fill,
		FinalFill,
		Filled,
		LockedPlacementPending,
		NotWorking,
		NotWorkingLockedCancelPending,
		NotWorkingLockedChangePending,
		Parked,
		Placed,
		Unknown,
		Working,
		WorkingLockedCancelPending,
		WorkingLockedChangePending,
	}

	internal enum OrderStatusFilter
	{
		All,
		Working,
	}

	internal enum OrderSubStatus
	{
		Confirmed,
		Rejected,
	}

	/// <summary>
	/// Values are explicit and not in name order, and several names share a number. None and
	/// Unknown are both 0. Traspaso equals TrailingStop (20), TraspasoOut equals
	/// TrailingStopIfTraded (21) and TraspasoIn equals TrailingStopLimit (22). ToString and a
	/// switch cannot tell shared names apart, and one switch with case labels for both names of a
	/// value does not compile.
	/// </summary>
	internal enum OrderType
	{
		Algorithmic = 15,
		CallLimit = 12,
		CallStop = 13,
		GuaranteedStop = 24,
		Limit = 2,
		Market = 1,
		MarketDefault = 17,
		MarketExpiry = 14,
		MarketRollover = 23,
		MarketStopOut = 8,
		None = 0,
		PeggedToMid = 18,
		PrevioulsyQuoted = 16,
		Stop = 6,
		StopIfBid = 3,
		StopIfOffered = 4,
		StopIfTraded = 5,
		StopLimit = 7,
		Switch = 19,
		TrailingStop = 20,
		TrailingStopIfTraded = 21,
		TrailingStopLimit = 22,
		Traspaso = 20,
		TraspasoIn = 22,
		TraspasoOut = 21,
		Unknown = 0,
	}

	/// <summary>
	/// Numbered implicitly from 0 (Algorithmic=0, Limit=3, Market=4), so these numbers do not match
	/// OrderType. Casting Limit (3) to OrderType yields StopIfBid.
	/// </summary>
	internal enum PlaceableOrderType
	{
		Algorithmic,
		DealCapture,
		GuaranteedStop,
		Limit,
		Market,
		Stop,
		StopIfTraded,
		StopLimit,
		Switch,
		TrailingStop,
		TrailingStopIfTraded,
		Traspaso,
		TraspasoIn,
		TriggerBreakout,
		TriggerLimit,
		TriggerStop,
	}

	internal enum PortfolioMarginMethod
	{
		Default,
		JanusMarginReplication,
		SpanForFutures,
		SpanForFuturesAndOptions,
	}

	internal enum PositionEventFilter
	{
		All,
		TradesOnly,
	}

	internal enum PositionFieldGroup
	{
		DisplayAndFormat,
		ExchangeInfo,
		Greeks,
		PositionBase,
		PositionIdOnly,
		PositionView,
	}

	internal enum PositionStatus
	{
		Closed,
		Closing,
		Locked,
		Open,
		PartiallyClosed,
		RelatedClose,
		Square,
		SquaredAndClosed,
	}

	internal enum PreCheckOrderSpec
	{
		Costs,
		MarginImpact,
		MarginImpactBuySell,
	}

	internal enum PriceAlertComparisonOperator
	{
		GreaterOrEqual,
		LessOrEqual,
	}

	internal enum PriceGroupSpec
	{
		Commissions,
		DisplayAndFormat,
		Greeks,
		HistoricalChanges,
		InstrumentPriceDetails,
		MarginImpact,
		MarginImpactBuySell,
		MarketDepth,
		PriceInfo,
		PriceInfoDetails,
		Quote,
	}

	/// <summary>
	/// None is 3, and the zero default is Indicative.
	/// </summary>
	internal enum PriceQuality
	{
		Indicative,
		NoAccess,
		NoMarket,
		None,
		OldIndicative,
		Pending,
		Tradable,
	}

	internal enum PriceType
	{
		Ask,
		Bid,
		Close,
		High,
		Indicative,
		LastTraded,
		Low,
		Mid,
		/// <summary>
		/// None is 8, and the zero default is Ask.
		/// </summary>
		None,
		Open,
		Synthetic,
	}

	internal enum PriceVariable
	{
		AskTick,
		BidTick,
		PercentChange,
		Traded,
	}

	/// <summary>
	/// Call is 0, None is 1 and Put is 2, so an unset value reads as Call.
	/// </summary>
	internal enum PutCall
	{
		Call,
		None,
		Put,
	}

	internal enum RFQState
	{
		CanEnterRfq,
		DealerQuote,
		Error,
		None,
	}

	internal enum SettlementStyle
	{
		CashDelivery,
		PhysicalDelivery,
	}

	internal enum TenorUnit
	{
		Days,
		Months,
		Weeks,
		Years,
	}

	/// <summary>
	/// ToClose is 0, so an unset value reads as ToClose rather than Undefined.
	/// </summary>
	internal enum ToOpenClose
	{
		ToClose,
		ToOpen,
		Undefined,
	}

	internal enum TradeMessageType
	{
		AccountDepreciation,
		MarginCall,
		Mifid,
		Notification,
		PositionDepreciation,
		PriceAlert,
		ShareWorkspaceNotification,
		TradeConfirmation,
	}

	internal enum TradingStatus
	{
		NonTradable,
		NotDefined,
		ReduceOnly,
		Tradable,
	}

	/// <summary>
	/// Full is 0 and Partial is 1, so an unset value reads as Full.
	/// </summary>
	internal enum TraspasoInSurrender
	{
		Full,
		Partial,
	}
}
