/*
 * Routes events raised by a ctlStrategy control to the MainRibbonForm that owns it, so the ribbon,
 * view switcher, account details and menus follow that strategy. Most handlers cast the sender,
 * look up its owner with FindOwnerForm, and go on only when that form's GetStrategyControl returns
 * this exact control. Events from any other strategy are dropped. HandleStrategyNameChanged skips
 * the current-control check, and HandleOptionsEvaluatorCreated uses GetActiveInstance instead of
 * the sender's owner. AttachStrategyHandlers and DetachStrategyHandlers connect these handlers to
 * a strategy, some through += and -= and the rest through the BindStrategyEvent and
 * BindComparisonEvent helpers.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Workflow.Designer;
using elbeRen;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : RibbonForm {
        /// <summary>
        /// Sends a matching strategy to AccountsDetailsView.ApplyHedgeModeState. The index argument
        /// is not read here.
        /// </summary>
        internal static void RemoveStrategyTab(object sender, int index) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            // The `as` cast gives null for a sender of any other type, so such events return at
            // once. The (object) casts make this a reference comparison that no overloaded ==
            // operator can change.
            if ((object)ctlStrategy == null) {
                return;
            }
            MainRibbonForm result = FindOwnerForm(ctlStrategy);
            // Stops when the control has no owner form, or when it is not the form's current
            // strategy control. Without this check, a strategy that is not on screen would change
            // the ribbon state of the one that is.
            if (result == null || (object)result.GetStrategyControl() != (object)ctlStrategy) {
                return;
            }
            result.AccountsDetailsView.ApplyHedgeModeState(ctlStrategy);
        }

        internal static void HandleStrategyClosing(object sender, int index) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            if ((object)ctlStrategy == null) {
                return;
            }
            MainRibbonForm result = FindOwnerForm(ctlStrategy);
            if (result == null || (object)result.GetStrategyControl() != (object)ctlStrategy) {
                return;
            }
            // Refreshes the view switcher's mode buttons from the current strategy.
            result.ViewSwitcherHost.UpdateModeButtons(ctlStrategy);
        }

        internal static void HandlePaletteItemSelected(object sender, PaletteItem paletteItem) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            if ((object)ctlStrategy == null) {
                return;
            }
            MainRibbonForm result = FindOwnerForm(ctlStrategy);
            if (result == null || (object)result.GetStrategyControl() != (object)ctlStrategy) {
                return;
            }
            // Checks the selected palette item on the owning form.
            result.CheckPalette(paletteItem);
        }

        internal static void HandleWorkflowStatus(object sender, string message) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            if ((object)ctlStrategy == null) {
                return;
            }
            MainRibbonForm result = FindOwnerForm(ctlStrategy);
            if (result == null || (object)result.GetStrategyControl() != (object)ctlStrategy) {
                return;
            }
            // ShowWorkflowStatus is static and is not given the form. The ownership check above
            // still means only the current strategy's messages are shown.
            ShowWorkflowStatus(message);
        }

        internal static void HandleOptimizationEstimate(object sender, EventArgs e) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            if ((object)ctlStrategy == null) {
                return;
            }
            MainRibbonForm result = FindOwnerForm(ctlStrategy);
            if (result == null || (object)result.GetStrategyControl() != (object)ctlStrategy) {
                return;
            }
            // Passes the original sender and args on to the form's DisableItems.
            result.DisableItems(sender, e);
        }

        internal static void HandleStrategyFinderChange(object sender, EventArgs e) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            if ((object)ctlStrategy == null) {
                return;
            }
            MainRibbonForm result = FindOwnerForm(ctlStrategy);
            if (result == null || (object)result.GetStrategyControl() != (object)ctlStrategy) {
                return;
            }
            // The counterpart of HandleOptimizationEstimate: it passes the sender and args to
            // EnableItems.
            result.EnableItems(sender, e);
        }

        internal static void HandleStrategyNameChanged(object sender, string name) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            // Unlike the other handlers, this one does not require the strategy to be the current
            // control. Any strategy that has an owner form gets its item text updated. The ?.
            // skips the call when there is no owner form.
            if ((object)ctlStrategy != null) {
                FindOwnerForm(ctlStrategy)?.ApplyItemText(ctlStrategy, name);
            }
        }

        internal static void HandleUnderlyingDownloadComplete(object sender, EventArgs e) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            if ((object)ctlStrategy == null) {
                return;
            }
            MainRibbonForm result = FindOwnerForm(ctlStrategy);
            if (result == null || (object)result.GetStrategyControl() != (object)ctlStrategy) {
                return;
            }
            ((Control)result.ExportMenu.ChainBar).Enabled = WatchlistSettingsPanel.ReadHasChainOptions<ctlStrategy>(ctlStrategy, 83, 15);
        }

        /// <summary>
        /// Ignores the sender and works only when optionCalc is not null. Both indexes are wrapped
        /// in int? values, so BuildEvaluatorPanel always receives them with a value.
        /// </summary>
        internal static void HandleOptionsEvaluatorCreated(object sender, OptionCalc optionCalc, int firstIndex, int secondIndex) {
            if (optionCalc != null) {
                MainRibbonForm form = GetActiveInstance();
                if (form == null) {
                    return;
                }
                form.BuildEvaluatorPanel(optionCalc, new int?(firstIndex), new int?(secondIndex));
            }
        }

        internal static void HandleWhatIfInitialized(object sender, EventArgs e) {
            ctlStrategy ctlStrategy = sender as ctlStrategy;
            if ((object)ctlStrategy == null) {
                return;
            }
            MainRibbonForm result = FindOwnerForm(ctlStrategy);
            if (result == null || (object)result.GetStrategyControl() != (object)ctlStrategy) {
                return;
            }
            // Refreshes the view switcher from the strategy once its what-if setup has finished.
            result.ViewSwitcherHost.RefreshFromStrategy(ctlStrategy);
        }

        /// <summary>
        /// A null strategy is ignored. Each += adds one more delegate entry, so attaching the same
        /// strategy twice makes every direct handler run twice per event. Calls should therefore be
        /// paired with DetachStrategyHandlers.
        /// </summary>
        protected static void AttachStrategyHandlers(ctlStrategy p) {
            if (p == null) {
                return;
            }
            RibbonIcebergStrategyFinder.BindStrategyEvent<ctlStrategy, EventHandler>(p, OnStrategyActivated, 938, 958);
            RibbonOrderManager.BindStrategyEvent<EventHandler, ctlStrategy>(p, OnStrategyChanged, '\u033A', '\u0361');
            RibbonOverSpreadWatchlist.BindStrategyEvent<EventHandler, ctlStrategy>(p, OnStrategyClosing, 892, 779);
            RibbonIcebergStrategyHedgingCharts.BindComparisonEvent<ctlStrategy, IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate>(p, RemoveStrategyTab, 525, 628);
            LanguageSelectorControl.AddWhatIfStrategyHandler<IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate, ctlStrategy>(p, HandleStrategyClosing, 410, 389);
            // From here, handlers are subscribed directly on the strategy's own events, each
            // matching a -= in DetachStrategyHandlers.
            p.OnWorkflowPaletteItemSelected += HandlePaletteItemSelected;
            p.OnWorkflowStatusMessage += HandleWorkflowStatus;
            ctlOptimizationEstimate.BindStrategyEvent<ctlStrategy, EventHandler>(p, HandleOptimizationEstimate, '\u035C', 879);
            RibbonIcebergStrategyFinder.BindStrategyEvent<ctlStrategy, EventHandler>(p, HandleStrategyFinderChange, 528, 517);
            p.OnNameChanged += HandleStrategyNameChanged;
            p.OnUnderlyingDownloadComplete += HandleUnderlyingDownloadComplete;
            p.OnCreateOptionsEvaluator += HandleOptionsEvaluatorCreated;
            p.OnWhatIfInitializationComplete += HandleWhatIfInitialized;
        }

        /// <summary>
        /// A null strategy is ignored, as in AttachStrategyHandlers.
        /// </summary>
        protected static void DetachStrategyHandlers(ctlStrategy p) {
            if (p == null)
                return;
            brameDor.FormGlobalLayout.BindStrategyEvent<EventHandler, ctlStrategy>(p, OnStrategyActivated, 340, 327);
            RibbonOrderManager.BindStrategyEvent<EventHandler, ctlStrategy>(p, OnStrategyChanged, '\u0248', '\u0214');
            RibbonOrderManager.BindStrategyEvent<EventHandler, ctlStrategy>(p, OnStrategyClosing, '\u00C1', '\u009C');
            brameDor.DataManagerExt.BindComparisonEvent<ctlStrategy, IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate>(p, RemoveStrategyTab, 631, '\u022E');
            BacktestGridView.BindComparisonEvent<ctlStrategy, IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate>(p, HandleStrategyClosing, 684, '\u02F6');
            // Each -= removes one matching delegate entry. Removing a handler that was never added
            // leaves the event unchanged.
            p.OnWorkflowPaletteItemSelected -= HandlePaletteItemSelected;
            p.OnWorkflowStatusMessage -= HandleWorkflowStatus;
            FrmSettings.BindStrategyEvent<ctlStrategy, EventHandler>(p, HandleOptimizationEstimate, 723, 721);
            RibbonWatchlist.BindStrategyEvent<ctlStrategy, EventHandler>(p, HandleStrategyFinderChange, '\0', '\u001F');
            p.OnNameChanged -= HandleStrategyNameChanged;
            p.OnUnderlyingDownloadComplete -= HandleUnderlyingDownloadComplete;
            p.OnCreateOptionsEvaluator -= HandleOptionsEvaluatorCreated;
            p.OnWhatIfInitializationComplete -= HandleWhatIfInitialized;
        }
    }
}
