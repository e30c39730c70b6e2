// Types that the start's code names only as decoder keys (typeof in a decoder call) and that no file of the start's
// build holds. Their classes stand only in other builds' or versions' pieces: ActColorHandlers, ToolbarMarker and
// IntervalItemHolder (MainRibbonForm.TpoHandlers.cs), StrategyOpenHandler (92.3.cs), ButtonIconAnchor (89.3.cs),
// SettingsGroup and AboutGroup (2.2.2.cs), PeriodicityOptions (83.3.cs), ImageButtonHandler (6.2.Designer.cs),
// AccountsDetailsRef (86.3.cs), ControlLinkHolder (90.3.cs), ChainViewAction and ButtonClickRelay (79.3.cs),
// OptionsItemsHolder (81.3.cs), StatusPanel.ColumnSet (Ribbon.Options.cs), Program (Program.2.cs) and ColumnLayoutForm
// (ColumnLayoutForm.cs); WatchlistPanel.ExpiryFilter stands in no file (WatchlistPanel in MainRibbonForm.WatchlistPanel.cs).
// Users: MainRibbonForm.OptionChainTab.Designer.cs, MainRibbonForm.SkewChartsTab.cs, MainRibbonForm.OrdersTab.cs, MainTabbedForm.cs, SettingsView.cs, SuperGridView.cs,
// WelcomeForm.cs, WelcomeView.AutoSave.cs, RibbonTPO.cs. The decoders' tables are not in the source, so the keys are never read.

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class ActColorHandlers
        {
        }

        private sealed class ToolbarMarker
        {
        }

        private sealed class StrategyOpenHandler
        {
        }

        internal sealed class IntervalItemHolder
        {
        }

        internal sealed class ButtonIconAnchor
        {
        }

        internal sealed class SettingsGroup
        {
        }

        internal sealed class AboutGroup
        {
        }

        internal sealed class PeriodicityOptions
        {
        }

        internal sealed class ImageButtonHandler
        {
        }

        internal sealed class AccountsDetailsRef
        {
        }

        internal sealed class ControlLinkHolder
        {
        }

        internal sealed class ChainViewAction
        {
        }

        internal sealed class ButtonClickRelay
        {
        }

        internal sealed class OptionsItemsHolder
        {
        }

        internal sealed partial class WatchlistPanel
        {
            internal sealed class ExpiryFilter
            {
            }
        }

        internal sealed partial class StatusPanel
        {
            internal sealed class ColumnSet
            {
            }
        }
    }

    internal static partial class Program
    {
    }

    internal sealed partial class ColumnLayoutForm
    {
    }
}
