/*
 * Part of the main ribbon form: its panel, timer and status fields, a method that brings a news
 * reader into view, and an event handler that refreshes status items and watches connected data
 * feeds for stale quotes. ShowNewsPanel looks through the docked containers for an existing news
 * reader and creates a new one only when none is found. CheckDataFeedConnections updates
 * strategy-dependent menus, a status label and two progress items. It then walks
 * DataManager.ConnectedDataFeeds and keeps a per-feed stale count in ActiveGroupState.feedCounts,
 * which decides when the disconnect notice and sound are triggered. Every step of the handler sits
 * inside one try block, so any exception is logged instead of thrown.
 */
using System.Linq;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private System.Threading.Timer refreshTimer2;

        internal int ActiveTabIndex;

        private System.Windows.Forms.Control activeControl;

        /// <summary>
        /// Counter advanced on each run of CheckDataFeedConnections. It is set to zero before the
        /// increment when a trading-room control is found docked, and it wraps to zero on reaching
        /// 2700.
        /// </summary>
        private int retryCount;

        private IxroLio.IcebergExtensionsManager extensionsManager;

        private System.Threading.Timer refreshTimer;

        private string statusText;

        internal MainRibbonForm.ChartPanel5 chartPanel;

        internal MainRibbonForm.OrderPanel TabHolder;

        internal MainRibbonForm.ChartPanel6 ChartPanel;

        internal MainRibbonForm.ToolbarPanel ToolbarView;

        internal MainRibbonForm.AlertMenuState AlertButton;

        internal MainRibbonForm.SidePanel AlertPanel;

        internal MainRibbonForm.SettingsPanel2 gridPanel;

        internal MainRibbonForm.SettingsPanel StrategyPanel;

        internal MainRibbonForm.ChartPanel3 AccountPage;

        internal MainRibbonForm.ChartPanel4 AccountsDetailsView;

        internal MainRibbonForm.MonitorTab MonitorTabField;

        internal MainRibbonForm.DockItemState ExportMenu;

        internal MainRibbonForm.TradesPanel StrategyRibbon;

        internal MainRibbonForm.FilterPanel FilterPanelHost;

        internal MainRibbonForm.AlertsPanel ChartPanel2;

        internal MainRibbonForm.ChartTypeHolder JournalHost;

        internal MainRibbonForm.AlertPanel3 AlertView;

        internal MainRibbonForm.DockState AlertCenterControl;

        internal MainRibbonForm.CommandState ViewSwitcherHost;

        internal MainRibbonForm.ThemeState GridHost;

        internal MainRibbonForm.AnalysisPanel MonitorCommandHost;

        internal MainRibbonForm.AboutPanel WorkspaceHost;

        /// <summary>
        /// Static and concurrent, so it is shared by every form instance and can be accessed from
        /// several threads; the key is the form instance itself.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<MainRibbonForm, int> FormRefCounts;

        public DevComponents.DotNetBar.LabelItem StatusLabel;

        private DevComponents.DotNetBar.DockSite dockSite;

        private DevComponents.DotNetBar.ProgressBarItem ProgressBar;

        /// <summary>
        /// Supplies actionButton, statusLabelItem, progressItem, topBar, feedCounts and isDirty to
        /// CheckDataFeedConnections; feed state kept here persists between runs of the handler.
        /// </summary>
        private WatchlistSettingsPanel.MainFormState ActiveGroupState;

        /// <summary>
        /// Reuses an existing reader when it can: the first docked container whose control is a
        /// garraTra.NewsReader is passed to RefreshControl, and the method returns. Only when no
        /// container matches is a new control obtained and docked as a document.
        /// </summary>
        public void ShowNewsPanel()
        {
            var dockContainerItems = LoadDockContainers();
            foreach (DevComponents.DotNetBar.DockContainerItem current in dockContainerItems)
            {
                var dockContainerItem = current;
                // Null entries are skipped, so one empty container does not end the search early.
                if (dockContainerItem == null)
                {
                    continue;
                }
                if (GetDockedControl(dockContainerItem) is garraTra.NewsReader control)
                {
                    RefreshControl(control);
                    return;
                }
            }
            var userControl = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.ႤႥ(787, 798);
            // The obtained control is type-checked; if it is not a NewsReader, nothing is docked
            // and the method ends without error.
            if (userControl is garraTra.NewsReader newsReader)
            {
                newsReader.Dock = System.Windows.Forms.DockStyle.Fill;
                CreateDockItem(newsReader, brameDor.Resources.Forms.frmMain.ႠႭႨ(), MainRibbonForm.DockSide.Document, System.Guid.Empty);
            }
        }

        /// <summary>
        /// Event handler that refreshes status UI and checks feed health. An exception in any step
        /// skips the remaining steps for that run, but it does not reach the caller.
        /// </summary>
        private void CheckDataFeedConnections(object p, System.EventArgs _)
        {
            // A check on the form itself can end the run before any UI is touched or any feed is
            // inspected.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<System.Windows.Forms.Control>(this, 1010, 'ω'))
            {
                return;
            }
            try
            {
                var dockContainerItems = LoadDockContainers();
                foreach (DevComponents.DotNetBar.DockContainerItem item0 in dockContainerItems)
                {
                    // break stops at the first trading room found, so several docked trading rooms
                    // reset the counter only once.
                    if (GetDockedControl(item0) is TradingRoom.ctlTradingRoom)
                    {
                        retryCount = 0;
                        break;
                    }
                }
                // The increment runs whatever the scan found, so after a reset the counter reads
                // 1. Going from 2699 to 2700 wraps it to 0, which keeps it within 0..2699 after
                // this step.
                retryCount++;
                if (retryCount >= 2700)
                {
                    retryCount = 0;
                }
                // Casting with as means a null result or a non-strategy control skips the
                // view-dependent update.
                var strategy = GetStrategyControl() as IxroLio.Strategy.Controls.ctlStrategy;
                if (strategy != null)
                {
                    // The Preview view updates ExportMenu and the Simulated view updates
                    // MonitorTabField; any other view leaves both unchanged.
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.ႭႥ<IxroLio.Strategy.Controls.ctlStrategy>(strategy, 'Ϣ', 'Έ') == IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Preview)
                    {
                        ExportMenu.UpdateState(strategy);
                    }
                    else if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.ႭႥ<IxroLio.Strategy.Controls.ctlStrategy>(strategy, '͐', '̺') == IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Simulated)
                    {
                        MonitorTabField.UpdateViewState(strategy);
                    }
                }
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႼ<System.Windows.Forms.Control>(ActiveGroupState.actionButton, 0, 'ǆ', 'ǫ');
                brameDor.Forms.Subviews.CtlSettingsSpeech.ႣႷ<System.Windows.Forms.Control>(ActiveGroupState.actionButton, 0, 418, 503);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႤႨ<System.Windows.Forms.Control>(ActiveGroupState.actionButton, false, 522, 'Ȃ');
                bool flag = false;
                // Total subscriptions across all connected feeds. For example, feeds with 3 and 5
                // subscriptions give 8, and no connected feeds give 0. This total goes into the
                // status label text.
                int value = DataFeed.DataManager.ConnectedDataFeeds.Sum(feed => feed.Value.GetSubscribedCount());
                brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(ActiveGroupState.statusLabelItem, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴓ<object, string>(brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(2, 1269777039, null), (object)value, 797, 894), 'Ē', 'Ğ');

                // ProgressBar here and ActiveGroupState.progressItem below follow the same
                // pattern, each only when its item passes the visibility check. A value is
                // computed, passed through MaxOf with the item's minimum and then through a second
                // helper with another value read from the item, and written back. A color and text
                // are then chosen from it.
                if (IcebergSettingsPanel.IsVisible<DevComponents.DotNetBar.BaseItem>(ProgressBar, 'ʧ', 730))
                {
                    flag |= !IcebergSettingsPanel.IsVisible<DevComponents.DotNetBar.BaseItem>(ProgressBar, 'Ϥ', 921);
                    value = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴄ('Ǆ', 'ǚ');
                    value = AutoSaveSettingsControl.MaxOf(value, LanguageSelectorControl.GetProgressMinimum<DevComponents.DotNetBar.ProgressBarItem>(ProgressBar, 351, 'Ġ'), '\u03A2', 969);
                    value = brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴀ(value, brameDor.SplashScreen.ႰႼ<DevComponents.DotNetBar.ProgressBarItem>(ProgressBar, 113, 125), 4, 73);
                    ControlHelpers.ႳႠ<DevComponents.DotNetBar.BaseItem>(ProgressBar, true, 'ɮ', 'ɳ');
                    brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႥ<DevComponents.DotNetBar.ProgressBarItem>(ProgressBar, value, 219, '¸');
                    // The comparison is strict, so a value exactly equal to the cutoff (0.75 times
                    // a value read from the item, passed through a helper and cast to int) keeps
                    // the Normal color.
                    if (value > (int)brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႥ(0.75 * brameDor.SplashScreen.ႰႼ<DevComponents.DotNetBar.ProgressBarItem>(ProgressBar, 232, 228), 106, '5'))
                    {
                        brameDor.Resources.UserControls.ctlWeb.ႰႼ<DevComponents.DotNetBar.ProgressBarItem>(ProgressBar, DevComponents.DotNetBar.eProgressBarItemColor.Paused, '̃', 'ͨ');
                    }
                    else
                    {
                        brameDor.Resources.UserControls.ctlWeb.ႰႼ<DevComponents.DotNetBar.ProgressBarItem>(ProgressBar, DevComponents.DotNetBar.eProgressBarItemColor.Normal, 'ʙ', '˲');
                    }
                    // A positive value gets a text formatted with that number; zero or a negative
                    // value gets a fixed text instead.
                    if (value > 0)
                    {
                        brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(ProgressBar, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴓ<object, string>(brameDor.Resources.Forms.frmMain.ႠႤႼ(), (object)value, 354, 257), 'Ϡ', 'ϫ');
                    }
                    else
                    {
                        brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(ProgressBar, brameDor.Resources.Forms.frmMain.ႠႤႣ(), 'ʢ', 'ʩ');
                    }
                }

                if (IcebergSettingsPanel.IsVisible<DevComponents.DotNetBar.BaseItem>(ActiveGroupState.progressItem, 'ǎ', 435))
                {
                    value = brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႣႭ(554, 557);
                    DataFeed.IDataFeed dataFeed;
                    // A failed lookup leaves dataFeed null. That both sends false to
                    // WorkspaceHost.ConnectedButton and skips the IB-specific addition below.
                    if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(8, 1269778916, null), out dataFeed))
                    {
                        dataFeed = null;
                    }
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႰ<DevComponents.DotNetBar.BaseItem>(WorkspaceHost.ConnectedButton, dataFeed != null, 651, 665);
                    // Only an IB.IBDataFeed adds its extra amount to value before the bounding
                    // helpers are applied.
                    if (dataFeed is IB.IBDataFeed instance)
                    {
                        value += GenericCaller.ႨႣ<IB.IBDataFeed>(instance, 900, 'Ϥ');
                    }
                    value = AutoSaveSettingsControl.MaxOf(value, LanguageSelectorControl.GetProgressMinimum<DevComponents.DotNetBar.ProgressBarItem>(ActiveGroupState.progressItem, 634, 'ȅ'), 'p', 27);
                    value = brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴀ(value, brameDor.SplashScreen.ႰႼ<DevComponents.DotNetBar.ProgressBarItem>(ActiveGroupState.progressItem, 703, 691), 904, 965);
                    ControlHelpers.ႳႠ<DevComponents.DotNetBar.BaseItem>(ActiveGroupState.progressItem, true, '\u0380', 'Ν');
                    brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႥ<DevComponents.DotNetBar.ProgressBarItem>(ActiveGroupState.progressItem, value, 80, '3');
                    if (value > (int)brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႥ(0.75 * brameDor.SplashScreen.ႰႼ<DevComponents.DotNetBar.ProgressBarItem>(ActiveGroupState.progressItem, 762, 758), 122, '%'))
                    {
                        brameDor.Resources.UserControls.ctlWeb.ႰႼ<DevComponents.DotNetBar.ProgressBarItem>(ActiveGroupState.progressItem, DevComponents.DotNetBar.eProgressBarItemColor.Paused, 'κ', 'ϑ');
                    }
                    else
                    {
                        brameDor.Resources.UserControls.ctlWeb.ႰႼ<DevComponents.DotNetBar.ProgressBarItem>(ActiveGroupState.progressItem, DevComponents.DotNetBar.eProgressBarItemColor.Normal, 'Ĝ', 'ŷ');
                    }
                    if (value > 0)
                    {
                        brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(ActiveGroupState.progressItem, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴓ<object, string>(brameDor.Resources.Forms.frmMain.ႠႭႠ(), (object)value, 210, 177), 'ȋ', 'Ȁ');
                    }
                    else
                    {
                        brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, DevComponents.DotNetBar.BaseItem>(ActiveGroupState.progressItem, brameDor.Resources.Forms.frmMain.ႠႭႳ(), 'ϸ', 'ϳ');
                    }
                }

                // flag can only change inside the ProgressBar branch, so the topBar call depends
                // on that branch having run.
                if (flag)
                {
                    brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴃ<System.Windows.Forms.Control>(ActiveGroupState.topBar, 'ŕ', 'ū');
                }

                // A feed with no subscriptions, or whose last quote is at most 60 seconds old,
                // counts as healthy. Its disconnect notice is hidden and its stale count is
                // removed, so counting starts over the next time it goes stale.
                using (var enumerator = DataFeed.DataManager.ConnectedDataFeeds.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        if (current.Value.GetSubscribedCount() < 1)
                        {
                            brameDor.frmDatafeedConnectionLost.HideDatafeedDisconnected(current.Value);
                            if (ActiveGroupState.feedCounts.ContainsKey(current.Value))
                            {
                                ActiveGroupState.feedCounts.Remove(current.Value);
                            }
                            continue;
                        }
                        // Age of the feed's last quote measured against a time from a helper. A
                        // gap of exactly 60 seconds still counts as healthy.
                        System.TimeSpan timeSpan = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.Ⴅ('\\', 32) - current.Value.GetLastQuoteDateTime();
                        if (!(timeSpan.TotalSeconds > 60.0))
                        {
                            brameDor.frmDatafeedConnectionLost.HideDatafeedDisconnected(current.Value);
                            if (ActiveGroupState.feedCounts.ContainsKey(current.Value))
                            {
                                ActiveGroupState.feedCounts.Remove(current.Value);
                            }
                            continue;
                        }
                        int value2;
                        // The first stale run stores 0, and each further consecutive stale run
                        // adds 1. The notice is shown once the stored count exceeds 10, so the
                        // 12th consecutive stale run is the first to show it.
                        if (ActiveGroupState.feedCounts.TryGetValue(current.Value, out value2))
                        {
                            value2++;
                            if (ActiveGroupState.feedCounts.ContainsKey(current.Value))
                            {
                                ActiveGroupState.feedCounts.Remove(current.Value);
                            }
                        }
                        else
                        {
                            value2 = 0;
                        }
                        // Add throws on a duplicate key, so the existing entry has to be removed
                        // before the incremented count is added again.
                        ActiveGroupState.feedCounts.Add(current.Value, value2);
                        if (value2 <= 10)
                        {
                            continue;
                        }
                        brameDor.frmDatafeedConnectionLost.ShowDatafeedDisconnected(current.Value);
                        // The sound is attempted at most once while ActiveGroupState.isDirty stays
                        // true. The flag is set before the file check, so an empty or missing
                        // sound file also blocks later attempts until something clears the flag.
                        bool soundEnabled = beeSettings.brameDor.Sound.Disconnect.Enabled;
                        string soundFile = beeSettings.brameDor.Sound.Disconnect.DefaultSound;
                        if (!soundEnabled || ActiveGroupState.isDirty)
                        {
                            continue;
                        }
                        ActiveGroupState.isDirty = true;
                        if (string.IsNullOrEmpty(soundFile) || !System.IO.File.Exists(soundFile))
                        {
                            continue;
                        }
                        // Leaving the using block disposes the player. Disposal raises Disposed,
                        // which invokes OnResetFlag right after Play is called.
                        using (var soundPlayer = new System.Media.SoundPlayer(soundFile))
                        {
                            soundPlayer.Disposed += OnResetFlag;
                            soundPlayer.Play();
                        }
                    }
                }
                // Runs last, and only when no earlier step in the try block has thrown.
                ApplyTpoOptions();
            }
            catch (System.Exception exception)
            {
                zalneBex.Logger.Main.Error(exception);
            }
        }
    }
}
