// Proxy wrappers the market strategy panel (ctlMarketStrategy, its workspace record DpdWorkspaceData) calls, in the classes
// the calls name, and the types its string lookups take as keys (typeof) that no file in the build declares. The
// trailing arguments are obfuscation and are ignored, except where the tree's own body switches on them.
using System;
using System.Collections.Generic;
using galdaLio.Analysis;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;

namespace IxroLio.Tools
{
    public partial class DpdCalculator
    {
        private readonly System.Collections.Generic.List<double> lastPrices = new System.Collections.Generic.List<double>();

        /// <summary>
        /// The underlying's last price for a result row, counted from 1 as the callers index CallResults[row - 1] beside
        /// it (a guess from ctlMarketStrategy.StrategyReport.cs and DpdChartControl.ChartSeries.cs). Filled by the pass that fills the results,
        /// which is not in the source.
        /// </summary>
        public double GetLast(int row)
        {
            return lastPrices[row - 1];
        }

        private readonly System.Collections.Generic.List<DateTime> lastDates = new System.Collections.Generic.List<DateTime>();

        /// <summary>The time of that last price (DpdChartControl.ChartSeries.cs titles the chart with it), counted from 1 like GetLast.</summary>
        public DateTime GetLastDateTime(int row)
        {
            return lastDates[row - 1];
        }

        internal static void SetDoubleInputFormat<T0>(T0 input, int key1, int key2) where T0 : beeUI.beeDoubleInput
        {
            input.SetDisplayFormat();
        }
    }

    public static partial class SerializationSupport
    {
        internal static void AddOrUpdateEntry(beeUI.CrossHairHelper helper, string name, Color color, double value, int decimals, int key1, int key2)
        {
            helper.AddOrUpdate(name, color, value, decimals);
        }
    }

    public partial class ctlOptionEvaluator
    {
        internal static void WriteStream(BinaryWriter writer, MemoryStream stream, int key1, char key2)
        {
            calneVo.LoadSave.Write(writer, stream);
        }

        // Moved from ctlOptionEvaluator.cs, which the market strategy panel names.
        public enum OptionEvaluatorViewMode : int
        {
            CHART_2D = 0,

            CHART_3D = 1,
        }
    }

    public partial class FrmExportSettings
    {
        internal static int GetDecimalDigits(double value, int key1, int key2)
        {
            return calneVo.Extensions.GetDecimalDigits(value);
        }

        internal static double ReadDoubleValue<T0>(T0 reader, int key1, int key2) where T0 : BinaryReader
        {
            return reader.ReadDouble();
        }
    }

    public partial class SkewCalculator
    {
        internal sealed class StrikeBelowFilter
        {
        }

        internal sealed class OptionMarketPriceClosure
        {
        }
    }

    public partial class ProbabilityMapCalculator
    {
        internal sealed class WeightState
        {
        }

        internal sealed class ColumnSimulationState
        {
        }

        internal sealed class WeightAdder
        {
        }
    }

    public partial class TriggerLevelsCalculator
    {
        internal sealed class SkewPairHolder
        {
        }
    }
}

namespace IxroLio.Tools.Forms
{
    internal partial class CtlAnalysisChartSettingsAxis
    {
        internal static bool SendOrPostMessage(HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, int key1, char key2)
        {
            return beeUI.UIExtensions.PostMessage(handle, message, wParam, lParam);
        }

        internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            return first == second;
        }
    }

    public partial class frmVolatilityCalculator
    {
        internal static object GetDataFeed<T0>(T0 symbol, int key1, int key2) where T0 : SymbolSelection
        {
            return AvailableDataFeeds.GetBySymbolSelection(symbol);
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class SymbolDefinitionList
    {
        internal static double GetMinimumTick<T0>(T0 symbol, double price, int key1, int key2) where T0 : SymbolSelection
        {
            return symbol.GetMinTick(price);
        }
    }

    public partial class CtlPremiumIntelligence
    {
        internal sealed class CachedEntryKind
        {
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMontecarlo
    {
        internal static Form ShowTaskDialog<T0, T1, T2>(T1 title, T2 text, bool modal, T0 owner, int key1, char key2) where T0 : IWin32Window where T1 : class where T2 : class
        {
            return beeUI.beeDialogs.ShowTaskError(title as string, text as string, modal, owner);
        }
    }

    internal sealed partial class CtlPremiumIntelligence
    {
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed class ResourceAnchor
    {
    }

    internal sealed class HeaderResourceAnchor
    {
    }

    // PointDataHolder moved from AnalysisGridPanel.Nested.cs and CutoffFilter from AnalysisExportControl.Nested.cs; the panel's typeof names them.
    internal sealed partial class AnalysisGridPanel
    {
        internal sealed class PointDataHolder
        {
            public List<AnalysisPointData> Points;

            public PointDataHolder()
            {
            }

            internal List<AnalysisPointData> SetPoints(List<AnalysisPointData> d)
            {
                Points = d;
                // Stores the list as given and always returns null, never the previous list.
                return null;
            }
        }
    }

    internal sealed partial class AnalysisExportControl
    {
        internal sealed class CutoffFilter {
            public DateTime cutoff;
            public CutoffFilter() { }
            /// <summary>
            /// Compares the value returned for the date against the date part of cutoff, so any
            /// time on the cutoff day itself counts as not after it.
            /// </summary>
            internal bool IsAfterCutoffStart(DateTime date) => 
                (IxroLio.Tools.ctlOptionEvaluator.ႥႠ(ref date, 184, '\x00b5') > this.cutoff.Date);

            internal bool IsAfterCutoffEnd(DateTime date) => 
                (IxroLio.Tools.ctlOptionEvaluator.ႥႠ(ref date, 797, '̐') > this.cutoff.Date);
        }
    }
}
