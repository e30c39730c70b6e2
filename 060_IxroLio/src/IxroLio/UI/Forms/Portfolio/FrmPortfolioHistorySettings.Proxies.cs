using System.Drawing;

namespace IxroLio.UI.Forms.Portfolio
{
    // Colour proxy: the table that maps its keys to a colour is not in the source, so it gives no colour.
    public partial class FrmPortfolioHistorySettings : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal static Color GetChartColor(int key1, int key2)
        {
            return Color.Empty;
        }
    }
}
