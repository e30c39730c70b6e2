using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The wrappers GridPartControl.RowCells (a currency cell's symbol, the strategy's own
    // per property), PayoffSettingsPanel/PortfolioSettingsPanel's width and transparency inputs (the caret back to the start, as
    // the twin SecuritySelectionForm.ResetInput in 056) and SimulationAnalysisView.Simulation's designer (the chart's input keys) call,
    // which no file holds; the keys are obfuscation and are not read.
    internal sealed partial class PortfolioColorSettingsControl
    {
        internal static object GetCurrencySymbol(StrategyContext context, StrategyContext.Properties property, int key1, int key2) => context.GetPropertyCurrencySymbol(property);
        internal static void ResetInput<T0>(T0 input, int key1, char key2) where T0 : DevComponents.Editors.VisualControlBase => input.ResetInputPosition();
        internal static void SetInputKeys<T0>(T0 chart, System.Windows.Forms.Keys[] keys, int key1, char key2) where T0 : Nevron.Chart.WinForm.NChartControl => chart.InputKeys = keys;
    }
}
