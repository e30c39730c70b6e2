using System.Windows.Forms;

namespace PortfolioCharts
{
    // Moved from HedgeSettingsPanel2.cs, which waits on the chart chain: PortfolioPanel2 (the portfolio settings'
    // margin tab) builds its columns through it.
    internal sealed partial class HedgeSettingsPanel2 : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetColumn<T0>(T0 tag, int key, short check) where T0 : beeUI.GenericColumnTag
        {
            // Returns null when the tag's column is not a SuperGrid GridColumn, so callers must
            // check the result.
            return tag.GetColum() as DevComponents.DotNetBar.SuperGrid.GridColumn;
        }
    }
}
