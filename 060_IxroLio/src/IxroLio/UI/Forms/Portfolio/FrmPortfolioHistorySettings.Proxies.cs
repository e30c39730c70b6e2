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

        /// <summary>
        /// Grid panel flags, picked by key1 XOR key2: 23 shows the row headers, 22 the check boxes (the plain
        /// properties view sets both to false in its init).
        /// </summary>
        internal static void ConfigurePanel<T0>(T0 panel, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            if ((key1 ^ key2) == 23)
                panel.ShowRowHeaders = value;
            else if ((key1 ^ key2) == 22)
                panel.ShowCheckBox = value;
        }
    }
}
