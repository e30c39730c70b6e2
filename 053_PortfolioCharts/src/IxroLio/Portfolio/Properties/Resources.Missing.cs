namespace IxroLio.Portfolio.Properties
{
    // The wrappers the portfolio window's files call on Resources and no file holds,
    // read from their twins: ExposureChartControl's refresh runs as a task (its continuation is chained on the result);
    // PayoffAnalysisControl.Construction's grid flag stands where its twin .12 sets AllowDrop; PortfolioDashboard's tab switch where
    // the twin PortfolioView.2 sets CloseButtonOnTabsAlwaysDisplayed; PortfolioTabView's designer names the control box
    // items (as PortfolioDashboard's designer sets ControlBox.*.Name); StrategyPartControl.AlertEditing's remove question as
    // ShowTaskDialog (Resources.Designer, which is not built). The totals label's text is in the resource table, which is
    // not in the source (no text, as the twin .3 leaves it). The trailing keys are obfuscation.
    internal sealed partial class Resources
    {
        internal static string TotalsLabel => string.Empty;

        internal static System.Threading.Tasks.Task StartTask<T0>(T0 action, char key1, int key2) where T0 : class => System.Threading.Tasks.Task.Run((System.Action)(object)action);

        internal static void SetControlFlag<T0>(T0 control, bool value, int key1, int key2) where T0 : System.Windows.Forms.Control => control.AllowDrop = value;

        internal static void SetCloseButtonOnTabsAlwaysDisplayed<T0>(T0 tabs, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperTabControl => tabs.CloseButtonOnTabsAlwaysDisplayed = value;

        internal static void SetName<T0, T1>(T1 item, T0 name, int key1, int key2) where T0 : class where T1 : DevComponents.DotNetBar.BaseItem => item.Name = (string)(object)name;

        internal static int ShowQuestion<T0, T1, T2, T3, T4, T5>(T5 first, T1 second, string[] buttons, T2 owner, T4 third, T3 fourth, bool flag, T0 fifth, int key1, int key2) where T0 : class where T1 : class where T2 : System.Windows.Forms.IWin32Window where T3 : class where T4 : class where T5 : class
        {
            return beeUI.beeDialogs.ShowTaskDialog((string)(object)first, (string)(object)second, buttons, owner, (string)(object)third, (string)(object)fourth, flag, (string)(object)fifth);
        }
    }
}
