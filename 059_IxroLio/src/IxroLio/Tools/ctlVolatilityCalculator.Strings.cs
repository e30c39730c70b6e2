// The string decoders the volatility calculator's designer calls, in the classes the calls name, and the types the
// decoders take as keys (typeof); no file of the part holds them. Their string tables are not in the source, so they
// give no text.
using System;

namespace IxroLio.Tools.Forms
{
    // LookupString's string table is not in the source.
    public partial class frmVolatilityCalculator
    {
        internal static string LookupString(Type key, int index, int seed)
        {
            return string.Empty;
        }
    }

    public partial class frmAnalysisChartSettings
    {
        internal sealed class Ⴗ
        {
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    // DecodeString's string table is not in the source.
    public partial class SymbolDefinitionList
    {
        internal static string DecodeString(int index, object key, int seed)
        {
            return string.Empty;
        }
    }

    public partial class CtlPremiumIntelligence
    {
        internal sealed class SymbolContext
        {
        }

        internal sealed class PIEntryFilter
        {
        }
    }
}

namespace IxroLio.Tools
{
    // DecodeString's string table is not in the source.
    public partial class ProbabilityMapCalculator
    {
        internal static string DecodeString(int seed, object key1, int index, object key2)
        {
            return string.Empty;
        }
    }

    // The string table that GetCachedString (ctlMontecarlo.designer.cs) reads is not in the source: it stands here empty
    // (all zero), so every lookup gives no text.
    public partial class ctlMontecarlo
    {
        private static readonly object SyncRoot = new char[ushort.MaxValue];
        private static readonly object DefaultValues = new string[1];
        private static readonly object SampleValues = new char[1];
    }

    public partial class ctlOptionEvaluatorChart3D
    {
        internal sealed class DelegateCache
        {
        }
    }

}

namespace IxroLio.Tools.Resources
{
    // Its resource table is not in the source.
    internal sealed class ResourceStrings
    {
        internal static string GetText01()
        {
            return string.Empty;
        }
        internal static string GetText02()
        {
            return string.Empty;
        }
        internal static string GetText03()
        {
            return string.Empty;
        }
        internal static string GetText04()
        {
            return string.Empty;
        }
        internal static string GetText05()
        {
            return string.Empty;
        }
        internal static string GetText06()
        {
            return string.Empty;
        }
        internal static string GetText07()
        {
            return string.Empty;
        }
        internal static string GetText08()
        {
            return string.Empty;
        }
        internal static string GetText09()
        {
            return string.Empty;
        }
        internal static string GetText10()
        {
            return string.Empty;
        }
        internal static string GetText11()
        {
            return string.Empty;
        }
    }
}

namespace PremiumIntelligenceUi
{
    // DecodeString's string table is not in the source.
    internal sealed partial class SymbolGridControl
    {
        internal static string DecodeString(int seed, int index, int length)
        {
            return string.Empty;
        }
    }

}
