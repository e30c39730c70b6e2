using System.Windows.Forms;

namespace PortfolioCharts
{
    // The wrapper HedgeSummaryPanel.ChartSettings (RefreshStrategyForms) calls to show a strategy's open chart window, which no
    // file of this part holds; as its twin SymbolPickerWindow.ShowForm (001).
    internal static partial class CastHelper
    {
        internal static void ShowForm<T0>(T0 form, int key1, int key2) where T0 : Control
        {
            form.Show();
        }
    }
}
