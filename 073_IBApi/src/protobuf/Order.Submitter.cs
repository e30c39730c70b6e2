/*
 * Keeps an optional string field in a backing value that stays null until assigned, so the getter
 * falls back to a default, the presence check tests for null, and clearing restores the unset
 * state.
 */
#pragma warning disable 1591, 0612, 3021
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
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string Submitter {
    get { return submitter_ ?? SubmitterDefaultValue; }
    set {
      // Null is refused here because null is what marks the field as unset.
      submitter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the "submitter" field is set</summary>
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasSubmitter {
    get { return submitter_ != null; }
  }
  /// <summary>Clears the value of the "submitter" field</summary>
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearSubmitter() {
    // The getter then returns the default again, and HasSubmitter reports false.
    submitter_ = null;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // An argument that is not an Order is passed on as null to the typed overload.
    return Equals(other as Order);
  }
}
#endregion

}
#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
