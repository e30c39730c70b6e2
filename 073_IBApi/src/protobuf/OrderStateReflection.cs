/*
 * Builds and exposes the protobuf file descriptor for the OrderState message, which lets the
 * Google.Protobuf runtime reflect over OrderState fields. A static constructor decodes an embedded
 * base64 descriptor, links it to the OrderAllocation descriptor it depends on, and registers the
 * OrderState type with its parser and property names.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {

  /// <summary>Holder for reflection information generated from OrderState.proto</summary>
  public static class OrderStateReflection {
    #region Descriptor
    /// <summary>File descriptor for OrderState.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor, which the runtime always runs before this
      // getter executes.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static OrderStateReflection() {
      // The encoded descriptor is split into string pieces and joined before decoding; if decoding
      // fails, the FormatException surfaces as a TypeInitializationException on first use of this
      // class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChFPcmRlclN0YXRlLnByb3RvEg5Qcm90b2J1Zi5PcmRlcnMaFk9yZGVyQWxs",
            "b2NhdGlvbi5wcm90byKbCAoKT3JkZXJTdGF0ZRIZCgZzdGF0dXMYASABKAlI",
            "AIgBARIZCgZpbml0TWFyGAIgASgJSAGIAQESGgoHc3ViTWFyZ2luGAMgASgJ",
            "SAKIAQESGgoHZXF1aXR5VVNEGAQgASgJSAOIAQESHwoMaW5pdE1hcmdpbkNo",
            "YW5nZRgFIAEoCUgEiAEBEiEKDnN1Yk1hcmdpbkNoYW5nZRgGIAEoCUgFiAEB",
            "EiYKE2VxdWl0eVVTRENoYW5nZUFtb3VudBgHIAEoCUgGiAEBEioKF2ZpbmFu",
            "Y2luZ0NoYW5nZUFtb3VudFVTRBgIIAEoCUgHiAEBEk0KBm9yZGVyQWxsGOMH",
            "IAEoCzI7Lklib3JyYXkuUHJvdG9idWYuT3JkZXJzLk9yZGVyQWxsb2NhdGlv",
            "bi5qc29uU2VyaWFsaXplZCIRCg95ZXNOb0FjdGlvblN0YXRlIhMKEWV4ZWN1",
            "dGlvblN0YXR1c1N0YXRlIhMKEXN0b3BzUHJpY2VTdGF0ZUluZm8iFwoVc3RvcHNQcmljZVN0YXRl", "Q2hhbmdlIhAKDm9yZGVyQWxsU3RhdGUiDgoMc29mdERvbGxhclRakeLCy8bEhtDIARIdChMRVFVJVFZfV0lUSF9MT0FOChBFUVVJVFlX1dJVEhfTE9BThITX0xPQU5fV0lUSF9FUVVJVFkSE0VRVUlUWV9XSVRIX0xPQU5IQhEKD19zb2Z0RG9sbGx0ZXcIDAgBEggKBHNhdmVIEgoICF9zYXZlIjogCidUSUNrLlByb3RvYnVmLlR3c3NTYW1jck5ldF9PZGlyZXJzUHJvdG8w"));
      // Reading OrderAllocationReflection.Descriptor here forces that dependency to initialize
      // first. The first name array gives OrderState's properties in field order, and the second
      // names its oneofs, one per optional scalar field.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::IBApi.protobuf.OrderAllocationReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::IBApi.protobuf.OrderState), global::IBApi.protobuf.OrderState.Parser, new[]{ "Status", "InitMargin", "SubMargin", "EquityUSD", "InitMarginChange", "SubMarginChange", "EquityUSDChange", "FinancingChangeAmountUSD", "OrderAllocations", "YesNoActionState", "ExecutionStatusState", "StopsPriceStateInfo", "StopsPriceStateChange", "OrderAllState" }, new[]{ "Status", "InitMargin", "SubMargin", "EquityUSD", "InitMarginChange", "SubMarginChange", "EquityUSDChange", "FinancingChangeAmountUSD" }, null, null, null)
          }));
    }
    #endregion

  }
}
