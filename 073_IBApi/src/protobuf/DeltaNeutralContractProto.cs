/*
 * Defines one protocol-buffer message with three optional fields, conId (int32, field 1), delta
 * (double, field 2) and price (double, field 3), plus the reflection holder that registers it. The
 * holder's static constructor builds the file descriptor once, and the message's Descriptor
 * property reads its first message type from it. Each field's value sits in its own storage, and
 * its presence is a bit in _hasBits0; getters return a default when the bit is clear.
 * InternalWriteTo and CalculateSize emit and measure only fields whose bit is set, and
 * InternalMergeFrom reads tags until the input ends. Tags it does not recognise are kept in
 * _unknownFields and are written back out after the known fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {

  /// <summary>Holder for reflection information generated from protobuf/DeltaNeutralContract.proto</summary>
  public static class DeltaNeutralContractReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only by the static constructor, which the runtime runs before the Descriptor getter
    /// can execute, so callers never see it unassigned.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>File descriptor for protobuf/DeltaNeutralContract.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Runs once per process; the empty dependency array means this descriptor imports no other
    /// files, and the single GeneratedClrTypeInfo binds message type 0 to DeltaNeutralContract and
    /// its Parser, with two three-entry name arrays in the library's property-name and oneof-name
    /// positions, ordered like fields 1 to 3.
    /// </summary>
    static DeltaNeutralContractReflection() {
      // The first argument must produce the serialized file descriptor bytes that
      // FromGeneratedCode parses; if those pieces or their order change, parsing fails inside this
      // static constructor and the first use of the class throws TypeInitializationException.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(
          HistoricalTickLast.FromBase64String<string>(global::IBApi.OrderCondition.Concat(new string[] { global::IBApi.OrderState.ႣႥ(1177511813, 3, null), EReaderMonitorSignal.Ⴄ(1, 4939938, null), PriceCondition.Ⴄ(452364211, '\u0007', 7, 10L), global::IBApi.OrderState.ႣႷ(2, 8, 7L, 1544538451), global::IBApi.Execution.Ⴜ(887015785, 8, 15L), global::IBApi.Execution.ႤႭ(0, 5, 2113620782) }, 362, 369), 605, 618),
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::IBApi.protobuf.DeltaNeutralContract), global::IBApi.protobuf.DeltaNeutralContract.Parser, new[]{ EReaderMonitorSignal.Ⴄ(5, 4942399, null), PriceCondition.Ⴄ(452362269, 'P', 6, 5L), EReaderMonitorSignal.Ⴄ(6, 4942372, null) }, new[]{ EReaderMonitorSignal.Ⴄ(8, 4942386, null), PriceCondition.Ⴄ(452362268, '\t', 7, 4L), EReaderMonitorSignal.Ⴄ(6, 4942372, null) }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// Sealed message whose three fields are each optional with explicit presence: bit 1 of _hasBits0
  /// marks conId, bit 2 marks delta and bit 4 marks price.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
  public sealed class DeltaNeutralContract : pb::IMessage<DeltaNeutralContract>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Stays null until parsing or merging meets a tag this message does not handle; WriteTo,
    /// CalculateSize, Equals and GetHashCode all include it, so unrecognised data survives a read
    /// and rewrite.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence mask shared by every accessor, the copy constructor and the serializer; a raw value
    /// counts only while its bit is set.
    /// </summary>
    private int _hasBits0;

    /// <summary>
    /// One shared static parser; its factory creates an empty instance that parsing then fills.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DeltaNeutralContract> Parser { get { return _parser; } }

    /// <summary>
    /// Index 0 is correct because the file descriptor registers exactly one message type.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::IBApi.protobuf.DeltaNeutralContractReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Lets code that holds only the IMessage interface reach the same static descriptor.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    /// <summary>
    /// Each instance owns its own storage object for conId, created here, and ConId and the copy
    /// constructor read and write its Ⴓ member instead of a plain int field.
    /// </summary>
    private TimeCondition.j conId_ = new TimeCondition.j();

    /// <summary>
    /// Starts with every presence bit clear, so all three getters return their defaults and nothing
    /// is serialized.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeltaNeutralContract() {
    }

    /// <summary>
    /// Copies the bits and raw values as they are, including stale values of cleared fields, which
    /// stay hidden because getters check the bits; conId is copied into this instance's own storage
    /// object, so setting it on the copy leaves the source unchanged.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeltaNeutralContract(DeltaNeutralContract other) : this() {
      _hasBits0 = other._hasBits0;
      conId_.Ⴓ = other.conId_.Ⴓ;
      delta_ = other.delta_;
      price_ = other.price_;
      _unknownFields = DepthMktDataDescription.Clone<pb::UnknownFieldSet>(other._unknownFields, 411, 'ƭ');
    }

    /// <summary>
    /// Returns an independent instance built by the copy constructor.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DeltaNeutralContract Clone() {
      return new DeltaNeutralContract(this);
    }

    /// <summary>Field number for the "conId" field.</summary>
    public const int ConIdFieldNumber = 1;
    /// <summary>
    /// Setting any value, 0 included, sets bit 1, so ConId = 0 makes HasConId true and
    /// CalculateSize counts 2 bytes for it; after ClearConId the getter returns 0 whatever value is
    /// still stored.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ConId {
      get { if ((_hasBits0 & 1) != 0) { return conId_.Ⴓ; } else { return ConIdDefaultValue; } }
      set {
        _hasBits0 |= 1;
        conId_.Ⴓ = value;
      }
    }
    /// <summary>Gets whether the conId field is set</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasConId {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the conId field</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearConId() {
      // Clears only the presence bit; the stored value remains, but the getter, writer and size
      // calculation all ignore it.
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "delta" field.</summary>
    public const int DeltaFieldNumber = 2;
    private double delta_;
    /// <summary>
    /// Same pattern as ConId using bit 2; assigning 0.0 still marks delta present, so it is written
    /// as tag 17 plus 8 bytes.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double Delta {
      get { if ((_hasBits0 & 2) != 0) { return delta_; } else { return DeltaDefaultValue; } }
      set {
        _hasBits0 |= 2;
        delta_ = value;
      }
    }
    /// <summary>Gets whether the delta field is set</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDelta {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the delta field</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDelta() {
      // Clears bit 2 only; the old delta_ value is kept but no longer read.
      _hasBits0 &= ~2;
    }

    /// <summary>Field number for the "price" field.</summary>
    public const int PriceFieldNumber = 3;
    private double price_;
    /// <summary>
    /// Same pattern using bit 4; presence and value are independent, so Price = 0.0 differs from
    /// never setting it for HasPrice and serialization, though not for Equals.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public double Price {
      get { if ((_hasBits0 & 4) != 0) { return price_; } else { return PriceDefaultValue; } }
      set {
        _hasBits0 |= 4;
        price_ = value;
      }
    }
    /// <summary>Gets whether the price field is set</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasPrice {
      get { return (_hasBits0 & 4) != 0; }
    }
    /// <summary>Clears the value of the price field</summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearPrice() {
      // Clears bit 4 only, leaving price_ in place but unused.
      _hasBits0 &= ~4;
    }

    /// <summary>
    /// The as cast turns a null argument or an object of another type into null, which the typed
    /// overload answers with false.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DeltaNeutralContract);
    }

    /// <summary>
    /// Compares through the getters, so presence is not compared: an unset conId and a conId set to
    /// 0 both read 0 and match. Doubles are compared bit by bit, so NaN equals NaN while 0.0 and
    /// -0.0 differ.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DeltaNeutralContract other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ConId != other.ConId) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Delta, other.Delta)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Price, other.Price)) return false;
      // With all known fields equal, the comparison of the two unknown-field sets decides the
      // result.
      return IncomingMessage.Ⴐ<object, object>(_unknownFields, other._unknownFields, '̰', '̬');
    }

    /// <summary>
    /// Starts at 1 and XORs in only the fields whose presence bit is set, plus the unknown fields
    /// when there are any.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (HasConId) hash ^= ConId.GetHashCode();
      if (HasDelta) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Delta);
      if (HasPrice) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Price);
      if (_unknownFields != null) {
        hash ^= HistoricalTickLast.Ⴍ<object>(_unknownFields, 594, 570);
      }
      return hash;
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return NewsProvider.ToDiagnosticString<pb::IMessage>(this, 'ĸ', 307);
    }

    /// <summary>
    /// Entry point for a CodedOutputStream; the field layout itself is in InternalWriteTo.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      ႠႥ.ႼႠ.WriteRawMessage<pb::IMessage, pb::CodedOutputStream>(output, this, 797, 859);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes fields in field-number order, each as a tag byte of (field number << 3) | wire
      // type: 8 is field 1 as a varint, and 17 and 25 are fields 2 and 3 as 64-bit fixed values.
      // Unknown fields go last.
      if (HasConId) {
        TickAttrib.WriteRawTag(ref output, 8, 892, '́');
        FamilyCode.WriteInt32(ref output, ConId, 101, 'e');
      }
      if (HasDelta) {
        TickAttrib.WriteRawTag(ref output, 17, 733, 'ʠ');
        ႠႥ.ႼႳ.WriteDouble(ref output, Delta, 615, 'ɔ');
      }
      if (HasPrice) {
        TickAttrib.WriteRawTag(ref output, 25, 294, 'ś');
        output.WriteDouble(Price);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must agree byte for byte with InternalWriteTo. Each tag takes 1 byte because all three tags
    /// are below 128. For example, ConId 300 needs 1 + 2 bytes, and with delta and price also set
    /// the total is 3 + 9 + 9 = 21.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasConId) {
        // The int32 is a varint, so its size depends on the value: 1 byte for 0 to 127, and 10
        // bytes for any negative value, which is sign-extended to 64 bits.
        size += 1 + EMessage.ComputeInt32Size(ConId, 'Y', 'U');
      }
      if (HasDelta) {
        // A double is always 8 bytes on the wire, plus 1 for its tag.
        size += 1 + 8;
      }
      if (HasPrice) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += ah.CalculateSize<pb::UnknownFieldSet>(_unknownFields, 'Ͼ', 973);
      }
      return size;
    }

    /// <summary>
    /// A null source leaves this message unchanged. Only fields present in the source overwrite
    /// this one, through the setters, so their bits become set; fields absent there keep their
    /// current values here.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DeltaNeutralContract other) {
      if (other == null) {
        return;
      }
      if (other.HasConId) {
        ConId = other.ConId;
      }
      if (other.HasDelta) {
        Delta = other.Delta;
      }
      if (other.HasPrice) {
        Price = other.Price;
      }
      // Unknown fields from the source are combined with this message's own, and the result
      // replaces _unknownFields.
      _unknownFields = global::IBApi.OrderAllocation.MergeFrom<pb::UnknownFieldSet, pb::UnknownFieldSet>(_unknownFields, other._unknownFields, 'ο', 'ϟ');
    }

    /// <summary>
    /// Reads from a CodedInputStream; the actual field decoding is done by InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      global::IBApi.OrderAllocation.ReadRawMessage<pb::CodedInputStream, pb::IMessage>(input, this, 763, 698);
    }

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0079:Remove unnecessary suppression", Justification = "protobuf generated code")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "protobuf generated code")]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // Reads until ReadTag returns 0 at end of input. A repeated tag overwrites the earlier
      // value, so the last one wins. A known field number sent with a different wire type, such as
      // tag 16 for field 2 as a varint, goes to default and is stored as unknown.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 ends a group, so parsing stops here and leaves that tag to the enclosing
        // reader.
        if ((tag & 7) == 4) {
          return;
        }
        switch (tag) {
          default:
            _unknownFields = ScannerSubscription.MergeFieldFrom<pb::UnknownFieldSet>(_unknownFields, ref input, 919, 939);
            break;
          case 8: {
            ConId = MessageValidator.ReadInt32(ref input, 292, 286);
            break;
          }
          case 17: {
            Delta = PriceIncrement.ReadDouble(ref input, '͑', 868);
            break;
          }
          case 25: {
            Price = input.ReadDouble();
            break;
          }
        }
      }
    }
    /// <summary>
    /// Parser factory returning a fresh empty message for each parse.
    /// </summary>
    private static readonly pb::MessageParser<DeltaNeutralContract> _parser = new pb::MessageParser<DeltaNeutralContract>(() => new DeltaNeutralContract());
    /// <summary>
    /// Values the getters return while a field's presence bit is clear.
    /// </summary>
    private static readonly int ConIdDefaultValue = 0;
    private static readonly double DeltaDefaultValue = 0D;
    private static readonly double PriceDefaultValue = 0D;
  }

  #endregion


}

#endregion Designer generated code
