// CtlGeneral.GetGridColumn, the column ExposureGridControl finds by
// its column id (the GenericColumnTag id its columns carry, FormResources.Exposure), in the given panel or the primary
// one: beeSuperGrid.GetColumnByID. The trailing keys are obfuscation and are ignored.
namespace IxroLio.Strategy.Resources
{
    partial class ctlGeneral
    {
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0, T1, T2>(T1 grid, T2 columnId, T0 panel, int key1, char key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : beeUI.beeSuperGrid
        {
            return grid.GetColumnByID(columnId, panel);
        }
    }
}
