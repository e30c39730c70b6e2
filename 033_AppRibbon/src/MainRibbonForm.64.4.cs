/*
 * Registers a fixed set of ribbon commands with ParserUtils, then creates a BacktestGridView,
 * wires handlers onto it and adds it to the main ribbon form. BuildRibbon9 makes thirty-two
 * Register calls. Each call passes two run-time strings from DecodeString or GetCachedString
 * helpers, plus a CharTable that pairs CommandKind.Default with a third such string and an
 * EventHandler. Each handler is either a method of this form instance or a member of the shared
 * ClickHandlers.Instance object, so every registration is tied to a live object. The grid is
 * stored in the sessionState field before any handler is added, because every later wiring step
 * reaches it through that field.
 */
namespace App.Ribbon
{
    using brameDor.Forms;
    using brameDor.Forms.Subviews;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls;
    using brameDor.Resources.UserControls.Sidebar;
    using System;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Runs the registrations in the written order with no branching, so each call registers
        /// the same thirty-two commands. A second call repeats every Register call, adds a second
        /// grid to Controls and points sessionState at the new one; how ParserUtils treats a
        /// repeated entry is decided by Register.
        /// </summary>
        private void BuildRibbon9()
        {
            // This first handler is read from ClickHandlers.Instance when the line runs, so the
            // delegate is bound to whatever object Instance returns at that moment. C# evaluates
            // the three string helpers left to right before Register is entered.
            ParserUtils.Register(
                RibbonIcebergStrategyVolatilityCone.DecodeString(7, 655004352, null, null),
                SoundSettingsPanel.DecodeString(0, 683074587, 14L, ';'),
                new CharTable(CommandKind.Default, SoundSettingsPanel.DecodeString(4, 683074574, 5L, 'j'), new EventHandler(ClickHandlers.Instance.HandleLoadWorkspaceClick)));
            // From here most handlers are method groups of this form. Converting them to
            // EventHandler requires each to take an object sender and EventArgs and return void,
            // and each delegate holds a reference to this form for as long as the registration
            // keeps it.
            ParserUtils.Register(
                RibbonIcebergStrategyWhatIf.DecodeString(6, 9L, 1538809755, 2),
                RibbonChartImages.DecodeString(0, '"', 306866729),
                new CharTable(CommandKind.Default, RibbonChartImages.DecodeString(6, 'Ó', 306865626), new EventHandler(OnPanelOneClick)));
            ParserUtils.Register(
                RibbonChartImages.DecodeString(6, 'ð', 306865607),
                RibbonIcebergStrategyWhatIf.DecodeString(5, 15L, 1538809765, 0),
                new CharTable(CommandKind.Default, RibbonIcebergStrategyWhatIf.DecodeString(8, 1L, 1538809764, 12), new EventHandler(OnPanelTwoClick)));
            ParserUtils.Register(
                RibbonIcebergStrategyWhatIf.DecodeString(1, 2L, 1538809801, 3),
                RibbonChartImages.DecodeString(6, '\u0095', 306865657),
                new CharTable(CommandKind.Default, RibbonChartImages.DecodeString(6, 'X', 306865654), new EventHandler(OnPanelThreeClick)));
            ParserUtils.Register(
                RibbonChartImages.DecodeString(8, '©', 306865566),
                RibbonIcebergStrategyWhatIf.DecodeString(8, 13L, 1538809798, 15),
                new CharTable(CommandKind.Default, RibbonIcebergStrategyWhatIf.DecodeString(8, 4L, 1538809833, 3), new EventHandler(OnPanelFourClick)));
            ParserUtils.Register(
                RibbonIcebergStrategyWhatIf.DecodeString(2, 11L, 1538809840, 14),
                RibbonChartImages.DecodeString(3, '8', 306865551),
                new CharTable(CommandKind.Default, RibbonChartImages.DecodeString(0, 'k', 306865597), new EventHandler(OnPanelFiveClick)));
            // OnRefreshPermissions is wired exactly like the click handlers, so it receives the
            // same sender and EventArgs as any other registered command.
            ParserUtils.Register(
                RibbonChartImages.DecodeString(3, '\u008F', 306865577),
                RibbonIcebergStrategyWhatIf.DecodeString(5, 5L, 1538809853, 25),
                new CharTable(CommandKind.Default, RibbonIcebergStrategyWhatIf.DecodeString(2, 4L, 1538809358, 31), new EventHandler(OnRefreshPermissions)));
            ParserUtils.Register(
                RibbonIcebergStrategyWhatIf.DecodeString(8, 13L, 1538809381, 6),
                RibbonChartImages.DecodeString(4, 'Ú', 306865572),
                new CharTable(CommandKind.Default, RibbonChartImages.DecodeString(6, '\u001C', 306865493), new EventHandler(OnSettingsClick)));
            ParserUtils.Register(
                RibbonChartImages.DecodeString(6, 'Å', 306865522),
                RibbonIcebergStrategyWhatIf.DecodeString(6, 6L, 1538809398, 19),
                new CharTable(CommandKind.Default, RibbonIcebergStrategyWhatIf.DecodeString(3, 2L, 1538809411, 9), new EventHandler(OnToolsClick)));
            ParserUtils.Register(
                RibbonIcebergStrategyWhatIf.DecodeString(1, 14L, 1538809435, 12),
                RibbonChartImages.DecodeString(7, 'U', 306865524),
                new CharTable(CommandKind.Default, RibbonChartImages.DecodeString(2, '\u0095', 306865514), new EventHandler(OnViewClick)));
            ParserUtils.Register(
                RibbonChartImages.DecodeString(5, 'Û', 306865429),
                RibbonIcebergStrategyWhatIf.DecodeString(3, 11L, 1538809437, 24),
                new CharTable(CommandKind.Default, RibbonIcebergStrategyWhatIf.DecodeString(5, 3L, 1538809442, 7), new EventHandler(ClickHandlers.Instance.HandleFirstCommandClick)));
            // The strings in this group come from the RibbonChart and CtlSettingsSpeech helpers.
            // Their parameter lists differ, an int-int-null shape versus an int-long-int shape, so
            // arguments cannot be moved from one helper to the other.
            ParserUtils.Register(
                RibbonChart.DecodeString(8, 2076730939, null),
                CtlSettingsSpeech.DecodeString(775825322, 11L, 0),
                new CharTable(CommandKind.Default, CtlSettingsSpeech.DecodeString(775825300, 15L, 6), new EventHandler(OnHelpClick)));
            ParserUtils.Register(
                CtlSettingsSpeech.DecodeString(775825281, 4L, 8),
                RibbonChart.DecodeString(3, 2076730940, null),
                new CharTable(CommandKind.Default, RibbonChart.DecodeString(4, 2076730923, null), new EventHandler(OnWindowClick)));
            ParserUtils.Register(
                RibbonChart.DecodeString(3, 2076730908, null),
                CtlSettingsSpeech.DecodeString(775825397, 15L, 1),
                new CharTable(CommandKind.Default, CtlSettingsSpeech.DecodeString(775825378, 11L, 6), new EventHandler(ClickHandlers.Instance.HandleSecondCommandClick)));
            ParserUtils.Register(
                RibbonOpen.DecodeString(7, 1269777016, null),
                RibbonWatchlist.DecodeString(1162286326, 3, null),
                new CharTable(CommandKind.Default, RibbonWatchlist.DecodeString(1162286310, 0, null), new EventHandler(OnExitClick)));
            ParserUtils.Register(
                RibbonWatchlist.DecodeString(1162286229, 2, null),
                RibbonOpen.DecodeString(2, 1269777016, null),
                new CharTable(CommandKind.Default, RibbonOpen.DecodeString(3, 1269777005, null), new EventHandler(OnAccountClick)));
            ParserUtils.Register(
                RibbonOpen.DecodeString(4, 1269776899, null),
                RibbonWatchlist.DecodeString(1162286239, 3, null),
                new CharTable(CommandKind.Default, RibbonWatchlist.DecodeString(1162286221, 4, null), new EventHandler(OnTradeClick)));
            ParserUtils.Register(
                RibbonWatchlist.DecodeString(1162286244, 8, null),
                RibbonOpen.DecodeString(6, 1269776900, null),
                new CharTable(CommandKind.Default, RibbonOpen.DecodeString(2, 1269776944, null), new EventHandler(OnOrdersClick)));
            ParserUtils.Register(
                RibbonOpen.DecodeString(2, 1269776928, null),
                RibbonWatchlist.DecodeString(1162286161, 3, null),
                new CharTable(CommandKind.Default, RibbonWatchlist.DecodeString(1162286145, 1, null), new EventHandler(OnStrategyClick)));
            ParserUtils.Register(
                RibbonWatchlist.DecodeString(1162286197, 1, null),
                RibbonOpen.DecodeString(8, 1269776932, null),
                new CharTable(CommandKind.Default, RibbonOpen.DecodeString(4, 1269777375, null), new EventHandler(OnReportsClick)));
            ParserUtils.Register(
                RibbonOpen.DecodeString(4, 1269777405, null),
                RibbonWatchlist.DecodeString(1162286206, 4, null),
                new CharTable(CommandKind.Default, RibbonWatchlist.DecodeString(1162286188, 7, null), new EventHandler(ClickHandlers.Instance.HandleThirdCommandClick)));
            // GetCachedString takes a Type alongside its numbers. The types passed here, such as
            // ctlSidebarExpert or nested MainRibbonForm types, are used only as arguments, and
            // each pairing of type and number must stay as written.
            ParserUtils.Register(
                FrmNotifyFeatureTriggerLevels.DecodeString(3, null, 352862231, null),
                WatchlistSettingsPanel.GetCachedString(7, null, typeof(ctlSidebarExpert), 1626912716),
                new CharTable(CommandKind.Default, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.ComboSelectionHolder), 1626912730), new EventHandler(OnChartsClick)));
            ParserUtils.Register(
                WatchlistSettingsPanel.GetCachedString(8, null, typeof(MainRibbonForm.ChartByIdLoader), 1626912767),
                FrmNotifyFeatureTriggerLevels.DecodeString(8, null, 352862311, null),
                new CharTable(CommandKind.Default, FrmNotifyFeatureTriggerLevels.DecodeString(3, null, 352862310, null), new EventHandler(OnLayoutClick)));
            // CheckOldFileFormat, RefreshRibbonState and the Apply…Access, ShowStartupPanel and
            // ToggleRibbonVisibility methods below are registered as commands too. They must keep
            // the EventHandler signature even though their names do not read as click handlers.
            ParserUtils.Register(
                FrmNotifyFeatureTriggerLevels.DecodeString(1, null, 352862324, null),
                WatchlistSettingsPanel.GetCachedString(2, null, typeof(FrmNotifyFeatureTriggerLevels), 1626912754),
                new CharTable(CommandKind.Default, WatchlistSettingsPanel.GetCachedString(8, null, typeof(ChartHelpers), 1626912645), new EventHandler(CheckOldFileFormat)));
            ParserUtils.Register(
                WatchlistSettingsPanel.GetCachedString(8, null, typeof(ctlSidebarAlerts), 1626912681),
                FrmNotifyFeatureTriggerLevels.DecodeString(4, null, 352862283, null),
                new CharTable(CommandKind.Default, FrmNotifyFeatureTriggerLevels.DecodeString(2, null, 352862300, null), new EventHandler(RefreshRibbonState)));
            ParserUtils.Register(
                FrmNotifyFeatureTriggerLevels.DecodeString(7, null, 352866222, null),
                WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainRibbonForm.ReportContext), 1626912683),
                new CharTable(CommandKind.Default, WatchlistSettingsPanel.GetCachedString(5, null, typeof(RibbonFile), 1626912579), new EventHandler(ApplyIcebergAnalysisAccess)));
            ParserUtils.Register(
                WatchlistSettingsPanel.GetCachedString(8, null, typeof(MainRibbonForm.SearchPanelState), 1626912597),
                FrmNotifyFeatureTriggerLevels.DecodeString(6, null, 352866213, null),
                new CharTable(CommandKind.Default, FrmNotifyFeatureTriggerLevels.DecodeString(8, null, 352866235, null), new EventHandler(ApplyStrategyAccess)));
            ParserUtils.Register(
                FrmNotifyFeatureTriggerLevels.DecodeString(2, null, 352866201, null),
                WatchlistSettingsPanel.GetCachedString(2, null, typeof(MainRibbonForm.MicroChartHandlers), 1626912602),
                new CharTable(CommandKind.Default, WatchlistSettingsPanel.GetCachedString(5, null, typeof(MainRibbonForm.ComboBoxHandlers), 1626912620), new EventHandler(ShowStartupPanel)));
            ParserUtils.Register(
                WatchlistSettingsPanel.GetCachedString(1, null, typeof(RibbonIcebergVolatilityFinder), 1626912515),
                FrmNotifyFeatureTriggerLevels.DecodeString(4, null, 352866194, null),
                new CharTable(CommandKind.Default, FrmNotifyFeatureTriggerLevels.DecodeString(4, null, 352866275, null), new EventHandler(ApplyAccountAccess)));
            ParserUtils.Register(
                FrmNotifyFeatureTriggerLevels.DecodeString(2, null, 352866247, null),
                WatchlistSettingsPanel.GetCachedString(0, null, typeof(StrategyChartPanel.ExeLauncher), 1626912524),
                new CharTable(CommandKind.Default, WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonResourceType), 1626912537), new EventHandler(ToggleRibbonVisibility)));
            ParserUtils.Register(
                WatchlistSettingsPanel.GetCachedString(4, null, typeof(ControlFactory.TriggerLevelsState), 1626912562),
                FrmNotifyFeatureTriggerLevels.DecodeString(6, null, 352866265, null),
                new CharTable(CommandKind.Default, FrmNotifyFeatureTriggerLevels.DecodeString(3, null, 352866259, null), new EventHandler(ClickHandlers.Instance.ShowVolatilityCalculator)));
            // The last registration uses the same RibbonIcebergStrategyVolatilityCone and
            // SoundSettingsPanel helpers as the first one. Its handler, AddMontecarloPanel, is a
            // method of this form.
            ParserUtils.Register(
                RibbonIcebergStrategyVolatilityCone.DecodeString(3, 655004353, null, null),
                SoundSettingsPanel.DecodeString(3, 683074620, 4L, '\u001F'),
                new CharTable(CommandKind.Default, SoundSettingsPanel.DecodeString(3, 683074605, 7L, '>'), new EventHandler(AddMontecarloPanel)));

            // The grid is built into a local and passed to SetControlFlag as a Control before it
            // is stored in the field. The 593 and 'ə' arguments are passed to SetControlFlag as
            // they stand.
            var grid = new BacktestGridView();
            RibbonIcebergStrategyVolatilityCone.SetControlFlag<Control>(grid, false, 593, 'ə');
            // The handler wiring and the Controls.Add below all reach the grid through
            // sessionState. If this assignment moved after them, they would act on the field's
            // earlier value, or throw a NullReferenceException if it were null.
            this.sessionState = grid;
            // ClearSearchText is handed to the grid through AddClearHandler, so the grid decides
            // when it runs.
            this.sessionState.AddClearHandler(new EventHandler(ClearSearchText));

            // FocusSearchBox is attached through DataManager.AttachHandler rather than a method on
            // the grid. The type arguments fix the delegate type as EventHandler and the target as
            // Control, and the two integers are passed unchanged.
            DataManager.AttachHandler<EventHandler, Control>(this.sessionState, new EventHandler(FocusSearchBox), 646, 644);
            // InvokeRefreshOnUi is the third delegate bound to this form and given to the grid.
            // The grid therefore keeps the form reachable for as long as it holds them.
            this.sessionState.AddRefreshHandler(new EventHandler(InvokeRefreshOnUi));

            // Adding the grid to base.Controls makes the form its parent, so the grid is laid out,
            // shown and disposed along with the form. It is added last, so the grid joins the form
            // with all three handlers already attached.
            base.Controls.Add(this.sessionState);
        }
    }
}
