// Proxies the open interest view calls unqualified and no file holds: each does what its name and arguments say (the
// sibling gamma exposure view in 048 and 007's ProxyWrappers hold the same); the trailing char/int arguments are
// obfuscation and are ignored.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using galdaLio.Strategies;

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest
    {
        internal static void SetGradientColors<T0>(T0 colorTable, Color[] colors, int key1, char key2) where T0 : SuperTabLinearGradientColorTable { colorTable.Colors = colors; }

        internal static void SetBoxStateImage<T0>(T0 colorTable, Color color, int key1, int key2) where T0 : SuperTabControlBoxStateColorTable { colorTable.Image = color; }

        internal static int GetColorLuminance(Color color, int key1, char key2) { return calneVo.Extensions.Luminance(color); }

        internal static string FormatMessage<T0, T1, T2>(T2 format, T0 arg0, T1 arg1, char key1, int key2) where T2 : class { return string.Format((string)(object)format, arg0, arg1); }

        internal static bool IsEmptyText<T0>(T0 text, int key1, char key2) where T0 : class { return string.IsNullOrEmpty(text as string); }

        internal static void ShowErrorDialog(string title, string message, bool modal, IWin32Window owner) { beeUI.beeDialogs.ShowTaskError(title, message, modal, owner); }

        // The view's open interest per strike is taken around the underlying's price (as the gamma exposure panel's twin does).
        private static double GetUnderlyingPrice(StrategyContext context) { return context.UserDefinedMainUnderlyingPrice; }

        // Each chart's fourth event is its export request: the fifth tab's distribution chart wires its OnExport here, as
        // the gamma exposure view in 048 wires the same slot to its export. The pieces name the handler per chart.
        private void OnFeedChanged(object sender, System.EventArgs e) { ExportChartData(); }

        private void OnExpiryChanged(object sender, System.EventArgs e) { ExportChartData(); }

        private void OnStrikesChanged(object sender, System.EventArgs e) { ExportChartData(); }

        private void OnLayoutChanged(object sender, System.EventArgs e) { ExportChartData(); }

        private void OnRefreshRequested(object sender, System.EventArgs e) { ExportChartData(); }
    }
}
