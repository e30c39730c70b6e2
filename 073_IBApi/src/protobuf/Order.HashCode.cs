/*
 * Computes a hash code for an Order message so that it can serve as a key in hash-based
 * collections. The computation starts from 1 and XORs in the hash of each field that is present.
 * Optional scalar and string fields count only when their Has flag is set. Double fields are
 * hashed through a bitwise comparer, collection-valued fields are always included, and the nested
 * SoftDollarTier message and any retained unknown fields are included only when they are non-null.
 * Objects that compare equal must produce the same hash, so any field added to or dropped from the
 * equality comparison must be changed here in the same way.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace IBApi.protobuf {
    public sealed partial class Order : pb::IMessage<Order>
        , pb::IBufferMessage
    {
    /// <summary>
    /// The DebuggerNonUserCode attribute lets the debugger step over this method when Just My Code
    /// is on, and GeneratedCode marks it as protoc output, so tools treat edits here as
    /// overwritable.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Seeding with 1 rather than 0 means a message with no fields present and no unknown fields
      // hashes to 1, and nothing below changes it.
      int hash = 1;
      // A field contributes only when its Has flag is true, so an unset field leaves the hash
      // untouched. Because Int32.GetHashCode returns the value itself, a ClientId explicitly set
      // to 0 also leaves it untouched: 1 ^ 0 = 1. With ClientId 3 and OrderId 5, the trace is 1 ^
      // 3 = 2, then 2 ^ 5 = 7.
      if (HasClientId) hash ^= ClientId.GetHashCode();
      if (HasOrderId) hash ^= OrderId.GetHashCode();
      if (HasPermId) hash ^= PermId.GetHashCode();
      if (HasParentId) hash ^= ParentId.GetHashCode();
      // Each field's own GetHashCode is used as is, with no multiplier or shift, so the fields are
      // combined purely by XOR. Reordering these lines never changes the result, but two present
      // fields with equal hashes cancel each other. For example, ClientId 5 and OrderId 5 give 5 ^
      // 5 = 0 and add nothing overall.
      if (HasAction) hash ^= Action.GetHashCode();
      if (HasTotalQuantity) hash ^= TotalQuantity.GetHashCode();
      if (HasOrderType) hash ^= OrderType.GetHashCode();
      // Doubles go through the bitwise comparer, which hashes the raw IEEE 754 bit pattern instead
      // of calling double.GetHashCode. As a result, 0.0 and -0.0 hash differently, and a NaN
      // hashes consistently with any NaN carrying the same bits. The same comparer must be used
      // for every double field below.
      if (HasLmtPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LmtPrice);
      if (HasAuxPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AuxPrice);
      if (HasTif) hash ^= Tif.GetHashCode();
      if (HasAccount) hash ^= Account.GetHashCode();
      if (HasSettlingFirm) hash ^= SettlingFirm.GetHashCode();
      if (HasClearingAccount) hash ^= ClearingAccount.GetHashCode();
      if (HasClearingIntent) hash ^= ClearingIntent.GetHashCode();
      // Boolean.GetHashCode gives 1 for true and 0 for false, so a present false flag leaves the
      // hash unchanged, while a present true flag toggles its lowest bit. Two present true flags
      // cancel each other out.
      if (HasAllOrNone) hash ^= AllOrNone.GetHashCode();
      if (HasBlockOrder) hash ^= BlockOrder.GetHashCode();
      if (HasHidden) hash ^= Hidden.GetHashCode();
      if (HasOutsideRth) hash ^= OutsideRth.GetHashCode();
      if (HasSweepToFill) hash ^= SweepToFill.GetHashCode();
      if (HasDisplaySize) hash ^= DisplaySize.GetHashCode();
      if (HasPercentOffset) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PercentOffset);
      if (HasTrailingPercent) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TrailingPercent);
      if (HasTrailStopPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TrailStopPrice);
      if (HasMinQty) hash ^= MinQty.GetHashCode();
      if (HasGoodAfterTime) hash ^= GoodAfterTime.GetHashCode();
      if (HasGoodTillDate) hash ^= GoodTillDate.GetHashCode();
      if (HasOcaGroup) hash ^= OcaGroup.GetHashCode();
      if (HasOrderRef) hash ^= OrderRef.GetHashCode();
      if (HasRule80A) hash ^= Rule80A.GetHashCode();
      if (HasOcaType) hash ^= OcaType.GetHashCode();
      if (HasTriggerMethod) hash ^= TriggerMethod.GetHashCode();
      if (HasActiveStartTime) hash ^= ActiveStartTime.GetHashCode();
      if (HasActiveStopTime) hash ^= ActiveStopTime.GetHashCode();
      if (HasFaGroup) hash ^= FaGroup.GetHashCode();
      if (HasFaMethod) hash ^= FaMethod.GetHashCode();
      if (HasFaPercentage) hash ^= FaPercentage.GetHashCode();
      if (HasVolatility) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Volatility);
      if (HasVolatilityType) hash ^= VolatilityType.GetHashCode();
      if (HasContinuousUpdate) hash ^= ContinuousUpdate.GetHashCode();
      if (HasReferencePriceType) hash ^= ReferencePriceType.GetHashCode();
      if (HasDeltaNeutralOrderType) hash ^= DeltaNeutralOrderType.GetHashCode();
      if (HasDeltaNeutralAuxPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DeltaNeutralAuxPrice);
      if (HasDeltaNeutralConId) hash ^= DeltaNeutralConId.GetHashCode();
      if (HasDeltaNeutralOpenClose) hash ^= DeltaNeutralOpenClose.GetHashCode();
      if (HasDeltaNeutralShortSale) hash ^= DeltaNeutralShortSale.GetHashCode();
      if (HasDeltaNeutralShortSaleSlot) hash ^= DeltaNeutralShortSaleSlot.GetHashCode();
      if (HasDeltaNeutralDesignatedLocation) hash ^= DeltaNeutralDesignatedLocation.GetHashCode();
      if (HasScaleInitLevelSize) hash ^= ScaleInitLevelSize.GetHashCode();
      if (HasScaleSubsLevelSize) hash ^= ScaleSubsLevelSize.GetHashCode();
      if (HasScalePriceIncrement) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ScalePriceIncrement);
      if (HasScalePriceAdjustValue) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ScalePriceAdjustValue);
      if (HasScalePriceAdjustInterval) hash ^= ScalePriceAdjustInterval.GetHashCode();
      if (HasScaleProfitOffset) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ScaleProfitOffset);
      if (HasScaleAutoReset) hash ^= ScaleAutoReset.GetHashCode();
      if (HasScaleInitPosition) hash ^= ScaleInitPosition.GetHashCode();
      if (HasScaleInitFillQty) hash ^= ScaleInitFillQty.GetHashCode();
      if (HasScaleRandomPercent) hash ^= ScaleRandomPercent.GetHashCode();
      if (HasScaleTable) hash ^= ScaleTable.GetHashCode();
      if (HasHedgeType) hash ^= HedgeType.GetHashCode();
      if (HasHedgeParam) hash ^= HedgeParam.GetHashCode();
      if (HasAlgoStrategy) hash ^= AlgoStrategy.GetHashCode();
      // AlgoParams has no presence test and is hashed unconditionally. Its own GetHashCode is
      // therefore folded in even when it holds no entries, and the property must not be null here.
      hash ^= AlgoParams.GetHashCode();
      if (HasAlgoId) hash ^= AlgoId.GetHashCode();
      // SmartComboRoutingParams, like AlgoParams, is included on every call without a Has check.
      hash ^= SmartComboRoutingParams.GetHashCode();
      if (HasWhatIf) hash ^= WhatIf.GetHashCode();
      if (HasTransmit) hash ^= Transmit.GetHashCode();
      if (HasOverridePercentageConstraints) hash ^= OverridePercentageConstraints.GetHashCode();
      if (HasOpenClose) hash ^= OpenClose.GetHashCode();
      if (HasOrigin) hash ^= Origin.GetHashCode();
      if (HasShortSaleSlot) hash ^= ShortSaleSlot.GetHashCode();
      if (HasDesignatedLocation) hash ^= DesignatedLocation.GetHashCode();
      if (HasExemptCode) hash ^= ExemptCode.GetHashCode();
      if (HasDeltaNeutralSettlingFirm) hash ^= DeltaNeutralSettlingFirm.GetHashCode();
      if (HasDeltaNeutralClearingAccount) hash ^= DeltaNeutralClearingAccount.GetHashCode();
      if (HasDeltaNeutralClearingIntent) hash ^= DeltaNeutralClearingIntent.GetHashCode();
      if (HasDiscretionaryAmt) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DiscretionaryAmt);
      if (HasOptOutSmartRouting) hash ^= OptOutSmartRouting.GetHashCode();
      if (HasStartingPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(StartingPrice);
      if (HasStockRefPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(StockRefPrice);
      if (HasDelta) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Delta);
      if (HasStockRangeLower) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(StockRangeLower);
      if (HasStockRangeUpper) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(StockRangeUpper);
      if (HasNotHeld) hash ^= NotHeld.GetHashCode();
      // OrderMiscOptions is also hashed on every call without a presence check.
      hash ^= OrderMiscOptions.GetHashCode();
      if (HasSolicited) hash ^= Solicited.GetHashCode();
      if (HasRandomizeSize) hash ^= RandomizeSize.GetHashCode();
      if (HasRandomizePrice) hash ^= RandomizePrice.GetHashCode();
      if (HasReferenceContractId) hash ^= ReferenceContractId.GetHashCode();
      if (HasPeggedChangeAmount) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PeggedChangeAmount);
      if (HasIsPeggedChangeAmountDecrease) hash ^= IsPeggedChangeAmountDecrease.GetHashCode();
      if (HasReferenceChangeAmount) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ReferenceChangeAmount);
      if (HasReferenceExchangeId) hash ^= ReferenceExchangeId.GetHashCode();
      if (HasAdjustedOrderType) hash ^= AdjustedOrderType.GetHashCode();
      if (HasTriggerPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TriggerPrice);
      if (HasAdjustedStopPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AdjustedStopPrice);
      if (HasAdjustedStopLimitPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AdjustedStopLimitPrice);
      if (HasAdjustedTrailingAmount) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AdjustedTrailingAmount);
      if (HasAdjustableTrailingUnit) hash ^= AdjustableTrailingUnit.GetHashCode();
      if (HasLmtPriceOffset) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LmtPriceOffset);
      // Conditions is combined unconditionally. Whatever hash its type yields for its contents,
      // including its empty state, flows directly into the result.
      hash ^= Conditions.GetHashCode();
      if (HasConditionsCancelOrder) hash ^= ConditionsCancelOrder.GetHashCode();
      if (HasConditionsIgnoreRth) hash ^= ConditionsIgnoreRth.GetHashCode();
      if (HasModelCode) hash ^= ModelCode.GetHashCode();
      if (HasExtOperator) hash ^= ExtOperator.GetHashCode();
      // Presence is tested here on the backing field softDollarTier_ rather than on a Has
      // property. When that field is set, the nested message's own GetHashCode is folded in, so
      // any change inside that message changes this hash.
      if (softDollarTier_ != null) hash ^= SoftDollarTier.GetHashCode();
      if (HasCashQty) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CashQty);
      if (HasMifid2DecisionMaker) hash ^= Mifid2DecisionMaker.GetHashCode();
      if (HasMifid2DecisionAlgo) hash ^= Mifid2DecisionAlgo.GetHashCode();
      if (HasMifid2ExecutionTrader) hash ^= Mifid2ExecutionTrader.GetHashCode();
      if (HasMifid2ExecutionAlgo) hash ^= Mifid2ExecutionAlgo.GetHashCode();
      if (HasDontUseAutoPriceForHedge) hash ^= DontUseAutoPriceForHedge.GetHashCode();
      if (HasIsOmsContainer) hash ^= IsOmsContainer.GetHashCode();
      if (HasDiscretionaryUpToLimitPrice) hash ^= DiscretionaryUpToLimitPrice.GetHashCode();
      if (HasAutoCancelDate) hash ^= AutoCancelDate.GetHashCode();
      // FilledQuantity is hashed like the other present scalars. As with every field here, its
      // value changing while the order sits as a key in a dictionary or set would leave the order
      // filed under a stale hash.
      if (HasFilledQuantity) hash ^= FilledQuantity.GetHashCode();
      if (HasRefFuturesConId) hash ^= RefFuturesConId.GetHashCode();
      if (HasAutoCancelParent) hash ^= AutoCancelParent.GetHashCode();
      if (HasShareholder) hash ^= Shareholder.GetHashCode();
      if (HasImbalanceOnly) hash ^= ImbalanceOnly.GetHashCode();
      if (HasRouteMarketableToBbo) hash ^= RouteMarketableToBbo.GetHashCode();
      if (HasParentPermId) hash ^= ParentPermId.GetHashCode();
      if (HasUsePriceMgmtAlgo) hash ^= UsePriceMgmtAlgo.GetHashCode();
      if (HasDuration) hash ^= Duration.GetHashCode();
      if (HasPostToAts) hash ^= PostToAts.GetHashCode();
      if (HasAdvancedErrorOverride) hash ^= AdvancedErrorOverride.GetHashCode();
      if (HasManualOrderTime) hash ^= ManualOrderTime.GetHashCode();
      if (HasMinTradeQty) hash ^= MinTradeQty.GetHashCode();
      if (HasMinCompeteSize) hash ^= MinCompeteSize.GetHashCode();
      if (HasCompeteAgainstBestOffset) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CompeteAgainstBestOffset);
      if (HasMidOffsetAtWhole) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MidOffsetAtWhole);
      if (HasMidOffsetAtHalf) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MidOffsetAtHalf);
      if (HasCustomerAccount) hash ^= CustomerAccount.GetHashCode();
      if (HasProfessionalCustomer) hash ^= ProfessionalCustomer.GetHashCode();
      // BondAccruedInterest goes through its own GetHashCode like the other non-double fields.
      // Only fields declared as double in the message use the bitwise comparer.
      if (HasBondAccruedInterest) hash ^= BondAccruedInterest.GetHashCode();
      if (HasIncludeOvernight) hash ^= IncludeOvernight.GetHashCode();
      if (HasManualOrderIndicator) hash ^= ManualOrderIndicator.GetHashCode();
      // Submitter is the last declared field. Any field added to the message needs its own line
      // with the matching presence rule, or two orders that differ only in that field will
      // collide.
      if (HasSubmitter) hash ^= Submitter.GetHashCode();
      // _unknownFields is null when no unrecognized fields were retained, and in that case it
      // contributes nothing. Otherwise, its hash makes two otherwise equal messages that carry
      // different unknown data hash differently.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      // The XOR total is returned without any final mixing step.
      return hash;
    }
  }
}
