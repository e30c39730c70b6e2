using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace IBApi.protobuf {

  #region Messages
  public sealed partial class Order : pb::IMessage<Order>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser serves every parse call. The factory lambda gives each parsed message a
    /// fresh Order, so parsed results never share state with each other or with this instance.
    /// </summary>
    private static readonly pb::MessageParser<Order> parser = new pb::MessageParser<Order>(() => new Order());
    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not know. It stays null until
    /// such a field appears. The copy constructor clones it, so a copy writes those bytes back out
    /// unchanged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence flags for optional scalar fields, one bit per field. ClientId uses 1, OrderId uses
    /// 2 and PermId uses 4. A field counts as set only while its bit is on, whatever its backing
    /// variable holds.
    /// </summary>
    private int _hasBits0;
    /// <summary>
    /// Second 32-bit presence word. It is used once the first word's 32 bits are taken.
    /// </summary>
    private int _hasBits1;
    /// <summary>
    /// Third presence word. The three words give 96 flag bits for the optional scalar fields. Each
    /// field must keep its own word and bit, or HasX and ClearX would read or reset the wrong
    /// field.
    /// </summary>
    private int _hasBits2;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Order> Parser { get { return parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get {
        // This picks the message by its position in the reflection file, not by name. It stays
        // correct only while Order is the first message type declared there.
        return global::IBApi.protobuf.OrderReflection.Descriptor.MessageTypes[0];
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The interface member forwards to the static descriptor, so callers holding an IMessage
      // reach the same instance.
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Order() {
      // OnConstruction runs for every instance, because the copy constructor chains here through
      // this(). Any setup done in the hook also runs before the copy overwrites the fields.
      OnConstruction();
    }

    /// <summary>
    /// This is a partial hook. If no other part of the class implements it, the compiler removes
    /// the call entirely.
    /// </summary>
    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Order(Order other) : this() {
      // The presence words are copied as they are, so every set or unset state carries over to the
      // copy. That includes fields that were cleared but whose backing variable still holds an old
      // value.
      _hasBits0 = other._hasBits0;
      _hasBits1 = other._hasBits1;
      _hasBits2 = other._hasBits2;
      HasBits32 = other.HasBits32;
      // Scalars and strings are copied by value or by reference. Strings are immutable, so sharing
      // the reference cannot leak changes between the two copies.
      clientId_ = other.clientId_;
      orderId_ = other.orderId_;
      permId_ = other.permId_;
      parentId_ = other.parentId_;
      action_ = other.action_;
      totalQuantity_ = other.totalQuantity_;
      displaySize_ = other.displaySize_;
      orderType_ = other.orderType_;
      lmtPrice_ = other.lmtPrice_;
      auxPrice_ = other.auxPrice_;
      tif_ = other.tif_;
      account_ = other.account_;
      settlingFirm_ = other.settlingFirm_;
      clearingAccount_ = other.clearingAccount_;
      clearingIntent_ = other.clearingIntent_;
      allOrNone_ = other.allOrNone_;
      blockOrder_ = other.blockOrder_;
      hidden_ = other.hidden_;
      outsideRth_ = other.outsideRth_;
      sweepToFill_ = other.sweepToFill_;
      percentOffset_ = other.percentOffset_;
      trailingPercent_ = other.trailingPercent_;
      trailStopPrice_ = other.trailStopPrice_;
      minQty_ = other.minQty_;
      goodAfterTime_ = other.goodAfterTime_;
      goodTillDate_ = other.goodTillDate_;
      ocaGroup_ = other.ocaGroup_;
      orderRef_ = other.orderRef_;
      rule80A_ = other.rule80A_;
      ocaType_ = other.ocaType_;
      triggerMethod_ = other.triggerMethod_;
      activeStartTime_ = other.activeStartTime_;
      activeStopTime_ = other.activeStopTime_;
      faGroup_ = other.faGroup_;
      faMethod_ = other.faMethod_;
      faPercentage_ = other.faPercentage_;
      volatility_ = other.volatility_;
      volatilityType_ = other.volatilityType_;
      continuousUpdate_ = other.continuousUpdate_;
      referencePriceType_ = other.referencePriceType_;
      deltaNeutralOrderType_ = other.deltaNeutralOrderType_;
      deltaNeutralAuxPrice_ = other.deltaNeutralAuxPrice_;
      deltaNeutralConId_ = other.deltaNeutralConId_;
      deltaNeutralOpenClose_ = other.deltaNeutralOpenClose_;
      deltaNeutralShortSale_ = other.deltaNeutralShortSale_;
      deltaNeutralShortSaleSlot_ = other.deltaNeutralShortSaleSlot_;
      deltaNeutralDesignatedLocation_ = other.deltaNeutralDesignatedLocation_;
      scaleInitLevelSize_ = other.scaleInitLevelSize_;
      scaleSubsLevelSize_ = other.scaleSubsLevelSize_;
      scalePriceIncrement_ = other.scalePriceIncrement_;
      scalePriceAdjustValue_ = other.scalePriceAdjustValue_;
      scalePriceAdjustInterval_ = other.scalePriceAdjustInterval_;
      scaleProfitOffset_ = other.scaleProfitOffset_;
      scaleAutoReset_ = other.scaleAutoReset_;
      scaleInitPosition_ = other.scaleInitPosition_;
      scaleInitFillQty_ = other.scaleInitFillQty_;
      scaleRandomPercent_ = other.scaleRandomPercent_;
      scaleTable_ = other.scaleTable_;
      hedgeType_ = other.hedgeType_;
      hedgeParam_ = other.hedgeParam_;
      algoStrategy_ = other.algoStrategy_;
      // Map fields are cloned rather than shared. Adding a key to the copy's map must not change
      // the source's map.
      algoParams_ = other.algoParams_.Clone();
      algoId_ = other.algoId_;
      // Cloned for the same reason as algoParams. The field is readonly and is created at
      // declaration, so other.smartComboRoutingParams_ is never null here.
      smartComboRoutingParams_ = other.smartComboRoutingParams_.Clone();
      whatIf_ = other.whatIf_;
      transmit_ = other.transmit_;
      overridePercentageConstraints_ = other.overridePercentageConstraints_;
      openClose_ = other.openClose_;
      origin_ = other.origin_;
      shortSaleSlot_ = other.shortSaleSlot_;
      designatedLocation_ = other.designatedLocation_;
      exemptCode_ = other.exemptCode_;
      deltaNeutralSettlingFirm_ = other.deltaNeutralSettlingFirm_;
      deltaNeutralClearingAccount_ = other.deltaNeutralClearingAccount_;
      deltaNeutralClearingIntent_ = other.deltaNeutralClearingIntent_;
      discretionaryAmt_ = other.discretionaryAmt_;
      optOutSmartRouting_ = other.optOutSmartRouting_;
      startingPrice_ = other.startingPrice_;
      stockRefPrice_ = other.stockRefPrice_;
      delta_ = other.delta_;
      stockRangeLower_ = other.stockRangeLower_;
      stockRangeUpper_ = other.stockRangeUpper_;
      notHeld_ = other.notHeld_;
      // Cloned so that each order keeps its own misc-options map.
      orderMiscOptions_ = other.orderMiscOptions_.Clone();
      solicited_ = other.solicited_;
      randomizeSize_ = other.randomizeSize_;
      randomizePrice_ = other.randomizePrice_;
      referenceContractId_ = other.referenceContractId_;
      peggedChangeAmount_ = other.peggedChangeAmount_;
      isPeggedChangeAmountDecrease_ = other.isPeggedChangeAmountDecrease_;
      referenceChangeAmount_ = other.referenceChangeAmount_;
      referenceExchangeId_ = other.referenceExchangeId_;
      adjustedOrderType_ = other.adjustedOrderType_;
      triggerPrice_ = other.triggerPrice_;
      adjustedStopPrice_ = other.adjustedStopPrice_;
      adjustedStopLimitPrice_ = other.adjustedStopLimitPrice_;
      adjustedTrailingAmount_ = other.adjustedTrailingAmount_;
      adjustableTrailingUnit_ = other.adjustableTrailingUnit_;
      lmtPriceOffset_ = other.lmtPriceOffset_;
      // The repeated message field is cloned too. Without this, both orders would add to and
      // remove from the same condition list.
      conditions_ = other.conditions_.Clone();
      conditionsCancelOrder_ = other.conditionsCancelOrder_;
      conditionsIgnoreRth_ = other.conditionsIgnoreRth_;
      modelCode_ = other.modelCode_;
      extOperator_ = other.extOperator_;
      // The nested message may be null. Null means it is absent, so it is copied as null instead
      // of being cloned. When it is present, it is cloned so the copy can be edited independently.
      softDollarTier_ = other.softDollarTier_ != null ? other.softDollarTier_.Clone() : null;
      cashQty_ = other.cashQty_;
      mifid2DecisionMaker_ = other.mifid2DecisionMaker_;
      mifid2DecisionAlgo_ = other.mifid2DecisionAlgo_;
      mifid2ExecutionTrader_ = other.mifid2ExecutionTrader_;
      mifid2ExecutionAlgo_ = other.mifid2ExecutionAlgo_;
      dontUseAutoPriceForHedge_ = other.dontUseAutoPriceForHedge_;
      isOmsContainer_ = other.isOmsContainer_;
      discretionaryUpToLimitPrice_ = other.discretionaryUpToLimitPrice_;
      autoCancelDate_ = other.autoCancelDate_;
      filledQuantity_ = other.filledQuantity_;
      refFuturesConId_ = other.refFuturesConId_;
      autoCancelParent_ = other.autoCancelParent_;
      shareholder_ = other.shareholder_;
      imbalanceOnly_ = other.imbalanceOnly_;
      routeMarketableToBbo_ = other.routeMarketableToBbo_;
      parentPermId_ = other.parentPermId_;
      usePriceMgmtAlgo_ = other.usePriceMgmtAlgo_;
      duration_ = other.duration_;
      postToAts_ = other.postToAts_;
      advancedErrorOverride_ = other.advancedErrorOverride_;
      manualOrderTime_ = other.manualOrderTime_;
      minTradeQty_ = other.minTradeQty_;
      minCompeteSize_ = other.minCompeteSize_;
      competeAgainstBestOffset_ = other.competeAgainstBestOffset_;
      midOffsetAtWhole_ = other.midOffsetAtWhole_;
      midOffsetAtHalf_ = other.midOffsetAtHalf_;
      customerAccount_ = other.customerAccount_;
      professionalCustomer_ = other.professionalCustomer_;
      bondAccruedInterest_ = other.bondAccruedInterest_;
      includeOvernight_ = other.includeOvernight_;
      manualOrderIndicator_ = other.manualOrderIndicator_;
      submitter_ = other.submitter_;
      // Unknown fields are cloned last. A null set stays null.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Order Clone() {
      // This is equivalent to the copy constructor, and gives a deep copy through the
      // IDeepCloneable pattern.
      return new Order(this);
    }

    /// <summary>Field number for the "clientId" field.</summary>
    public const int ClientIdFieldNumber = 1;
    /// <summary>
    /// This is what ClientId returns while its presence bit is off. Because of that, an unset field
    /// and a field explicitly set to 0 read the same; only HasClientId tells them apart.
    /// </summary>
    private readonly static int ClientIdDefaultValue = 0;

    private int clientId_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ClientId {
      // The getter never looks at clientId_ while bit 1 is clear. A value left over after
      // ClearClientId therefore stays hidden.
      get { if ((_hasBits0 & 1) != 0) { return clientId_; } else { return ClientIdDefaultValue; } }
      set {
        // Any assignment marks the field present, including assigning 0. The field will then count
        // as set even though its value equals the default.
        _hasBits0 |= 1;
        clientId_ = value;
      }
    }
    /// <summary>Gets whether the "clientId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasClientId {
      // This tests the same bit 1 that the getter and setter use.
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "clientId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearClientId() {
      // Only the presence bit is reset. clientId_ keeps its old value, but the getter returns the
      // default until the field is set again.
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "orderId" field.</summary>
    public const int OrderIdFieldNumber = 2;
    private readonly static int OrderIdDefaultValue = 0;

    private int orderId_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int OrderId {
      // Uses bit 2 of the first word. If a bit were reused for another field, setting one field
      // would make the other appear present.
      get { if ((_hasBits0 & 2) != 0) { return orderId_; } else { return OrderIdDefaultValue; } }
      set {
        // Assigning 0 still turns bit 2 on.
        _hasBits0 |= 2;
        orderId_ = value;
      }
    }
    /// <summary>Gets whether the "orderId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOrderId {
      // Reports presence only. It does not check whether the value differs from 0.
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "orderId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOrderId() {
      // Clears bit 2 and leaves orderId_ untouched.
      _hasBits0 &= ~2;
    }

    /// <summary>Field number for the "permId" field.</summary>
    public const int PermIdFieldNumber = 3;
    /// <summary>
    /// A long default, because this field is 64-bit. It reads as 0L until the field is set.
    /// </summary>
    private readonly static long PermIdDefaultValue = 0L;

    private long permId_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long PermId {
      // Bit 4 of the first word controls whether the stored 64-bit value or the default is
      // returned.
      get { if ((_hasBits0 & 4) != 0) { return permId_; } else { return PermIdDefaultValue; } }
      set {
        // Any assignment, including 0L, marks the field present through bit 4.
        _hasBits0 |= 4;
        permId_ = value;
      }
    }
    /// <summary>Gets whether the "permId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPermId {
      // True only while bit 4 is set.
      get { return (_hasBits0 & 4) != 0; }
    }

    /// <summary>Field number for the "parentId" field.</summary>
    public const int ParentIdFieldNumber = 4;
    private readonly static int ParentIdDefaultValue = 0;

    private int parentId_;

    /// <summary>Field number for the "action" field.</summary>
    public const int ActionFieldNumber = 5;
    private readonly static string ActionDefaultValue = "";

    private string action_;

    /// <summary>Field number for the "totalQuantity" field.</summary>
    public const int TotalQuantityFieldNumber = 6;
    /// <summary>
    /// The quantity is kept as text, not as a number. An unset value reads as an empty string, not
    /// as zero.
    /// </summary>
    private readonly static string TotalQuantityDefaultValue = "";

    private string totalQuantity_;

    /// <summary>Field number for the "displaySize" field.</summary>
    public const int DisplaySizeFieldNumber = 7;
    private readonly static int DisplaySizeDefaultValue = 0;

    private int displaySize_;

    /// <summary>Field number for the "orderType" field.</summary>
    public const int OrderTypeFieldNumber = 8;
    private readonly static string OrderTypeDefaultValue = "";

    /// <summary>
    /// The order type is a free-form string rather than an enum. Nothing in this class restricts
    /// which values it may hold.
    /// </summary>
    private string orderType_;

    /// <summary>Field number for the "lmtPrice" field.</summary>
    public const int LmtPriceFieldNumber = 9;
    private readonly static double LmtPriceDefaultValue = 0D;

    private double lmtPrice_;

    /// <summary>Field number for the "auxPrice" field.</summary>
    public const int AuxPriceFieldNumber = 10;
    private readonly static double AuxPriceDefaultValue = 0D;

    private double auxPrice_;

    /// <summary>Field number for the "tif" field.</summary>
    public const int TifFieldNumber = 11;
    private readonly static string TifDefaultValue = "";

    private string tif_;

    /// <summary>Field number for the "account" field.</summary>
    public const int AccountFieldNumber = 12;
    private readonly static string AccountDefaultValue = "";

    private string account_;

    /// <summary>Field number for the "settlingFirm" field.</summary>
    public const int SettlingFirmFieldNumber = 13;
    private readonly static string SettlingFirmDefaultValue = "";

    private string settlingFirm_;

    /// <summary>Field number for the "clearingAccount" field.</summary>
    public const int ClearingAccountFieldNumber = 14;
    private readonly static string ClearingAccountDefaultValue = "";

    private string clearingAccount_;

    /// <summary>Field number for the "clearingIntent" field.</summary>
    public const int ClearingIntentFieldNumber = 15;
    private readonly static string ClearingIntentDefaultValue = "";

    private string clearingIntent_;

    /// <summary>Field number for the "allOrNone" field.</summary>
    public const int AllOrNoneFieldNumber = 16;
    private readonly static bool AllOrNoneDefaultValue = false;

    private bool allOrNone_;

    /// <summary>Field number for the "blockOrder" field.</summary>
    public const int BlockOrderFieldNumber = 17;
    private readonly static bool BlockOrderDefaultValue = false;

    private bool blockOrder_;

    /// <summary>Field number for the "hidden" field.</summary>
    public const int HiddenFieldNumber = 18;
    private readonly static bool HiddenDefaultValue = false;

    private bool hidden_;

    /// <summary>Field number for the "outsideRth" field.</summary>
    public const int OutsideRthFieldNumber = 19;
    private readonly static bool OutsideRthDefaultValue = false;

    private bool outsideRth_;

    /// <summary>Field number for the "sweepToFill" field.</summary>
    public const int SweepToFillFieldNumber = 20;
    private readonly static bool SweepToFillDefaultValue = false;

    private bool sweepToFill_;

    /// <summary>Field number for the "percentOffset" field.</summary>
    public const int PercentOffsetFieldNumber = 21;
    private readonly static double PercentOffsetDefaultValue = 0D;

    private double percentOffset_;

    /// <summary>Field number for the "trailingPercent" field.</summary>
    public const int TrailingPercentFieldNumber = 22;
    private readonly static double TrailingPercentDefaultValue = 0D;

    private double trailingPercent_;

    /// <summary>Field number for the "trailStopPrice" field.</summary>
    public const int TrailStopPriceFieldNumber = 23;
    private readonly static double TrailStopPriceDefaultValue = 0D;

    private double trailStopPrice_;

    /// <summary>Field number for the "minQty" field.</summary>
    public const int MinQtyFieldNumber = 24;
    private readonly static int MinQtyDefaultValue = 0;

    private int minQty_;

    /// <summary>Field number for the "goodAfterTime" field.</summary>
    public const int GoodAfterTimeFieldNumber = 25;
    private readonly static string GoodAfterTimeDefaultValue = "";

    private string goodAfterTime_;

    /// <summary>Field number for the "goodTillDate" field.</summary>
    public const int GoodTillDateFieldNumber = 26;
    private readonly static string GoodTillDateDefaultValue = "";

    private string goodTillDate_;

    /// <summary>Field number for the "ocaGroup" field.</summary>
    public const int OcaGroupFieldNumber = 27;
    private readonly static string OcaGroupDefaultValue = "";

    private string ocaGroup_;

    /// <summary>Field number for the "orderRef" field.</summary>
    public const int OrderRefFieldNumber = 28;
    private readonly static string OrderRefDefaultValue = "";

    private string orderRef_;

    /// <summary>Field number for the "rule80A" field.</summary>
    public const int Rule80AFieldNumber = 29;
    private readonly static string Rule80ADefaultValue = "";

    private string rule80A_;

    /// <summary>Field number for the "ocaType" field.</summary>
    public const int OcaTypeFieldNumber = 30;
    private readonly static int OcaTypeDefaultValue = 0;

    private int ocaType_;

    /// <summary>Field number for the "triggerMethod" field.</summary>
    public const int TriggerMethodFieldNumber = 31;
    private readonly static int TriggerMethodDefaultValue = 0;

    private int triggerMethod_;

    /// <summary>Field number for the "activeStartTime" field.</summary>
    public const int ActiveStartTimeFieldNumber = 32;
    private readonly static string ActiveStartTimeDefaultValue = "";

    private string activeStartTime_;

    /// <summary>Field number for the "activeStopTime" field.</summary>
    public const int ActiveStopTimeFieldNumber = 33;
    private readonly static string ActiveStopTimeDefaultValue = "";

    private string activeStopTime_;

    /// <summary>Field number for the "faGroup" field.</summary>
    public const int FaGroupFieldNumber = 34;
    private readonly static string FaGroupDefaultValue = "";

    private string faGroup_;

    /// <summary>Field number for the "faMethod" field.</summary>
    public const int FaMethodFieldNumber = 35;
    private readonly static string FaMethodDefaultValue = "";

    private string faMethod_;

    /// <summary>Field number for the "faPercentage" field.</summary>
    public const int FaPercentageFieldNumber = 36;
    private readonly static string FaPercentageDefaultValue = "";

    private string faPercentage_;

    /// <summary>Field number for the "volatility" field.</summary>
    public const int VolatilityFieldNumber = 37;
    private readonly static double VolatilityDefaultValue = 0D;

    private double volatility_;

    /// <summary>Field number for the "volatilityType" field.</summary>
    public const int VolatilityTypeFieldNumber = 38;
    private readonly static int VolatilityTypeDefaultValue = 0;

    private int volatilityType_;

    /// <summary>Field number for the "continuousUpdate" field.</summary>
    public const int ContinuousUpdateFieldNumber = 39;
    private readonly static bool ContinuousUpdateDefaultValue = false;

    private bool continuousUpdate_;

    /// <summary>Field number for the "referencePriceType" field.</summary>
    public const int ReferencePriceTypeFieldNumber = 40;
    private readonly static int ReferencePriceTypeDefaultValue = 0;

    private int referencePriceType_;

    /// <summary>Field number for the "deltaNeutralOrderType" field.</summary>
    public const int DeltaNeutralOrderTypeFieldNumber = 41;
    private readonly static string DeltaNeutralOrderTypeDefaultValue = "";

    private string deltaNeutralOrderType_;

    /// <summary>Field number for the "deltaNeutralAuxPrice" field.</summary>
    public const int DeltaNeutralAuxPriceFieldNumber = 42;
    private readonly static double DeltaNeutralAuxPriceDefaultValue = 0D;

    private double deltaNeutralAuxPrice_;

    /// <summary>Field number for the "deltaNeutralConId" field.</summary>
    public const int DeltaNeutralConIdFieldNumber = 43;
    private readonly static int DeltaNeutralConIdDefaultValue = 0;

    private int deltaNeutralConId_;

    /// <summary>Field number for the "deltaNeutralOpenClose" field.</summary>
    public const int DeltaNeutralOpenCloseFieldNumber = 44;
    private readonly static string DeltaNeutralOpenCloseDefaultValue = "";

    private string deltaNeutralOpenClose_;

    /// <summary>Field number for the "deltaNeutralShortSale" field.</summary>
    public const int DeltaNeutralShortSaleFieldNumber = 45;
    private readonly static bool DeltaNeutralShortSaleDefaultValue = false;

    private bool deltaNeutralShortSale_;

    /// <summary>Field number for the "deltaNeutralShortSaleSlot" field.</summary>
    public const int DeltaNeutralShortSaleSlotFieldNumber = 46;
    private readonly static int DeltaNeutralShortSaleSlotDefaultValue = 0;

    private int deltaNeutralShortSaleSlot_;

    /// <summary>Field number for the "deltaNeutralDesignatedLocation" field.</summary>
    public const int DeltaNeutralDesignatedLocationFieldNumber = 47;
    private readonly static string DeltaNeutralDesignatedLocationDefaultValue = "";

    private string deltaNeutralDesignatedLocation_;

    /// <summary>Field number for the "scaleInitLevelSize" field.</summary>
    public const int ScaleInitLevelSizeFieldNumber = 48;
    private readonly static int ScaleInitLevelSizeDefaultValue = 0;

    private int scaleInitLevelSize_;

    /// <summary>Field number for the "scaleSubsLevelSize" field.</summary>
    public const int ScaleSubsLevelSizeFieldNumber = 49;
    private readonly static int ScaleSubsLevelSizeDefaultValue = 0;

    private int scaleSubsLevelSize_;

    /// <summary>Field number for the "scalePriceIncrement" field.</summary>
    public const int ScalePriceIncrementFieldNumber = 50;
    private readonly static double ScalePriceIncrementDefaultValue = 0D;

    private double scalePriceIncrement_;

    /// <summary>Field number for the "scalePriceAdjustValue" field.</summary>
    public const int ScalePriceAdjustValueFieldNumber = 51;
    private readonly static double ScalePriceAdjustValueDefaultValue = 0D;

    private double scalePriceAdjustValue_;

    /// <summary>Field number for the "scalePriceAdjustInterval" field.</summary>
    public const int ScalePriceAdjustIntervalFieldNumber = 52;
    private readonly static int ScalePriceAdjustIntervalDefaultValue = 0;

    private int scalePriceAdjustInterval_;

    /// <summary>Field number for the "scaleProfitOffset" field.</summary>
    public const int ScaleProfitOffsetFieldNumber = 53;
    private readonly static double ScaleProfitOffsetDefaultValue = 0D;

    private double scaleProfitOffset_;

    /// <summary>Field number for the "scaleAutoReset" field.</summary>
    public const int ScaleAutoResetFieldNumber = 54;
    private readonly static bool ScaleAutoResetDefaultValue = false;

    private bool scaleAutoReset_;

    /// <summary>Field number for the "scaleInitPosition" field.</summary>
    public const int ScaleInitPositionFieldNumber = 55;
    private readonly static int ScaleInitPositionDefaultValue = 0;

    private int scaleInitPosition_;

    /// <summary>Field number for the "scaleInitFillQty" field.</summary>
    public const int ScaleInitFillQtyFieldNumber = 56;
    private readonly static int ScaleInitFillQtyDefaultValue = 0;

    private int scaleInitFillQty_;

    /// <summary>Field number for the "scaleRandomPercent" field.</summary>
    public const int ScaleRandomPercentFieldNumber = 57;
    private readonly static bool ScaleRandomPercentDefaultValue = false;

    private bool scaleRandomPercent_;

    /// <summary>Field number for the "scaleTable" field.</summary>
    public const int ScaleTableFieldNumber = 58;
    private readonly static string ScaleTableDefaultValue = "";

    private string scaleTable_;

    /// <summary>Field number for the "hedgeType" field.</summary>
    public const int HedgeTypeFieldNumber = 59;
    private readonly static string HedgeTypeDefaultValue = "";

    private string hedgeType_;

    /// <summary>Field number for the "hedgeParam" field.</summary>
    public const int HedgeParamFieldNumber = 60;
    private readonly static string HedgeParamDefaultValue = "";

    private string hedgeParam_;

    /// <summary>Field number for the "algoStrategy" field.</summary>
    public const int AlgoStrategyFieldNumber = 61;
    private readonly static string AlgoStrategyDefaultValue = "";

    private string algoStrategy_;

    /// <summary>Field number for the "algoParams" field.</summary>
    public const int AlgoParamsFieldNumber = 62;
    /// <summary>
    /// Codec for map entries on field 62. Tag 498 is (62 &lt;&lt; 3) | 2, meaning a
    /// length-delimited entry. Inside each entry, tag 10 is (1 &lt;&lt; 3) | 2 for the string key
    /// and tag 18 is (2 &lt;&lt; 3) | 2 for the string value. The empty strings are what a missing
    /// key or value decodes to.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_algoParams_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForString(18, ""), 498);
    /// <summary>
    /// Readonly and created at declaration, so the map is never null. Callers change its contents
    /// instead of replacing it.
    /// </summary>
    private readonly pbc::MapField<string, string> algoParams_ = new pbc::MapField<string, string>();

    /// <summary>Field number for the "algoId" field.</summary>
    public const int AlgoIdFieldNumber = 63;
    private readonly static string AlgoIdDefaultValue = "";

    private string algoId_;

    /// <summary>Field number for the "smartComboRoutingParams" field.</summary>
    public const int SmartComboRoutingParamsFieldNumber = 64;
    /// <summary>
    /// Same entry layout for field 64. The outer tag 514 is (64 &lt;&lt; 3) | 2. If the field
    /// number changed, this tag would have to change with it.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_smartComboRoutingParams_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForString(18, ""), 514);
    /// <summary>
    /// Readonly and never null, like the other maps.
    /// </summary>
    private readonly pbc::MapField<string, string> smartComboRoutingParams_ = new pbc::MapField<string, string>();

    /// <summary>Field number for the "whatIf" field.</summary>
    public const int WhatIfFieldNumber = 65;
    private readonly static bool WhatIfDefaultValue = false;

    private bool whatIf_;

    /// <summary>Field number for the "transmit" field.</summary>
    public const int TransmitFieldNumber = 66;
    private readonly static bool TransmitDefaultValue = false;

    private bool transmit_;

    /// <summary>Field number for the "overridePercentageConstraints" field.</summary>
    public const int OverridePercentageConstraintsFieldNumber = 67;
    private readonly static bool OverridePercentageConstraintsDefaultValue = false;

    private bool overridePercentageConstraints_;

    /// <summary>Field number for the "openClose" field.</summary>
    public const int OpenCloseFieldNumber = 68;
    private readonly static string OpenCloseDefaultValue = "";

    private string openClose_;

    /// <summary>Field number for the "origin" field.</summary>
    public const int OriginFieldNumber = 69;
    private readonly static int OriginDefaultValue = 0;

    private int origin_;

    /// <summary>Field number for the "shortSaleSlot" field.</summary>
    public const int ShortSaleSlotFieldNumber = 70;
    private readonly static int ShortSaleSlotDefaultValue = 0;

    private int shortSaleSlot_;

    /// <summary>Field number for the "designatedLocation" field.</summary>
    public const int DesignatedLocationFieldNumber = 71;
    private readonly static string DesignatedLocationDefaultValue = "";

    private string designatedLocation_;

    /// <summary>Field number for the "exemptCode" field.</summary>
    public const int ExemptCodeFieldNumber = 72;
    private readonly static int ExemptCodeDefaultValue = 0;

    private int exemptCode_;

    /// <summary>Field number for the "deltaNeutralSettlingFirm" field.</summary>
    public const int DeltaNeutralSettlingFirmFieldNumber = 73;
    private readonly static string DeltaNeutralSettlingFirmDefaultValue = "";

    private string deltaNeutralSettlingFirm_;

    /// <summary>Field number for the "deltaNeutralClearingAccount" field.</summary>
    public const int DeltaNeutralClearingAccountFieldNumber = 74;
    private readonly static string DeltaNeutralClearingAccountDefaultValue = "";

    private string deltaNeutralClearingAccount_;

    /// <summary>Field number for the "deltaNeutralClearingIntent" field.</summary>
    public const int DeltaNeutralClearingIntentFieldNumber = 75;
    private readonly static string DeltaNeutralClearingIntentDefaultValue = "";

    private string deltaNeutralClearingIntent_;

    /// <summary>Field number for the "discretionaryAmt" field.</summary>
    public const int DiscretionaryAmtFieldNumber = 76;
    private readonly static double DiscretionaryAmtDefaultValue = 0D;

    private double discretionaryAmt_;

    /// <summary>Field number for the "optOutSmartRouting" field.</summary>
    public const int OptOutSmartRoutingFieldNumber = 77;
    private readonly static bool OptOutSmartRoutingDefaultValue = false;

    private bool optOutSmartRouting_;

    /// <summary>Field number for the "startingPrice" field.</summary>
    public const int StartingPriceFieldNumber = 78;
    private readonly static double StartingPriceDefaultValue = 0D;

    private double startingPrice_;

    /// <summary>Field number for the "stockRefPrice" field.</summary>
    public const int StockRefPriceFieldNumber = 79;
    private readonly static double StockRefPriceDefaultValue = 0D;

    private double stockRefPrice_;

    /// <summary>Field number for the "delta" field.</summary>
    public const int DeltaFieldNumber = 80;
    private readonly static double DeltaDefaultValue = 0D;

    private double delta_;

    /// <summary>Field number for the "stockRangeLower" field.</summary>
    public const int StockRangeLowerFieldNumber = 81;
    private readonly static double StockRangeLowerDefaultValue = 0D;

    private double stockRangeLower_;

    /// <summary>Field number for the "stockRangeUpper" field.</summary>
    public const int StockRangeUpperFieldNumber = 82;
    private readonly static double StockRangeUpperDefaultValue = 0D;

    private double stockRangeUpper_;

    /// <summary>Field number for the "notHeld" field.</summary>
    public const int NotHeldFieldNumber = 83;
    private readonly static bool NotHeldDefaultValue = false;

    private bool notHeld_;

    /// <summary>Field number for the "orderMiscOptions" field.</summary>
    public const int OrderMiscOptionsFieldNumber = 84;
    /// <summary>
    /// Map codec for field 84. The outer tag is 674 = (84 &lt;&lt; 3) | 2, and each entry again
    /// uses key tag 10 and value tag 18.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_orderMiscOptions_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForString(18, ""), 674);
    /// <summary>
    /// Never null. The copy constructor clones it.
    /// </summary>
    private readonly pbc::MapField<string, string> orderMiscOptions_ = new pbc::MapField<string, string>();

    /// <summary>Field number for the "solicited" field.</summary>
    public const int SolicitedFieldNumber = 85;
    private readonly static bool SolicitedDefaultValue = false;

    private bool solicited_;

    /// <summary>Field number for the "randomizeSize" field.</summary>
    public const int RandomizeSizeFieldNumber = 86;
    private readonly static bool RandomizeSizeDefaultValue = false;

    private bool randomizeSize_;

    /// <summary>Field number for the "randomizePrice" field.</summary>
    public const int RandomizePriceFieldNumber = 87;
    private readonly static bool RandomizePriceDefaultValue = false;

    private bool randomizePrice_;

    /// <summary>Field number for the "referenceContractId" field.</summary>
    public const int ReferenceContractIdFieldNumber = 88;
    private readonly static int ReferenceContractIdDefaultValue = 0;

    private int referenceContractId_;

    /// <summary>Field number for the "peggedChangeAmount" field.</summary>
    public const int PeggedChangeAmountFieldNumber = 89;
    private readonly static double PeggedChangeAmountDefaultValue = 0D;

    private double peggedChangeAmount_;

    /// <summary>Field number for the "isPeggedChangeAmountDecrease" field.</summary>
    public const int IsPeggedChangeAmountDecreaseFieldNumber = 90;
    private readonly static bool IsPeggedChangeAmountDecreaseDefaultValue = false;

    private bool isPeggedChangeAmountDecrease_;

    /// <summary>Field number for the "referenceChangeAmount" field.</summary>
    public const int ReferenceChangeAmountFieldNumber = 91;
    private readonly static double ReferenceChangeAmountDefaultValue = 0D;

    private double referenceChangeAmount_;

    /// <summary>Field number for the "referenceExchangeId" field.</summary>
    public const int ReferenceExchangeIdFieldNumber = 92;
    private readonly static string ReferenceExchangeIdDefaultValue = "";

    private string referenceExchangeId_;

    /// <summary>Field number for the "adjustedOrderType" field.</summary>
    public const int AdjustedOrderTypeFieldNumber = 93;
    private readonly static string AdjustedOrderTypeDefaultValue = "";

    private string adjustedOrderType_;

    /// <summary>Field number for the "triggerPrice" field.</summary>
    public const int TriggerPriceFieldNumber = 94;
    private readonly static double TriggerPriceDefaultValue = 0D;

    private double triggerPrice_;

    /// <summary>Field number for the "adjustedStopPrice" field.</summary>
    public const int AdjustedStopPriceFieldNumber = 95;
    private readonly static double AdjustedStopPriceDefaultValue = 0D;

    private double adjustedStopPrice_;

    /// <summary>Field number for the "adjustedStopLimitPrice" field.</summary>
    public const int AdjustedStopLimitPriceFieldNumber = 96;
    private readonly static double AdjustedStopLimitPriceDefaultValue = 0D;

    private double adjustedStopLimitPrice_;

    /// <summary>Field number for the "adjustedTrailingAmount" field.</summary>
    public const int AdjustedTrailingAmountFieldNumber = 97;
    private readonly static double AdjustedTrailingAmountDefaultValue = 0D;

    private double adjustedTrailingAmount_;

    /// <summary>Field number for the "adjustableTrailingUnit" field.</summary>
    public const int AdjustableTrailingUnitFieldNumber = 98;
    private readonly static int AdjustableTrailingUnitDefaultValue = 0;

    private int adjustableTrailingUnit_;

    /// <summary>Field number for the "lmtPriceOffset" field.</summary>
    public const int LmtPriceOffsetFieldNumber = 99;
    private readonly static double LmtPriceOffsetDefaultValue = 0D;

    private double lmtPriceOffset_;

    /// <summary>Field number for the "conditions" field.</summary>
    public const int ConditionsFieldNumber = 100;
    /// <summary>
    /// Element codec for the repeated condition messages. Tag 802 is (100 &lt;&lt; 3) | 2, and each
    /// element is length-delimited and parsed by OrderCondition.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::IBApi.protobuf.OrderCondition> _repeated_conditions_codec
        = pb::FieldCodec.ForMessage(802, global::IBApi.protobuf.OrderCondition.Parser);
    /// <summary>
    /// Readonly and never null. An order with no conditions has an empty list, and element order is
    /// kept.
    /// </summary>
    private readonly pbc::RepeatedField<global::IBApi.protobuf.OrderCondition> conditions_ = new pbc::RepeatedField<global::IBApi.protobuf.OrderCondition>();

    /// <summary>Field number for the "conditionsCancelOrder" field.</summary>
    public const int ConditionsCancelOrderFieldNumber = 101;
    private readonly static bool ConditionsCancelOrderDefaultValue = false;

    private bool conditionsCancelOrder_;

    /// <summary>Field number for the "conditionsIgnoreRth" field.</summary>
    public const int ConditionsIgnoreRthFieldNumber = 102;
    private readonly static bool ConditionsIgnoreRthDefaultValue = false;

    private bool conditionsIgnoreRth_;

    /// <summary>Field number for the "modelCode" field.</summary>
    public const int ModelCodeFieldNumber = 103;
    private readonly static string ModelCodeDefaultValue = "";

    private string modelCode_;

    /// <summary>Field number for the "extOperator" field.</summary>
    public const int ExtOperatorFieldNumber = 104;
    private readonly static string ExtOperatorDefaultValue = "";

    private string extOperator_;

    /// <summary>Field number for the "softDollarTier" field.</summary>
    public const int SoftDollarTierFieldNumber = 105;
    /// <summary>
    /// A message-typed field has no default constant. Null means absent, which is why the copy
    /// constructor checks for null before cloning it.
    /// </summary>
    private global::IBApi.protobuf.SoftDollarTier softDollarTier_;

    /// <summary>Field number for the "cashQty" field.</summary>
    public const int CashQtyFieldNumber = 106;
    private readonly static double CashQtyDefaultValue = 0D;

    private double cashQty_;

    /// <summary>Field number for the "mifid2DecisionMaker" field.</summary>
    public const int Mifid2DecisionMakerFieldNumber = 107;
    private readonly static string Mifid2DecisionMakerDefaultValue = "";

    private string mifid2DecisionMaker_;

    /// <summary>Field number for the "mifid2DecisionAlgo" field.</summary>
    public const int Mifid2DecisionAlgoFieldNumber = 108;
    private readonly static string Mifid2DecisionAlgoDefaultValue = "";

    private string mifid2DecisionAlgo_;

    /// <summary>Field number for the "mifid2ExecutionTrader" field.</summary>
    public const int Mifid2ExecutionTraderFieldNumber = 109;
    private readonly static string Mifid2ExecutionTraderDefaultValue = "";

    private string mifid2ExecutionTrader_;

    /// <summary>Field number for the "mifid2ExecutionAlgo" field.</summary>
    public const int Mifid2ExecutionAlgoFieldNumber = 110;
    private readonly static string Mifid2ExecutionAlgoDefaultValue = "";

    private string mifid2ExecutionAlgo_;

    /// <summary>Field number for the "dontUseAutoPriceForHedge" field.</summary>
    public const int DontUseAutoPriceForHedgeFieldNumber = 111;
    private readonly static bool DontUseAutoPriceForHedgeDefaultValue = false;

    private bool dontUseAutoPriceForHedge_;

    /// <summary>Field number for the "isOmsContainer" field.</summary>
    public const int IsOmsContainerFieldNumber = 112;
    private readonly static bool IsOmsContainerDefaultValue = false;

    private bool isOmsContainer_;

    /// <summary>Field number for the "discretionaryUpToLimitPrice" field.</summary>
    public const int DiscretionaryUpToLimitPriceFieldNumber = 113;
    private readonly static bool DiscretionaryUpToLimitPriceDefaultValue = false;

    private bool discretionaryUpToLimitPrice_;

    /// <summary>Field number for the "autoCancelDate" field.</summary>
    public const int AutoCancelDateFieldNumber = 114;
    private readonly static string AutoCancelDateDefaultValue = "";

    private string autoCancelDate_;

    /// <summary>Field number for the "filledQuantity" field.</summary>
    public const int FilledQuantityFieldNumber = 115;
    private readonly static string FilledQuantityDefaultValue = "";

    /// <summary>
    /// Filled quantity is also kept as text. Its default is an empty string, not zero.
    /// </summary>
    private string filledQuantity_;

    /// <summary>Field number for the "refFuturesConId" field.</summary>
    public const int RefFuturesConIdFieldNumber = 116;
    private readonly static int RefFuturesConIdDefaultValue = 0;

    private int refFuturesConId_;

    /// <summary>Field number for the "autoCancelParent" field.</summary>
    public const int AutoCancelParentFieldNumber = 117;
    private readonly static bool AutoCancelParentDefaultValue = false;

    private bool autoCancelParent_;

    /// <summary>Field number for the "shareholder" field.</summary>
    public const int ShareholderFieldNumber = 118;
    private readonly static string ShareholderDefaultValue = "";

    private string shareholder_;

    /// <summary>Field number for the "imbalanceOnly" field.</summary>
    public const int ImbalanceOnlyFieldNumber = 119;
    private readonly static bool ImbalanceOnlyDefaultValue = false;

    private bool imbalanceOnly_;

    /// <summary>Field number for the "routeMarketableToBbo" field.</summary>
    public const int RouteMarketableToBboFieldNumber = 120;
    private readonly static bool RouteMarketableToBboDefaultValue = false;

    private bool routeMarketableToBbo_;

    /// <summary>Field number for the "parentPermId" field.</summary>
    public const int ParentPermIdFieldNumber = 121;
    private readonly static long ParentPermIdDefaultValue = 0L;

    /// <summary>
    /// A 64-bit identifier like PermId. Its default is 0L.
    /// </summary>
    private long parentPermId_;

    /// <summary>Field number for the "usePriceMgmtAlgo" field.</summary>
    public const int UsePriceMgmtAlgoFieldNumber = 122;
    private readonly static int UsePriceMgmtAlgoDefaultValue = 0;

    private int usePriceMgmtAlgo_;

    /// <summary>Field number for the "duration" field.</summary>
    public const int DurationFieldNumber = 123;
    private readonly static int DurationDefaultValue = 0;

    private int duration_;

    /// <summary>Field number for the "postToAts" field.</summary>
    public const int PostToAtsFieldNumber = 124;
    private readonly static int PostToAtsDefaultValue = 0;

    private int postToAts_;

    /// <summary>Field number for the "advancedErrorOverride" field.</summary>
    public const int AdvancedErrorOverrideFieldNumber = 125;
    private readonly static string AdvancedErrorOverrideDefaultValue = "";

    private string advancedErrorOverride_;

    /// <summary>Field number for the "manualOrderTime" field.</summary>
    public const int ManualOrderTimeFieldNumber = 126;
    private readonly static string ManualOrderTimeDefaultValue = "";

    private string manualOrderTime_;

    /// <summary>Field number for the "minTradeQty" field.</summary>
    public const int MinTradeQtyFieldNumber = 127;
    private readonly static int MinTradeQtyDefaultValue = 0;

    private int minTradeQty_;

    /// <summary>Field number for the "minCompeteSize" field.</summary>
    public const int MinCompeteSizeFieldNumber = 128;
    private readonly static int MinCompeteSizeDefaultValue = 0;

    private int minCompeteSize_;

    /// <summary>Field number for the "competeAgainstBestOffset" field.</summary>
    public const int CompeteAgainstBestOffsetFieldNumber = 129;
    private readonly static double CompeteAgainstBestOffsetDefaultValue = 0D;

    private double competeAgainstBestOffset_;

    /// <summary>Field number for the "midOffsetAtWhole" field.</summary>
    public const int MidOffsetAtWholeFieldNumber = 130;
    private readonly static double MidOffsetAtWholeDefaultValue = 0D;

    private double midOffsetAtWhole_;

    /// <summary>Field number for the "midOffsetAtHalf" field.</summary>
    public const int MidOffsetAtHalfFieldNumber = 131;
    private readonly static double MidOffsetAtHalfDefaultValue = 0D;

    private double midOffsetAtHalf_;

    /// <summary>Field number for the "customerAccount" field.</summary>
    public const int CustomerAccountFieldNumber = 132;
    private readonly static string CustomerAccountDefaultValue = "";

    private string customerAccount_;

    /// <summary>Field number for the "professionalCustomer" field.</summary>
    public const int ProfessionalCustomerFieldNumber = 133;
    private readonly static bool ProfessionalCustomerDefaultValue = false;

    private bool professionalCustomer_;

    /// <summary>Field number for the "bondAccruedInterest" field.</summary>
    public const int BondAccruedInterestFieldNumber = 134;
    private readonly static string BondAccruedInterestDefaultValue = "";

    private string bondAccruedInterest_;

    /// <summary>Field number for the "includeOvernight" field.</summary>
    public const int IncludeOvernightFieldNumber = 135;
    private readonly static bool IncludeOvernightDefaultValue = false;

    private bool includeOvernight_;

    /// <summary>Field number for the "manualOrderIndicator" field.</summary>
    public const int ManualOrderIndicatorFieldNumber = 136;
    private readonly static int ManualOrderIndicatorDefaultValue = 0;

    private int manualOrderIndicator_;

    /// <summary>Field number for the "submitter" field.</summary>
    public const int SubmitterFieldNumber = 137;
    private readonly static string SubmitterDefaultValue = "";

    /// <summary>
    /// This is the last field declared here, number 137. Field numbers take part in the wire tags,
    /// so existing numbers must stay the same for serialized orders to read back correctly.
    /// </summary>
    private string submitter_;
  }

}
#endregion
