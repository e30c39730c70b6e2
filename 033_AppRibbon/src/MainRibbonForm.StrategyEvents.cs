/*
 * Routes events raised by a strategy control to the ribbon form that hosts it. SubscribeEvents
 * attaches static handlers to one strategy and UnsubscribeEvents detaches them, partly with += and
 * -= and partly through generic helper calls. Because the handlers are static and hold no form,
 * each one recovers its form from the sender: it casts the sender to ctlStrategy, looks up the
 * owner with FindOwnerForm and, in most handlers, acts only when that form's GetStrategy returns
 * the sender. Events from a strategy other than the form's current one therefore leave the ribbon
 * unchanged.
 */
using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        // Methods
        internal static void HandleComparisonSelected(object sender, int index)
        {
            // A sender of any other type, or a null sender, makes the as-cast yield null, and the
            // event is dropped without effect.
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                // The owner comes back typed as RibbonForm, so the null test guards a strategy
                // with no owner before the cast to MainRibbonForm.
                DevComponents.DotNetBar.RibbonForm form = FindOwnerForm(strategy);
                // Only the form whose current strategy is this sender refreshes its status bar
                // buttons, so a selection made in a background strategy changes nothing.
                if ((form != null) && (((MainRibbonForm) form).GetStrategy() == strategy))
                {
                    ((MainRibbonForm) form).BarStatus.UpdateButtonStates(strategy);
                }
            }
        }

        /// <summary>
        /// Refreshes the active view's mode buttons for the current strategy when a comparison
        /// strategy is deselected; the index argument is not used.
        /// </summary>
        internal static void HandleStrategyDeselected(object sender, int index)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                object form = FindOwnerForm(strategy);
                // An is-test replaces the null check here, so both a missing owner and an owner
                // that is not a MainRibbonForm are skipped.
                if ((form is MainRibbonForm) && (((MainRibbonForm) form).GetStrategy() == strategy))
                {
                    ((MainRibbonForm) form).ActiveView.UpdateModeButtons(strategy);
                }
            }
        }

        /// <summary>
        /// Mirrors the palette item chosen in the strategy's workflow designer into the ribbon by
        /// checking the matching item, for the current strategy only.
        /// </summary>
        internal static void HandlePaletteItemSelected(object sender, IxroLio.Workflow.Designer.PaletteItem item)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                DevComponents.DotNetBar.RibbonForm form = FindOwnerForm(strategy);
                if ((form != null) && (((MainRibbonForm) form).GetStrategy() == strategy))
                {
                    ((MainRibbonForm) form).SetPaletteItemChecked(item);
                }
            }
        }

        internal static void HandleWorkflowStatusMessage(object sender, string message)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                object form = FindOwnerForm(strategy);
                if ((form is MainRibbonForm) && (((MainRibbonForm) form).GetStrategy() == strategy))
                {
                    // The message text goes only to PlayNotificationSound; nothing else is done
                    // with it here.
                    PlayNotificationSound(message);
                }
            }
        }

        /// <summary>
        /// Once the current strategy refreshes, feature items are enabled, with the original sender
        /// and event args passed through unchanged.
        /// </summary>
        internal static void HandleStrategyRefreshed(object sender, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                object form = FindOwnerForm(strategy);
                if ((form is MainRibbonForm) && (((MainRibbonForm) form).GetStrategy() == strategy))
                {
                    ((MainRibbonForm) form).EnableFeatureItems(sender, e);
                }
            }
        }

        /// <summary>
        /// The counterpart of HandleStrategyRefreshed: an evaluation of the current strategy
        /// disables the same feature items.
        /// </summary>
        internal static void HandleStrategyEvaluated(object sender, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                object form = FindOwnerForm(strategy);
                if ((form is MainRibbonForm) && (((MainRibbonForm) form).GetStrategy() == strategy))
                {
                    ((MainRibbonForm) form).DisableFeatureItems(sender, e);
                }
            }
        }

        internal static void HandleNameChanged(object sender, string name)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                // No current-strategy check here, so items of background strategies are renamed as
                // well; the null-conditional skips a strategy with no owner form.
                FindOwnerForm(strategy)?.SetItemText(strategy, name);
            }
        }

        internal static void HandleUnderlyingDownloaded(object sender, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                object form = FindOwnerForm(strategy);
                // The log view's chart bar is enabled or disabled according to a flag read from
                // the strategy through GetStrategyFlag.
                if ((form is MainRibbonForm) && (((MainRibbonForm) form).GetStrategy() == strategy))
                {
                    ((System.Windows.Forms.Control) ((MainRibbonForm) form).LogView.ChartBar).Enabled = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.GetStrategyFlag<IxroLio.Strategy.Controls.ctlStrategy>(strategy, 29, 123);
                }
            }
        }

        /// <summary>
        /// The sender is not used: the panel is created on the form returned by
        /// FindExistingInstance, not on the sender's owner, and the two indices are passed on
        /// unchanged.
        /// </summary>
        internal static void HandleOptionsEvaluatorCreated(object sender, elbeRen.OptionCalc optionCalc, int firstIndex, int secondIndex)
        {
            // A null calculator, or no existing form at the null-conditional below, means no panel
            // is created.
            if (optionCalc != null)
            {
                FindExistingInstance()?.CreateOptionEvaluatorPanel(optionCalc, firstIndex, secondIndex);
            }
        }

        internal static void HandleWhatIfInitialized(object sender, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = sender as IxroLio.Strategy.Controls.ctlStrategy;
            if (strategy != null)
            {
                object form = FindOwnerForm(strategy);
                // When what-if initialization finishes for the current strategy, its settings are
                // loaded into the active view.
                if ((form is MainRibbonForm) && (((MainRibbonForm) form).GetStrategy() == strategy))
                {
                    ((MainRibbonForm) form).ActiveView.LoadStrategySettings(strategy);
                }
            }
        }

        /// <summary>
        /// Attaches every handler in this partial, plus OnStrategyActivated, OnStrategyRefresh and
        /// OnStrategySelectionChanged, to one strategy; a null strategy does nothing. The += lines
        /// do not check for an existing subscription, so calling this twice without
        /// UnsubscribeEvents in between makes those handlers run twice per event.
        /// </summary>
        protected static void SubscribeEvents(IxroLio.Strategy.Controls.ctlStrategy strategy)
        {
            if (strategy != null)
            {
                // These first handlers go through generic helpers that receive the strategy, a new
                // delegate wrapping the handler and two further arguments.
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.AddStrategyEventHandler<IxroLio.Strategy.Controls.ctlStrategy, EventHandler>(strategy, new EventHandler(MainRibbonForm.OnStrategyActivated), 785, '\u0301');
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.AddStrategyEventHandler<IxroLio.Strategy.Controls.ctlStrategy, EventHandler>(strategy, new EventHandler(MainRibbonForm.OnStrategyRefresh), 981, '\u03C4');
                ChartSizeHelper.AddSelectionChangedHandler<IxroLio.Strategy.Controls.ctlStrategy, EventHandler>(strategy, new EventHandler(MainRibbonForm.OnStrategySelectionChanged), '\u03D1', 977);
                DataFeedGridForm.SubscribeComparisonSelection<IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate, IxroLio.Strategy.Controls.ctlStrategy>(strategy, new IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate(MainRibbonForm.HandleComparisonSelected), 786, 803);
                brameDor.Resources.Forms.frmAbout.UpdateSelectComparisonHandler<IxroLio.Strategy.Controls.ctlStrategy, IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate>(strategy, new IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate(MainRibbonForm.HandleStrategyDeselected), 85, '\'');
                // Events the control exposes directly are attached with +=.
                strategy.OnWorkflowPaletteItemSelected += new EventHandler<IxroLio.Workflow.Designer.PaletteItem>(MainRibbonForm.HandlePaletteItemSelected);
                strategy.OnWorkflowStatusMessage += new EventHandler<string>(MainRibbonForm.HandleWorkflowStatusMessage);
                brameDor.Forms.Subviews.CtlSettingsSpeech.AddStrategyRefreshedHandler<IxroLio.Strategy.Controls.ctlStrategy, EventHandler>(strategy, new EventHandler(MainRibbonForm.HandleStrategyRefreshed), 330, 376);
                brameDor.frmCalcoliRapidiCommissioni.ApplyStrategyEventHandler<EventHandler, IxroLio.Strategy.Controls.ctlStrategy>(strategy, new EventHandler(MainRibbonForm.HandleStrategyEvaluated), 239, 156);
                strategy.OnNameChanged += new EventHandler<string>(MainRibbonForm.HandleNameChanged);
                strategy.OnUnderlyingDownloadComplete += new EventHandler(MainRibbonForm.HandleUnderlyingDownloaded);
                strategy.OnCreateOptionsEvaluator += new elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate(MainRibbonForm.HandleOptionsEvaluatorCreated);
                strategy.OnWhatIfInitializationComplete += new EventHandler(MainRibbonForm.HandleWhatIfInitialized);
            }
        }

        /// <summary>
        /// Detaches, for one strategy, the handlers attached by SubscribeEvents; a null strategy
        /// does nothing.
        /// </summary>
        protected static void UnsubscribeEvents(IxroLio.Strategy.Controls.ctlStrategy strategy)
        {
            if (strategy != null)
            {
                // Removal of the first handlers again goes through generic helpers taking the
                // strategy, a new delegate and two further arguments.
                brameDor.Resources.Forms.frmMainImages.RemoveStrategyEventHandler<IxroLio.Strategy.Controls.ctlStrategy, EventHandler>(strategy, new EventHandler(MainRibbonForm.OnStrategyActivated), 339, 307);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.RemoveStrategyRefreshHandler<IxroLio.Strategy.Controls.ctlStrategy, EventHandler>(strategy, new EventHandler(MainRibbonForm.OnStrategyRefresh), '\u00BD', 210);
                brameDor.Resources.Forms.Ribbon.RibbonTools.RemoveStrategyHandler<EventHandler, IxroLio.Strategy.Controls.ctlStrategy>(strategy, new EventHandler(MainRibbonForm.OnStrategySelectionChanged), '\u00EE', 229);
                brameDor.Resources.Forms.frmAbout.UpdateSelectComparisonHandler<IxroLio.Strategy.Controls.ctlStrategy, IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate>(strategy, new IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate(MainRibbonForm.HandleComparisonSelected), 100, '\u0017');
                brameDor.frmAbout.UnsubscribeWhatIfStrategy<IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate, IxroLio.Strategy.Controls.ctlStrategy>(strategy, new IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate(MainRibbonForm.HandleStrategyDeselected), '\u0208', 613);
                // Removing with -= and a freshly built delegate works because delegates for the
                // same static method compare equal; removing a handler that was never added leaves
                // the event unchanged.
                strategy.OnWorkflowPaletteItemSelected -= new EventHandler<IxroLio.Workflow.Designer.PaletteItem>(MainRibbonForm.HandlePaletteItemSelected);
                strategy.OnWorkflowStatusMessage -= new EventHandler<string>(MainRibbonForm.HandleWorkflowStatusMessage);
                brameDor.frmCalcoliRapidiCommissioni.ApplyStrategyEventHandler<EventHandler, IxroLio.Strategy.Controls.ctlStrategy>(strategy, new EventHandler(MainRibbonForm.HandleStrategyRefreshed), 757, 641);
                brameDor.Resources.Forms.Ribbon.RibbonTools.RemoveStrategyHandler<EventHandler, IxroLio.Strategy.Controls.ctlStrategy>(strategy, new EventHandler(MainRibbonForm.HandleStrategyEvaluated), '\u02EA', 742);
                strategy.OnNameChanged -= new EventHandler<string>(MainRibbonForm.HandleNameChanged);
                strategy.OnUnderlyingDownloadComplete -= new EventHandler(MainRibbonForm.HandleUnderlyingDownloaded);
                strategy.OnCreateOptionsEvaluator -= new elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate(MainRibbonForm.HandleOptionsEvaluatorCreated);
                strategy.OnWhatIfInitializationComplete -= new EventHandler(MainRibbonForm.HandleWhatIfInitialized);
            }
        }
    }
}
