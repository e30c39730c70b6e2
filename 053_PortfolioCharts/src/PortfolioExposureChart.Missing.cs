namespace PortfolioCharts
{
    // The types ChartPanel.Layout.Designer, OptionsDialog's designer and PortfolioView2
    // hand their decoders as keys (typeof), which no file holds; they carry nothing.
    internal sealed class PortfolioExposureChart
    {
        internal sealed class BorderColorHolder
        {
        }

        internal sealed class FillColorHolder
        {
        }

        internal sealed class PercentageHolder
        {
        }

        internal sealed class CalculationState
        {
        }

        internal sealed class DelegateCache
        {
        }
    }

    internal sealed class ChartResourceAnchor
    {
    }
}
