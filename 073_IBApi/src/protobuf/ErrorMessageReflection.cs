/*
 * Holds the reflection data for a message named ErrorMessage. A static constructor builds the file
 * descriptor once, when the class is first used. It comes from serialized descriptor bytes, with
 * no dependencies on other files, and it registers ErrorMessage with its Parser and two name
 * arrays of five entries each.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace IBApi.protobuf {

  /// <summary>Holder for reflection information generated from protobuf/ErrorMessage.proto</summary>
  public static class ErrorMessageReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only in the static constructor, so the Descriptor getter always sees it set.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>File descriptor for protobuf/ErrorMessage.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// The GeneratedClrTypeInfo arrays must list names in the same order as the message's fields;
    /// if the descriptor bytes fail to parse, the first use of this class throws
    /// TypeInitializationException.
    /// </summary>
    static ErrorMessageReflection() {
      descriptor = pbr::FileDescriptor.FromGeneratedCode(
          HistoricalTickLast.FromBase64String<string>(global::IBApi.OrderCondition.Concat(new string[] { global::IBApi.OrderState.ႣႥ(1177511730, 2, null), EReaderMonitorSignal.Ⴄ(5, 4939891, null), PriceCondition.Ⴄ(452364270, '\u008C', 0, 14L), global::IBApi.OrderState.ႣႷ(4, 27, 4L, 1544538252), global::IBApi.Execution.Ⴜ(887016100, 4, 14L), global::IBApi.Execution.ႤႭ(2, 14, 2113620973), FamilyCode.Ⴗ(805188402, 15L, 2), global::IBApi.OrderState.ႣႥ(1177511801, 8, null) }, 93, 70), 399, 440),
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::IBApi.protobuf.ErrorMessage), global::IBApi.protobuf.ErrorMessage.Parser, new[]{ FamilyCode.Ⴗ(805188592, 13L, 3), global::IBApi.OrderState.ႣႥ(1177511804, 6, null), EReaderMonitorSignal.Ⴄ(7, 4939952, null), PriceCondition.Ⴄ(452364204, '\u00E2', 3, 4L), global::IBApi.OrderState.ႣႷ(5, 11, 10L, 1544538446) }, new[]{ FamilyCode.Ⴗ(805188598, 9L, 5), global::IBApi.OrderState.ႣႥ(1177511806, 4, null), EReaderMonitorSignal.Ⴄ(0, 4939959, null), PriceCondition.Ⴄ(452364201, '\u00E7', 6, 9L), global::IBApi.OrderState.ႣႷ(1, 30, 8L, 1544538442) }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
