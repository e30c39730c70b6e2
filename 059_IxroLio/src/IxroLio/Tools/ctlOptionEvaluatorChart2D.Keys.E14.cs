// The types the 2D option evaluator chart's string lookups take as keys (typeof), written (E14) as empty key types. Those
// in no file stay; those declared in files still out of the build go when those files come in (there private or not
// partial, and their bodies call members no built file holds): ctlStrategyEvaluatorCompound.StrategyAnalysisView
// (ctlStrategyEvaluatorCompound.cs), SymbolGridControl.OptionChainLoadClosure (SymbolGridControl.7.cs),
// AnalysisExportControl.AnalysisState (AnalysisExportControl.8.cs), PayoffChartPanel.PanelState (PayoffChartPanel.13.cs).
// ctlStrategyEvaluatorCompound is public and not sealed as in its own file, since 056's files hold fields of it and take it as a constraint (Q54).
namespace IxroLio.Tools
{
    public partial class ctlStrategyEvaluatorCompound
    {
        internal enum StrategyAnalysisView
        {
        }
    }

    internal static partial class PropertyAccessors
    {
        internal sealed class ExplicitBlock72
        {
        }
    }

    public partial class DpdChartControl
    {
        internal sealed class ErrorEventHolder
        {
        }
    }

    public partial class SkewCalculator
    {
        internal sealed class StrikeAboveFilter
        {
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed class ResourceKeyHolder
    {
    }

    internal sealed partial class PremiumIntelligenceGrid
    {
        internal enum ColumnId
        {
        }
    }

    internal sealed partial class SymbolGridControl
    {
        // The members are written from their uses (H059b): the columns SymbolGridControl.cs builds, in its order, then
        // those its other pieces read.
        internal enum ColumnIdVolatility
        {
            Time,
            Instrument,
            Symbol,
            Status
        }

        internal enum ColumnIdMain
        {
            Symbol,
            Color,
            Description,
            Expiry,
            Value,
            Status,
            Strikes,
            Last,
            ColumnStrikes
        }

        internal sealed class OptionChainLoadClosure
        {
        }
    }

    internal sealed partial class AnalysisExportControl
    {
        internal sealed class AnalysisState
        {
        }
    }

    internal sealed partial class PayoffChartPanel
    {
        internal sealed class PanelState
        {
        }
    }
}
