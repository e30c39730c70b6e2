using System;

// The obfuscator's string decoders that the part's code calls under these classes. Their tables are
// not in the source, so each returns no text; the numeric/char/type arguments are the table keys.

namespace DataFeed
{
    /// <summary>String decoder; its table is not in the source.</summary>
    internal static partial class FrmSelectDatafeedMultiple
    {
        internal static string ResolveString(int key, Type owner, int length, object unused) => string.Empty;
    }

    /// <summary>String decoder; its table is not in the source.</summary>
    internal static partial class OrderSideStringConverter
    {
        internal static string LookupString(int index, int key, int length, Type owner) => string.Empty;
    }

    /// <summary>String decoder; its table is not in the source.</summary>
    public partial class ctlInfoFutureBlock
    {
        internal static string DecryptString(object unused, int index, long length, int key) => string.Empty;
    }

    public partial class OpenInterestByExpiry
    {
        public partial class ChartDataItem
        {
            internal static string ResolveString(int index, int key, object unused, int length) => string.Empty;
        }
    }

    public partial class OpenInterestExport
    {
        public partial class ChartDataItem
        {
            internal static string LookupString(int index, int key, int length) => string.Empty;
        }
    }

    public partial class OpenInterestByStrike
    {
        public partial class ChartDataItem
        {
            internal static string ResolveLookupString(int index, int length, int key, int seed) => string.Empty;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class SingleAssetChartSource
    {
        internal static string DecodeString(int index, int key, object unused) => string.Empty;
    }

    internal sealed partial class SingleAssetSettingsControl
    {
        internal static string DecodeString(int key, int length, char marker, int seed) => string.Empty;
    }

    internal sealed partial class ChartPriceEditor
    {
        internal static string ResolveResourceString(int index, int key, int length) => string.Empty;

        internal static string ResolveAssemblyString(int index, object unused1, object unused2, int key) => string.Empty;
    }
}
