using System.Drawing;

namespace IxroLio.UI.Controls
{
    // Colour proxy: the table that maps its keys to a colour is not in the source, so it gives no colour.
    public partial class ctlPortfolioHistoryDataChart
    {
        internal static Color ResolveDefaultColor(int key1, char key2)
        {
            return Color.Empty;
        }
    }
}
