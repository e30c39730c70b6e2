// Types that the start's code names only as decoder keys (typeof in a decoder call) and that no file of the start's
// build holds: BacktestRibbonState (frmMain.Ribbon.StrategyBar.cs; its class stands in MainRibbonForm.82.3.cs, another
// build's piece), ChartMode (MainTabbedForm.cs), MainForm.ControlFocuser (MainTabbedForm.cs; its class stands in
// MainForm.6.2.cs, another version) and SnapshotCache.ValueHolder (WelcomeForm.cs; SnapshotCache marked partial). The
// decoders' tables are not in the source, so the keys are never read.

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class BacktestRibbonState
        {
        }

        internal sealed class ChartMode
        {
        }
    }

    internal sealed partial class MainForm
    {
        internal sealed class ControlFocuser
        {
        }
    }

    internal static partial class SnapshotCache
    {
        internal sealed class ValueHolder
        {
        }
    }
}
