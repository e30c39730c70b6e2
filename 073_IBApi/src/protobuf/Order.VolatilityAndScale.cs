/*
 * Presence-tracked accessors for one group of fields of the protobuf Order message: OCA and
 * trigger settings, an active time window, FA allocation strings, volatility, delta-neutral and
 * scale settings. Numeric and boolean fields keep their value in a backing field and record
 * presence in bits 16 through 30 of the shared HasBits32 word, so setters set a bit, Has
 * properties test it and Clear methods unset it. String fields use null in their backing field as
 * the unset marker instead of a bit. Getters of unset fields return the matching DefaultValue
 * constant, so a caller that must tell an explicit default from absence has to check the Has
 * property first.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {

  #region Messages
  public sealed partial class Order : pb::IMessage<Order>, pb::IMessage, global::System.IEquatable<Order>, pb::IDeepCloneable<Order>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Bit 16 (value 65536) of HasBits32 marks OcaType as present; the getter, setter, Has and
    /// Clear members must all use the same shift, or presence and value fall out of step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int OcaType {
      // When bit 16 is clear the stored ocaType_ is ignored, so a stale number left behind by
      // ClearOcaType is never returned; OcaTypeDefaultValue comes back instead.
      get { return (HasBits32 & (1 << 16)) != 0 ? ocaType_ : OcaTypeDefaultValue; }
      set {
        // Assigning sets the bit even when the value equals the default, so after OcaType =
        // OcaTypeDefaultValue, HasOcaType is true and the field counts as explicitly set.
        ocaType_ = value;
        HasBits32 |= 1 << 16;
      }
    }
    /// <summary>Gets whether the "ocaType" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOcaType {
      // Presence is read from the bit alone, never from comparing ocaType_ with the default, so a
      // set field holding the default value still reports true.
      get { return (HasBits32 & (1 << 16)) != 0; }
    }
    /// <summary>Clears the value of the "ocaType" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOcaType() {
      // Clearing only unsets the bit: ~(1 << 16) is all ones except bit 16, so the AND leaves
      // every other field's presence untouched and ocaType_ keeps its old number, unread.
      HasBits32 &= ~(1 << 16);
    }

    /// <summary>
    /// TriggerMethod follows the OcaType pattern on bit 17 (value 131072); each field here owns a
    /// distinct bit, so reusing a shift would make two fields share one presence flag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int TriggerMethod {
      get { return (HasBits32 & (1 << 17)) != 0 ? triggerMethod_ : TriggerMethodDefaultValue; }
      set {
        triggerMethod_ = value;
        HasBits32 |= 1 << 17;
      }
    }
    /// <summary>Gets whether the "triggerMethod" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasTriggerMethod {
      get { return (HasBits32 & (1 << 17)) != 0; }
    }
    /// <summary>Clears the value of the "triggerMethod" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearTriggerMethod() {
      HasBits32 &= ~(1 << 17);
    }

    /// <summary>
    /// String fields track presence without a bit: a null backing field means unset, and any
    /// non-null string means set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ActiveStartTime {
      // The null-coalescing read returns ActiveStartTimeDefaultValue when unset, so this getter
      // gives callers the default rather than null.
      get { return activeStartTime_ ?? ActiveStartTimeDefaultValue; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so assigning null cannot be used to
        // unset the field; call ClearActiveStartTime for that.
        activeStartTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "activeStartTime" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasActiveStartTime {
      get { return activeStartTime_ != null; }
    }
    /// <summary>Clears the value of the "activeStartTime" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearActiveStartTime() {
      // Nulling the backing field both drops the stored string and makes HasActiveStartTime false,
      // unlike the bit-backed fields, whose old value stays in memory after clearing.
      activeStartTime_ = null;
    }

    /// <summary>
    /// ActiveStopTime uses the same null-as-unset scheme as ActiveStartTime, with no check here
    /// that the two times are ordered or well formed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ActiveStopTime {
      get { return activeStopTime_ ?? ActiveStopTimeDefaultValue; }
      set {
        activeStopTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "activeStopTime" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasActiveStopTime {
      get { return activeStopTime_ != null; }
    }
    /// <summary>Clears the value of the "activeStopTime" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearActiveStopTime() {
      activeStopTime_ = null;
    }

    /// <summary>
    /// FaGroup keeps presence as a non-null backing field; reading an unset FaGroup yields
    /// FaGroupDefaultValue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FaGroup {
      get { return faGroup_ ?? FaGroupDefaultValue; }
      set {
        faGroup_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "faGroup" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasFaGroup {
      get { return faGroup_ != null; }
    }
    /// <summary>Clears the value of the "faGroup" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearFaGroup() {
      faGroup_ = null;
    }

    /// <summary>
    /// FaMethod follows the same string pattern: the setter rejects null and ClearFaMethod is the
    /// way to make HasFaMethod false.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FaMethod {
      get { return faMethod_ ?? FaMethodDefaultValue; }
      set {
        faMethod_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "faMethod" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasFaMethod {
      get { return faMethod_ != null; }
    }
    /// <summary>Clears the value of the "faMethod" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearFaMethod() {
      faMethod_ = null;
    }

    /// <summary>
    /// FaPercentage is held as a string, not a number, so no numeric parsing or range check happens
    /// here; whatever non-null text is assigned is stored as given.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string FaPercentage {
      get { return faPercentage_ ?? FaPercentageDefaultValue; }
      set {
        faPercentage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "faPercentage" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasFaPercentage {
      get { return faPercentage_ != null; }
    }
    /// <summary>Clears the value of the "faPercentage" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearFaPercentage() {
      faPercentage_ = null;
    }

    /// <summary>
    /// Volatility is a double on bit 18 (value 262144); like other value fields, a cleared value
    /// still sits in volatility_ but is hidden by the getter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double Volatility {
      get { return (HasBits32 & (1 << 18)) != 0 ? volatility_ : VolatilityDefaultValue; }
      set {
        volatility_ = value;
        HasBits32 |= 1 << 18;
      }
    }
    /// <summary>Gets whether the "volatility" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasVolatility {
      get { return (HasBits32 & (1 << 18)) != 0; }
    }
    /// <summary>Clears the value of the "volatility" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearVolatility() {
      HasBits32 &= ~(1 << 18);
    }

    /// <summary>
    /// VolatilityType uses bit 19 (value 524288) with the same set, test and clear steps.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int VolatilityType {
      get { return (HasBits32 & (1 << 19)) != 0 ? volatilityType_ : VolatilityTypeDefaultValue; }
      set {
        volatilityType_ = value;
        HasBits32 |= 1 << 19;
      }
    }
    /// <summary>Gets whether the "volatilityType" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasVolatilityType {
      get { return (HasBits32 & (1 << 19)) != 0; }
    }
    /// <summary>Clears the value of the "volatilityType" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearVolatilityType() {
      HasBits32 &= ~(1 << 19);
    }

    /// <summary>
    /// ContinuousUpdate uses bit 20; because a bool has only two values, the Has bit is the only
    /// way to tell an explicit false from an unset field that reads as
    /// ContinuousUpdateDefaultValue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ContinuousUpdate {
      get { return (HasBits32 & (1 << 20)) != 0 ? continuousUpdate_ : ContinuousUpdateDefaultValue; }
      set {
        continuousUpdate_ = value;
        HasBits32 |= 1 << 20;
      }
    }
    /// <summary>Gets whether the "continuousUpdate" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasContinuousUpdate {
      get { return (HasBits32 & (1 << 20)) != 0; }
    }
    /// <summary>Clears the value of the "continuousUpdate" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearContinuousUpdate() {
      HasBits32 &= ~(1 << 20);
    }

    /// <summary>
    /// ReferencePriceType uses bit 21 (value 2097152); no range check is made on the int that is
    /// stored.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ReferencePriceType {
      get { return (HasBits32 & (1 << 21)) != 0 ? referencePriceType_ : ReferencePriceTypeDefaultValue; }
      set {
        referencePriceType_ = value;
        HasBits32 |= 1 << 21;
      }
    }
    /// <summary>Gets whether the "referencePriceType" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasReferencePriceType {
      get { return (HasBits32 & (1 << 21)) != 0; }
    }
    /// <summary>Clears the value of the "referencePriceType" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearReferencePriceType() {
      HasBits32 &= ~(1 << 21);
    }

    /// <summary>
    /// DeltaNeutralOrderType is a string field, so presence is a non-null backing field rather than
    /// a HasBits32 bit.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeltaNeutralOrderType {
      get { return deltaNeutralOrderType_ ?? DeltaNeutralOrderTypeDefaultValue; }
      set {
        deltaNeutralOrderType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "deltaNeutralOrderType" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDeltaNeutralOrderType {
      get { return deltaNeutralOrderType_ != null; }
    }
    /// <summary>Clears the value of the "deltaNeutralOrderType" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDeltaNeutralOrderType() {
      deltaNeutralOrderType_ = null;
    }

    /// <summary>
    /// DeltaNeutralAuxPrice uses bit 22 (value 4194304); a value of 0.0 set explicitly still marks
    /// the field present.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double DeltaNeutralAuxPrice {
      get { return (HasBits32 & (1 << 22)) != 0 ? deltaNeutralAuxPrice_ : DeltaNeutralAuxPriceDefaultValue; }
      set {
        deltaNeutralAuxPrice_ = value;
        HasBits32 |= 1 << 22;
      }
    }
    /// <summary>Gets whether the "deltaNeutralAuxPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDeltaNeutralAuxPrice {
      get { return (HasBits32 & (1 << 22)) != 0; }
    }
    /// <summary>Clears the value of the "deltaNeutralAuxPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDeltaNeutralAuxPrice() {
      HasBits32 &= ~(1 << 22);
    }

    /// <summary>
    /// DeltaNeutralConId uses bit 23 (value 8388608), independent of whether any other
    /// delta-neutral field is set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int DeltaNeutralConId {
      get { return (HasBits32 & (1 << 23)) != 0 ? deltaNeutralConId_ : DeltaNeutralConIdDefaultValue; }
      set {
        deltaNeutralConId_ = value;
        HasBits32 |= 1 << 23;
      }
    }
    /// <summary>Gets whether the "deltaNeutralConId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDeltaNeutralConId {
      get { return (HasBits32 & (1 << 23)) != 0; }
    }
    /// <summary>Clears the value of the "deltaNeutralConId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDeltaNeutralConId() {
      HasBits32 &= ~(1 << 23);
    }

    /// <summary>
    /// DeltaNeutralOpenClose follows the null-as-unset string scheme; setting it does not touch
    /// HasBits32.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeltaNeutralOpenClose {
      get { return deltaNeutralOpenClose_ ?? DeltaNeutralOpenCloseDefaultValue; }
      set {
        deltaNeutralOpenClose_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "deltaNeutralOpenClose" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDeltaNeutralOpenClose {
      get { return deltaNeutralOpenClose_ != null; }
    }
    /// <summary>Clears the value of the "deltaNeutralOpenClose" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDeltaNeutralOpenClose() {
      deltaNeutralOpenClose_ = null;
    }

    /// <summary>
    /// DeltaNeutralShortSale uses bit 24; as with ContinuousUpdate, HasDeltaNeutralShortSale
    /// separates an explicit false from absence.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool DeltaNeutralShortSale {
      get { return (HasBits32 & (1 << 24)) != 0 ? deltaNeutralShortSale_ : DeltaNeutralShortSaleDefaultValue; }
      set {
        deltaNeutralShortSale_ = value;
        HasBits32 |= 1 << 24;
      }
    }
    /// <summary>Gets whether the "deltaNeutralShortSale" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDeltaNeutralShortSale {
      get { return (HasBits32 & (1 << 24)) != 0; }
    }
    /// <summary>Clears the value of the "deltaNeutralShortSale" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDeltaNeutralShortSale() {
      HasBits32 &= ~(1 << 24);
    }

    /// <summary>
    /// DeltaNeutralShortSaleSlot uses bit 25 (value 33554432); nothing here ties it to
    /// DeltaNeutralShortSale being set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int DeltaNeutralShortSaleSlot {
      get { return (HasBits32 & (1 << 25)) != 0 ? deltaNeutralShortSaleSlot_ : DeltaNeutralShortSaleSlotDefaultValue; }
      set {
        deltaNeutralShortSaleSlot_ = value;
        HasBits32 |= 1 << 25;
      }
    }
    /// <summary>Gets whether the "deltaNeutralShortSaleSlot" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDeltaNeutralShortSaleSlot {
      get { return (HasBits32 & (1 << 25)) != 0; }
    }
    /// <summary>Clears the value of the "deltaNeutralShortSaleSlot" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDeltaNeutralShortSaleSlot() {
      HasBits32 &= ~(1 << 25);
    }

    /// <summary>
    /// DeltaNeutralDesignatedLocation is a string field: null means unset, and the setter refuses
    /// null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DeltaNeutralDesignatedLocation {
      get { return deltaNeutralDesignatedLocation_ ?? DeltaNeutralDesignatedLocationDefaultValue; }
      set {
        deltaNeutralDesignatedLocation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "deltaNeutralDesignatedLocation" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDeltaNeutralDesignatedLocation {
      get { return deltaNeutralDesignatedLocation_ != null; }
    }
    /// <summary>Clears the value of the "deltaNeutralDesignatedLocation" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDeltaNeutralDesignatedLocation() {
      deltaNeutralDesignatedLocation_ = null;
    }

    /// <summary>
    /// ScaleInitLevelSize uses bit 26 (value 67108864); the int is stored unchecked, so zero or
    /// negative sizes are kept as given.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ScaleInitLevelSize {
      get { return (HasBits32 & (1 << 26)) != 0 ? scaleInitLevelSize_ : ScaleInitLevelSizeDefaultValue; }
      set {
        scaleInitLevelSize_ = value;
        HasBits32 |= 1 << 26;
      }
    }
    /// <summary>Gets whether the "scaleInitLevelSize" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasScaleInitLevelSize {
      get { return (HasBits32 & (1 << 26)) != 0; }
    }
    /// <summary>Clears the value of the "scaleInitLevelSize" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearScaleInitLevelSize() {
      HasBits32 &= ~(1 << 26);
    }

    /// <summary>
    /// ScaleSubsLevelSize uses bit 27 (value 134217728), tracked separately from
    /// ScaleInitLevelSize, so either can be set without the other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ScaleSubsLevelSize {
      get { return (HasBits32 & (1 << 27)) != 0 ? scaleSubsLevelSize_ : ScaleSubsLevelSizeDefaultValue; }
      set {
        scaleSubsLevelSize_ = value;
        HasBits32 |= 1 << 27;
      }
    }
    /// <summary>Gets whether the "scaleSubsLevelSize" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasScaleSubsLevelSize {
      get { return (HasBits32 & (1 << 27)) != 0; }
    }
    /// <summary>Clears the value of the "scaleSubsLevelSize" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearScaleSubsLevelSize() {
      HasBits32 &= ~(1 << 27);
    }

    /// <summary>
    /// ScalePriceIncrement is a double on bit 28 (value 268435456), read back as
    /// ScalePriceIncrementDefaultValue while the bit is clear.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double ScalePriceIncrement {
      get { return (HasBits32 & (1 << 28)) != 0 ? scalePriceIncrement_ : ScalePriceIncrementDefaultValue; }
      set {
        scalePriceIncrement_ = value;
        HasBits32 |= 1 << 28;
      }
    }
    /// <summary>Gets whether the "scalePriceIncrement" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasScalePriceIncrement {
      get { return (HasBits32 & (1 << 28)) != 0; }
    }
    /// <summary>Clears the value of the "scalePriceIncrement" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearScalePriceIncrement() {
      HasBits32 &= ~(1 << 28);
    }

    /// <summary>
    /// ScalePriceAdjustValue uses bit 29 (value 536870912) with the same set, test and clear steps
    /// as the other value fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double ScalePriceAdjustValue {
      get { return (HasBits32 & (1 << 29)) != 0 ? scalePriceAdjustValue_ : ScalePriceAdjustValueDefaultValue; }
      set {
        scalePriceAdjustValue_ = value;
        HasBits32 |= 1 << 29;
      }
    }
    /// <summary>Gets whether the "scalePriceAdjustValue" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasScalePriceAdjustValue {
      get { return (HasBits32 & (1 << 29)) != 0; }
    }
    /// <summary>Clears the value of the "scalePriceAdjustValue" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearScalePriceAdjustValue() {
      HasBits32 &= ~(1 << 29);
    }

    /// <summary>
    /// ScalePriceAdjustInterval uses bit 30 (value 1073741824), the highest bit among these fields;
    /// 1 &lt;&lt; 30 is still a positive int, so the masks below behave like the others.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ScalePriceAdjustInterval {
      get { return (HasBits32 & (1 << 30)) != 0 ? scalePriceAdjustInterval_ : ScalePriceAdjustIntervalDefaultValue; }
      set {
        scalePriceAdjustInterval_ = value;
        HasBits32 |= 1 << 30;
      }
    }
    /// <summary>Gets whether the "scalePriceAdjustInterval" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasScalePriceAdjustInterval {
      get { return (HasBits32 & (1 << 30)) != 0; }
    }
    /// <summary>Clears the value of the "scalePriceAdjustInterval" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearScalePriceAdjustInterval() {
      // Like the other Clear methods on bit-backed fields, this resets presence only; later reads
      // return ScalePriceAdjustIntervalDefaultValue until the setter runs again.
      HasBits32 &= ~(1 << 30);
    }
  }
  #endregion
}
#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
