/*
 * These nested helper classes connect ribbon buttons and numeric inputs to whichever order
 * manager, spread view or cointegration result the owner form currently returns. Each handler
 * first asks Owner for the active control and returns early when there is none. Otherwise it flips
 * or sets a checked state and pushes that state into the control. The public fields, such as Owner
 * and the button items, must be assigned before a handler fires, because the handlers read them
 * without null checks. The three level buttons act as a radio group, and the threshold inputs only
 * take effect while the view is in manual mode.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using lorriTix;
using beeUI;
using DataFeed;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class OrderStatusHandler
        {
            /// <summary>
            /// Toggles the partially-filled status filter. The checkbox flips only after an order
            /// manager is found, so clicking with no manager open leaves the button unchanged. The
            /// manager's filter is then set to match the new checked state.
            /// </summary>
            internal void OnPartiallyFilledChanged(object sender, EventArgs e)
            {
                var orderManager = Owner.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                    return;
                ActiveItem.Checked = !ActiveItem.Checked;
                orderManager.StatusFilterPartiallyFilled = ActiveItem.Checked;
            }

            /// <summary>
            /// Same pattern as the partially-filled handler, applied to the filled filter through
            /// ClosedItem.
            /// </summary>
            internal void OnFilledChanged(object sender, EventArgs e)
            {
                var orderManager = Owner.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                    return;
                ClosedItem.Checked = !ClosedItem.Checked;
                orderManager.StatusFilterFilled = ClosedItem.Checked;
            }

            /// <summary>
            /// Same pattern for the cancelled filter, driven by CancelledItem2.
            /// </summary>
            internal void OnCancelledChanged(object sender, EventArgs e)
            {
                var orderManager = Owner.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                    return;
                CancelledItem2.Checked = !CancelledItem2.Checked;
                orderManager.StatusFilterCancelled = CancelledItem2.Checked;
            }

            /// <summary>
            /// Same pattern for the rejected filter, driven by CancelledItem rather than
            /// CancelledItem2.
            /// </summary>
            internal void OnRejectedChanged(object sender, EventArgs e)
            {
                var orderManager = Owner.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                    return;
                CancelledItem.Checked = !CancelledItem.Checked;
                orderManager.StatusFilterRejected = CancelledItem.Checked;
            }

            internal void OnLegendVisibleChanged(object sender, EventArgs e)
            {
                var orderManager = Owner.GetOrderManager() as ctlBaseOrderManager;
                if (orderManager == null)
                    return;
                // The check is read back from LegendVisible after the toggle instead of being
                // flipped locally, so the button mirrors the manager's actual legend state.
                orderManager.ToggleLegend();
                LegendItem.Checked = orderManager.LegendVisible;
            }
        }

        private sealed class AlertsHandlers
        {
            public ButtonItem AlertsItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// All three guards must pass: a spread view, its Pair and the pair's AssetsActions.
            /// Only then is the alerts display toggled.
            /// </summary>
            internal void OnAlertsChanged(object sender, EventArgs e)
            {
                var viewControl = Owner.GetSpreadView();
                if (viewControl == null)
                    return;
                if (viewControl.Pair == null)
                    return;
                if (viewControl.Pair.AssetsActions == null)
                    return;
                viewControl.ShowAlerts();
                // Read after ShowAlerts, so the button reflects the Active state that results from
                // the call.
                AlertsItem.Checked = viewControl.Pair.AssetsActions.Active;
            }
        }

        private sealed class ChartMenuState
        {
            public ButtonItem CrosshairItem;
            public MainRibbonForm Owner;

            internal void OnCrosshairChanged(object sender, EventArgs e)
            {
                // The check flips before any view is looked up. Clicking with no spread view open
                // still changes the button without applying it to any chart.
                CrosshairItem.Checked = !CrosshairItem.Checked;
                var now = Owner.GetSpreadView();
                if (now == null)
                    return;
                now.SetCrosshair(CrosshairItem.Checked);
            }
        }

        private sealed class LinkedZoomHandlers
        {
            public ButtonItem LinkedZoomItem;
            public MainRibbonForm Owner;

            internal void OnLinkedZoomChanged(object sender, EventArgs e)
            {
                var now = Owner.GetSpreadView();
                if (now == null)
                    return;
                // Unlike the crosshair handler, the check flips only when a view exists, so the
                // button and the view stay in step.
                LinkedZoomItem.Checked = !LinkedZoomItem.Checked;
                now.LinkedZoom = LinkedZoomItem.Checked;
            }
        }

        private sealed class TradesMenuState
        {
            public ButtonItem AutoLevelsItem;
            public ButtonItem OptimizedLevelsItem;
            public ButtonItem ManualLevelsItem;
            public MainRibbonForm Owner;

            /// <summary>
            /// The three level buttons form a radio group: each click checks one and clears the
            /// other two. Auto and optimized modes disable both threshold inputs.
            /// </summary>
            internal void OnAutoLevelsClick(object sender, EventArgs e)
            {
                AutoLevelsItem.Checked = true;
                OptimizedLevelsItem.Checked = false;
                ManualLevelsItem.Checked = false;
                Owner.DockPanelItem.UpperThresholdInput.Enabled = false;
                Owner.DockPanelItem.LowerThresholdInput.Enabled = false;
                // The null-conditional call means the buttons and inputs still update when no
                // spread view is open.
                Owner.GetSpreadView()?.SetZScoreAutoLevels();
            }

            internal void OnOptimizedLevelsClick(object sender, EventArgs e)
            {
                AutoLevelsItem.Checked = false;
                OptimizedLevelsItem.Checked = true;
                ManualLevelsItem.Checked = false;
                Owner.DockPanelItem.UpperThresholdInput.Enabled = false;
                Owner.DockPanelItem.LowerThresholdInput.Enabled = false;
                Owner.GetSpreadView()?.SetZScoreOptimizedLevels();
            }

            internal void OnManualLevelsClick(object sender, EventArgs e)
            {
                AutoLevelsItem.Checked = false;
                OptimizedLevelsItem.Checked = false;
                ManualLevelsItem.Checked = true;
                // Manual mode is the only mode that enables the threshold inputs.
                Owner.DockPanelItem.UpperThresholdInput.Enabled = true;
                Owner.DockPanelItem.LowerThresholdInput.Enabled = true;
                var viewControl = Owner.GetSpreadView();
                if (viewControl == null)
                    return;
                // The current input values are sent at once, upper first and lower second. For
                // example, inputs of 2.0 and -2.0 become the manual levels without any further
                // edit.
                viewControl.SetZScoreManualLevels(
                    Owner.DockPanelItem.UpperThresholdInput.Value, Owner.DockPanelItem.LowerThresholdInput.Value);
            }
        }

        private sealed class ManualLevelInputHandlers
        {
            public beeDoubleInput EntryLevelInput;
            public beeDoubleInput ExitLevelInput;
            public MainRibbonForm Owner;

            internal void OnEntryLevelChanged(object sender, EventArgs e)
            {
                var target = Owner.GetSpreadView();
                if (target == null)
                    return;

                // Edits are applied only while the view is already in Manual mode. Typing a value
                // while auto or optimized levels are active does not override them. Both values
                // are always sent together.
                if (target.ZScoreLevel == ctlSpreadViewControl.ZScoreLevelType.Manual)
                {
                    target.SetZScoreManualLevels(EntryLevelInput.Value, ExitLevelInput.Value);
                }
            }

            internal void OnExitLevelChanged(object sender, EventArgs e)
            {
                var thisControl = Owner.GetSpreadView();
                if (thisControl is null)
                    return;

                // Mirrors the entry handler, so a change to either input resends the full pair of
                // levels.
                if (thisControl.ZScoreLevel == ctlSpreadViewControl.ZScoreLevelType.Manual)
                {
                    thisControl.SetZScoreManualLevels(EntryLevelInput.Value, ExitLevelInput.Value);
                }
            }
        }

        private sealed class UiInvokeHelper
        {
            public MainRibbonForm Owner;
            public ctlCointegrationResult CointegrationView;
            public MethodInvoker Invoker;

            /// <summary>
            /// The delegate is created on first use and cached in Invoker. BeginInvoke queues
            /// RefreshMonitor onto the owner form's UI thread and returns without waiting.
            /// </summary>
            internal void RunOnUiThread()
            {
                if (Invoker == null)
                    Invoker = new MethodInvoker(RefreshMonitor);
                Owner.BeginInvoke(Invoker);
            }

            internal void RefreshMonitor()
            {
                // Only monitor views are refreshed. Any other cointegration view makes this a
                // no-op.
                var monitor = CointegrationView as ctlCointegrationMonitor;
                if (monitor == null)
                    return;
                monitor.Refresh();
                // The watchlist panel is updated only when this monitor is still the form's
                // current one, so a background monitor does not overwrite the panel's state.
                if (Owner.GetCointegrationMonitor() != monitor)
                    return;
                Owner.WatchlistPanel.UpdateMonitorState(monitor);
            }
        }

        private sealed class MissingDataFilterHandlers
        {
            public ButtonItem MissingDataItem;
            public MainRibbonForm Owner;

            internal void OnFilterMissingDataChanged(object sender, EventArgs e)
            {
                // The check flips even when no cointegration result is open. The filter is applied
                // to a result only if one exists.
                MissingDataItem.Checked = !MissingDataItem.Checked;
                var currentResult = Owner.GetCointegrationResult();

                if (currentResult == null)
                    return;

                currentResult.FilterPairsWithMissingData(MissingDataItem.Checked);
            }
        }

        private sealed class PairViewOpener
        {
            public ctlCointegrationResult CointegrationResult;
            public MainRibbonForm Owner;

            internal void OnRefreshClick(object sender, EventArgs e)
            {
                // Looks up the form that hosts the result view and rebuilds its ribbon tabs from a
                // newly created ribbon control. If no form is found, the call is skipped.
                MainRibbonForm.FindOwnerForm(CointegrationResult)?.ApplyRibbonTabs(Owner.CreateRibbonControl(), false);
            }

            /// <summary>
            /// Chooses where a new spread view goes. With an empty dashBoardUID it opens as a
            /// document titled with view.Title under Guid.Empty. With a dashboard GUID whose
            /// container exists, it is placed into that container. Otherwise it opens as a new
            /// document named by view.Text and keyed by view.ID.
            /// </summary>
            internal void OpenPairView(CointegrationPair pair, TCointergationView viewType, SpreadViewTemplate template, Guid dashBoardUID)
            {
                var form = MainRibbonForm.FindOpenForm();
                if (form == null)
                    return;

                // The result's ID is passed into the view, linking the spread view to the
                // cointegration result it was opened from.
                var view = new ctlSpreadViewControl(pair, viewType, template, dashBoardUID, CointegrationResult.ID);
                if (view == null)
                    return;

                if (dashBoardUID != Guid.Empty)
                {
                    var container = Owner.FindDockContainerByGuid(dashBoardUID) as beeDockContainerItem;
                    if (container != null)
                    {
                        MainRibbonForm.SetDockContent(view, container);
                        return;
                    }

                    form.CreateDockItem(view, view.Text, ViewMode.Document, view.ID);
                    return;
                }

                form.CreateDockItem(view, view.Title, ViewMode.Document, Guid.Empty);
            }
        }

        private sealed partial class IntervalChangeHandler
        {
            /// <summary>
            /// Both fields are public and start as null, so they must be set before this handler is
            /// used.
            /// </summary>
            public PeriodicityPair Periodicity;
            public MainRibbonForm Owner;
        }
    }
}
