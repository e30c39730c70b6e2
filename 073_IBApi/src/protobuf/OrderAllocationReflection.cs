/*
 * Builds the protobuf file descriptor for the OrderAllocation message once and exposes it through
 * a read-only property. The static constructor decodes Base64 text into serialized descriptor
 * bytes. It then registers those bytes with FromGeneratedCode, together with the CLR type, its
 * parser and the name tables that reflection uses.
 */
#pragma warning disable 1591
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
namespace IBApi.protobuf {

  public static class OrderAllocationReflection {

    #region Descriptor
    /// <summary>
    /// Reading this property runs the static constructor first, so callers get the descriptor built
    /// there.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// If the concatenated text is not valid Base64, FromBase64String throws FormatException, which
    /// reaches callers as a TypeInitializationException for this class.
    /// </summary>
    static OrderAllocationReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            EReaderMonitorSignal.Ⴄ(1, 4942442, null),
            PriceCondition.Ⴄ(452364685, '[', 2, 13L),
            IBApi.OrderState.ႣႷ(8, 16, 14L, 1544537886),
            IBApi.Execution.Ⴜ(887014529, 4, 14L),
            IBApi.Execution.ႤႭ(2, 6, 2113619092),
            FamilyCode.Ⴗ(805190701, 0L, 3),
            IBApi.OrderState.ႣႥ(1177511960, 6, null),
            EReaderMonitorSignal.Ⴄ(4, 4942496, null),
            PriceCondition.Ⴄ(452365900, 'M', 4, 0L),
            IBApi.Execution.Ⴜ(887014222, 8, 14L)));
      // The empty array means no imported files. The first name array maps properties to fields in
      // declaration order, and the second lists oneof names. The trailing nulls mean no nested
      // enums, extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::IBApi.protobuf.OrderAllocation), global::IBApi.protobuf.OrderAllocation.Parser,
                new[] {
                  IBApi.OrderState.ႣႷ(2, 19, 11L, 1544538067),
                  IBApi.Execution.Ⴜ(887014250, 5, 15L),
                  IBApi.Execution.ႤႭ(1, 19, 2113619152),
                  FamilyCode.Ⴗ(805190868, 15L, 5),
                  IBApi.OrderState.ႣႥ(1177512028, 3, null),
                  EReaderMonitorSignal.Ⴄ(1, 4942564, null),
                  PriceCondition.Ⴄ(452365835, 'Û', 2, 5L) },
                new[] {
                  IBApi.OrderState.ႣႷ(6, 3, 6L, 1544538071),
                  IBApi.Execution.Ⴜ(887014255, 0, 13L),
                  IBApi.Execution.ႤႭ(1, 17, 2113619152),
                  FamilyCode.Ⴗ(805190871, 13L, 6),
                  IBApi.OrderState.ႣႥ(1177512031, 0, null),
                  EReaderMonitorSignal.Ⴄ(8, 4942573, null),
                  PriceCondition.Ⴄ(452365839, 'È', 6, 14L) },
                null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
