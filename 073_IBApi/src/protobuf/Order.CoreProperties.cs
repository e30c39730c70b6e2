using System;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {
  #region Messages
  /// <summary>
  ///Order message
  /// </summary>
  public sealed partial class Order : pb::IMessage<Order>, pb::IBufferMessage {
    /// <summary>
    /// Presence of the permId field is tracked by bit 4 of _hasBits0; clearing only drops that bit,
    /// so the stored value stays in the backing field but is no longer returned or reported as set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearPermId() {
      // Only bit 4 is cleared; every other field's presence bit in _hasBits0 must stay untouched,
      // which is why this is a masked AND rather than an assignment.
      _hasBits0 &= ~4;
    }

    /// <summary>
    /// Scalar fields cannot use null to mean unset, so presence lives in _hasBits0; bit 8 belongs
    /// to parentId, and no two scalar fields may share a bit or setting one would make the other
    /// appear set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ParentId {
      // While bit 8 is clear the getter returns ParentIdDefaultValue, not whatever parentId_ still
      // holds, so a cleared field reads as the default.
      get { if ((_hasBits0 & 8) != 0) { return parentId_; } else { return ParentIdDefaultValue; } }
      set {
        // The bit is set before the value is stored; any assignment, including one equal to the
        // default, marks the field as present.
        _hasBits0 |= 8;
        parentId_ = value;
      }
    }
    /// <summary>Gets whether the "parentId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasParentId {
      get { return (_hasBits0 & 8) != 0; }
    }
    /// <summary>Clears the value of the "parentId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearParentId() {
      // Clearing leaves parentId_ unchanged; a later read still yields the default because the
      // getter checks the bit first.
      _hasBits0 &= ~8;
    }
    /// <summary>
    /// String fields use null in the backing field as their presence marker, so they take no bit in
    /// _hasBits0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Action {
      // An unset action reads as ActionDefaultValue; callers that must tell "unset" from "set to
      // the default" need HasAction.
      get { return action_ ?? ActionDefaultValue; }
      set {
        // Null is rejected here because a stored null would be indistinguishable from unset; to
        // unset the field, call ClearAction instead.
        action_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the action field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAction {
      // Presence means only that a non-null string was assigned; an empty string still counts as
      // set.
      get { return action_ != null; }
    }
    /// <summary>Clears the value of the action field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAction() {
      action_ = null;
    }

    /// <summary>
    /// The quantity is carried as a string rather than a number, so no numeric range or rounding is
    /// applied on this side.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TotalQuantity {
      get { return totalQuantity_ ?? TotalQuantityDefaultValue; }
      set {
        // As with the other string fields, assigning null throws instead of clearing;
        // ClearTotalQuantity is the way to unset.
        totalQuantity_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the totalQuantity field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasTotalQuantity {
      get { return totalQuantity_ != null; }
    }
    /// <summary>Clears the value of the totalQuantity field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearTotalQuantity() {
      totalQuantity_ = null;
    }

    /// <summary>
    /// Bit 16 of _hasBits0 tracks displaySize; zero is a valid explicit value distinct from unset
    /// when the bit is on.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int DisplaySize {
      get { if ((_hasBits0 & 16) != 0) { return displaySize_; } else { return DisplaySizeDefaultValue; } }
      set {
        _hasBits0 |= 16;
        displaySize_ = value;
      }
    }
    /// <summary>Gets whether the "displaySize" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDisplaySize {
      get { return (_hasBits0 & 16) != 0; }
    }
    /// <summary>Clears the value of the "displaySize" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDisplaySize() {
      _hasBits0 &= ~16;
    }

    /// <summary>
    /// OrderType follows the null-as-unset rule; an unset order type reads as
    /// OrderTypeDefaultValue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OrderType {
      get { return orderType_ ?? OrderTypeDefaultValue; }
      set {
        orderType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "orderType" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOrderType {
      get { return orderType_ != null; }
    }
    /// <summary>Clears the value of the "orderType" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOrderType() {
      orderType_ = null;
    }

    /// <summary>
    /// Bit 32 tracks lmtPrice. Because presence is separate from the value, an explicit price of
    /// 0.0 is kept and reported as set, while an unset price reads as LmtPriceDefaultValue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double LmtPrice {
      get { return (_hasBits0 & 32) != 0 ? lmtPrice_ : LmtPriceDefaultValue; }
      set {
        _hasBits0 |= 32;
        lmtPrice_ = value;
      }
    }
    /// <summary>Gets whether the "lmtPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasLmtPrice {
      get { return (_hasBits0 & 32) != 0; }
    }
    /// <summary>Clears the value of the "lmtPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearLmtPrice() {
      _hasBits0 &= ~32;
    }

    /// <summary>
    /// Bit 64 tracks auxPrice with the same explicit-versus-default rule as lmtPrice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double AuxPrice {
      get { return (_hasBits0 & 64) != 0 ? auxPrice_ : AuxPriceDefaultValue; }
      set {
        _hasBits0 |= 64;
        auxPrice_ = value;
      }
    }
    /// <summary>Gets whether the "auxPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAuxPrice {
      get { return (_hasBits0 & 64) != 0; }
    }
    /// <summary>Clears the value of the "auxPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAuxPrice() {
      _hasBits0 &= ~64;
    }

    /// <summary>
    /// Time in force is a plain string; no allowed-value check happens in this setter, only the
    /// null check.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Tif {
      get { return tif_ ?? TifDefaultValue; }
      set {
        tif_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "tif" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasTif {
      get { return tif_ != null; }
    }
    /// <summary>Clears the value of the "tif" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearTif() {
      tif_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Account {
      get { return account_ ?? AccountDefaultValue; }
      set {
        account_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the account field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAccount {
      get { return account_ != null; }
    }
    /// <summary>Clears the value of the account field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAccount() {
      account_ = null;
    }

    /// <summary>
    /// SettlingFirm, ClearingAccount and ClearingIntent each track presence independently through
    /// their own null backing fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SettlingFirm {
      get { return settlingFirm_ ?? SettlingFirmDefaultValue; }
      set {
        settlingFirm_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the settlingFirm field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasSettlingFirm {
      get { return settlingFirm_ != null; }
    }
    /// <summary>Clears the value of the settlingFirm field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearSettlingFirm() {
      settlingFirm_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ClearingAccount {
      get { return clearingAccount_ ?? ClearingAccountDefaultValue; }
      set {
        clearingAccount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the clearingAccount field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasClearingAccount {
      get { return clearingAccount_ != null; }
    }
    /// <summary>Clears the value of the clearingAccount field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearClearingAccount() {
      clearingAccount_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ClearingIntent {
      get { return clearingIntent_ ?? ClearingIntentDefaultValue; }
      set {
        clearingIntent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "clearingIntent" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasClearingIntent {
      get { return clearingIntent_ != null; }
    }
    /// <summary>Clears the value of the "clearingIntent" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearClearingIntent() {
      clearingIntent_ = null;
    }

    /// <summary>
    /// The boolean flags from here on use bits 128 through 2048; an unset flag reads as its
    /// default, which may differ from false, so use the Has property to learn whether it was sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool AllOrNone {
      get { return (_hasBits0 & 128) != 0 ? allOrNone_ : AllOrNoneDefaultValue; }
      set {
        // Setting false still sets bit 128, so an explicit false is kept distinct from an unset
        // flag.
        _hasBits0 |= 128;
        allOrNone_ = value;
      }
    }
    /// <summary>Gets whether the "allOrNone" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAllOrNone {
      get { return (_hasBits0 & 128) != 0; }
    }
    /// <summary>Clears the value of the "allOrNone" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAllOrNone() {
      _hasBits0 &= ~128;
    }

    /// <summary>
    /// Bit 256 tracks blockOrder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool BlockOrder {
      get { return (_hasBits0 & 256) != 0 ? blockOrder_ : BlockOrderDefaultValue; }
      set {
        _hasBits0 |= 256;
        blockOrder_ = value;
      }
    }
    /// <summary>Gets whether the "blockOrder" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasBlockOrder {
      get { return (_hasBits0 & 256) != 0; }
    }
    /// <summary>Clears the value of the "blockOrder" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearBlockOrder() {
      _hasBits0 &= ~256;
    }

    /// <summary>
    /// Bit 512 tracks hidden.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Hidden {
      get { return (_hasBits0 & 512) != 0 ? hidden_ : HiddenDefaultValue; }
      set {
        _hasBits0 |= 512;
        hidden_ = value;
      }
    }
    /// <summary>Gets whether the "hidden" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasHidden {
      get { return (_hasBits0 & 512) != 0; }
    }
    /// <summary>Clears the value of the "hidden" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearHidden() {
      _hasBits0 &= ~512;
    }

    /// <summary>
    /// Bit 1024 tracks outsideRth.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool OutsideRth {
      get { return (_hasBits0 & 1024) != 0 ? outsideRth_ : OutsideRthDefaultValue; }
      set {
        _hasBits0 |= 1024;
        outsideRth_ = value;
      }
    }
    /// <summary>Gets whether the "outsideRth" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOutsideRth {
      get { return (_hasBits0 & 1024) != 0; }
    }
    /// <summary>Clears the value of the "outsideRth" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOutsideRth() {
      _hasBits0 &= ~1024;
    }

    /// <summary>
    /// Bit 2048 tracks sweepToFill.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool SweepToFill {
      get { return (_hasBits0 & 2048) != 0 ? sweepToFill_ : SweepToFillDefaultValue; }
      set {
        _hasBits0 |= 2048;
        sweepToFill_ = value;
      }
    }
    /// <summary>Gets whether the "sweepToFill" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasSweepToFill {
      get { return (_hasBits0 & 2048) != 0; }
    }
    /// <summary>Clears the value of the "sweepToFill" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearSweepToFill() {
      _hasBits0 &= ~2048;
    }

    /// <summary>
    /// Bits 4096, 8192 and 16384 track percentOffset, trailingPercent and trailStopPrice; each is
    /// independent, so setting one never marks another as present.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double PercentOffset {
      get { return (_hasBits0 & 4096) != 0 ? percentOffset_ : PercentOffsetDefaultValue; }
      set {
        _hasBits0 |= 4096;
        percentOffset_ = value;
      }
    }
    /// <summary>Gets whether the "percentOffset" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPercentOffset {
      get { return (_hasBits0 & 4096) != 0; }
    }
    /// <summary>Clears the value of the "percentOffset" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearPercentOffset() {
      _hasBits0 &= ~4096;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double TrailingPercent {
      get { return (_hasBits0 & 8192) != 0 ? trailingPercent_ : TrailingPercentDefaultValue; }
      set {
        _hasBits0 |= 8192;
        trailingPercent_ = value;
      }
    }
    /// <summary>Gets whether the "trailingPercent" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasTrailingPercent {
      get { return (_hasBits0 & 8192) != 0; }
    }
    /// <summary>Clears the value of the "trailingPercent" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearTrailingPercent() {
      _hasBits0 &= ~8192;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double TrailStopPrice {
      get { return (_hasBits0 & 16384) != 0 ? trailStopPrice_ : TrailStopPriceDefaultValue; }
      set {
        _hasBits0 |= 16384;
        trailStopPrice_ = value;
      }
    }
    /// <summary>Gets whether the "trailStopPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasTrailStopPrice {
      get { return (_hasBits0 & 16384) != 0; }
    }
    /// <summary>Clears the value of the "trailStopPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearTrailStopPrice() {
      _hasBits0 &= ~16384;
    }

    /// <summary>
    /// Bit 32768 tracks minQty; the next unused bit for a new scalar field would be 65536, since
    /// every lower bit from 4 up is already taken in the shown code.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MinQty {
      get { return (_hasBits0 & 32768) != 0 ? minQty_ : MinQtyDefaultValue; }
      set {
        _hasBits0 |= 32768;
        minQty_ = value;
      }
    }
    /// <summary>Gets whether the "minQty" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMinQty {
      get { return (_hasBits0 & 32768) != 0; }
    }
    /// <summary>Clears the value of the "minQty" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMinQty() {
      _hasBits0 &= ~32768;
    }

    /// <summary>
    /// The time fields are free-form strings; no date parsing or validation is done here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string GoodAfterTime {
      get { return goodAfterTime_ ?? GoodAfterTimeDefaultValue; }
      set {
        goodAfterTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the goodAfterTime field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGoodAfterTime {
      get { return goodAfterTime_ != null; }
    }
    /// <summary>Clears the value of the goodAfterTime field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGoodAfterTime() {
      goodAfterTime_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string GoodTillDate {
      get { return goodTillDate_ ?? GoodTillDateDefaultValue; }
      set {
        goodTillDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "goodTillDate" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasGoodTillDate {
      get { return goodTillDate_ != null; }
    }
    /// <summary>Clears the value of the "goodTillDate" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearGoodTillDate() {
      goodTillDate_ = null;
    }

    /// <summary>
    /// An empty string assigned to ocaGroup still counts as present, which differs from leaving it
    /// unset.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OcaGroup {
      get { return ocaGroup_ ?? OcaGroupDefaultValue; }
      set {
        ocaGroup_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "ocaGroup" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOcaGroup {
      get { return ocaGroup_ != null; }
    }
    /// <summary>Clears the value of the "ocaGroup" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOcaGroup() {
      ocaGroup_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OrderRef {
      get { return orderRef_ ?? OrderRefDefaultValue; }
      set {
        orderRef_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the orderRef field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOrderRef {
      get { return orderRef_ != null; }
    }
    /// <summary>Clears the value of the orderRef field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOrderRef() {
      orderRef_ = null;
    }

    /// <summary>
    /// Rule80A follows the same null-as-unset rule; ClearRule80A is the only way back to the
    /// default.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Rule80A {
      get { return rule80A_ ?? Rule80ADefaultValue; }
      set {
        rule80A_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "rule80A" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasRule80A {
      get { return rule80A_ != null; }
    }
    /// <summary>Clears the value of the "rule80A" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearRule80A() {
      rule80A_ = null;
    }
  }

  #endregion

}
