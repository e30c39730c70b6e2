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
  }

  #endregion

}

#endregion Designer generated code
