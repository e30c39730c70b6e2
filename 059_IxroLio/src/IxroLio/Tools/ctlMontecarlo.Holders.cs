// Members of the Monte Carlo panel's state (SerializationSupport.ChartFormState) that its pieces read and the struct does
// not hold; the type the panel's string lookups take as a key (typeof), moved from a file then out of the build (the three
// empty key types that stood here went when their files came in); and the logger its timer handler names.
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
    internal sealed partial class AnalysisGridPanel
    {
        // Moved from AnalysisGridPanel.ChartProxies.cs.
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
