/*
 * Exposes optional fields of an order message through the Google.Protobuf message interfaces, with
 * a separate presence check for every optional field. Scalar fields record whether they are set in
 * one bit of the shared integers _hasBits0 or _hasBits1. String fields count as set when their
 * backing field is non-null. Getters fall back to a per-field default when the field is unset,
 * setters mark it present, Has properties test presence, and Clear methods remove it. Conditions
 * and SoftDollarTier have no presence helpers here and hand back the instance they hold.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace IBApi.protobuf {

  /// <summary>Holder for type Order</summary>
  public sealed partial class Order : pb::IMessage<Order>, pb::IBufferMessage {

    /// <summary>
    /// Reads and writes referenceExchangeId_, where null means unset. The getter does not tell an
    /// unset field from one set to its default, so callers that care must check
    /// HasReferenceExchangeId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ReferenceExchangeId {
      // Falls back to ReferenceExchangeIdDefaultValue only when the backing field is null; a value
      // assigned through the setter comes back unchanged, even if it equals the default.
      get { return referenceExchangeId_ ?? ReferenceExchangeIdDefaultValue; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so assigning null cannot unset the
        // field; ClearReferenceExchangeId is the only way back to the unset state.
        referenceExchangeId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "referenceExchangeId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasReferenceExchangeId {
      // Tests the reference, not the content, so any assigned string reports true, including one
      // equal to the default value.
      get { return referenceExchangeId_ != null; }
    }
    /// <summary>Clears the value of the "referenceExchangeId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearReferenceExchangeId() {
      // Once the backing field is null again, the getter returns the default and
      // HasReferenceExchangeId returns false.
      referenceExchangeId_ = null;
    }

    /// <summary>
    /// Uses the same scheme as ReferenceExchangeId: null backing field means unset, and the setter
    /// rejects null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AdjustedOrderType {
      get { return adjustedOrderType_ ?? AdjustedOrderTypeDefaultValue; }
      set {
        adjustedOrderType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "adjustedOrderType" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAdjustedOrderType {
      get { return adjustedOrderType_ != null; }
    }
    /// <summary>Clears the value of the "adjustedOrderType" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAdjustedOrderType() {
      adjustedOrderType_ = null;
    }

    /// <summary>
    /// Presence is bit 25 of _hasBits0 (33554432 is 1 shifted left 25). Other parts of this partial
    /// class share that integer, so every field needs a distinct mask.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double TriggerPrice {
      // The stored triggerPrice_ is returned only while the bit is set. After ClearTriggerPrice
      // the old number stays in the field but is hidden behind TriggerPriceDefaultValue.
      get { if ((_hasBits0 & 33554432) != 0) { return triggerPrice_; } else { return TriggerPriceDefaultValue; } }
      set {
        // The bit is set on every assignment, so writing 0 still makes HasTriggerPrice true and
        // the value counts as explicitly present.
        _hasBits0 |= 33554432;
        triggerPrice_ = value;
      }
    }
    /// <summary>Gets whether the "triggerPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasTriggerPrice {
      get { return (_hasBits0 & 33554432) != 0; }
    }
    /// <summary>Clears the value of the "triggerPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearTriggerPrice() {
      // ~33554432 has every bit set except bit 25, so the AND drops only this field's flag and
      // leaves the other fields' bits in _hasBits0 unchanged.
      _hasBits0 &= ~33554432;
    }

    /// <summary>
    /// Presence is bit 26 of _hasBits0 (67108864); get, set, Has and Clear all use this same mask.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double AdjustedStopPrice {
      get { if ((_hasBits0 & 67108864) != 0) { return adjustedStopPrice_; } else { return AdjustedStopPriceDefaultValue; } }
      set {
        _hasBits0 |= 67108864;
        adjustedStopPrice_ = value;
      }
    }
    /// <summary>Gets whether the "adjustedStopPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAdjustedStopPrice {
      get { return (_hasBits0 & 67108864) != 0; }
    }
    /// <summary>Clears the value of the "adjustedStopPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAdjustedStopPrice() {
      _hasBits0 &= ~67108864;
    }

    /// <summary>
    /// Presence is bit 27 of _hasBits0 (134217728), next after AdjustedStopPrice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double AdjustedStopLimitPrice {
      get { if ((_hasBits0 & 134217728) != 0) { return adjustedStopLimitPrice_; } else { return AdjustedStopLimitPriceDefaultValue; } }
      set {
        _hasBits0 |= 134217728;
        adjustedStopLimitPrice_ = value;
      }
    }
    /// <summary>Gets whether the "adjustedStopLimitPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAdjustedStopLimitPrice {
      get { return (_hasBits0 & 134217728) != 0; }
    }
    /// <summary>Clears the value of the "adjustedStopLimitPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAdjustedStopLimitPrice() {
      _hasBits0 &= ~134217728;
    }

    /// <summary>
    /// Presence is bit 28 of _hasBits0 (268435456).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double AdjustedTrailingAmount {
      get { if ((_hasBits0 & 268435456) != 0) { return adjustedTrailingAmount_; } else { return AdjustedTrailingAmountDefaultValue; } }
      set {
        _hasBits0 |= 268435456;
        adjustedTrailingAmount_ = value;
      }
    }
    /// <summary>Gets whether the "adjustedTrailingAmount" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAdjustedTrailingAmount {
      get { return (_hasBits0 & 268435456) != 0; }
    }
    /// <summary>Clears the value of the "adjustedTrailingAmount" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAdjustedTrailingAmount() {
      _hasBits0 &= ~268435456;
    }

    /// <summary>
    /// An int field with presence in bit 29 of _hasBits0 (536870912). When it is unset, the getter
    /// returns AdjustableTrailingUnitDefaultValue, not the stored adjustableTrailingUnit_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int AdjustableTrailingUnit {
      get { if ((_hasBits0 & 536870912) != 0) { return adjustableTrailingUnit_; } else { return AdjustableTrailingUnitDefaultValue; } }
      set {
        _hasBits0 |= 536870912;
        adjustableTrailingUnit_ = value;
      }
    }
    /// <summary>Gets whether the "adjustableTrailingUnit" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAdjustableTrailingUnit {
      get { return (_hasBits0 & 536870912) != 0; }
    }
    /// <summary>Clears the value of the "adjustableTrailingUnit" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAdjustableTrailingUnit() {
      _hasBits0 &= ~536870912;
    }

    /// <summary>
    /// Presence is bit 30 of _hasBits0 (1073741824), the last positive single-bit mask of a 32-bit
    /// int.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double LmtPriceOffset {
      get { if ((_hasBits0 & 1073741824) != 0) { return lmtPriceOffset_; } else { return LmtPriceOffsetDefaultValue; } }
      set {
        _hasBits0 |= 1073741824;
        lmtPriceOffset_ = value;
      }
    }
    /// <summary>Gets whether the "lmtPriceOffset" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasLmtPriceOffset {
      get { return (_hasBits0 & 1073741824) != 0; }
    }
    /// <summary>Clears the value of the "lmtPriceOffset" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearLmtPriceOffset() {
      _hasBits0 &= ~1073741824;
    }

    /// <summary>
    /// Has no setter, Has or Clear. Callers change the order's conditions by adding to or removing
    /// from the returned collection itself, which is the same conditions_ instance the message
    /// holds, and its element count is its only notion of being set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::IBApi.protobuf.OrderCondition> Conditions {
      get { return conditions_; }
    }

    /// <summary>
    /// Presence is bit 31 of _hasBits0. In a signed int that bit alone is -2147483648, so the mask
    /// is written as a negative number.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ConditionsCancelOrder {
      // Returns ConditionsCancelOrderDefaultValue unless bit 31 is set, so reading false does not
      // show whether false was assigned; HasConditionsCancelOrder does.
      get { if ((_hasBits0 & -2147483648) != 0) { return conditionsCancelOrder_; } else { return ConditionsCancelOrderDefaultValue; } }
      set {
        _hasBits0 |= -2147483648;
        conditionsCancelOrder_ = value;
      }
    }
    /// <summary>Gets whether the "conditionsCancelOrder" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasConditionsCancelOrder {
      get { return (_hasBits0 & -2147483648) != 0; }
    }
    /// <summary>Clears the value of the "conditionsCancelOrder" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearConditionsCancelOrder() {
      // ~-2147483648 equals 2147483647, every bit but the sign bit, so only bit 31 is cleared.
      _hasBits0 &= ~-2147483648;
    }

    /// <summary>
    /// With all of bits 25 to 31 of _hasBits0 taken above, presence moves to _hasBits1, starting at
    /// bit 0 (mask 1). Code that copies or compares presence has to cover both integers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ConditionsIgnoreRth {
      get { if ((_hasBits1 & 1) != 0) { return conditionsIgnoreRth_; } else { return ConditionsIgnoreRthDefaultValue; } }
      set {
        _hasBits1 |= 1;
        conditionsIgnoreRth_ = value;
      }
    }
    /// <summary>Gets whether the "conditionsIgnoreRth" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasConditionsIgnoreRth {
      get { return (_hasBits1 & 1) != 0; }
    }
    /// <summary>Clears the value of the "conditionsIgnoreRth" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearConditionsIgnoreRth() {
      // ~1 keeps bits 1 and up of _hasBits1, which belong to CashQty and the later fields.
      _hasBits1 &= ~1;
    }

    /// <summary>
    /// A string field with the null-means-unset scheme; the setter rejects null through
    /// CheckNotNull.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ModelCode {
      get { return modelCode_ ?? ModelCodeDefaultValue; }
      set {
        modelCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "modelCode" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasModelCode {
      get { return modelCode_ != null; }
    }
    /// <summary>Clears the value of the "modelCode" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearModelCode() {
      modelCode_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ExtOperator {
      get { return extOperator_ ?? ExtOperatorDefaultValue; }
      set {
        extOperator_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "extOperator" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasExtOperator {
      get { return extOperator_ != null; }
    }
    /// <summary>Clears the value of the "extOperator" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearExtOperator() {
      extOperator_ = null;
    }

    /// <summary>
    /// Holds a message reference with no presence bit, no null check and no Clear method here. The
    /// getter can therefore return null, and it returns the very object stored, so changes made
    /// through it change this order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::IBApi.protobuf.SoftDollarTier SoftDollarTier {
      get { return softDollarTier_; }
      set {
        softDollarTier_ = value;
      }
    }

    /// <summary>
    /// Presence is bit 1 of _hasBits1 (mask 2). As with the other doubles, assigning 0 still marks
    /// the field present.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CashQty {
      get { if ((_hasBits1 & 2) != 0) { return cashQty_; } else { return CashQtyDefaultValue; } }
      set {
        _hasBits1 |= 2;
        cashQty_ = value;
      }
    }
    /// <summary>Gets whether the "cashQty" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCashQty {
      get { return (_hasBits1 & 2) != 0; }
    }
    /// <summary>Clears the value of the "cashQty" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCashQty() {
      _hasBits1 &= ~2;
    }

    /// <summary>
    /// The four string fields that follow all use the null-means-unset scheme. Their getters
    /// substitute each field's own default constant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Mifid2DecisionMaker {
      get { return mifid2DecisionMaker_ ?? Mifid2DecisionMakerDefaultValue; }
      set {
        mifid2DecisionMaker_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "mifid2DecisionMaker" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMifid2DecisionMaker {
      get { return mifid2DecisionMaker_ != null; }
    }
    /// <summary>Clears the value of the "mifid2DecisionMaker" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMifid2DecisionMaker() {
      mifid2DecisionMaker_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Mifid2DecisionAlgo {
      get { return mifid2DecisionAlgo_ ?? Mifid2DecisionAlgoDefaultValue; }
      set {
        mifid2DecisionAlgo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "mifid2DecisionAlgo" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMifid2DecisionAlgo {
      get { return mifid2DecisionAlgo_ != null; }
    }
    /// <summary>Clears the value of the "mifid2DecisionAlgo" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMifid2DecisionAlgo() {
      mifid2DecisionAlgo_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Mifid2ExecutionTrader {
      // The extra parentheses change nothing; the expression behaves the same as the other string
      // getters.
      get { return (mifid2ExecutionTrader_ ?? Mifid2ExecutionTraderDefaultValue); }
      set {
        mifid2ExecutionTrader_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "mifid2ExecutionTrader" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMifid2ExecutionTrader {
      get { return mifid2ExecutionTrader_ != null; }
    }
    /// <summary>Clears the value of the "mifid2ExecutionTrader" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMifid2ExecutionTrader() {
      mifid2ExecutionTrader_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Mifid2ExecutionAlgo {
      get { return mifid2ExecutionAlgo_ ?? Mifid2ExecutionAlgoDefaultValue; }
      set {
        mifid2ExecutionAlgo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "mifid2ExecutionAlgo" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMifid2ExecutionAlgo {
      get { return mifid2ExecutionAlgo_ != null; }
    }
    /// <summary>Clears the value of the "mifid2ExecutionAlgo" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMifid2ExecutionAlgo() {
      mifid2ExecutionAlgo_ = null;
    }

    /// <summary>
    /// Presence is bit 2 of _hasBits1 (mask 4).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool DontUseAutoPriceForHedge {
      get { if ((_hasBits1 & 4) != 0) { return dontUseAutoPriceForHedge_; } else { return DontUseAutoPriceForHedgeDefaultValue; } }
      set {
        _hasBits1 |= 4;
        dontUseAutoPriceForHedge_ = value;
      }
    }
    /// <summary>Gets whether the "dontUseAutoPriceForHedge" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDontUseAutoPriceForHedge {
      get { return (_hasBits1 & 4) != 0; }
    }
    /// <summary>Clears the value of the "dontUseAutoPriceForHedge" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDontUseAutoPriceForHedge() {
      _hasBits1 &= ~4;
    }

    /// <summary>
    /// Presence is bit 3 of _hasBits1 (mask 8). The bool backing field keeps its last value after
    /// Clear, but the getter then returns IsOmsContainerDefaultValue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsOmsContainer {
      get { if ((_hasBits1 & 8) != 0) { return isOmsContainer_; } else { return IsOmsContainerDefaultValue; } }
      set {
        _hasBits1 |= 8;
        isOmsContainer_ = value;
      }
    }
    /// <summary>Gets whether the "isOmsContainer" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasIsOmsContainer {
      get { return (_hasBits1 & 8) != 0; }
    }
    /// <summary>Clears the value of the "isOmsContainer" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearIsOmsContainer() {
      _hasBits1 &= ~8;
    }

    /// <summary>
    /// Presence is bit 4 of _hasBits1 (mask 16), so the fields here use bits 0 to 4 of _hasBits1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool DiscretionaryUpToLimitPrice {
      get { if ((_hasBits1 & 16) != 0) { return discretionaryUpToLimitPrice_; } else { return DiscretionaryUpToLimitPriceDefaultValue; } }
      set {
        _hasBits1 |= 16;
        discretionaryUpToLimitPrice_ = value;
      }
    }
    /// <summary>Gets whether the "discretionaryUpToLimitPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDiscretionaryUpToLimitPrice {
      get { return (_hasBits1 & 16) != 0; }
    }
    /// <summary>Clears the value of the "discretionaryUpToLimitPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDiscretionaryUpToLimitPrice() {
      // Clearing leaves discretionaryUpToLimitPrice_ as it was. The getter and
      // HasDiscretionaryUpToLimitPrice then report the field as unset and return the default.
      _hasBits1 &= ~16;
    }
  }
}
#endregion
#endregion Designer generated code
