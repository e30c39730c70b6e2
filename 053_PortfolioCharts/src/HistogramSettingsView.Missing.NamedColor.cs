namespace PortfolioCharts
{
    // Which no file holds: the wizard's note
    // labels' colour on a light canvas and GetTrendColor's answer for a range or value that is not a number (colours the
    // obfuscator hid, so it answers empty as the tree's colour proxies do, ResolveColor beside it), and the status
    // label's text PayoffAnalysisControl.GridExportData sets. The trailing keys are obfuscation.
    internal sealed partial class HistogramSettingsView
    {
        internal static System.Drawing.Color ChooseNamedColor(char key1, char key2)
        {
            return System.Drawing.Color.Empty;
        }

        internal static void SetControlText<T0, T1>(T0 control, T1 text, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.Text = (string)(object)text;
        }
    }
}
