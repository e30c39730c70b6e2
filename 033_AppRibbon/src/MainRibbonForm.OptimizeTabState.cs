/*
 * Nested holder classes of MainRibbonForm keep references to ribbon tabs, bars and buttons, and
 * their Update methods refresh those controls' checked and enabled state from a ctlStrategy
 * supplied by the caller. Every Update method returns at once on a null strategy and skips each
 * control field that is null, so a panel works with only some of its controls assigned. Values
 * come from helper calls on the strategy, its context or its settings, or straight from strategy
 * properties such as HasBasketTrades and HasChainOptions. UpdateTradesState and
 * UpdateSnapshotState both act on TradesBar. AlertPanel8 only holds a tab reference.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed class NewsPanel2
        {
            public RibbonTabItem OptimizeTab;
            public ButtonItem RunButton;
            public ButtonItem StopButton;
            public ButtonItem PauseButton;
            public ButtonItem ApplyButton;
            public ButtonItem ResetButton;
            public ButtonItem ExportButton;

            /// <summary>
            /// Only ResetButton changes here: its Checked is assigned directly from the
            /// GetOptimizeState result, and every other button keeps its current state.
            /// </summary>
            public void UpdateOptimizeState(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                if (ResetButton != null)
                {
                    ResetButton.Checked = global::App.Ribbon.ComponentHelpers.GetOptimizeState<IxroLio.Strategy.Controls.ctlStrategy>(p, 708, 'ʔ');
                }
            }

            /// <summary>
            /// Treats Run, Stop, Pause and Apply as one exclusive group keyed by a single index: 0
            /// selects Run, 1 Stop, 2 Pause, 3 Apply, and any other value, such as -1 or 4, selects
            /// none. For example, an index of 2 passes true for Pause, false for Run and Stop, and
            /// sets Apply.Checked to false.
            /// </summary>
            public void UpdateButtonStates(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                // Read once so all four comparisons below test the same value.
                int num3 = global::App.Ribbon.BinaryStreamExtensions.GetComparisonStrategyIndex<IxroLio.Strategy.Controls.ctlStrategy>(p, 367, 'Ŧ');
                if (RunButton != null)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(RunButton, num3 == 0, 242, '¾');
                }
                if (StopButton != null)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(StopButton, num3 == 1, 715, 'ʇ');
                }
                if (PauseButton != null)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(PauseButton, num3 == 2, 893, '̱');
                }
                if (ApplyButton != null)
                {
                    // Apply is assigned directly instead of going through ApplyButtonCheckState
                    // like the other three.
                    ApplyButton.Checked = (num3 == 3);
                }
            }
        }

        internal sealed class AlertPanel8
        {
            public RibbonTabItem ChartTab;
        }

        internal sealed class AccountPanel
        {
            public RibbonTabItem TradesTab;
            public ButtonItem SnapshotsButton;
            public ButtonItem BasketButton;
            public ButtonItem TradesChartButton;
            public ButtonItem TradesOrdersButton;
            public RibbonBar TradesBar;

            /// <summary>
            /// BasketButton takes its check state from GetStrategyHasCrosshair, and
            /// TradesBar.Enabled follows HasBasketTrades. The snapshots, chart and orders buttons
            /// are left untouched.
            /// </summary>
            public void UpdateTradesState(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                if (BasketButton != null)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(BasketButton, brameDor.Resources.Forms.frmMain.GetStrategyHasCrosshair<IxroLio.Strategy.Controls.ctlStrategy>(p, 527, 604), 505, 'Ƶ');
                }
                if (TradesBar != null)
                {
                    TradesBar.Enabled = p.HasBasketTrades;
                }
            }

            /// <summary>
            /// Updates the trades bar, the chart and orders buttons, then the snapshots button, in
            /// that order. The orders step always falls through to the snapshots step.
            /// </summary>
            public void UpdateSnapshotState(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                if (TradesBar != null)
                {
                    // The chart-button step sits inside this block, so when TradesBar is null
                    // TradesChartButton is not updated at all.
                    global::App.Ribbon.ComponentHelpers.ApplyControlFlag<System.Windows.Forms.Control>(TradesBar, global::App.Ribbon.StrategyForm.GetStrategyFlag<IxroLio.Strategy.Controls.ctlStrategy>(p, 51, 47), 921, 957);
                    // The conditions short-circuit: TryFocus is only called when the chart button
                    // exists and IsItemVisible returns true. If any condition fails,
                    // TradesChartButton keeps its previous state.
                    if (TradesChartButton != null
                        && global::App.Ribbon.SettingsPanel.IsItemVisible<BaseItem>(TradesChartButton, 582, 'ȩ')
                        && brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.TryFocus<System.Windows.Forms.Control>(TradesBar, 90, 101))
                    {
                        brameDor.Resources.Forms.Ribbon.RibbonChart.ConfigureBaseItem<BaseItem>(TradesChartButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.GetStrategyFlag<IxroLio.Strategy.Controls.ctlStrategy>(p, 592, 565), 626, 'ɒ');
                    }
                }
                if (TradesOrdersButton != null)
                {
                    // The null-conditional call turns a missing context into a null list instead
                    // of an exception.
                    List<galdaLio.Security> list = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 201, 194)?.GetOrderedSecuritiesList();
                    // With no context or no ordered list the orders button is disabled and the
                    // method goes straight to the snapshots update.
                    if (list == null)
                    {
                        brameDor.Resources.Forms.Ribbon.RibbonChart.ConfigureBaseItem<BaseItem>(TradesOrdersButton, false, 968, 'Ϩ');
                        goto UpdateSnapshots;
                    }
                    // Counts options that still hold a position. An option counts each time it
                    // appears in the list.
                    int optionCount = 0;
                    foreach (galdaLio.Security security in list)
                    {
                        // Null or disposed entries are ignored, so they neither enable nor disable
                        // the orders button.
                        if (security == null || brameDor.frmAbout.IsSecurityDisposed<galdaLio.Security>(security, 493, 'ƌ'))
                        {
                            continue;
                        }
                        // Any rounded quantity below double.Epsilon, which covers zero and every
                        // negative result, means no position, and the entry is skipped.
                        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.RoundOrAbsValue(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetSecurityQuantity<galdaLio.Security>(security, 'Û', 223), 310, 296) < double.Epsilon)
                        {
                            continue;
                        }
                        // A single open non-option position disables the orders button at once and
                        // moves on to the snapshots button below.
                        if (!(security is galdaLio.Options.Option))
                        {
                            brameDor.Resources.Forms.Ribbon.RibbonChart.ConfigureBaseItem<BaseItem>(TradesOrdersButton, false, 229, 'Å');
                            goto UpdateSnapshots;
                        }
                        optionCount++;
                    }
                    // Reached only when no counted entry is a non-option. For example, two options
                    // with quantities plus one stock with zero quantity give optionCount 2, so the
                    // button is enabled. An empty list, or one holding only zero-quantity entries,
                    // gives 0 and disables it.
                    brameDor.Resources.Forms.Ribbon.RibbonChart.ConfigureBaseItem<BaseItem>(TradesOrdersButton, optionCount > 0, 947, 'Γ');
                }
                // This label is also reached normally when TradesOrdersButton is null or the loop
                // ends.
                UpdateSnapshots:
                if (SnapshotsButton == null)
                {
                    return;
                }
                // A null Strategy or Settings yields null here, and GetValueOrDefault turns that
                // into false.
                bool? snapshotsEnabled = p.Strategy?.Settings?.SnapshotsEnabled;
                SnapshotsButton.Enabled = snapshotsEnabled.GetValueOrDefault();
                // Checked mirrors Enabled, so a disabled snapshots button is never left checked.
                SnapshotsButton.Checked = SnapshotsButton.Enabled;
            }
        }

        internal sealed partial class AlertPanel7
        {
            public RibbonTabItem SettingsTab;
            public ButtonItem LayoutButton;
            public ButtonItem ChartsButton;
            public ButtonItem ChartViewButton;
            public ButtonItem ExpiryButton;
            public ButtonItem RefreshButton;
            public ButtonItem OptionsButton;
            public ButtonItem LoadButton;
            public RibbonBar BasketBar;
            public RibbonBar ChartBar;
            public ButtonItem ResetButton;
            public ButtonItem DetailsButton;
            public ButtonItem StrategyButton;
            public ButtonItem ExtensionButton;

            /// <summary>
            /// With a strategy context present, this updates the Expiry and Refresh check states
            /// and computes one enabled flag shared by Reset, Details, Strategy and Extension.
            /// Without a context it only unchecks Expiry and Refresh. ChartsButton, both bars and
            /// the chart view button are refreshed in either case.
            /// </summary>
            public void UpdateSettingsState(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p == null)
                {
                    return;
                }
                if (ChartsButton != null)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ChartsButton, brameDor.Resources.Forms.frmMain.GetStrategyHasCrosshair<IxroLio.Strategy.Controls.ctlStrategy>(p, 791, 836), 364, 'Ġ');
                }
                // This value is used only for the null test. Each later step calls
                // GetStrategyContext again instead of reusing it.
                galdaLio.Strategies.StrategyContext context = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 430, 421);
                if (context != null)
                {
                    // ExpiryButton is updated only when the context has settings. Otherwise it
                    // keeps its previous check state.
                    if (ExpiryButton != null
                        && brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetStrategySettings<galdaLio.Strategies.StrategyContext>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 361, 354), 13, 116) != null)
                    {
                        brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ExpiryButton, brameDor.MainWindowWorkspace.GetGlobalHedgeEnable<galdaLio.Strategies.StrategySettings>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetStrategySettings<galdaLio.Strategies.StrategyContext>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 807, 812), 598, 559), 'ʐ', 709), 502, 'ƺ');
                    }
                    if (RefreshButton != null)
                    {
                        // The as cast gives null when no matching extension is found or it has
                        // another type, which leaves RefreshButton unchanged.
                        IxroLio.Workflow.WorkflowExtension extension = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.FindStrategyExtension<System.Type, galdaLio.Strategies.StrategyContext>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 296, 291), typeof(IxroLio.Workflow.WorkflowExtension), 'ɧ', 639) as IxroLio.Workflow.WorkflowExtension;
                        // Both an extension and its manager are required before IsWorkflowEnabled
                        // is asked for the check state.
                        if (extension != null && brameDor.FormGlobalLayout.GetManager<IxroLio.Workflow.WorkflowExtension>(extension, 116, 111) != null)
                        {
                            brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(RefreshButton, brameDor.Properties.Resources.IsWorkflowEnabled<IxroLio.Workflow.WorkflowManager>(brameDor.FormGlobalLayout.GetManager<IxroLio.Workflow.WorkflowExtension>(extension, 761, 738), 947, 'Ϻ'), 605, 'ȑ');
                        }
                    }
                    // Starts false, so a context without settings disables all four dependent
                    // buttons.
                    bool enabled = false;
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetStrategySettings<galdaLio.Strategies.StrategyContext>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 701, 694), 810, 851) != null)
                    {
                        // Any chain view mode other than Simple enables them.
                        enabled = brameDor.Resources.Forms.frmAbout.GetChainViewMode<galdaLio.Strategies.StrategySettings>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetStrategySettings<galdaLio.Strategies.StrategyContext>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 74, 65), 765, 644), 308, 381) != galdaLio.Strategies.ChainViewMode.Simple;
                    }
                    if (ResetButton != null)
                    {
                        // Reset goes through ConfigureBaseItem, while the other three get Enabled
                        // assigned directly.
                        brameDor.Resources.Forms.Ribbon.RibbonChart.ConfigureBaseItem<BaseItem>(ResetButton, enabled, 471, 'Ƿ');
                    }
                    if (DetailsButton != null)
                    {
                        DetailsButton.Enabled = enabled;
                    }
                    if (StrategyButton != null)
                    {
                        StrategyButton.Enabled = enabled;
                    }
                    if (ExtensionButton != null)
                    {
                        ExtensionButton.Enabled = enabled;
                    }
                }
                else
                {
                    // Without a context, Reset, Details, Strategy and Extension keep whatever
                    // Enabled state they last had.
                    if (ExpiryButton != null)
                    {
                        ExpiryButton.Checked = false;
                    }
                    if (RefreshButton != null)
                    {
                        RefreshButton.Checked = false;
                    }
                }
                if (BasketBar != null)
                {
                    BasketBar.Enabled = p.HasBasketTrades;
                }
                if (ChartBar != null)
                {
                    ChartBar.Enabled = p.HasChainOptions;
                }
                if (ChartViewButton != null)
                {
                    // Enabled only when CurrentChartView is 0. Checked follows TriggerLevelsOpened
                    // independently, so the button can be checked while disabled.
                    ChartViewButton.Enabled = p.CurrentChartView == 0;
                    ChartViewButton.Checked = p.TriggerLevelsOpened;
                }
            }
        }
    }
}
