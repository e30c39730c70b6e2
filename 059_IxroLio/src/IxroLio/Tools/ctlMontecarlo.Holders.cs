// Members of the Monte Carlo panel's state (SerializationSupport.ChartFormState) that its pieces read and the struct does
// not hold; the types the panel's string lookups take as keys (typeof), declared in files still out of the build (one moved
// from there, three as empty key types); and the logger its timer handler names.
using System;
using System.Collections.Generic;
using System.Drawing;
using galdaLio.Analysis;
using IxroLio.Tools;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public static partial class SerializationSupport
    {
        internal partial struct ChartFormState
        {
            // ctlMontecarlo.InitializeChartSeries colours the distribution chart, which has the eight series and the Y2
            // strip lines RenderSimulationChart draws in ResultChart: one chart under two names.
            internal System.Windows.Forms.DataVisualization.Charting.Chart DistributionChart => ResultChart;
            internal System.Windows.Forms.Control QuotationPanel;
            internal System.Windows.Forms.Control FormulaList;
            internal Color TextColor;
            internal Color GridColor;
        }
    }
}

namespace IxroLio.Tools
{
    public partial class SkewCalculator
    {
        internal sealed class StrikeUpdateContext
        {
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class CtlPremiumIntelligence
    {
        internal sealed class DateSetPassthrough
        {
        }
    }
}

namespace PremiumIntelligenceUi
{
    // ChainDisplayClosure and DoubleClickColorPicker are declared in SymbolGridControl.7.cs, PointSelectors in
    // AnalysisExportControl.8.cs, both left out; their bodies there call members no built file holds (the chain load closure,
    // the grid's formContext, the key-switched GetPointValue), so they can't be moved yet: empty key types here, which go
    // when those files come in.
    internal sealed partial class SymbolGridControl
    {
        internal sealed class ChainDisplayClosure
        {
        }

        internal sealed class DoubleClickColorPicker
        {
        }
    }

    internal sealed partial class AnalysisGridPanel
    {
        // Moved from AnalysisGridPanel.5.cs (left out: it needs the analysis grid's other pieces).
        [Serializable]
        internal sealed class DelegateCache
        {
            public static readonly AnalysisGridPanel.DelegateCache Instance;

            /// <summary>
            /// ExpiryDateSelector and ResultFilter are plain public static fields that nothing here
            /// assigns, so they stay null until another member sets them.
            /// </summary>
            public static Func<DataFeed.OptionChainTradingClassExpirySelection, DateTime> ExpiryDateSelector;

            public static Func<List<AnalysisPointData>, bool> ResultFilter;

            [System.Security.SecuritySafeCritical]
            static DelegateCache()
            {
                // PremiumEntryList is initialised before Instance is created, so it is ready the
                // first time any DelegateCache member is used.
                PremiumEntryList.EnsureInitialized();
                Instance = new AnalysisGridPanel.DelegateCache();
            }

            public DelegateCache()
            {
            }

            internal DateTime SelectExpiryDate(DataFeed.OptionChainTradingClassExpirySelection selection)
            {
                // 818 and 794 are passed to GetExpiry without change and decide nothing in this
                // method.
                return PropertyAccessors.GetExpiry<DataFeed.OptionChainTradingClassExpirySelection>(selection, 818, 794);
            }

            internal bool AcceptAllPoints(List<AnalysisPointData> points)
            {
                // This filter accepts every list, including an empty one, so it drops no results.
                return true;
            }
        }
    }

    internal sealed partial class AnalysisExportControl
    {
        internal sealed class PointSelectors
        {
        }
    }
}

namespace idw
{
    // The logger the Monte Carlo panel's timer handler names; no file holds it. It writes to the program's main log.
    internal static class Logger
    {
        internal static void Log(System.Exception exception)
        {
            zalneBex.Logger.Main.Error(exception);
        }
    }
}
