// FuturesOptionsWarningForm.SetGridOptions, the grid option step
// ExposureGridControl's set-up calls. Its keys pick one grid option and no caller, name or twin says which (the twins of
// that name in other parts switch over different options): it changes nothing, as ctlStrategy.ApplyGridPanelOptions
// (ctlStrategy.ResourcesProxies).
namespace StrategyPanels
{
    partial class FuturesOptionsWarningForm
    {
        internal static void SetGridOptions<T0>(T0 panel, bool value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
        }
    }
}
