/*
 * Builds and exposes the descriptor for the OpenOrdersEnd message by decoding its embedded Base64
 * descriptor bytes once, in the static constructor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {
  public static class OpenOrdersEndReflection {
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Set by the static constructor, so it is ready before any caller can read it.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    static OpenOrdersEndReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "",
            "",
            ""));
      // The descriptor depends on no other files, and it binds the OpenOrdersEnd class and its
      // Parser as the file's only message type.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::IBApi.protobuf.OpenOrdersEnd), global::IBApi.protobuf.OpenOrdersEnd.Parser, null, null, null, null, null)
          }));
    }
  }
}
#endregion Designer generated code
