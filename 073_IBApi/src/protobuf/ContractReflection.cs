/*
 * Builds the protobuf file descriptor for the Contract message schema and exposes it so that
 * Google.Protobuf reflection can inspect Contract messages. A static constructor turns an embedded
 * Base64 payload into serialized descriptor bytes. It then links those bytes with the descriptors
 * of the ComboLeg and DeltaNeutralContract schemas, which this schema depends on. The result is
 * stored in a private static field and read through the Descriptor property.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace IBApi.protobuf {
  
  #region Schema
  /// <summary>Holder for reflection information generated from Contract.proto</summary>
  public static class ContractReflection {
    #region Descriptor
    /// <summary>File descriptor for Contract.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // No work is done here, because the static constructor has already filled the field before
      // any static member can be reached.
      get { return descriptor; }
    }
    /// <summary>
    /// Set only once, inside the static constructor, and never reassigned afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    
    /// <summary>
    /// The runtime runs this constructor once, before the first access to Descriptor. If it throws,
    /// every later access fails with a TypeInitializationException.
    /// </summary>
    static ContractReflection() {
      // String.Concat joins the chunks into one Base64 string. Malformed text would make
      // FromBase64String throw a FormatException during type initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg5Db250cmFjdC5wcm90bxIIcHJvdG9idWYaD0NvbWJvTGVnLnByb3RvGhhE",
            "ZWx0YU5ldXRyYWxDb250cmFjdC5wcm90byLwBgoIQ29udHJhY3QSEQoJY29u",
            "X2lkX3ZhbBgBIAEoBRIOCgZzeW1ib2wYAiABKAkSDwoHc2VjX3R5cGUYAyAB",
            "KAkSEAoIbGFzdF90cmFkZRgEIAEoCRIXCg9sYXN0X3RyYWRlX2RhdGUYBSAB",
            "KAkSEQoJZXhjaGFuZ2VfcxgGIAEoCRIPCgdwcmltX2V4Y2gYByABKAkSDQoF",
            "Y3VycmVuY3kYCCABKAkSEAoIbG9jYWxfc3ltGAkgASgJEgwKBHR6X2lkGAog",
            "ASgJEhMKC3R5cGVfc3BlY2lmaWMYCyABKAgSIAoMZXZlbnRfY29udHJhY3QY",
            "DCABKAgSKAogZXZlbnRfY29udHJhY3Rfc3ltYm9sX3N1ZmZpeBgNIAEoCRI9",
            "CgphZ2dfZ3JvdXAYDyABKAUSNwoNdW5kZXJfY29uX2lkX3ZhbBgQIAEoBDIc",
            "CgZ4cnRfbm52GD0gASgJOgVmYWxzZRIcCg5jYW5fYWxnb19zZWFyY2gYPiAB",
            "KAg6BGZhbHNlEigKDWlzX3dlaWtsaWVfdmFsGD8gASgIOgVmYWxzZTodCghl",
            "cG9jaF9pZBhAIAEoBDoLOTIyMzM3MjAzNjgSPwoNc2VjX2lkX29wdGlvbngY",
            "ZCADKAsyJy5wcm90b2J1Zi5Db250cmFjdC5TZWNJZE9wdGlvbkVudHJ5Emkt",
            "CgpjaGlsZF9pbmZvGGUgASgOMhsucHJvdG9idWYuQ29udHJhY3QuQ2hpbGRJ",
            "bmZvOgpOT19DT05UUkFDVBI3CgxpcG9faW5pdF9wcmljZRj/CSABKAkyHxXt",
            "amj/CQEbIm3sgZX/CQEAAAAAgID0fxolCg5TZWNJZE9wdGlvbkVudHJ5EgsK",
            "A2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAEiYQoJQ2hpbGRJbmZvEhgK",
            "FE5PX0NPTlRSQUNUX1VOREVMSU5HEAASEgoOVU5ERVJMSU5HX0FMT05FEAES",
            "EgoOVU5ERVJMSU5HX09wdEF0ESACEhAKDFVOREVSTElOR19GVVQQAyK3AgoS",
            "VW5kZXJDb25SZXdyaXRlQ2ZnEhEKCWV4Y2hhbmdlX3MYASABKAkSEQoJaXNf",
            "cmV3cml0ZRgCIAEoCBJDChRyZWNvbnN0cnVjdF9jb25maWdzGAMgASgLMiUu",
            "cHJvdG9idWYuVW5kZXJDb25SZXdyaXRlQ2ZnLlJlY0NmZxqYAQoJUmVjQ2Zn",
            "EiEKGWNvbnN0cnVjdF9leGNoYW5nZV90b19yZXMYASABKAkSOwoVcmVzdWx0",
            "aW5nX3VuZGVybGluZ19jb24YAiABKAsyHC5wcm90b2J1Zi5VbmRlckNvblJl",
            "d3JpdGVDZmcSIgoaY29uc3RydWN0X2V4Y2hhbmdlX3RvX2FnZ3IYAyABKAli",
            "BnByb3RvMw=="));
      // Reading the two dependency Descriptor properties triggers their own static constructors
      // first. This binds the Contract type and its Parser to the parsed message, and the name
      // array maps each field to a Contract property.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::IBApi.protobuf.ComboLegReflection.Descriptor, global::IBApi.protobuf.DeltaNeutralContractReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::IBApi.protobuf.Contract), global::IBApi.protobuf.Contract.Parser, new[]{ "ConIdVal", "Symbol", "SecType", "LastTrade", "LastTradeDate", "ExchangeS", "PrimExch", "Currency", "LocalSym", "TzId", "TypeSpecific", "EventContract", "EventContractSymbolSuffix", "AggGroup", "UnderConIdVal", "XrtNnv", "CanAlgoSearch", "IsWeeklieVal", "EpochId", "SecIdOptx" }, new[]{ "ConIdVal", "Symbol", "SecType", "LastTrade", "LastTradeDate", "ExchangeS", "PrimExch", "Currency", "LocalSym", "TzId", "TypeSpecific", "EventContract", "EventContractSymbolSuffix", "AggGroup", "UnderConIdVal", "XrtNnv", "CanAlgoSearch", "IsWeeklieVal", "EpochId" }, null, null, null)
          }));
    }
    #endregion
    
  }
}

#endregion Designer generated code
