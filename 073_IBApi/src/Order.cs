// An order of the TWS API client: what placeOrder sends and what EOrderDecoder / EDecoderUtils read
// back for open and completed orders. Written from those callers; a property at its "not set" value
// (double.MaxValue, int.MaxValue) goes out as an empty field.
using System.Collections.Generic;

namespace IBApi
{
    /// <summary>
    /// Plain property bag with no behaviour: each property holds whatever a caller or decoder
    /// assigns, and its initializer sets the value a new order starts with. Numeric properties
    /// start either at 0 or at their type's MaxValue, and only the MaxValue ones carry the "not
    /// set" meaning. A property that starts at 0 cannot be told apart from an explicit zero.
    /// </summary>
    public class Order
    {
        /// <summary>
        /// OrderId, ClientId, PermId, ParentId and ParentPermId all start at 0. PermId and
        /// ParentPermId are long while the other ids are int, so copying one into the other kind
        /// needs a cast and can lose range.
        /// </summary>
        public int OrderId { get; set; }
        public int ClientId { get; set; }
        public long PermId { get; set; }
        public int ParentId { get; set; }
        public long ParentPermId { get; set; }
        public string Action { get; set; }
        /// <summary>
        /// TotalQuantity is decimal, so its unset marker is decimal.MaxValue
        /// (79228162514264337593543950335), not double.MaxValue. A check for "not set" must compare
        /// against the MaxValue of the property's own type.
        /// </summary>
        public decimal TotalQuantity { get; set; } = decimal.MaxValue;
        public string OrderType { get; set; }
        /// <summary>
        /// LmtPrice and AuxPrice start unset. Assigning 0 sets a real price of zero instead of
        /// clearing the value. To clear it again, assign double.MaxValue back.
        /// </summary>
        public double LmtPrice { get; set; } = double.MaxValue;
        public double AuxPrice { get; set; } = double.MaxValue;
        public string Tif { get; set; }
        public string OcaGroup { get; set; }
        public int OcaType { get; set; }
        public string OrderRef { get; set; }
        /// <summary>
        /// Transmit is the only bool that starts true. Every other bool here starts false, and the
        /// nullable UsePriceMgmtAlgo starts null.
        /// </summary>
        public bool Transmit { get; set; } = true;
        public string Account { get; set; }
        public string SettlingFirm { get; set; }
        public string ClearingAccount { get; set; }
        public string ClearingIntent { get; set; }
        public string OpenClose { get; set; }
        public int Origin { get; set; }
        public int ShortSaleSlot { get; set; }
        public string DesignatedLocation { get; set; }
        /// <summary>
        /// ExemptCode starts at -1 rather than 0 or int.MaxValue, and it is the only negative
        /// default in the class. A check for its unset state must test -1.
        /// </summary>
        public int ExemptCode { get; set; } = -1;
        public bool OutsideRth { get; set; }
        public bool Hidden { get; set; }
        /// <summary>
        /// DiscretionaryAmt starts at 0, unlike the price fields around it. An order that never
        /// sets it reads the same as one that set zero on purpose.
        /// </summary>
        public double DiscretionaryAmt { get; set; }
        public string GoodAfterTime { get; set; }
        public string GoodTillDate { get; set; }
        public string FaGroup { get; set; }
        public string FaMethod { get; set; }
        public string FaPercentage { get; set; }
        public string ModelCode { get; set; }
        public string Rule80A { get; set; }
        public double PercentOffset { get; set; } = double.MaxValue;
        public int AuctionStrategy { get; set; }
        public double StartingPrice { get; set; } = double.MaxValue;
        public double StockRefPrice { get; set; } = double.MaxValue;
        public double Delta { get; set; } = double.MaxValue;
        public double StockRangeLower { get; set; } = double.MaxValue;
        public double StockRangeUpper { get; set; } = double.MaxValue;
        /// <summary>
        /// DisplaySize and MinQty use int.MaxValue as their unset marker. Setting either to 0 is
        /// therefore a real value of zero, not a reset.
        /// </summary>
        public int DisplaySize { get; set; } = int.MaxValue;
        public bool BlockOrder { get; set; }
        public bool SweepToFill { get; set; }
        public bool AllOrNone { get; set; }
        public int MinQty { get; set; } = int.MaxValue;
        public int TriggerMethod { get; set; }
        /// <summary>
        /// Volatility and VolatilityType both start unset. The delta-neutral fields below start at
        /// null, 0 or false, except DeltaNeutralAuxPrice, which starts at double.MaxValue.
        /// </summary>
        public double Volatility { get; set; } = double.MaxValue;
        public int VolatilityType { get; set; } = int.MaxValue;
        public string DeltaNeutralOrderType { get; set; }
        public double DeltaNeutralAuxPrice { get; set; } = double.MaxValue;
        public int DeltaNeutralConId { get; set; }
        public string DeltaNeutralSettlingFirm { get; set; }
        public string DeltaNeutralClearingAccount { get; set; }
        public string DeltaNeutralClearingIntent { get; set; }
        public string DeltaNeutralOpenClose { get; set; }
        public bool DeltaNeutralShortSale { get; set; }
        public int DeltaNeutralShortSaleSlot { get; set; }
        public string DeltaNeutralDesignatedLocation { get; set; }
        public int ContinuousUpdate { get; set; }
        public int ReferencePriceType { get; set; } = int.MaxValue;
        public double TrailStopPrice { get; set; } = double.MaxValue;
        public double TrailingPercent { get; set; } = double.MaxValue;
        public double BasisPoints { get; set; } = double.MaxValue;
        public int BasisPointsType { get; set; } = int.MaxValue;
        /// <summary>
        /// Each list property starts as its own empty list, not null, so Add works on a freshly
        /// built order. A setter can still replace one with null, and code that reads these lists
        /// would then have to check for it.
        /// </summary>
        public List<OrderComboLeg> OrderComboLegs { get; set; } = new List<OrderComboLeg>();
        public List<TagValue> SmartComboRoutingParams { get; set; } = new List<TagValue>();
        /// <summary>
        /// Every scale field starts at its type's MaxValue, except ScaleAutoReset and
        /// ScaleRandomPercent, which start false, and ScaleTable, which starts null.
        /// </summary>
        public int ScaleInitLevelSize { get; set; } = int.MaxValue;
        public int ScaleSubsLevelSize { get; set; } = int.MaxValue;
        public double ScalePriceIncrement { get; set; } = double.MaxValue;
        public double ScalePriceAdjustValue { get; set; } = double.MaxValue;
        public int ScalePriceAdjustInterval { get; set; } = int.MaxValue;
        public double ScaleProfitOffset { get; set; } = double.MaxValue;
        public bool ScaleAutoReset { get; set; }
        public int ScaleInitPosition { get; set; } = int.MaxValue;
        public int ScaleInitFillQty { get; set; } = int.MaxValue;
        public bool ScaleRandomPercent { get; set; }
        public string ScaleTable { get; set; }
        public string HedgeType { get; set; }
        public string HedgeParam { get; set; }
        public bool OptOutSmartRouting { get; set; }
        public bool NotHeld { get; set; }
        public string AlgoStrategy { get; set; }
        public List<TagValue> AlgoParams { get; set; } = new List<TagValue>();
        public string AlgoId { get; set; }
        public bool Solicited { get; set; }
        public bool WhatIf { get; set; }
        public bool RandomizeSize { get; set; }
        public bool RandomizePrice { get; set; }
        public int ReferenceContractId { get; set; }
        /// <summary>
        /// The pegged and reference fields start at 0 or false with no unset marker. For example, a
        /// PeggedChangeAmount of 0 is stored as 0 and not as unset.
        /// </summary>
        public bool IsPeggedChangeAmountDecrease { get; set; }
        public double PeggedChangeAmount { get; set; }
        public double ReferenceChangeAmount { get; set; }
        public string ReferenceExchange { get; set; }
        public List<OrderCondition> Conditions { get; set; } = new List<OrderCondition>();
        public bool ConditionsIgnoreRth { get; set; }
        public bool ConditionsCancelOrder { get; set; }
        public string AdjustedOrderType { get; set; }
        /// <summary>
        /// TriggerPrice and the four adjusted amounts start at double.MaxValue.
        /// AdjustableTrailingUnit starts at 0, and AdjustedOrderType starts at null.
        /// </summary>
        public double TriggerPrice { get; set; } = double.MaxValue;
        public double LmtPriceOffset { get; set; } = double.MaxValue;
        public double AdjustedStopPrice { get; set; } = double.MaxValue;
        public double AdjustedStopLimitPrice { get; set; } = double.MaxValue;
        public double AdjustedTrailingAmount { get; set; } = double.MaxValue;
        public int AdjustableTrailingUnit { get; set; }
        /// <summary>
        /// Tier starts as a new SoftDollarTier instead of null, so a new order always has a tier
        /// object to read from.
        /// </summary>
        public SoftDollarTier Tier { get; set; } = new SoftDollarTier();
        public double CashQty { get; set; } = double.MaxValue;
        public bool DontUseAutoPriceForHedge { get; set; }
        public bool IsOmsContainer { get; set; }
        public bool DiscretionaryUpToLimitPrice { get; set; }
        public string AutoCancelDate { get; set; }
        /// <summary>
        /// FilledQuantity shares decimal.MaxValue as its marker with TotalQuantity. A partly filled
        /// order therefore holds two values that can each be compared against that marker.
        /// </summary>
        public decimal FilledQuantity { get; set; } = decimal.MaxValue;
        public int RefFuturesConId { get; set; }
        public bool AutoCancelParent { get; set; }
        public string Shareholder { get; set; }
        public bool ImbalanceOnly { get; set; }
        public bool RouteMarketableToBbo { get; set; }
        /// <summary>
        /// UsePriceMgmtAlgo is a nullable bool with three states: null when never set, and true or
        /// false once chosen. Readers must handle null separately from false.
        /// </summary>
        public bool? UsePriceMgmtAlgo { get; set; }
        /// <summary>
        /// Duration through MinCompeteSize start at int.MaxValue. CompeteAgainstBestOffset and both
        /// mid offsets start at double.MaxValue.
        /// </summary>
        public int Duration { get; set; } = int.MaxValue;
        public int PostToAts { get; set; } = int.MaxValue;
        public int MinTradeQty { get; set; } = int.MaxValue;
        public int MinCompeteSize { get; set; } = int.MaxValue;
        public double CompeteAgainstBestOffset { get; set; } = double.MaxValue;
        public double MidOffsetAtWhole { get; set; } = double.MaxValue;
        public double MidOffsetAtHalf { get; set; } = double.MaxValue;
        public string CustomerAccount { get; set; }
        public bool ProfessionalCustomer { get; set; }
        public string BondAccruedInterest { get; set; }
        public bool IncludeOvernight { get; set; }
        public string ExtOperator { get; set; }
        /// <summary>
        /// ManualOrderIndicator starts at int.MaxValue, while its companion ManualOrderTime is a
        /// string that starts null.
        /// </summary>
        public int ManualOrderIndicator { get; set; } = int.MaxValue;
        public string Submitter { get; set; }
        public List<TagValue> OrderMiscOptions { get; set; } = new List<TagValue>();
        public bool OverridePercentageConstraints { get; set; }
        public string ActiveStartTime { get; set; }
        public string ActiveStopTime { get; set; }
        public string Mifid2DecisionMaker { get; set; }
        public string Mifid2DecisionAlgo { get; set; }
        public string Mifid2ExecutionTrader { get; set; }
        public string Mifid2ExecutionAlgo { get; set; }
        public string AdvancedErrorOverride { get; set; }
        public string ManualOrderTime { get; set; }
    }

