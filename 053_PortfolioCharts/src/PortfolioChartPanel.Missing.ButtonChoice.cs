namespace PortfolioCharts
{
    // The nested types the decoder calls of CsvImport (ButtonChoice) and
    // GallalorImportPhysical (ExposureAccumulator) take as keys (typeof), which no file holds; they carry nothing.
    internal sealed partial class PortfolioChartPanel
    {
        internal sealed class ButtonChoice
        {
        }

        internal sealed class ExposureAccumulator
        {
        }
    }
}
