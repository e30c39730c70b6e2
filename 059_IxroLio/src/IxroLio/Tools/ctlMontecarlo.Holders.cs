// Members of the Monte Carlo panel's state (SerializationSupport.ChartFormState) that its pieces read and the struct does
// not hold; the types the panel's string lookups take as keys (typeof), declared in files still out of the build; and the
// logger its timer handler names.
using System.Drawing;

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
    // Declared in SymbolGridControl.7.cs (as private, which ctlMontecarlo's typeof cannot reach), AnalysisGridPanel.5.cs
    // and AnalysisExportControl.8.cs, which are still out of the build; these go when those files come in.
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
        internal sealed class DelegateCache
        {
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
