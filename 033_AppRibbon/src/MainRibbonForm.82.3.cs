/*
 * Ribbon click handlers for the main form, each held in a small nested class whose public fields
 * (usually the host form plus the ribbon buttons it drives) must be assigned before its handler is
 * wired up. Most handlers ask the host for the current watchlist, order manager, chart or compare
 * control, and return quietly when that control is absent or of the wrong type. Otherwise they
 * pass the click on to that control. Where a button and a control property belong together, the
 * handler copies one to the other after the call so the ribbon and the control agree.
 * ChartSelectionLauncher hands its work to a ChartSelectionWorker that points back at it to read
 * the selection.
 */
using lorreRia;
using velroLio;
using galdaLio;
using galdaLio.Analysis;
using brameDor;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio;
using IxroLio.Volatility.Controls.Charts;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates a worker for each launch and passes the worker's method on as an Action, so the
        /// host's watchlist and this launcher's selection travel with the delegate.
        /// </summary>
        private sealed class ChartSelectionLauncher
        {
            /// <summary>
            /// The worker reads this through its Owner link when ShowChartStrategy runs, not when
            /// the worker is created.
            /// </summary>
            public ChartSelectionList Selection;

            public MainRibbonForm Host;

            public ChartSelectionLauncher()
            {
            }

            internal void LaunchChartSelection()
            {
                // The worker keeps a link back to this launcher rather than a copy of Selection,
                // so a later change to Selection is what the worker sees.
                ChartSelectionWorker worker = new ChartSelectionWorker();
                worker.Owner = this;
                worker.Watchlist = Host.CreateWatchlistControl();
                // When the host gives back no watchlist control, nothing is passed on and the
                // worker is dropped.
                if (worker.Watchlist == null)
                {
                    return;
                }
                // The only argument that carries state is the Action bound to this worker; the
                // other arguments are constants.
                frmOptimizeParameter.ႠႠ<Action>(200, new Action(worker.ShowChartStrategy), (char)628, 632);
            }
        }

        private sealed class ChartSelectionWorker
        {
            public ctlWatchlist Watchlist;

            public ChartSelectionLauncher Owner;

            internal void ShowChartStrategy()
            {
                // Reads Owner.Selection at call time and passes it together with the stored
                // watchlist and true.
                chartStrategy.ႣႼ<ChartSelectionList, ctlWatchlist>(Watchlist, Owner.Selection, true, (char)663, 759);
            }
        }

        private sealed class ChainViewDialogMarker
        {
            public ButtonItem MicroChartButton;
            public MainRibbonForm Host;
            public ChainViewDialogMarker()
            {
            }
            /// <summary>
            /// Keeps the micro-chart button and the watchlist's MicroChartVisible flag in step.
            /// </summary>
            internal void OnMicroChartClick(object p, EventArgs @as)
            {
                IWatchlist watchlist = Host.GetWatchlist();
                // This type test runs before any button call, so the button keeps its state when
                // the host has no ctlWatchlist.
                if (watchlist as ctlWatchlist == null)
                {
                    return;
                }
                // Passes the button and the negation of a value read from that button; the next
                // line copies the button's Checked flag to the watchlist.
                RibbonOrderManager.Ⴜ<ButtonItem>(MicroChartButton, !MethodExtensions.Ⴗ<ButtonItem>(MicroChartButton, 34, 'P'), 496, 412);
                (watchlist as ctlWatchlist).MicroChartVisible = MicroChartButton.Checked;
            }

        }

        private sealed partial class ChartPanelItemsHolder
        {
            internal void OnVolumeClick(object p, EventArgs @as)
            {
                object obj = Host.GetTpoChart();
                // Any result that is not a TPOChart, including null, ends the handler before any
                // button is touched.
                if (obj as TPOChart == null)
                {
                    return;
                }
                // The three button calls pass false, false and true in turn, in line with the
                // chart settings below: volume on, volume overlay off.
                RibbonOrderManager.Ⴜ<ButtonItem>(TpoButton, false, 393, 485);
                RibbonOrderManager.Ⴜ<ButtonItem>(OverlayButton, false, 939, 967);
                RibbonOrderManager.Ⴜ<ButtonItem>(VolumeButton, true, 529, 637);
                (obj as TPOChart).Volume = true;
                (obj as TPOChart).VolumeOverlay = false;
            }
        }

        /// <summary>
        /// Four handlers that differ only in the ribbon item they read; each one passes that item's
        /// tagged value to the watchlist as a quick alert.
        /// </summary>
        private sealed class AlertHandlers
        {
            public MainRibbonForm Host;

            public ButtonItem FirstAlertItem;

            public ButtonItem SecondAlertItem;

            public ButtonItem ThirdAlertItem;

            public ButtonItem FourthAlertItem;

            public AlertHandlers()
            {
            }

            internal void OnFirstAlertClick(object p, EventArgs @as)
            {
                // The ?. skips the call when the host has no watchlist; the as string cast turns a
                // non-string result into null, and that null is still passed to AddQuickAlert.
                Host.GetWatchlist()?.AddQuickAlert(WelcomeView.GetTag<BaseItem>(FirstAlertItem, (char)633, 638) as string);
            }

            internal void OnSecondAlertClick(object p, EventArgs @as)
            {
                Host.GetWatchlist()?.AddQuickAlert(WelcomeView.GetTag<BaseItem>(SecondAlertItem, (char)248, 255) as string);
            }

            internal void OnThirdAlertClick(object p, EventArgs @as)
            {
                Host.GetWatchlist()?.AddQuickAlert(WelcomeView.GetTag<BaseItem>(ThirdAlertItem, (char)741, 738) as string);
            }

            internal void OnFourthAlertClick(object p, EventArgs @as)
            {
                Host.GetWatchlist()?.AddQuickAlert(WelcomeView.GetTag<BaseItem>(FourthAlertItem, (char)760, 767) as string);
            }
        }

        /// <summary>
        /// Also serves as the owner of PeriodicityItemState and IntervalItemState, which reach the
        /// host form only through this object's Host field.
        /// </summary>
        private sealed class BacktestRibbonState
        {
            public ButtonItem FilterInSessionButton;

            public MainRibbonForm Host;
            internal void OnSessionFilterClick(object p, EventArgs @as)
            {
                // Unlike OnMicroChartClick, the button call runs before the watchlist check, so it
                // runs even when there is no ctlWatchlist.
                RibbonOrderManager.Ⴜ<ButtonItem>(FilterInSessionButton, !MethodExtensions.Ⴗ<ButtonItem>(FilterInSessionButton, 667, (char)745), 441, 469);
                object obj = Host.GetWatchlist();
                // Only a ctlWatchlist receives the button's Checked flag as its FilterInSession
                // setting.
                if (!(obj is ctlWatchlist))
                {
                    return;
                }
                (obj as ctlWatchlist).FilterInSession = FilterInSessionButton.Checked;
            }
        }

        private sealed class PeriodicityItemState
        {
            /// <summary>
            /// Supplies both arguments for SetAllTimeframe: one value derived by a call on the
            /// pair, and the pair's Interval.
            /// </summary>
            public PeriodicityPair Periodicity;

            public MainRibbonForm.BacktestRibbonState Owner;
            internal void OnTimeframeClick(object p, EventArgs @as)
            {
                // The ?. makes a click without a watchlist do nothing.
                Owner.Host.GetWatchlist()?.SetAllTimeframe(RibbonIcebergOptionsEvaluator2D.ႷႳ<PeriodicityPair>(Periodicity, 971, 990), Periodicity.Interval);
            }
        }

        private sealed class IntervalItemState
        {
            /// <summary>
            /// Passed unchanged to SetBarsCount on each click, so each menu item needs its own
            /// instance with its own index.
            /// </summary>
            public int WatchlistIndex;

            public MainRibbonForm.BacktestRibbonState Owner;
            internal void OnWatchlistSelect(object p, EventArgs @as)
            {
                ctlWatchlist ctlWatchlist2 = Owner.Host.GetWatchlist();
                if (ctlWatchlist2 == null)
                {
                    return;
                }
                OrderConfirmationOptions.SetBarsCount<ctlWatchlist>(ctlWatchlist2, WatchlistIndex, 844, (char)879);
            }
        }

        /// <summary>
        /// Status-filter and legend handlers for the order manager that the current watchlist
        /// yields; every handler follows the same steps.
        /// </summary>
        private sealed class FilterItemState
        {
            public MainRibbonForm Host;

            public ButtonItem RejectedButton;

            public ButtonItem PartiallyFilledButton;

            public ButtonItem WaitingButton;

            public ButtonItem FilledButton;

            public ButtonItem CancelledButton;

            public ButtonItem LegendButton;
            internal void OnLegendClick(object p, EventArgs @as)
            {
                ctlWatchlist watchlist = Host.GetWatchlist();
                // A null watchlist short-circuits to a null manager, so the single check below
                // covers both cases.
                ctlBaseOrderManager manager = watchlist == null ? null : FrmNotifyFeatureTriggerLevels.ႳႤ<ctlWatchlist>(watchlist, (char)825, 890);
                if (manager == null)
                {
                    return;
                }
                RibbonIcebergStrategyGridAnalysis.ႠႠ<ctlBaseOrderManager>(manager, (char)729, (char)648);
                // The button takes its state from manager.LegendVisible after the call instead of
                // flipping its own flag, so it shows what the manager holds.
                LegendButton.Checked = manager.LegendVisible;
            }

            internal void OnWaitingClick(object p, EventArgs @as)
            {
                ctlWatchlist watchlist = Host.GetWatchlist();
                ctlBaseOrderManager manager = watchlist == null ? null : FrmNotifyFeatureTriggerLevels.ႳႤ<ctlWatchlist>(watchlist, (char)22, 85);
                if (manager == null)
                {
                    return;
                }
                // The negated value read from the manager is passed back in, and WaitingButton is
                // then set from StatusFilterWaiting.
                RibbonIcebergStrategyGeneral.ႳႭ<ctlBaseOrderManager>(manager, !IcebergSettingsPanel.IsWaitingFilterEnabled<ctlBaseOrderManager>(manager, 167, 152), (char)704, (char)723);
                WaitingButton.Checked = manager.StatusFilterWaiting;
            }

            internal void OnPartiallyFilledClick(object p, EventArgs @as)
            {
                ctlWatchlist watchlist = Host.GetWatchlist();
                ctlBaseOrderManager manager = watchlist == null ? null : FrmNotifyFeatureTriggerLevels.ႳႤ<ctlWatchlist>(watchlist, (char)769, 834);
                if (manager == null)
                {
                    return;
                }
                // Same steps as OnWaitingClick, with the button set from
                // StatusFilterPartiallyFilled.
                RibbonOrderManager.ႨႨ<ctlBaseOrderManager>(manager, !IcebergSettingsPanel.IsStatusFilterActive<ctlBaseOrderManager>(manager, 654, 681), 856, 849);
                PartiallyFilledButton.Checked = manager.StatusFilterPartiallyFilled;
            }

            internal void OnFilledClick(object p, EventArgs @as)
            {
                ctlWatchlist watchlist = Host.GetWatchlist();
                ctlBaseOrderManager manager = watchlist == null ? null : FrmNotifyFeatureTriggerLevels.ႳႤ<ctlWatchlist>(watchlist, (char)343, 276);
                if (manager == null)
                {
                    return;
                }
                // Same steps, with the button set from StatusFilterFilled.
                RibbonIcebergStrategyWhatIf.ႰႨ<ctlBaseOrderManager>(manager, !RibbonNewsReader.Ⴜ<ctlBaseOrderManager>(manager, (char)941, 962), 233, 167);
                FilledButton.Checked = manager.StatusFilterFilled;
            }

            internal void OnCancelledClick(object p, EventArgs @as)
            {
                ctlWatchlist watchlist = Host.GetWatchlist();
                ctlBaseOrderManager manager = watchlist == null ? null : FrmNotifyFeatureTriggerLevels.ႳႤ<ctlWatchlist>(watchlist, (char)570, 633);
                if (manager == null)
                {
                    return;
                }
                // Same steps, with the button set from StatusFilterCancelled.
                frmOldFileFormatNotification.ႤႷ<ctlBaseOrderManager>(manager, !OrderConfirmationOptions.CanActOnSelectedOrders<ctlBaseOrderManager>(manager, (char)868, (char)891), (char)967, (char)183);
                CancelledButton.Checked = manager.StatusFilterCancelled;
            }

            internal void OnRejectedClick(object p, EventArgs @as)
            {
                ctlWatchlist watchlist = Host.GetWatchlist();
                ctlBaseOrderManager manager = watchlist == null ? null : FrmNotifyFeatureTriggerLevels.ႳႤ<ctlWatchlist>(watchlist, (char)422, 485);
                if (manager == null)
                {
                    return;
                }
                // Same steps, with the button set from StatusFilterRejected.
                RibbonIcebergStrategyFinder.Ⴗ<ctlBaseOrderManager>(manager, !IcebergSettingsPanel.IsStatusFilterActive<ctlBaseOrderManager>(manager, 394, 418), 491, (char)390);
                RejectedButton.Checked = manager.StatusFilterRejected;
            }
        }

        private sealed partial class ActionButtons
        {
            public ButtonItem TitleItem;

            public ButtonItem SecondaryItem;

            public MainRibbonForm Host;

            /// <summary>
            /// Lets the user choose an index symbol for the implied-compare control, then shows its
            /// name on the title item.
            /// </summary>
            internal void OnSymbolSelect(object p, EventArgs @as)
            {
                UserControl userControl = Host.GetImpliedCompare();
                ctlImpliedCompare compare = userControl as ctlImpliedCompare;
                if (compare == null)
                {
                    return;
                }
                // Two checks on the control follow; when either returns true the handler ends
                // before any symbol dialog.
                if (frmMainImages.ႤႰ<Control>(compare, 831, (char)776))
                {
                    return;
                }
                if (MainWindowWorkspace.Ⴗ<Control>(compare, 668, (char)716))
                {
                    return;
                }
                // Because of the as cast, a result that is not an IDataFeed ends the handler.
                IDataFeed dataFeed = WelcomePanel.SelectDataFeed<SymbolSelection>(RibbonNewsReader.Ⴓ<ctlImpliedCompare>(compare, 987, 973), (char)528, (char)569) as IDataFeed;
                if (dataFeed == null)
                {
                    return;
                }
                // The request asks only for index symbols.
                List<SymbolSelection> symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.Index, RibbonNewsReader.Ⴓ<ctlImpliedCompare>(compare, 888, 878), null);
                // A null result and an empty list both end here; when several symbols come back,
                // only the first is used.
                if (symbols == null || symbols.Count < 1)
                {
                    return;
                }
                // This check also receives null as its second argument; when it returns true,
                // neither the control nor the title changes.
                if (RibbonOrderManager.ႳႥ<SymbolSelection, SymbolSelection>(symbols[0], null, 362, 277))
                {
                    return;
                }
                // The control gets the symbol first, then the title shows its Name; the Refresh
                // call redraws the item with that text.
                compare.Symbol1 = symbols[0];
                TitleItem.Text = symbols[0].Name;
                ((BaseItem)TitleItem).Refresh();
            }
        }
    }
}
