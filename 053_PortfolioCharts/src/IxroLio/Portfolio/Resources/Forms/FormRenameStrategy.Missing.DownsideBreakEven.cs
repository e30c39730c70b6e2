namespace IxroLio.Portfolio.Resources.Forms
{
    // The downside break-even StrategyPartControl.ConditionActions tests before it
    // adds the alert on StrategyContext.Properties.DownsideBreakEven and the grid .25 takes its font from (the container's
    // SuperGrid, as the twin AlertsPartControl.21), which no file holds.
    internal static partial class FormRenameStrategy
    {
        internal static double GetDownsideValue<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.DownsideBreakEven;

        internal static DevComponents.DotNetBar.SuperGrid.SuperGridControl GetSuperGrid<T0>(T0 element, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement => element.SuperGrid;
    }
}
