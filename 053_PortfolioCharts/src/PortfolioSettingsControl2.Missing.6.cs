using System.Windows.Forms;

namespace PortfolioCharts
{
    // The closed test of a security (a disposed one, as the twin PortfolioChartControl tests it) the table's
    // controls PortfolioChartControl3.2 calls and the editor close PortfolioChartControl5's Dispose calls; no file holds them.
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static bool IsClosed<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.IsDisposed;

        internal static void CloseForm<T0>(T0 form, char key1, int key2) where T0 : Form => form.Close();

        internal static TableLayoutControlCollection GetLayoutControls<T0>(T0 table, char key1, int key2) where T0 : TableLayoutPanel => table.Controls;
    }
}
