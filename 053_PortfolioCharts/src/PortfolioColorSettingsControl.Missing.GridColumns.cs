// The column wrapper GridPartControl calls on PortfolioColorSettingsControl, which no file holds: its four arguments
// (summary column flag, name, header colour, front properties of StrategyContext) are StrategyContext.CreateGridColumns' additionalParameters.
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioColorSettingsControl
    {
        internal static void PopulateGridColumns<T0>(T0 panel, object[] columns, int key1, int key2) where T0 : GridPanel => StrategyContext.CreateGridColumns(panel, columns);
    }
}
