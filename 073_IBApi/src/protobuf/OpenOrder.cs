/*
 * Holds an open-order message: an optional integer order id plus contract, order and order-state
 * sub-messages, and converts it to and from the protocol buffers wire format. Reading goes through
 * the static Parser or MergeFrom(CodedInputStream), which hands off to InternalMergeFrom. Writing
 * goes through WriteTo into InternalWriteTo, and CalculateSize gives the byte count for the same
 * fields. Whether the id is set is kept in one bit of _hasBits0, while a sub-message counts as set
 * when it is non-null. Fields the parser does not recognise are kept in _unknownFields and written
 * back out, so they survive a read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
// NOTE: The generated code has been modified. An effort has been made to keep the property and type names and property tags consistent with the generated names, but this is not guaranteed.
namespace IBApi.protobuf {
  public sealed class OpenOrder : pb::IMessage<OpenOrder>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser whose factory makes a fresh empty message for each parse, so parsed
    /// instances never share state.
    /// </summary>
    private static readonly pb::MessageParser<OpenOrder> _parser = new pb::MessageParser<OpenOrder>(() => new OpenOrder());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged, and every method checks it for
    /// null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Bit 1 records whether OrderId was assigned; no other bits are used in this class.
    /// </summary>
    private int _hasBits0;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<OpenOrder> Parser {
      get { return _parser; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties this class to the first message type in the OpenOrder file descriptor.
      get { return global::IBApi.protobuf.OpenOrderReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OpenOrder() {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OpenOrder(OpenOrder other) : this() {
      // The presence bit is copied along with the value, so a clone reports HasOrderId the same
      // way as its source.
      _hasBits0 = other._hasBits0;
      orderId_ = other.orderId_;
      // Sub-messages are cloned rather than shared, so editing the copy's Contract, Order or
      // OrderState leaves the source untouched.
      contract_ = other.contract_ != null ? other.contract_.Clone() : null;
      order_ = other.order_ != null ? other.order_.Clone() : null;
      orderState_ = other.orderState_ != null ? other.orderState_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public OpenOrder Clone() {
      return new OpenOrder(this);
    }

    /// <summary>Field number for the "orderId" field.</summary>
    public const int OrderIdFieldNumber = 1;
    private readonly static int OrderIdDefaultValue = 0;

    private int orderId_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int OrderId {
      // An unset id reads as 0, so callers must use HasOrderId to tell an unset id from an
      // explicit 0.
      get { if ((_hasBits0 & 1) != 0) { return orderId_; } else { return OrderIdDefaultValue; } }
      set {
        // Any assignment, including 0, marks the field as present, and a present id is serialised.
        _hasBits0 |= 1;
        orderId_ = value;
      }
    }
    /// <summary>Gets whether the "orderId" field is set</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOrderId {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "orderId" field</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOrderId() {
      // Only the presence bit is cleared; orderId_ keeps its old value, but the getter hides it
      // behind the default.
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "contract" field.</summary>
    public const int ContractFieldNumber = 2;
    private global::IBApi.protobuf.Contract contract_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::IBApi.protobuf.Contract Contract {
      get { return contract_; }
      set {
        // Stores the reference as given, without copying it; assigning null makes the field absent
        // on the wire.
        contract_ = value;
      }
    }

    /// <summary>Field number for the "order" field.</summary>
    public const int OrderFieldNumber = 3;
    private global::IBApi.protobuf.Order order_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::IBApi.protobuf.Order Order {
      get { return order_; }
      set {
        order_ = value;
      }
    }

    /// <summary>Field number for the "orderState" field.</summary>
    public const int OrderStateFieldNumber = 4;
    private global::IBApi.protobuf.OrderState orderState_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::IBApi.protobuf.OrderState OrderState {
      get { return orderState_; }
      set {
        orderState_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as OpenOrder);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(OpenOrder other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The comparison goes through the property, so an unset id and an explicit 0 count as equal.
      if (OrderId != other.OrderId) return false;
      if (!object.Equals(Contract, other.Contract)) return false;
      if (!object.Equals(Order, other.Order)) return false;
      if (!object.Equals(OrderState, other.OrderState)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // This agrees with Equals: an explicit 0 adds the hash of 0, which is 0, so it hashes the
      // same as an unset id.
      if (HasOrderId) hash ^= OrderId.GetHashCode();
      if (contract_ != null) hash ^= Contract.GetHashCode();
      if (order_ != null) hash ^= Order.GetHashCode();
      if (orderState_ != null) hash ^= OrderState.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is field number times 8 plus wire type. Tag 8 is field 1 as a varint, and tags
      // 18, 26 and 34 are fields 2 to 4 as length-delimited messages.
      if (HasOrderId) {
        output.WriteRawTag(8);
        output.WriteInt32(OrderId);
      }
      if (contract_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Contract);
      }
      if (order_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Order);
      }
      if (orderState_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(OrderState);
      }
      // Unknown fields are written after the known ones, so data from a newer schema passes
      // through unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasOrderId) {
        // The tag fits in one byte because every field number is below 16. For example, OrderId 5
        // takes 1+1=2 bytes, while a negative id is sign-extended to a 10-byte varint, giving 11
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OrderId);
      }
      if (contract_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Contract);
      }
      if (order_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Order);
      }
      if (orderState_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OrderState);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(OpenOrder other) {
      // A null source does nothing rather than raising an error.
      if (other == null) {
        return;
      }
      // Only a set id overwrites this message's id; an unset one leaves it alone.
      if (other.HasOrderId) {
        OrderId = other.OrderId;
      }
      if (other.contract_ != null) {
        // Sub-messages are merged field by field rather than replaced, and an empty target is
        // created first when this side has none.
        if (contract_ == null) {
          Contract = new global::IBApi.protobuf.Contract();
        }
        Contract.MergeFrom(other.Contract);
      }
      if (other.order_ != null) {
        if (order_ == null) {
          Order = new global::IBApi.protobuf.Order();
        }
        Order.MergeFrom(other.Order);
      }
      if (other.orderState_ != null) {
        if (orderState_ == null) {
          OrderState = new global::IBApi.protobuf.OrderState();
        }
        OrderState.MergeFrom(other.OrderState);
      }
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Wire type 4 marks an end-group tag, meaning this message was embedded as a group and its
        // content is finished.
        if ((tag & 7) == 4) {
          return;
        }
        switch(tag) {
          default:
            // Unrecognised tags are kept rather than dropped, and this includes a known field
            // number sent with an unexpected wire type, because the switch matches the full tag.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, each read overwrites the last, so the last value
            // wins.
            OrderId = input.ReadInt32();
            break;
          }
          case 18: {
            // If the sub-message already exists, the new bytes are merged into it, so repeated
            // occurrences of a message field accumulate.
            if (contract_ == null) {
              Contract = new global::IBApi.protobuf.Contract();
            }
            input.ReadMessage(Contract);
            break;
          }
          case 26: {
            if (order_ == null) {
              Order = new global::IBApi.protobuf.Order();
            }
            input.ReadMessage(Order);
            break;
          }
          case 34: {
            if (orderState_ == null) {
              OrderState = new global::IBApi.protobuf.OrderState();
            }
            input.ReadMessage(OrderState);
            break;
          }
        }
      }
    }

  }
}
#endregion Messages
#endregion Designer generated code
