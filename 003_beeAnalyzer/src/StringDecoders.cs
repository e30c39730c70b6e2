using System;

// The string tables of these decoders are not in the source: each returns no text.
namespace beeAnalyzer
{
    public partial class BackTestReport_Summary
    {
        internal static string ႳႷ(int key1, uint key2, long key3) => ""; // key2 unsigned: some callers pass it as uint (2U)

        internal static string ႳႳ(int key1, int key2, Type key3) => "";
    }

    public partial class BackTestReport_AGGREGATE_Weekly
    {
        internal static string ႣႣ(int key1, object key2, int key3, int key4) => "";
    }

    public partial class Informative
    {
        internal static string Ⴈ(int key1, int key2, object key3) => "";
    }
}

namespace ႷႷ
{
    internal sealed partial class ႼႠ
    {
        internal static string Ⴀ(int key1, int key2, Type key3) => "";
    }
}