    /// <summary>
    /// Holds an order's status and what-if figures. The margin and equity amounts are kept as
    /// strings, so callers parse them before doing arithmetic. The completion fields stay null
    /// unless something assigns them.
    /// </summary>
    public class OrderState
    {
        public string Status { get; set; }
        public string InitMarginBefore { get; set; }
        public string MaintMarginBefore { get; set; }
        public string EquityWithLoanBefore { get; set; }
        public string InitMarginChange { get; set; }
        public string MaintMarginChange { get; set; }
        public string EquityWithLoanChange { get; set; }
        public string InitMarginAfter { get; set; }
        public string MaintMarginAfter { get; set; }
        public string EquityWithLoanAfter { get; set; }
        /// <summary>
        /// All three commission-and-fee amounts start at double.MaxValue. A value still equal to it
        /// means no figure was assigned, while 0 means a zero charge.
        /// </summary>
        public double CommissionAndFees { get; set; } = double.MaxValue;
        public double MinCommissionAndFees { get; set; } = double.MaxValue;
        public double MaxCommissionAndFees { get; set; } = double.MaxValue;
        public string CommissionAndFeesCurrency { get; set; }
        public string WarningText { get; set; }
        public string CompletedTime { get; set; }
        public string CompletedStatus { get; set; }
    
        // String decoder of the obfuscated protobuf descriptors; its table is not in the source,
        // so it returns no text.
        internal static string ႣႥ(int a, int b, object c)
        {
            return "";
        }

        /// <summary>
        /// Like the method above, it reads none of a, b, c or d, so every call yields the same
        /// result.
        /// </summary>
        internal static string ႣႷ(int a, int b, long c, int d)
        {
            return "";
        }
    }
}
