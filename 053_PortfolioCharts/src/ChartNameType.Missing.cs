namespace PortfolioCharts
{
    // Decoder-key types ctlMesh.InitializeComponent
    // (ChartNameType), ChartPanel.Layout.Designer (ValuePickerForm.DelegateCache) and PayoffAnalysisControl.7.2
    // (StrategyHedgeForm.NameSortCache) pass to the string decoders; they carry nothing and no file holds them.
    internal sealed class ChartNameType
    {
    }

    internal static partial class ValuePickerForm
    {
        internal sealed class DelegateCache
        {
        }
    }

    internal sealed partial class StrategyHedgeForm
    {
        internal sealed class NameSortCache
        {
        }
    }
}
