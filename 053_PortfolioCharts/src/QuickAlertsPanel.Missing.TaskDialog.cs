// The quick alerts' delete/clear question PortfolioGridControl2.AlertCommands asks (as Resources.ShowTaskDialog, whose file
// is not built), which no built file holds; the trailing key
// arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class QuickAlertsPanel
    {
        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T5 first, T1 second, string[] buttons, T2 owner, T4 third, T3 fourth, bool flag, T0 fifth, int key1, int key2) where T0 : class where T1 : class where T2 : System.Windows.Forms.IWin32Window where T3 : class where T4 : class where T5 : class
        {
            return beeUI.beeDialogs.ShowTaskDialog((string)(object)first, (string)(object)second, buttons, owner, (string)(object)third, (string)(object)fourth, flag, (string)(object)fifth);
        }
    }
}
