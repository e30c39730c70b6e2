/*
 * Static event handlers pass notifications from a strategy control to the ribbon form that owns
 * it. Most of them first cast the sender to ctlStrategy, find the owning form with FindOwnerForm,
 * and act only when that form's GetStrategyControl returns the same control. Events from any other
 * control are dropped quietly. AttachStrategyHandlers subscribes the handlers and
 * DetachStrategyHandlers removes the same set. Each handler then forwards to a form member such as
 * Backtests, AlertsTab, ButtonRow or the ribbon enable and disable methods.
 */
using System;
using elbeRen;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.Workflow.Designer;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Raised through OnSetRecalculationProcess. The index argument is not used. Like the
        /// handlers below it, it returns without doing anything if any of its three guards fails.
        /// </summary>
        internal static void OnComparisonSelected(object p, int index)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            // The owner is cast with "as", so an owner that is not a MainRibbonForm gives null and
            // the handler stops here.
            MainRibbonForm form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
            {
                return;
            }
            // This is a reference comparison. Only the control the form currently returns can
            // change its ribbon state, so one strategy's events cannot update controls that belong
            // to another.
            if (form.GetStrategyControl() != strategy)
            {
                return;
            }
            form.Backtests.UpdateModeStates(strategy);
        }

        /// <summary>
        /// Raised through OnHologramComplete, not through a comparison-named event. The index
        /// argument is ignored.
        /// </summary>
        internal static void OnComparisonStrategyChanged(object p, int index)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            MainRibbonForm form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
            {
                return;
            }
            if (form.GetStrategyControl() != strategy)
            {
                return;
            }
            form.AlertsTab.ApplyStrategyState(strategy);
        }

        /// <summary>
        /// Raised when the strategy's workflow palette selects an item. The form then marks that
        /// same item through CheckPaletteItem.
        /// </summary>
        internal static void OnPaletteItemSelected(object p, PaletteItem item)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            MainRibbonForm form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
            {
                return;
            }
            if (form.GetStrategyControl() != strategy)
            {
                return;
            }
            form.CheckPaletteItem(item);
        }

        /// <summary>
        /// The form is only needed for the guards, because PlaySound is static. The status message
        /// goes straight to it.
        /// </summary>
        internal static void OnStatusMessage(object p, string message)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            MainRibbonForm form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
            {
                return;
            }
            if (form.GetStrategyControl() != strategy)
            {
                return;
            }
            PlaySound(message);
        }

        /// <summary>
        /// Raised through OnComparisonModeDataLoading. The original sender and arguments go
        /// unchanged to DisableRibbonItems, and OnStrategyRefreshed makes the matching
        /// EnableRibbonItems call when loading ends.
        /// </summary>
        internal static void OnSettingsChanged(object p, EventArgs e)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            MainRibbonForm form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
            {
                return;
            }
            if (form.GetStrategyControl() != strategy)
            {
                return;
            }
            form.DisableRibbonItems(p, e);
        }

        /// <summary>
        /// Raised through OnComparisonModeDataLoaded, the counterpart of the loading event handled
        /// above.
        /// </summary>
        internal static void OnStrategyRefreshed(object p, EventArgs e)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            MainRibbonForm form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
            {
                return;
            }
            if (form.GetStrategyControl() != strategy)
            {
                return;
            }
            form.EnableRibbonItems(p, e);
        }

        /// <summary>
        /// Unlike its neighbours, this handler has no active-control check. The owning form
        /// relabels the item for any of its strategies, and SetItemLabel receives the control so it
        /// can find the matching item. If no owner is found, nothing happens.
        /// </summary>
        internal static void OnStrategyNameChanged(object p, string name)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            (FindOwnerForm(strategy) as MainRibbonForm)?.SetItemLabel(strategy, name);
        }

        internal static void OnUnderlyingDownloaded(object p, EventArgs e)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            MainRibbonForm form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
            {
                return;
            }
            if (form.GetStrategyControl() != strategy)
            {
                return;
            }
            // The chain ribbon bar follows HasUnderlying at the moment the download completes. For
            // example, if HasUnderlying is false then, the bar is disabled.
            form.ButtonRow.ChainRibbonBar.Enabled = strategy.HasUnderlying;
        }

        /// <summary>
        /// The sender is never examined. The target form comes from FindOpenForm, not from the
        /// strategy's owner, and only a null calc stops the call.
        /// </summary>
        internal static void OnOptionsEvaluatorCreated(object sender, OptionCalc calc, int row, int column)
        {
            if (calc == null)
            {
                return;
            }
            // Row and column are wrapped as nullable ints so that InitializeEvaluatorPanel always
            // gets both positions.
            FindOpenForm()?.InitializeEvaluatorPanel(calc, new int?(row), new int?(column));
        }

        internal static void OnWhatIfInitialized(object p, EventArgs e)
        {
            ctlStrategy strategy = p as ctlStrategy;
            if (strategy == null)
            {
                return;
            }
            MainRibbonForm form = FindOwnerForm(strategy) as MainRibbonForm;
            if (form == null)
            {
                return;
            }
            if (form.GetStrategyControl() != strategy)
            {
                return;
            }
            form.AlertsTab.RefreshWhatIfSettings(strategy);
        }

        /// <summary>
        /// A null control is ignored. Each .NET event keeps every subscription added, so calling
        /// this twice for the same control makes every handler run twice per event.
        /// </summary>
        protected static void AttachStrategyHandlers(ctlStrategy strategy)
        {
            if (strategy == null)
            {
                return;
            }
            strategy.OnWhatIfRecalculating += new EventHandler(OnStrategyRefreshRequested);
            strategy.OnWhatIfRecalculated += new EventHandler(OnStrategyPanelHidden);
            strategy.OnHolderInitializationComplete += new EventHandler(OnStrategyPanelShown);
            strategy.OnSetRecalculationProcess += new ctlComparison.OnSelectComparisonStrategyDelegate(OnComparisonSelected);
            strategy.OnHologramComplete += new ctlComparison.OnSelectComparisonStrategyDelegate(OnComparisonStrategyChanged);
            strategy.OnWorkflowPaletteItemSelected += new EventHandler<PaletteItem>(OnPaletteItemSelected);
            strategy.OnWorkflowStatusMessage += new EventHandler<string>(OnStatusMessage);
            strategy.OnComparisonModeDataLoading += new EventHandler(OnSettingsChanged);
            strategy.OnComparisonModeDataLoaded += new EventHandler(OnStrategyRefreshed);
            strategy.OnNameChanged += new EventHandler<string>(OnStrategyNameChanged);
            strategy.OnUnderlyingDownloadComplete += new EventHandler(OnUnderlyingDownloaded);
            strategy.OnCreateOptionsEvaluator += new OptionCalc.OnCreateOptionsEvaluatorDelegate(OnOptionsEvaluatorCreated);
            strategy.OnWhatIfInitializationComplete += new EventHandler(OnWhatIfInitialized);
        }

        /// <summary>
        /// Each removal builds a new delegate over the same static method. Delegates with the same
        /// method and a null target are equal, so the subscription added in AttachStrategyHandlers
        /// is found and removed. This list must stay in step with the attach list, or handlers will
        /// remain on a detached control.
        /// </summary>
        protected static void DetachStrategyHandlers(ctlStrategy strategy)
        {
            if (strategy == null)
            {
                return;
            }
            strategy.OnWhatIfRecalculating -= new EventHandler(OnStrategyRefreshRequested);
            strategy.OnWhatIfRecalculated -= new EventHandler(OnStrategyPanelHidden);
            strategy.OnHolderInitializationComplete -= new EventHandler(OnStrategyPanelShown);
            strategy.OnSetRecalculationProcess -= new ctlComparison.OnSelectComparisonStrategyDelegate(OnComparisonSelected);
            strategy.OnHologramComplete -= new ctlComparison.OnSelectComparisonStrategyDelegate(OnComparisonStrategyChanged);
            strategy.OnWorkflowPaletteItemSelected -= new EventHandler<PaletteItem>(OnPaletteItemSelected);
            strategy.OnWorkflowStatusMessage -= new EventHandler<string>(OnStatusMessage);
            strategy.OnComparisonModeDataLoading -= new EventHandler(OnSettingsChanged);
            strategy.OnComparisonModeDataLoaded -= new EventHandler(OnStrategyRefreshed);
            strategy.OnNameChanged -= new EventHandler<string>(OnStrategyNameChanged);
            strategy.OnUnderlyingDownloadComplete -= new EventHandler(OnUnderlyingDownloaded);
            strategy.OnCreateOptionsEvaluator -= new OptionCalc.OnCreateOptionsEvaluatorDelegate(OnOptionsEvaluatorCreated);
            strategy.OnWhatIfInitializationComplete -= new EventHandler(OnWhatIfInitialized);
        }
    }
}
