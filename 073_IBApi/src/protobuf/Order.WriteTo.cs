/*
 * Serializes an Order message into protobuf wire format. Each scalar field is written only when
 * its presence flag is set, as a tag followed by its value. Scalars, three maps, the repeated
 * conditions list and one optional sub-message are emitted in a single pass, in the ascending
 * field-number order that the tags encode. Any unknown fields kept from an earlier parse are
 * written last. Nothing is returned: all output goes into the WriteContext the caller passes by
 * reference.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {

#region Messages
public sealed partial class Order : pb::IMessage<Order>
    , pb::IBufferMessage
{
  #region Methods
  /// <summary>
  /// Google.Protobuf calls this explicit IBufferMessage implementation with a WriteContext passed
  /// by ref, so every write advances the same buffer position, and the context ends up positioned
  /// just past this message.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Presence, not value, decides what is written: an unset field costs no bytes, while a field
    // set explicitly to 0, false or an empty string is still emitted. Tag 8 is field 1 with wire
    // type 0 (varint), since 1 << 3 | 0 = 8.
    if (HasClientId) {
      output.WriteRawTag(8);
      // WriteInt32 emits a varint, so ids below 128 take one byte, while a negative value is
      // sign-extended and takes ten bytes.
      output.WriteInt32(ClientId);
    }
    if (HasOrderId) {
      // Tag 16 = 2 << 3 | 0, a varint in field 2.
      output.WriteRawTag(16);
      output.WriteInt32(OrderId);
    }
    if (HasPermId) {
      // Tag 24 is field 3, varint; WriteInt64 lets values beyond the 32-bit range through intact.
      output.WriteRawTag(24);
      output.WriteInt64(PermId);
    }
    if (HasParentId) {
      output.WriteRawTag(32);
      output.WriteInt32(ParentId);
    }
    if (HasAction) {
      // Tag 42 = 5 << 3 | 2. Wire type 2 is length-delimited, so the string goes out as its UTF-8
      // byte count followed by those bytes.
      output.WriteRawTag(42);
      output.WriteString(Action);
    }
    if (HasTotalQuantity) {
      // The quantity travels as text, so no numeric conversion or rounding happens here; the
      // string is written exactly as held.
      output.WriteRawTag(50);
      output.WriteString(TotalQuantity);
    }
    if (HasDisplaySize) {
      output.WriteRawTag(56);
      output.WriteInt32(DisplaySize);
    }
    if (HasOrderType) {
      output.WriteRawTag(66);
      output.WriteString(OrderType);
    }
    if (HasLmtPrice) {
      // Tag 73 = 9 << 3 | 1. Wire type 1 is a fixed 64-bit value, so every double takes eight
      // little-endian bytes whatever its magnitude.
      output.WriteRawTag(73);
      output.WriteDouble(LmtPrice);
    }
    if (HasAuxPrice) {
      output.WriteRawTag(81);
      output.WriteDouble(AuxPrice);
    }
    if (HasTif) {
      output.WriteRawTag(90);
      output.WriteString(Tif);
    }
    if (HasAccount) {
      output.WriteRawTag(98);
      output.WriteString(Account);
    }
    if (HasSettlingFirm) {
      output.WriteRawTag(106);
      output.WriteString(SettlingFirm);
    }
    if (HasClearingAccount) {
      output.WriteRawTag(114);
      output.WriteString(ClearingAccount);
    }
    if (HasClearingIntent) {
      output.WriteRawTag(122);
      output.WriteString(ClearingIntent);
    }
    if (HasAllOrNone) {
      // From field 16 onward the tag no longer fits in seven bits, so it is written as a two-byte
      // varint. Bytes 128, 1 decode to 0 + 1 × 128 = 128, which is field 16, wire type 0.
      output.WriteRawTag(128, 1);
      // A bool is written as a one-byte varint, 0 or 1.
      output.WriteBool(AllOrNone);
    }
    if (HasBlockOrder) {
      output.WriteRawTag(136, 1);
      output.WriteBool(BlockOrder);
    }
    if (HasHidden) {
      output.WriteRawTag(144, 1);
      output.WriteBool(Hidden);
    }
    if (HasOutsideRth) {
      output.WriteRawTag(152, 1);
      output.WriteBool(OutsideRth);
    }
    if (HasSweepToFill) {
      output.WriteRawTag(160, 1);
      output.WriteBool(SweepToFill);
    }
    if (HasPercentOffset) {
      // Bytes 169, 1 decode to 41 + 128 = 169 = 21 << 3 | 1, a fixed 64-bit double in field 21.
      output.WriteRawTag(169, 1);
      output.WriteDouble(PercentOffset);
    }
    if (HasTrailingPercent) {
      output.WriteRawTag(177, 1);
      output.WriteDouble(TrailingPercent);
    }
    if (HasTrailStopPrice) {
      output.WriteRawTag(185, 1);
      output.WriteDouble(TrailStopPrice);
    }
    if (HasMinQty) {
      output.WriteRawTag(192, 1);
      output.WriteInt32(MinQty);
    }
    if (HasGoodAfterTime) {
      // Bytes 202, 1 decode to 74 + 128 = 202 = 25 << 3 | 2, a length-delimited string in field
      // 25.
      output.WriteRawTag(202, 1);
      output.WriteString(GoodAfterTime);
    }
    if (HasGoodTillDate) {
      output.WriteRawTag(210, 1);
      output.WriteString(GoodTillDate);
    }
    if (HasOcaGroup) {
      output.WriteRawTag(218, 1);
      output.WriteString(OcaGroup);
    }
    if (HasOrderRef) {
      output.WriteRawTag(226, 1);
      output.WriteString(OrderRef);
    }
    if (HasRule80A) {
      output.WriteRawTag(234, 1);
      output.WriteString(Rule80A);
    }
    if (HasOcaType) {
      output.WriteRawTag(240, 1);
      output.WriteInt32(OcaType);
    }
    if (HasTriggerMethod) {
      output.WriteRawTag(248, 1);
      output.WriteInt32(TriggerMethod);
    }
    if (HasActiveStartTime) {
      // Bytes 130, 2 decode to 2 + 2 × 128 = 258 = 32 << 3 | 2, a string in field 32. The second
      // tag byte rises by one for every 16 field numbers.
      output.WriteRawTag(130, 2);
      output.WriteString(ActiveStartTime);
    }
    if (HasActiveStopTime) {
      output.WriteRawTag(138, 2);
      output.WriteString(ActiveStopTime);
    }
    if (HasFaGroup) {
      output.WriteRawTag(146, 2);
      output.WriteString(FaGroup);
    }
    if (HasFaMethod) {
      output.WriteRawTag(154, 2);
      output.WriteString(FaMethod);
    }
    if (HasFaPercentage) {
      output.WriteRawTag(162, 2);
      output.WriteString(FaPercentage);
    }
    if (HasVolatility) {
      // Bytes 169, 2 decode to 41 + 256 = 297 = 37 << 3 | 1, an eight-byte double in field 37.
      output.WriteRawTag(169, 2);
      output.WriteDouble(Volatility);
    }
    if (HasVolatilityType) {
      output.WriteRawTag(176, 2);
      output.WriteInt32(VolatilityType);
    }
    if (HasContinuousUpdate) {
      output.WriteRawTag(184, 2);
      output.WriteBool(ContinuousUpdate);
    }
    if (HasReferencePriceType) {
      output.WriteRawTag(192, 2);
      output.WriteInt32(ReferencePriceType);
    }
    if (HasDeltaNeutralOrderType) {
      output.WriteRawTag(202, 2);
      output.WriteString(DeltaNeutralOrderType);
    }
    if (HasDeltaNeutralAuxPrice) {
      output.WriteRawTag(209, 2);
      output.WriteDouble(DeltaNeutralAuxPrice);
    }
    if (HasDeltaNeutralConId) {
      output.WriteRawTag(216, 2);
      output.WriteInt32(DeltaNeutralConId);
    }
    if (HasDeltaNeutralOpenClose) {
      output.WriteRawTag(226, 2);
      output.WriteString(DeltaNeutralOpenClose);
    }
    if (HasDeltaNeutralShortSale) {
      output.WriteRawTag(232, 2);
      output.WriteBool(DeltaNeutralShortSale);
    }
    if (HasDeltaNeutralShortSaleSlot) {
      output.WriteRawTag(240, 2);
      output.WriteInt32(DeltaNeutralShortSaleSlot);
    }
    if (HasDeltaNeutralDesignatedLocation) {
      output.WriteRawTag(250, 2);
      output.WriteString(DeltaNeutralDesignatedLocation);
    }
    if (HasScaleInitLevelSize) {
      output.WriteRawTag(128, 3);
      output.WriteInt32(ScaleInitLevelSize);
    }
    if (HasScaleSubsLevelSize) {
      output.WriteRawTag(136, 3);
      output.WriteInt32(ScaleSubsLevelSize);
    }
    if (HasScalePriceIncrement) {
      output.WriteRawTag(145, 3);
      output.WriteDouble(ScalePriceIncrement);
    }
    if (HasScalePriceAdjustValue) {
      output.WriteRawTag(153, 3);
      output.WriteDouble(ScalePriceAdjustValue);
    }
    if (HasScalePriceAdjustInterval) {
      output.WriteRawTag(160, 3);
      output.WriteInt32(ScalePriceAdjustInterval);
    }
    if (HasScaleProfitOffset) {
      output.WriteRawTag(169, 3);
      output.WriteDouble(ScaleProfitOffset);
    }
    if (HasScaleAutoReset) {
      output.WriteRawTag(176, 3);
      output.WriteBool(ScaleAutoReset);
    }
    if (HasScaleInitPosition) {
      output.WriteRawTag(184, 3);
      output.WriteInt32(ScaleInitPosition);
    }
    if (HasScaleInitFillQty) {
      output.WriteRawTag(192, 3);
      output.WriteInt32(ScaleInitFillQty);
    }
    if (HasScaleRandomPercent) {
      output.WriteRawTag(200, 3);
      output.WriteBool(ScaleRandomPercent);
    }
    if (HasScaleTable) {
      output.WriteRawTag(210, 3);
      output.WriteString(ScaleTable);
    }
    if (HasHedgeType) {
      output.WriteRawTag(218, 3);
      output.WriteString(HedgeType);
    }
    if (HasHedgeParam) {
      output.WriteRawTag(226, 3);
      output.WriteString(HedgeParam);
    }
    if (HasAlgoStrategy) {
      output.WriteRawTag(234, 3);
      output.WriteString(AlgoStrategy);
    }
    // Map fields have no presence flag. WriteTo emits one length-delimited entry per key-value
    // pair, each with the tag and key/value encoding supplied by the codec, and writes nothing for
    // an empty map. It sits between field 61 (234, 3) and field 63 (250, 3), which keeps the
    // output in ascending order.
    algoParams_.WriteTo(ref output, _map_algoParams_codec);
    if (HasAlgoId) {
      output.WriteRawTag(250, 3);
      output.WriteString(AlgoId);
    }
    // Uses the same per-entry encoding as algoParams_, but with this map's own codec for the tag
    // and the key and value types.
    smartComboRoutingParams_.WriteTo(ref output, _map_smartComboRoutingParams_codec);
    if (HasWhatIf) {
      // Bytes 136, 4 decode to 8 + 512 = 520 = 65 << 3 | 0, a varint bool in field 65.
      output.WriteRawTag(136, 4);
      output.WriteBool(WhatIf);
    }
    if (HasTransmit) {
      output.WriteRawTag(144, 4);
      output.WriteBool(Transmit);
    }
    if (HasOverridePercentageConstraints) {
      output.WriteRawTag(152, 4);
      output.WriteBool(OverridePercentageConstraints);
    }
    if (HasOpenClose) {
      output.WriteRawTag(162, 4);
      output.WriteString(OpenClose);
    }
    if (HasOrigin) {
      output.WriteRawTag(168, 4);
      output.WriteInt32(Origin);
    }
    if (HasShortSaleSlot) {
      output.WriteRawTag(176, 4);
      output.WriteInt32(ShortSaleSlot);
    }
    if (HasDesignatedLocation) {
      output.WriteRawTag(186, 4);
      output.WriteString(DesignatedLocation);
    }
    if (HasExemptCode) {
      output.WriteRawTag(192, 4);
      output.WriteInt32(ExemptCode);
    }
    if (HasDeltaNeutralSettlingFirm) {
      output.WriteRawTag(202, 4);
      output.WriteString(DeltaNeutralSettlingFirm);
    }
    if (HasDeltaNeutralClearingAccount) {
      output.WriteRawTag(210, 4);
      output.WriteString(DeltaNeutralClearingAccount);
    }
    if (HasDeltaNeutralClearingIntent) {
      output.WriteRawTag(218, 4);
      output.WriteString(DeltaNeutralClearingIntent);
    }
    if (HasDiscretionaryAmt) {
      output.WriteRawTag(225, 4);
      output.WriteDouble(DiscretionaryAmt);
    }
    if (HasOptOutSmartRouting) {
      output.WriteRawTag(232, 4);
      output.WriteBool(OptOutSmartRouting);
    }
    if (HasStartingPrice) {
      output.WriteRawTag(241, 4);
      output.WriteDouble(StartingPrice);
    }
    if (HasStockRefPrice) {
      output.WriteRawTag(249, 4);
      output.WriteDouble(StockRefPrice);
    }
    if (HasDelta) {
      // Bytes 129, 5 decode to 1 + 640 = 641 = 80 << 3 | 1, a fixed 64-bit double in field 80.
      output.WriteRawTag(129, 5);
      output.WriteDouble(Delta);
    }
    if (HasStockRangeLower) {
      output.WriteRawTag(137, 5);
      output.WriteDouble(StockRangeLower);
    }
    if (HasStockRangeUpper) {
      output.WriteRawTag(145, 5);
      output.WriteDouble(StockRangeUpper);
    }
    if (HasNotHeld) {
      output.WriteRawTag(152, 5);
      output.WriteBool(NotHeld);
    }
    // This third map is written between NotHeld (152, 5 → 664 = 83 << 3) and Solicited (168, 5 →
    // 680 = 85 << 3). As with the other maps, an empty map contributes no bytes.
    orderMiscOptions_.WriteTo(ref output, _map_orderMiscOptions_codec);
    if (HasSolicited) {
      output.WriteRawTag(168, 5);
      output.WriteBool(Solicited);
    }
    if (HasRandomizeSize) {
      output.WriteRawTag(176, 5);
      output.WriteBool(RandomizeSize);
    }
    if (HasRandomizePrice) {
      output.WriteRawTag(184, 5);
      output.WriteBool(RandomizePrice);
    }
    if (HasReferenceContractId) {
      output.WriteRawTag(192, 5);
      output.WriteInt32(ReferenceContractId);
    }
    if (HasPeggedChangeAmount) {
      output.WriteRawTag(201, 5);
      output.WriteDouble(PeggedChangeAmount);
    }
    if (HasIsPeggedChangeAmountDecrease) {
      output.WriteRawTag(208, 5);
      output.WriteBool(IsPeggedChangeAmountDecrease);
    }
    if (HasReferenceChangeAmount) {
      output.WriteRawTag(217, 5);
      output.WriteDouble(ReferenceChangeAmount);
    }
    if (HasReferenceExchangeId) {
      output.WriteRawTag(226, 5);
      output.WriteString(ReferenceExchangeId);
    }
    if (HasAdjustedOrderType) {
      output.WriteRawTag(234, 5);
      output.WriteString(AdjustedOrderType);
    }
    if (HasTriggerPrice) {
      output.WriteRawTag(241, 5);
      output.WriteDouble(TriggerPrice);
    }
    if (HasAdjustedStopPrice) {
      output.WriteRawTag(249, 5);
      output.WriteDouble(AdjustedStopPrice);
    }
    if (HasAdjustedStopLimitPrice) {
      output.WriteRawTag(129, 6);
      // Bytes 129, 6 decode to 1 + 768 = 769 = 96 << 3 | 1, a double in field 96.
      output.WriteDouble(AdjustedStopLimitPrice);
    }
    if (HasAdjustedTrailingAmount) {
      output.WriteRawTag(137, 6);
      output.WriteDouble(AdjustedTrailingAmount);
    }
    if (HasAdjustableTrailingUnit) {
      output.WriteRawTag(144, 6);
      output.WriteInt32(AdjustableTrailingUnit);
    }
    if (HasLmtPriceOffset) {
      output.WriteRawTag(153, 6);
      output.WriteDouble(LmtPriceOffset);
    }
    // Each condition is written through the codec as one tagged element, in list order. An empty
    // list writes nothing, so a reader cannot tell it apart from a list that was never filled.
    conditions_.WriteTo(ref output, _repeated_conditions_codec);
    if (HasConditionsCancelOrder) {
      output.WriteRawTag(168, 6);
      output.WriteBool(ConditionsCancelOrder);
    }
    if (HasConditionsIgnoreRth) {
      output.WriteRawTag(176, 6);
      output.WriteBool(ConditionsIgnoreRth);
    }
    if (HasModelCode) {
      output.WriteRawTag(186, 6);
      output.WriteString(ModelCode);
    }
    if (HasExtOperator) {
      output.WriteRawTag(194, 6);
      output.WriteString(ExtOperator);
    }
    // This sub-message has no Has flag; it counts as present when the backing field is non-null.
    // WriteMessage writes the nested message's byte length first and then its fields, so a reader
    // can skip it as one block. Bytes 202, 6 decode to 74 + 768 = 842 = 105 << 3 | 2.
    if (softDollarTier_ != null) {
      output.WriteRawTag(202, 6);
      output.WriteMessage(SoftDollarTier);
    }
    if (HasCashQty) {
      // Bytes 209, 6 decode to 81 + 768 = 849 = 106 << 3 | 1, a double in field 106.
      output.WriteRawTag(209, 6);
      output.WriteDouble(CashQty);
    }
    if (HasMifid2DecisionMaker) {
      output.WriteRawTag(218, 6);
      output.WriteString(Mifid2DecisionMaker);
    }
    if (HasMifid2DecisionAlgo) {
      output.WriteRawTag(226, 6);
      output.WriteString(Mifid2DecisionAlgo);
    }
    if (HasMifid2ExecutionTrader) {
      output.WriteRawTag(234, 6);
      output.WriteString(Mifid2ExecutionTrader);
    }
    if (HasMifid2ExecutionAlgo) {
      output.WriteRawTag(242, 6);
      output.WriteString(Mifid2ExecutionAlgo);
    }
    if (HasDontUseAutoPriceForHedge) {
      output.WriteRawTag(248, 6);
      output.WriteBool(DontUseAutoPriceForHedge);
    }
    if (HasIsOmsContainer) {
      output.WriteRawTag(128, 7);
      output.WriteBool(IsOmsContainer);
    }
    if (HasDiscretionaryUpToLimitPrice) {
      output.WriteRawTag(136, 7);
      output.WriteBool(DiscretionaryUpToLimitPrice);
    }
    if (HasAutoCancelDate) {
      output.WriteRawTag(146, 7);
      output.WriteString(AutoCancelDate);
    }
    if (HasFilledQuantity) {
      output.WriteRawTag(154, 7);
      output.WriteString(FilledQuantity);
    }
    if (HasRefFuturesConId) {
      output.WriteRawTag(160, 7);
      output.WriteInt32(RefFuturesConId);
    }
    if (HasAutoCancelParent) {
      output.WriteRawTag(168, 7);
      output.WriteBool(AutoCancelParent);
    }
    if (HasShareholder) {
      output.WriteRawTag(178, 7);
      output.WriteString(Shareholder);
    }
    if (HasImbalanceOnly) {
      output.WriteRawTag(184, 7);
      output.WriteBool(ImbalanceOnly);
    }
    if (HasRouteMarketableToBbo) {
      output.WriteRawTag(192, 7);
      output.WriteBool(RouteMarketableToBbo);
    }
    if (HasParentPermId) {
      output.WriteRawTag(200, 7);
      // Like PermId, ParentPermId is written as a 64-bit varint, so large ids are not truncated.
      output.WriteInt64(ParentPermId);
    }
    if (HasUsePriceMgmtAlgo) {
      output.WriteRawTag(208, 7);
      output.WriteInt32(UsePriceMgmtAlgo);
    }
    if (HasDuration) {
      output.WriteRawTag(216, 7);
      output.WriteInt32(Duration);
    }
    if (HasPostToAts) {
      output.WriteRawTag(224, 7);
      output.WriteInt32(PostToAts);
    }
    if (HasAdvancedErrorOverride) {
      output.WriteRawTag(234, 7);
      output.WriteString(AdvancedErrorOverride);
    }
    if (HasManualOrderTime) {
      output.WriteRawTag(242, 7);
      output.WriteString(ManualOrderTime);
    }
    if (HasMinTradeQty) {
      output.WriteRawTag(248, 7);
      output.WriteInt32(MinTradeQty);
    }
    if (HasMinCompeteSize) {
      // Bytes 128, 8 decode to 0 + 1024 = 1024 = 128 << 3 | 0, field 128. Tags stay at two bytes
      // up to field 2047; field 2048 would need 16384, which takes a third byte.
      output.WriteRawTag(128, 8);
      output.WriteInt32(MinCompeteSize);
    }
    if (HasCompeteAgainstBestOffset) {
      output.WriteRawTag(137, 8);
      output.WriteDouble(CompeteAgainstBestOffset);
    }
    if (HasMidOffsetAtWhole) {
      output.WriteRawTag(145, 8);
      output.WriteDouble(MidOffsetAtWhole);
    }
    if (HasMidOffsetAtHalf) {
      output.WriteRawTag(153, 8);
      output.WriteDouble(MidOffsetAtHalf);
    }
    if (HasCustomerAccount) {
      output.WriteRawTag(162, 8);
      output.WriteString(CustomerAccount);
    }
    if (HasProfessionalCustomer) {
      output.WriteRawTag(168, 8);
      output.WriteBool(ProfessionalCustomer);
    }
    if (HasBondAccruedInterest) {
      output.WriteRawTag(178, 8);
      output.WriteString(BondAccruedInterest);
    }
    if (HasIncludeOvernight) {
      output.WriteRawTag(184, 8);
      output.WriteBool(IncludeOvernight);
    }
    if (HasManualOrderIndicator) {
      output.WriteRawTag(192, 8);
      output.WriteInt32(ManualOrderIndicator);
    }
    if (HasSubmitter) {
      // The last known field: bytes 202, 8 decode to 74 + 1024 = 1098 = 137 << 3 | 2, a string in
      // field 137.
      output.WriteRawTag(202, 8);
      output.WriteString(Submitter);
    }
    // Unknown fields are entries that an earlier parse found under field numbers this message does
    // not define. Writing them back after the known fields means a parse-then-write round trip
    // keeps them. A null set means nothing was collected, and then no bytes are added.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }
  #endregion
}
#endregion

}

#endregion Designer generated code
