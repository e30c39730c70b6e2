// The alert text's trim (the twins call Trim) and the grid lookup of a panel's container, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace IxroLio.Portfolio.Resources.Forms
{
    internal partial class frmHedgeSettings
    {
        internal static string Trim<T0>(T0 text, int key1, int key2) where T0 : class => ((string)(object)text).Trim();
        internal static DevComponents.DotNetBar.SuperGrid.SuperGridControl GetSuperGrid<T0>(T0 element, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement => element.SuperGrid;
    }
}
