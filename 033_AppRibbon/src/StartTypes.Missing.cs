// Types and holders the start's code names and no file holds, typed by their use: the
// members are the ones the files set and read, nothing more.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Ribbon
{
    // The source a feed connection entry stands for (FeedConnection.Source, PageCache.SelectByKind).
    // Only All is named; the callers pass default(EntryKind).
    internal enum EntryKind
    {
        All
    }

    // The owner kind of a titled notifier (TitledNotifier.Owner, frmMain.Optimizer.cs GetMatching).
    // Only None is named.
    internal enum ItemFilter
    {
        None
    }

    // TitledNotifier's shared title and change handler (its field is read and written in place,
    // and its Changed field is swapped by Interlocked.CompareExchange).
    [StructLayout(LayoutKind.Auto)]
    internal struct ItemState
    {
        internal string Title;

        internal EventHandler Changed;
    }

    // The proxy host SettingsView's controls holder is nested in (its static members are in
    // brameDor/StartProxies.Missing.17.cs).
    internal static partial class ScanStatusControl
    {
        // SettingsView's groups and pages (InitializeComponent and the constructor set them).
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlSet
        {
            internal IContainer Components;

            internal beeUI.beeTableLayoutPanel LayoutTable;

            internal GroupPanel GeneralGroup;

            internal GroupPanel AlertsGroup;

            internal GroupPanel PowerSavingsGroup;

            internal WelcomeView GeneralSettings;

            internal LanguageSelectorControl LanguageSelector;

            internal SoundSettingsPanel AlertSettings;

            internal PowerSavingsPanel PowerSavings;
        }
    }
}

namespace brameDor
{
    public partial class GlobalWorkspace
    {
        // OrderConfirmationOptions' panels, its auto-orders box and its asked-once flag.
        internal sealed class Workspace
        {
            internal PanelControl Ⴄ;

            internal PanelControl nc;

            internal CheckBoxX Ⴅ;

            internal bool Ⴈ;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class frmDatafeedConnectionLost
    {
        // FeedConnection's status message holder.
        internal sealed class ConnectionLostState
        {
            internal string Message;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonOverSpreadWatchlist
    {
        // LanguageSettingsPanel's layout, label and language combo (its InitializeComponent creates them).
        [StructLayout(LayoutKind.Auto)]
        internal struct LayoutControls
        {
            internal beeUI.beeTableLayoutPanel TableLayout;

            internal Label StatusLabel;

            internal ComboBoxEx ComboSelector;
        }
    }

    internal sealed partial class RibbonOverSpreadScanner
    {
        // IntervalSettingsPanel's caption label (its InitializeComponent creates it).
        [StructLayout(LayoutKind.Auto)]
        internal struct ScannerLabelHolder
        {
            internal Label Label;
        }
    }

    internal sealed partial class RibbonIcebergVolatilityFinder
    {
        // LanguageSelectorControl's language combo (its InitializeComponent creates it).
        internal sealed class ComboBoxHolder
        {
            internal ComboBoxEx ComboBox;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class frmStrategySettings
    {
        // PowerSavingsPanel's layout and check box (its InitializeComponent creates them) and its
        // warned-once flag.
        internal sealed class SidebarControls
        {
            internal IContainer Components;

            internal beeUI.beeTableLayoutPanel LayoutPanel;

            internal CheckBoxX CheckBox;

            internal bool IsChecked;
        }
    }
}
