// FrmAddOTCVanilla.ApplyGridPanelFlags, a grid option step of
// ExposureGridControl's designer. Its keys pick one grid option and no caller, name or twin says which (the twins of that
// name in other parts switch over different options): it changes nothing, as ctlStrategy.ApplyGridPanelOptions
// (ctlStrategy.ResourcesProxies).
namespace IxroLio.Strategy.Forms.Securities
{
    partial class FrmAddOTCVanilla
    {
        internal static void ApplyGridPanelFlags<T0>(T0 panel, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
        }
    }
}
