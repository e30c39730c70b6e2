// Proxy wrappers that TriggerLevelsCalculator calls, in the classes its calls name; no file of the part holds them.
// Each does what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored.
using System;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Tools.Forms
{
    public partial class frmVolatilityCalculator
    {
        internal static Underlying GetMainUnderlying<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext
        {
            return strategy.MainUnderlying;
        }

        // CalculateRounding hands strategy.UserDefinedMainUnderlying where InitializeSelections hands this proxy's result.
        internal static Underlying FindMainUnderlying<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
        {
            return strategy.UserDefinedMainUnderlying;
        }

        internal static string GetSymbolName<T0>(T0 selection, int key1, char key2) where T0 : DataFeed.SymbolSelection
        {
            return selection.Symbol;
        }

        internal static double GetBarOpen<T0>(T0 bar, int key1, char key2) where T0 : DataFeed.BarInterface
        {
            return bar.Open;
        }
    }

    internal partial class CtlAnalysisChartSettingsAxis
    {
        internal static DataFeed.BarSerie GetBarSeries<T0>(T0 underlying, int key1, char key2) where T0 : Underlying
        {
            return underlying.HistoricalData;
        }
    }

    internal static partial class frmOptionEvaluator
    {
        internal static void LoadBarArrays<T0>(T0 bars, int maxBars, ref double[] dates, ref double[] open, ref double[] high, ref double[] low, ref double[] close, ref double[] volume, int key1, char key2) where T0 : DataFeed.BarSerieInterface
        {
            bars.GetArrays(maxBars, ref dates, ref open, ref high, ref low, ref close, ref volume);
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMontecarlo
    {
        internal static void StopHistoryContext(Guid id, char key1, int key2)
        {
            DataFeed.HistoryContextManager.Stop(id);
        }
    }

    internal sealed partial class ctlMarketStrategy
    {
        internal static DateTime OffsetDate(ref DateTime date, double days, int key1, int key2)
        {
            return date.AddDays(days);
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public static partial class SerializationSupport
    {
        internal static bool IsUnderlyingDownloading<T0>(T0 underlying, int key1, int key2) where T0 : Underlying
        {
            return underlying.IsDownloadingData;
        }

        internal static DateTime GetTimestamp(int key1, int key2)
        {
            return DateTime.Now;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumEntryList
    {
        internal static bool IsUnderlyingDownloading<T0>(T0 underlying, char key1, char key2) where T0 : Underlying
        {
            return underlying.IsDownloadingData;
        }
    }

    internal sealed partial class SelectionDialog
    {
        internal static DataFeed.BarInterface GetBarItem<T0>(T0 bars, int index, int key1, char key2) where T0 : DataFeed.BarSerieInterface
        {
            return bars.GetItem(index);
        }

        internal static bool IsAfter(DateTime date, DateTime other, int key1, char key2)
        {
            return date > other;
        }
    }
}

namespace IxroLio.Tools
{
    public partial class ProbabilityMapCalculator
    {
        internal static bool IsEmptyValue(string value, char key1, int key2)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    public partial class ctlMontecarlo
    {
        internal static bool IsEarlierThan(DateTime date, DateTime other, int key1, int key2)
        {
            return date < other;
        }
    }

    public partial class DpdChartControl
    {
        internal static DataFeed.SecurityType GetSecurityType<T0>(T0 security, char key1, int key2) where T0 : galdaLio.Security
        {
            return security.SecurityType;
        }
    }
}
