// The nested types the decoders in GridPartControl's and PortfolioGridControl2's pieces take as keys, which no file
// holds; the decoders' table is not in the source, so the types hold nothing.
namespace PortfolioCharts
{
    internal sealed partial class TextDecoder
    {
        internal sealed class StringTableEntry { }
    }

    internal static partial class ReflectionHelper
    {
        internal sealed class NumericColumnType { }
    }

    internal sealed partial class StrategyGridForm
    {
        internal sealed class SortKeyCache { }
    }

    internal sealed class StringTableKey { }
}

namespace IxroLio.Portfolio.Import
{
    public static partial class CsvImport
    {
        internal sealed class CsvImportKeys { }
    }

    public static partial class GallalorImport
    {
        internal sealed class GallalorImportKeys { }
    }
}
