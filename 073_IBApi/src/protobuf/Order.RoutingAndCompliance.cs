using pb = global::Google.Protobuf;

namespace IBApi.protobuf {
  #region Messages
  public sealed partial class Order : pb::IMessage<Order>
      , pb::IBufferMessage
      {
    /// <summary>
    /// Optional string field: a null backing value means "unset", so the getter maps null to the
    /// field default and the setter rejects null; use ClearAutoCancelDate to unset rather than
    /// assigning null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AutoCancelDate {
      // Reading an unset field yields "" but leaves it unset; assigning "" explicitly makes
      // HasAutoCancelDate true, so presence and value must be checked separately.
      get { return autoCancelDate_ ?? ""; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps null reserved to mean
        // "unset".
        autoCancelDate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Gets whether the "AutoCancelDate" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAutoCancelDate {
      get { return autoCancelDate_ != null; }
    }
    /// <summary>Clears the value of the "AutoCancelDate" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAutoCancelDate() {
      // Setting the reference to null is what makes the field unset; no presence bit is involved
      // for string fields.
      autoCancelDate_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FilledQuantity {
      // Unlike the other strings, the unset default is the text "UNSET_DECIMAL", not "", so
      // callers comparing against "" will never see a match for an unset quantity.
      get { return filledQuantity_ ?? "UNSET_DECIMAL"; }
      set {
        filledQuantity_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "FilledQuantity" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasFilledQuantity {
      get { return filledQuantity_ != null; }
    }
    /// <summary>Clears the value of the "FilledQuantity" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearFilledQuantity() {
      filledQuantity_ = null;
    }

    /// <summary>
    /// Scalar fields cannot use null for presence, so each has its own bit in _hasBits2; this one
    /// owns 0x20, and no two fields may share a bit or setting one would mark the other as present.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int RefFuturesConId {
      // The stored value is ignored while the bit is clear, so a stale value left behind by
      // ClearRefFuturesConId never leaks out; unset reads as 0.
      get { return HasRefFuturesConId ? refFuturesConId_ : 0; }
      set {
        // The bit is set before the store, and setting 0 still marks the field present, so
        // "explicitly 0" and "unset" stay distinguishable through HasRefFuturesConId.
        _hasBits2 |= 0x00000020;
        refFuturesConId_ = value;
      }
    }
    /// <summary>Gets whether the "RefFuturesConId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasRefFuturesConId {
      get { return (_hasBits2 & 0x00000020) != 0; }
    }
    /// <summary>Clears the value of the "RefFuturesConId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearRefFuturesConId() {
      // Only the bit is cleared; refFuturesConId_ keeps its old value, which is harmless because
      // the getter checks the bit first.
      _hasBits2 &= ~0x00000020;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool AutoCancelParent {
      // Unset reads as false, so false alone cannot tell an explicit false from an absent flag;
      // use HasAutoCancelParent for that.
      get { return HasAutoCancelParent ? autoCancelParent_ : false; }
      set {
        _hasBits2 |= 0x00000040;
        autoCancelParent_ = value;
      }
    }
    /// <summary>Gets whether the "AutoCancelParent" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAutoCancelParent {
      get { return (_hasBits2 & 0x00000040) != 0; }
    }
    /// <summary>Clears the value of the "AutoCancelParent" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAutoCancelParent() {
      _hasBits2 &= ~0x00000040;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Shareholder {
      get { return shareholder_ ?? ""; }
      set {
        shareholder_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "Shareholder" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasShareholder {
      get { return shareholder_ != null; }
    }
    /// <summary>Clears the value of the "Shareholder" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearShareholder() {
      shareholder_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ImbalanceOnly {
      get { return HasImbalanceOnly ? imbalanceOnly_ : false; }
      set {
        _hasBits2 |= 0x00000080;
        imbalanceOnly_ = value;
      }
    }
    /// <summary>Gets whether the "ImbalanceOnly" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasImbalanceOnly {
      get { return (_hasBits2 & 0x00000080) != 0; }
    }
    /// <summary>Clears the value of the "ImbalanceOnly" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearImbalanceOnly() {
      _hasBits2 &= ~0x00000080;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool RouteMarketableToBbo {
      get { return HasRouteMarketableToBbo ? routeMarketableToBbo_ : false; }
      set {
        _hasBits2 |= 0x00000100;
        routeMarketableToBbo_ = value;
      }
    }
    /// <summary>Gets whether the "RouteMarketableToBbo" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasRouteMarketableToBbo {
      get { return (_hasBits2 & 0x00000100) != 0; }
    }
    /// <summary>Clears the value of the "RouteMarketableToBbo" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearRouteMarketableToBbo() {
      _hasBits2 &= ~0x00000100;
    }

    /// <summary>
    /// Bit 0x200 guards parentPermId_; as with the other scalars, the getter returns 0L unless the
    /// bit is set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long ParentPermId {
      get { return HasParentPermId ? parentPermId_ : 0L; }
      set {
        _hasBits2 |= 0x00000200;
        parentPermId_ = value;
      }
    }
    /// <summary>Gets whether the "ParentPermId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasParentPermId {
      get { return (_hasBits2 & 0x00000200) != 0; }
    }
    /// <summary>Clears the value of the "ParentPermId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearParentPermId() {
      _hasBits2 &= ~0x00000200;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int UsePriceMgmtAlgo {
      // Unset reads as 0, the same as an explicit 0; HasUsePriceMgmtAlgo is the only way to tell
      // them apart.
      get { return HasUsePriceMgmtAlgo ? usePriceMgmtAlgo_ : 0; }
      set {
        _hasBits2 |= 0x00000400;
        usePriceMgmtAlgo_ = value;
      }
    }
    /// <summary>Gets whether the "UsePriceMgmtAlgo" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasUsePriceMgmtAlgo {
      get { return (_hasBits2 & 0x00000400) != 0; }
    }
    /// <summary>Clears the value of the "UsePriceMgmtAlgo" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearUsePriceMgmtAlgo() {
      _hasBits2 &= ~0x00000400;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Duration {
      get { return HasDuration ? duration_ : 0; }
      set {
        _hasBits2 |= 0x00000800;
        duration_ = value;
      }
    }
    /// <summary>Gets whether the "Duration" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDuration {
      get { return (_hasBits2 & 0x00000800) != 0; }
    }
    /// <summary>Clears the value of the "Duration" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDuration() {
      _hasBits2 &= ~0x00000800;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int PostToAts {
      get { return HasPostToAts ? postToAts_ : 0; }
      set {
        _hasBits2 |= 0x00001000;
        postToAts_ = value;
      }
    }
    /// <summary>Gets whether the "PostToAts" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPostToAts {
      get { return (_hasBits2 & 0x00001000) != 0; }
    }
    /// <summary>Clears the value of the "PostToAts" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearPostToAts() {
      _hasBits2 &= ~0x00001000;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AdvancedErrorOverride {
      get { return advancedErrorOverride_ ?? ""; }
      set {
        advancedErrorOverride_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "AdvancedErrorOverride" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAdvancedErrorOverride {
      get { return advancedErrorOverride_ != null; }
    }
    /// <summary>Clears the value of the "AdvancedErrorOverride" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAdvancedErrorOverride() {
      advancedErrorOverride_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ManualOrderTime {
      get { return manualOrderTime_ ?? ""; }
      set {
        manualOrderTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "ManualOrderTime" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasManualOrderTime {
      get { return manualOrderTime_ != null; }
    }
    /// <summary>Clears the value of the "ManualOrderTime" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearManualOrderTime() {
      manualOrderTime_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MinTradeQty {
      get { return HasMinTradeQty ? minTradeQty_ : 0; }
      set {
        _hasBits2 |= 0x00002000;
        minTradeQty_ = value;
      }
    }
    /// <summary>Gets whether the "MinTradeQty" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMinTradeQty {
      get { return (_hasBits2 & 0x00002000) != 0; }
    }
    /// <summary>Clears the value of the "MinTradeQty" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMinTradeQty() {
      _hasBits2 &= ~0x00002000;
    }

    /// <summary>
    /// Bits run upward in field order: 0x2000 for MinTradeQty, 0x4000 here, 0x8000 for
    /// CompeteAgainstBestOffset; a new field needs an unused bit in _hasBits2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int MinCompeteSize {
      get { return HasMinCompeteSize ? minCompeteSize_ : 0; }
      set {
        _hasBits2 |= 0x00004000;
        minCompeteSize_ = value;
      }
    }
    /// <summary>Gets whether the "MinCompeteSize" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMinCompeteSize {
      get { return (_hasBits2 & 0x00004000) != 0; }
    }
    /// <summary>Clears the value of the "MinCompeteSize" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMinCompeteSize() {
      _hasBits2 &= ~0x00004000;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double CompeteAgainstBestOffset {
      // Unset reads as 0D; an explicit 0.0 sets bit 0x8000 and is reported as present.
      get { return HasCompeteAgainstBestOffset ? competeAgainstBestOffset_ : 0D; }
      set {
        _hasBits2 |= 0x00008000;
        competeAgainstBestOffset_ = value;
      }
    }
    /// <summary>Gets whether the "CompeteAgainstBestOffset" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCompeteAgainstBestOffset {
      get { return (_hasBits2 & 0x00008000) != 0; }
    }
    /// <summary>Clears the value of the "CompeteAgainstBestOffset" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCompeteAgainstBestOffset() {
      _hasBits2 &= ~0x00008000;
    }

    /// <summary>
    /// Bits 0x10000 and 0x20000 belong to MidOffsetAtWhole and MidOffsetAtHalf respectively; each
    /// is set and cleared on its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double MidOffsetAtWhole {
      get { return HasMidOffsetAtWhole ? midOffsetAtWhole_ : 0D; }
      set {
        _hasBits2 |= 0x00010000;
        midOffsetAtWhole_ = value;
      }
    }
    /// <summary>Gets whether the "MidOffsetAtWhole" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMidOffsetAtWhole {
      get { return (_hasBits2 & 0x00010000) != 0; }
    }
    /// <summary>Clears the value of the "MidOffsetAtWhole" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMidOffsetAtWhole() {
      _hasBits2 &= ~0x00010000;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double MidOffsetAtHalf {
      get { return HasMidOffsetAtHalf ? midOffsetAtHalf_ : 0D; }
      set {
        _hasBits2 |= 0x00020000;
        midOffsetAtHalf_ = value;
      }
    }
    /// <summary>Gets whether the "MidOffsetAtHalf" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMidOffsetAtHalf {
      get { return (_hasBits2 & 0x00020000) != 0; }
    }
    /// <summary>Clears the value of the "MidOffsetAtHalf" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMidOffsetAtHalf() {
      _hasBits2 &= ~0x00020000;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CustomerAccount {
      // Unset reads as ""; assigning "" marks the account as present even though it reads the
      // same.
      get { return customerAccount_ ?? ""; }
      set {
        customerAccount_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "CustomerAccount" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCustomerAccount {
      get { return customerAccount_ != null; }
    }
    /// <summary>Clears the value of the "CustomerAccount" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCustomerAccount() {
      customerAccount_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ProfessionalCustomer {
      get { return HasProfessionalCustomer ? professionalCustomer_ : false; }
      set {
        _hasBits2 |= 0x00040000;
        professionalCustomer_ = value;
      }
    }
    /// <summary>Gets whether the "ProfessionalCustomer" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasProfessionalCustomer {
      get { return (_hasBits2 & 0x00040000) != 0; }
    }
    /// <summary>Clears the value of the "ProfessionalCustomer" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearProfessionalCustomer() {
      _hasBits2 &= ~0x00040000;
    }

    /// <summary>
    /// Same convention as FilledQuantity: unset reads as the text "UNSET_DECIMAL", while
    /// HasBondAccruedInterest reports whether a value was actually assigned.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string BondAccruedInterest {
      get { return bondAccruedInterest_ ?? "UNSET_DECIMAL"; }
      set {
        bondAccruedInterest_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "BondAccruedInterest" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasBondAccruedInterest {
      get { return bondAccruedInterest_ != null; }
    }
    /// <summary>Clears the value of the "BondAccruedInterest" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearBondAccruedInterest() {
      bondAccruedInterest_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IncludeOvernight {
      get { return HasIncludeOvernight ? includeOvernight_ : false; }
      set {
        _hasBits2 |= 0x00080000;
        includeOvernight_ = value;
      }
    }
    /// <summary>Gets whether the "IncludeOvernight" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasIncludeOvernight {
      get { return (_hasBits2 & 0x00080000) != 0; }
    }
    /// <summary>Clears the value of the "IncludeOvernight" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearIncludeOvernight() {
      _hasBits2 &= ~0x00080000;
    }

    /// <summary>
    /// This is the only scalar here whose unset default is not zero or false: an unset indicator
    /// reads as 1, so code that treats 0 as "not given" would misread it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ManualOrderIndicator {
      // Because the default is 1, clearing the field changes the value read from whatever was set
      // back to 1, not to 0.
      get { return HasManualOrderIndicator ? manualOrderIndicator_ : 1; }
      set {
        // Bit 0x100000 is the highest used in this listing; setting any value, including 1, marks
        // the field present.
        _hasBits2 |= 0x00100000;
        manualOrderIndicator_ = value;
      }
    }
    /// <summary>Gets whether the "ManualOrderIndicator" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasManualOrderIndicator {
      get { return (_hasBits2 & 0x00100000) != 0; }
    }
    /// <summary>Clears the value of the "ManualOrderIndicator" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearManualOrderIndicator() {
      // After clearing, the getter returns 1 again and HasManualOrderIndicator returns false.
      _hasBits2 &= ~0x00100000;
    }
  }
  #endregion
}
