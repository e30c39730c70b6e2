/*
 * Merges data read from a protobuf coded input stream into this Order by handing both to a generic
 * OrderAllocation reader.
 */
using pb = global::Google.Protobuf;

namespace IBApi.protobuf {
  public sealed partial class Order : pb::IMessage<Order>, pb::IMessage, global::System.IEquatable<Order>, pb::IDeepCloneable<Order>
      , pb::IBufferMessage
  {
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The type arguments bind the reader to CodedInputStream and to this Order as a plain
      // IMessage.
      global::IBApi.OrderAllocation.ReadRawMessage<pb::CodedInputStream, pb::IMessage>(input, this, 261, 324);
    }
  }
}
