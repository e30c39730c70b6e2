namespace PortfolioCharts
{
    // The decoder-key types SimulationSettingsPanel and PortfolioSettingsPanel2 take as
    // typeof arguments and no file holds (StrategyHelpers.KeyHolder, ctlExpositionByExpiryHistogram, ChartPartControl5-7,
    // SelectedMode, ComparisonHelper, AnalysisTypeMarker); they carry nothing.
    internal static partial class StrategyHelpers
    {
        internal sealed class KeyHolder
        {
        }
    }

    internal sealed partial class ctlExpositionByExpiryHistogram
    {
    }

    internal sealed class ChartPartControl5
    {
    }

    internal sealed class ChartPartControl6
    {
    }

    internal sealed class ChartPartControl7
    {
    }

    internal sealed class SelectedMode
    {
    }

    internal sealed partial class ComparisonHelper
    {
    }

    internal sealed class AnalysisTypeMarker
    {
    }
}
