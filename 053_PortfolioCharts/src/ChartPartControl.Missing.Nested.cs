namespace PortfolioCharts
{
    // Nested types SecurityImporterBase.ParseHedgeStrategy's decoders take as keys, which no file holds; the decoders' table is not in the source, so the types hold nothing.
    internal sealed partial class ChartPartControl
    {
        internal sealed class SliderMode { }

        internal sealed class LabelStyleSet { }
    }

    internal sealed partial class AnalysisPanel
    {
        internal sealed class AmountAccumulator { }
    }

    internal sealed partial class PortfolioGridControl2
    {
        internal sealed partial class Selectors { }
    }
}
