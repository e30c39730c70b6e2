namespace PortfolioCharts
{
    // The string decoders the portfolio window's files call on these classes; the tables they read are not in
    // the source, so each returns no text.

    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class ChartPartControl2
    {
        internal static string DecodeString(int length, int index, System.Type owner, long salt)
        {
            return string.Empty;
        }
    }

    // DecryptString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class HedgeSettingsPanel
    {
        internal static string DecryptString(int index, int length, System.Type owner)
        {
            return string.Empty;
        }
    }

    // LookUpString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class ItemPickerForm
    {
        internal static string LookUpString(object cache, int index, object key, int length)
        {
            return string.Empty;
        }
    }

    // DecodeText: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class PortfolioChartControl2
    {
        internal static string DecodeText(int length, int index, object cache)
        {
            return string.Empty;
        }
    }

    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class ChartPartControl4
    {
        internal static string DecodeString(int length, object cache, int index, object key)
        {
            return string.Empty;
        }
    }

    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class ChartPartControl3
    {
        internal static string DecodeString(int length, System.Type owner, System.Type key, int index)
        {
            return string.Empty;
        }
    }

    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class BloombergSecurityImporter
    {
        internal static string DecodeString(char key, int index, object cache, int length)
        {
            return string.Empty;
        }
    }

    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class HedgeHistoryPanel
    {
        internal static string DecodeString(object cache, int length, int index, char key)
        {
            return string.Empty;
        }
    }

    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class PortfolioView2
    {
        internal static string DecodeString(int length, int salt, int key, int index)
        {
            return string.Empty;
        }
    }

    // LookupString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class PortfolioTabView2
    {
        internal static string LookupString(int index, System.Type owner, int length, char key)
        {
            return string.Empty;
        }
    }

    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class BloombergRateRow
    {
        internal static string DecodeString(int index, object cache, int length, System.Type owner)
        {
            return string.Empty;
        }
    }

    // DecryptString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class HistogramSettingsControl
    {
        internal static string DecryptString(int index, int length, int salt)
        {
            return string.Empty;
        }
    }

    // BuildLookupText: the string table it reads is not in the source, so it returns no text.
    internal abstract partial class SecurityBuilder
    {
        internal static string BuildLookupText(int index, int length, int salt)
        {
            return string.Empty;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static string DecodeString(int length, int index, object cache)
        {
            return string.Empty;
        }
    }
}

namespace PortfolioCharts
{
    // DecodeText: the string table it reads is not in the source, so it returns no text.
    internal sealed partial class ImportHelper
    {
        internal static string DecodeText(int length, int index, object cache, System.Type owner)
        {
            return string.Empty;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    // DecodeString: the string table it reads is not in the source, so it returns no text.
    internal static partial class ctlPortfolio
    {
        internal static string DecodeString(int index, object cache, char key, int length)
        {
            return string.Empty;
        }
    }
}
