/*
 * Holds one combo leg as a protobuf message with nine optional fields: conId, ratio, action,
 * exchange, openClose, shortSalesSlot, designatedLocation, exemptCode and perLegPrice. The six
 * numeric fields record presence as bits in _hasBits0, while the three string fields record it by
 * being non-null. Getters return the field's default when it is unset, and any setter marks the
 * field present. InternalWriteTo emits only present fields in field-number order, CalculateSize
 * mirrors it byte for byte, and InternalMergeFrom dispatches on the wire tag. Tags the class does
 * not know are kept in _unknownFields and written back out after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {

  #region Messages
  public sealed class ComboLeg : pb::IMessage<ComboLeg>, pb::IBufferMessage
  {
    /// <summary>
    /// Backs the static Parser property; its factory gives each parse a fresh empty ComboLeg for
    /// the bytes to merge into.
    /// </summary>
    private static readonly pb::MessageParser<ComboLeg> _parser = new pb::MessageParser<ComboLeg>(() => new ComboLeg());
    /// <summary>
    /// Collects tags that InternalMergeFrom does not recognise so they are written back, sized,
    /// compared and hashed with the message; it stays null until such a tag is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence bits for the numeric fields: 1 conId, 2 ratio, 4 openClose, 8 shortSalesSlot, 16
    /// exemptCode, 32 perLegPrice; the string fields need no bit because null already means unset.
    /// </summary>
    private int _hasBits0;

    /// <summary>Field number for the "conId" field.</summary>
    public const int ConIdFieldNumber = 1;
    /// <summary>
    /// The ConId getter returns this whenever bit 1 is clear, so an unset conId reads as 0 exactly
    /// like one set to 0; only HasConId tells the two apart.
    /// </summary>
    private static readonly int ConIdDefaultValue = 0;

    private int conId_;

    /// <summary>Field number for the "ratio" field.</summary>
    public const int RatioFieldNumber = 2;
    private static readonly int RatioDefaultValue = 0;

    private int ratio_;

    /// <summary>Field number for the "action" field.</summary>
    public const int ActionFieldNumber = 3;
    /// <summary>
    /// The Action getter falls back to this empty string when action_ is null, so callers never
    /// receive null from it.
    /// </summary>
    private static readonly string ActionDefaultValue = "";

    private string action_;

    /// <summary>Field number for the "exchange" field.</summary>
    public const int ExchangeFieldNumber = 4;
    private static readonly string ExchangeDefaultValue = "";

    private string exchange_;

    /// <summary>Field number for the "openClose" field.</summary>
    public const int OpenCloseFieldNumber = 5;
    private static readonly int OpenCloseDefaultValue = 0;

    private int openClose_;

    /// <summary>Field number for the "shortSalesSlot" field.</summary>
    public const int ShortSalesSlotFieldNumber = 6;
    private static readonly int ShortSalesSlotDefaultValue = 0;

    private int shortSalesSlot_;

    /// <summary>Field number for the "designatedLocation" field.</summary>
    public const int DesignatedLocationFieldNumber = 7;
    private static readonly string DesignatedLocationDefaultValue = "";

    private string designatedLocation_;

    /// <summary>Field number for the "exemptCode" field.</summary>
    public const int ExemptCodeFieldNumber = 8;
    private static readonly int ExemptCodeDefaultValue = 0;

    private int exemptCode_;

    /// <summary>Field number for the "perLegPrice" field.</summary>
    public const int PerLegPriceFieldNumber = 9;
    private static readonly double PerLegPriceDefaultValue = 0D;

    private double perLegPrice_;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ComboLeg> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::IBApi.protobuf.ComboLegReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ComboLeg() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ComboLeg(ComboLeg other) : this() {
      // Copying the presence bits along with the values makes the copy report the same Has*
      // results and serialize the same fields. Strings are immutable and may be shared, but
      // unknown fields are cloned so later merges into one copy leave the other untouched.
      _hasBits0 = other._hasBits0;
      conId_ = other.conId_;
      ratio_ = other.ratio_;
      action_ = other.action_;
      exchange_ = other.exchange_;
      openClose_ = other.openClose_;
      shortSalesSlot_ = other.shortSalesSlot_;
      designatedLocation_ = other.designatedLocation_;
      exemptCode_ = other.exemptCode_;
      perLegPrice_ = other.perLegPrice_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ComboLeg Clone() {
      return new ComboLeg(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ConId {
      get { if ((_hasBits0 & 1) != 0) { return conId_; } else { return ConIdDefaultValue; } }
      // Any assignment, even of 0, sets bit 1, so the field is then present and serialized;
      // ClearConId is the only way back to unset.
      set {
        _hasBits0 |= 1;
        conId_ = value;
      }
    }
    /// <summary>Gets whether the "conId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasConId {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "conId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearConId() {
      // Only bit 1 is dropped; conId_ keeps its old value, but the getter ignores it until the
      // field is set again.
      _hasBits0 &= ~1;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Ratio {
      get { if ((_hasBits0 & 2) != 0) { return ratio_; } else { return RatioDefaultValue; } }
      set {
        _hasBits0 |= 2;
        ratio_ = value;
      }
    }
    /// <summary>Gets whether the "ratio" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasRatio {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "ratio" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearRatio() {
      _hasBits0 &= ~2;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Action {
      get { return action_ ?? ActionDefaultValue; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so null cannot unset the field;
        // ClearAction does that. Assigning "" still counts as present and is written out.
        action_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "action" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasAction {
      get { return action_ != null; }
    }
    /// <summary>Clears the value of the "action" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAction() {
      action_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Exchange {
      get { return exchange_ ?? ExchangeDefaultValue; }
      set {
        exchange_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "exchange" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasExchange {
      get { return exchange_ != null; }
    }
    /// <summary>Clears the value of the "exchange" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearExchange() {
      exchange_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int OpenClose {
      get { if ((_hasBits0 & 4) != 0) { return openClose_; } else { return OpenCloseDefaultValue; } }
      set {
        _hasBits0 |= 4;
        openClose_ = value;
      }
    }
    /// <summary>Gets whether the "openClose" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOpenClose {
      get { return (_hasBits0 & 4) != 0; }
    }
    /// <summary>Clears the value of the "openClose" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOpenClose() {
      _hasBits0 &= ~4;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ShortSalesSlot {
      get { if ((_hasBits0 & 8) != 0) { return shortSalesSlot_; } else { return ShortSalesSlotDefaultValue; } }
      set {
        _hasBits0 |= 8;
        shortSalesSlot_ = value;
      }
    }
    /// <summary>Gets whether the "shortSalesSlot" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasShortSalesSlot {
      get { return (_hasBits0 & 8) != 0; }
    }
    /// <summary>Clears the value of the "shortSalesSlot" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearShortSalesSlot() {
      _hasBits0 &= ~8;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DesignatedLocation {
      get { return designatedLocation_ ?? DesignatedLocationDefaultValue; }
      set {
        designatedLocation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "designatedLocation" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDesignatedLocation {
      get { return designatedLocation_ != null; }
    }
    /// <summary>Clears the value of the "designatedLocation" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDesignatedLocation() {
      designatedLocation_ = null;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ExemptCode {
      get { if ((_hasBits0 & 16) != 0) { return exemptCode_; } else { return ExemptCodeDefaultValue; } }
      set {
        _hasBits0 |= 16;
        exemptCode_ = value;
      }
    }
    /// <summary>Gets whether the "exemptCode" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasExemptCode {
      get { return (_hasBits0 & 16) != 0; }
    }
    /// <summary>Clears the value of the "exemptCode" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearExemptCode() {
      _hasBits0 &= ~16;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double PerLegPrice {
      get { if ((_hasBits0 & 32) != 0) { return perLegPrice_; } else { return PerLegPriceDefaultValue; } }
      set {
        _hasBits0 |= 32;
        perLegPrice_ = value;
      }
    }
    /// <summary>Gets whether the "perLegPrice" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPerLegPrice {
      get { return (_hasBits0 & 32) != 0; }
    }
    /// <summary>Clears the value of the "perLegPrice" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearPerLegPrice() {
      _hasBits0 &= ~32;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ComboLeg);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ComboLeg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared through their getters, so an unset field compares equal to one
      // explicitly set to its default value.
      if (ConId != other.ConId) return false;
      if (Ratio != other.Ratio) return false;
      if (Action != other.Action) return false;
      if (Exchange != other.Exchange) return false;
      if (OpenClose != other.OpenClose) return false;
      if (ShortSalesSlot != other.ShortSalesSlot) return false;
      if (DesignatedLocation != other.DesignatedLocation) return false;
      if (ExemptCode != other.ExemptCode) return false;
      // The bitwise comparer treats two NaNs with the same bit pattern as equal and keeps 0.0 and
      // -0.0 apart, where == would do the reverse.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PerLegPrice, other.PerLegPrice)) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Only present fields are mixed in by XOR; an unset field leaves the hash unchanged.
      int hash = 1;
      if (HasConId) hash ^= ConId.GetHashCode();
      if (HasRatio) hash ^= Ratio.GetHashCode();
      if (HasAction) hash ^= Action.GetHashCode();
      if (HasExchange) hash ^= Exchange.GetHashCode();
      if (HasOpenClose) hash ^= OpenClose.GetHashCode();
      if (HasShortSalesSlot) hash ^= ShortSalesSlot.GetHashCode();
      if (HasDesignatedLocation) hash ^= DesignatedLocation.GetHashCode();
      if (HasExemptCode) hash ^= ExemptCode.GetHashCode();
      if (HasPerLegPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PerLegPrice);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces the diagnostic JSON form of the message, meant for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below through the IBufferMessage
      // interface.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is fieldNumber << 3 | wireType: 8 is field 1 as a varint (1<<3|0), 26 is field 3
      // length-delimited (3<<3|2), 73 is field 9 as fixed 64-bit (9<<3|1). These values must stay
      // in step with CalculateSize and with the cases in InternalMergeFrom.
      if (HasConId) {
        output.WriteRawTag(8);
        output.WriteInt32(ConId);
      }
      if (HasRatio) {
        output.WriteRawTag(16);
        output.WriteInt32(Ratio);
      }
      if (HasAction) {
        output.WriteRawTag(26);
        output.WriteString(Action);
      }
      if (HasExchange) {
        output.WriteRawTag(34);
        output.WriteString(Exchange);
      }
      if (HasOpenClose) {
        output.WriteRawTag(40);
        output.WriteInt32(OpenClose);
      }
      if (HasShortSalesSlot) {
        output.WriteRawTag(48);
        output.WriteInt32(ShortSalesSlot);
      }
      if (HasDesignatedLocation) {
        output.WriteRawTag(58);
        output.WriteString(DesignatedLocation);
      }
      if (HasExemptCode) {
        output.WriteRawTag(64);
        output.WriteInt32(ExemptCode);
      }
      if (HasPerLegPrice) {
        output.WriteRawTag(73);
        output.WriteDouble(PerLegPrice);
      }
      // Unknown fields come after every known field, whatever their field numbers.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Every field number is below 16, so each tag fits in one byte, which gives the leading 1 in
      // each term. For example, ConId = 300 is a two-byte varint, adding 1 + 2 = 3 bytes, while a
      // negative int32 is sign-extended to a ten-byte varint.
      int size = 0;
      if (HasConId) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConId);
      }
      if (HasRatio) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Ratio);
      }
      if (HasAction) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Action);
      }
      if (HasExchange) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Exchange);
      }
      if (HasOpenClose) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OpenClose);
      }
      if (HasShortSalesSlot) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShortSalesSlot);
      }
      if (HasDesignatedLocation) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DesignatedLocation);
      }
      if (HasExemptCode) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExemptCode);
      }
      if (HasPerLegPrice) {
        // A double is always written as eight fixed bytes, whatever its value.
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ComboLeg other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only fields present in other overwrite this one; fields absent there keep their current
      // values here. Because the setters are used, each copied field also becomes present in this
      // message.
      if (other.HasConId) {
        ConId = other.ConId;
      }
      if (other.HasRatio) {
        Ratio = other.Ratio;
      }
      if (other.HasAction) {
        Action = other.Action;
      }
      if (other.HasExchange) {
        Exchange = other.Exchange;
      }
      if (other.HasOpenClose) {
        OpenClose = other.OpenClose;
      }
      if (other.HasShortSalesSlot) {
        ShortSalesSlot = other.ShortSalesSlot;
      }
      if (other.HasDesignatedLocation) {
        DesignatedLocation = other.DesignatedLocation;
      }
      if (other.HasExemptCode) {
        ExemptCode = other.ExemptCode;
      }
      if (other.HasPerLegPrice) {
        PerLegPrice = other.PerLegPrice;
      }
      // Unknown fields from both messages are combined rather than replaced; the result stays null
      // when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom, so fields already set and missing from the input
      // keep their values instead of being reset.
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks the end of a group; returning here hands the rest of the stream back
        // to the caller that opened the group.
        if ((tag & 7) == 4) {
          return;
        }
        switch (tag) {
          default:
            // Any tag not listed below, including a known field number arriving with an unexpected
            // wire type, is stored as an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each field arriving more than once overwrites the previous value, so the last
          // occurrence wins: conId 5 followed by conId 7 leaves ConId at 7.
          case 8: {
            ConId = input.ReadInt32();
            break;
          }
          case 16: {
            Ratio = input.ReadInt32();
            break;
          }
          case 26: {
            // ReadString yields a non-null string, so the setter's null check cannot fail here,
            // and even an empty string marks the field present.
            Action = input.ReadString();
            break;
          }
          case 34: {
            Exchange = input.ReadString();
            break;
          }
          case 40: {
            OpenClose = input.ReadInt32();
            break;
          }
          case 48: {
            ShortSalesSlot = input.ReadInt32();
            break;
          }
          case 58: {
            DesignatedLocation = input.ReadString();
            break;
          }
          case 64: {
            ExemptCode = input.ReadInt32();
            break;
          }
          case 73: {
            // Tag 73 carries eight little-endian bytes, matching the fixed size that CalculateSize
            // counts for this field.
            PerLegPrice = input.ReadDouble();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
