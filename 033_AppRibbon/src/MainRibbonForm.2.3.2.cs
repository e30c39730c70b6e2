/*
 * Keeps references to the ribbon controls of a spread view panel and copies the state of a
 * ctlSpreadViewControl into them. ApplySpreadViewState does all the work. It reads values from the
 * control through static lookups and passes the view-selection results to the toggle buttons. It
 * then writes both z-score bounds to the numeric inputs, and finally picks the level button and
 * whether the bound inputs can be edited. Each control field may be null and is then skipped, so
 * any subset of the controls can be wired up.
 */
#nullable disable
namespace App.Ribbon {
    using brameDor.Resources.Forms.Ribbon;
    using DataFeed;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed class AuditPanelView
        {
            /// <summary>
            /// Not read or changed by ApplySpreadViewState; only SpreadViewBar and the buttons and
            /// inputs below are updated.
            /// </summary>
            public RibbonTabItem SpreadViewTab;

            public RibbonBar SpreadViewBar;

            public ButtonItem ChartViewButton;

            public ButtonItem AssetsViewButton;

            public ButtonItem SpreadsViewButton;

            public ButtonItem SpreadMonitorViewButton;

            public ButtonItem SpreadResultsViewButton;

            public ButtonItem AssetsActionButton;

            public ButtonItem CrosshairButton;

            public ButtonItem ExtraOptionButton;

            /// <summary>
            /// Low5PerLevelButton, Low10PerLevelButton and CustomLevelButton are set together by
            /// the level switch in ApplySpreadViewState, which gives true to the button matching
            /// the level and false to the other two.
            /// </summary>
            public ButtonItem Low5PerLevelButton;

            public ButtonItem Low10PerLevelButton;

            public ButtonItem CustomLevelButton;

            /// <summary>
            /// Editable only when the level is Custom; for Low5Per and Low10Per the switch disables
            /// both bound inputs.
            /// </summary>
            public beeUI.beeDoubleInput MinZScoreInput;

            public beeUI.beeDoubleInput MaxZScoreInput;

            /// <summary>
            /// Each control is updated independently from values looked up on p, so a null control
            /// field does not stop the others from being refreshed.
            /// </summary>
            public void ApplySpreadViewState(lorriTix.ctlSpreadViewControl p)
            {
                // A null control leaves every field unchanged, including the level buttons and the
                // inputs' enabled state.
                if (p != null)
                {
                    // The flag is true only when the first lookup on p is non-null and the second
                    // lookup's IsFromWatchlist is true; && short-circuits, so IsFromWatchlist is
                    // not read when the first lookup returns null.
                    if (this.SpreadViewBar != null)
                        brameDor.Resources.Forms.frmUIPreview.Ⴄ<System.Windows.Forms.Control>(this.SpreadViewBar, RibbonIcebergVolatilityFinder_it.ႠႭ<lorriTix.ctlSpreadViewControl>(p, 182, '\u0083') != null && RibbonIcebergVolatilityFinder_it.ႠႭ<lorriTix.ctlSpreadViewControl>(p, 994, 'ϗ').IsFromWatchlist, 803, 793);
                    // Each of the five view buttons gets the result of comparing a value read from
                    // p with its own TCointergationView member; for example, ChartViewButton gets
                    // true when that value equals Chart.
                    if (this.ChartViewButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.ChartViewButton, RibbonOverSpreadWatchlist.ႤႭ<lorriTix.ctlSpreadViewControl>(p, 'ƣ', 471) == lorriTix.TCointergationView.Chart, 626, 542);
                    if (this.AssetsViewButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.AssetsViewButton, RibbonOverSpreadWatchlist.ႤႭ<lorriTix.ctlSpreadViewControl>(p, 'χ', 947) == lorriTix.TCointergationView.Assets, 103, 11);
                    if (this.SpreadsViewButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.SpreadsViewButton, RibbonOverSpreadWatchlist.ႤႭ<lorriTix.ctlSpreadViewControl>(p, 'Ϡ', 916) == lorriTix.TCointergationView.Spreads, 873, 773);
                    if (this.SpreadMonitorViewButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.SpreadMonitorViewButton, RibbonOverSpreadWatchlist.ႤႭ<lorriTix.ctlSpreadViewControl>(p, 'ɜ', 552) == lorriTix.TCointergationView.SpreadMonitor, 134, 234);
                    if (this.SpreadResultsViewButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.SpreadResultsViewButton, RibbonOverSpreadWatchlist.ႤႭ<lorriTix.ctlSpreadViewControl>(p, 'ʿ', 715) == lorriTix.TCointergationView.SpreadResults, 366, 258);
                    // Updated only when both nested lookups return non-null; otherwise
                    // AssetsActionButton keeps its previous state, unlike the other buttons, which
                    // are given a value on every call.
                    if (this.AssetsActionButton != null
                        && RibbonIcebergVolatilityFinder_it.ႠႭ<lorriTix.ctlSpreadViewControl>(p, 314, 'ď') != null
                        && brameDor.Resources.UserControls.Sidebar.chartStrategy.ႣႳ<lorriTix.CointegrationPair>(RibbonIcebergVolatilityFinder_it.ႠႭ<lorriTix.ctlSpreadViewControl>(p, 2, '7'), 'İ', 'ķ') != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.AssetsActionButton, StreamExtensions.GetActiveState<lorriTix.AssetsActionsClass>(brameDor.Resources.UserControls.Sidebar.chartStrategy.ႣႳ<lorriTix.CointegrationPair>(RibbonIcebergVolatilityFinder_it.ႠႭ<lorriTix.ctlSpreadViewControl>(p, 741, 'ː'), 'ĝ', 'Ě'), 'Q', 11), 1008, 924);
                    if (this.ExtraOptionButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.ExtraOptionButton, RibbonIcebergStrategyMontecarlo.ႤႰ<lorriTix.ctlSpreadViewControl>(p, 940, 'Ϋ'), 309, 345);
                    if (this.CrosshairButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.CrosshairButton, StreamExtensions.GetHasCrosshair<lorriTix.ctlSpreadViewControl>(p, 341, 266), 704, 684);
                    // Both bounds are passed to the inputs on every call, whatever the level type;
                    // the switch below only changes whether they are enabled.
                    if (this.MaxZScoreInput != null)
                        WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(this.MaxZScoreInput, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႳႭ<lorriTix.ctlSpreadViewControl>(p, 916, 964), 529, 612);
                    if (this.MinZScoreInput != null)
                        WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(this.MinZScoreInput, RibbonIcebergStrategyVolatilityCone.ႣႭ<lorriTix.ctlSpreadViewControl>(p, 217, 'Þ'), 260, 369);
                    // There is no default case, so a level other than Low5Per, Low10Per or Custom
                    // leaves the level buttons and the inputs' enabled state as they were.
                    switch (brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.ႥႤ<lorriTix.ctlSpreadViewControl>(p, 'Ŵ', 283))
                    {
                        case lorriTix.ctlSpreadViewControl.ZScoreLevelType.Low5Per:
                            {
                                if (this.Low5PerLevelButton != null)
                                    RibbonOrderManager.Ⴜ<ButtonItem>(this.Low5PerLevelButton, true, 359, 267);
                                if (this.Low10PerLevelButton != null)
                                    RibbonOrderManager.Ⴜ<ButtonItem>(this.Low10PerLevelButton, false, 678, 714);
                                if (this.CustomLevelButton != null)
                                    this.CustomLevelButton.Checked = false;
                                if (this.MaxZScoreInput != null)
                                    this.MaxZScoreInput.Enabled = false;
                                if (this.MinZScoreInput != null)
                                    this.MinZScoreInput.Enabled = false;
                                break;
                            }

                        case lorriTix.ctlSpreadViewControl.ZScoreLevelType.Low10Per:
                            {
                                if (this.Low5PerLevelButton != null)
                                    this.Low5PerLevelButton.Checked = false;
                                if (this.Low10PerLevelButton != null)
                                    this.Low10PerLevelButton.Checked = true;
                                if (this.CustomLevelButton != null)
                                    this.CustomLevelButton.Checked = false;
                                if (this.MaxZScoreInput != null)
                                    this.MaxZScoreInput.Enabled = false;
                                if (this.MinZScoreInput != null)
                                    this.MinZScoreInput.Enabled = false;
                                break;
                            }

                        // Custom is the only case that enables MinZScoreInput and MaxZScoreInput.
                        case lorriTix.ctlSpreadViewControl.ZScoreLevelType.Custom:
                            {
                                if (this.Low5PerLevelButton != null)
                                    this.Low5PerLevelButton.Checked = false;
                                if (this.Low10PerLevelButton != null)
                                    this.Low10PerLevelButton.Checked = false;
                                if (this.CustomLevelButton != null)
                                    this.CustomLevelButton.Checked = true;
                                if (this.MaxZScoreInput != null)
                                    this.MaxZScoreInput.Enabled = true;
                                if (this.MinZScoreInput != null)
                                    this.MinZScoreInput.Enabled = true;
                                break;
                            }
                    }
                }
            }

            /// <summary>
            /// Runs once, before the first instance is created or any static member is used, and
            /// only calls RibbonIcebergVolatilityFinder_it.Ⴍ.
            /// </summary>
            static AuditPanelView()
            {
                RibbonIcebergVolatilityFinder_it.Ⴍ();
            }
        }
    }
}
