using System.Drawing;
using galdaLio.Portfolio;
using IxroLio.Workflow;

namespace PortfolioCharts
{
    // The wrappers PortfolioHistoryControl.Settings (the history chart's
    // foreground colour, as its twin HedgeHistoryPanel.Settings colours legend and axes) and StrategyPartControl.Logic (the workflow
    // item read from its file, as WorkflowItem.ReadFromFileBinary) call on this class, which no file holds.
    internal sealed partial class PortfolioLegColorsControl
    {
        internal static Color GetForegroundColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings => settings.ForegroundColor;

        internal static WorkflowItem LoadWorkflowItem(string fileName, int key1, int key2) => WorkflowItem.ReadFromFileBinary(fileName);
    }
}
