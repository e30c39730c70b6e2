/*
 * Adds options to a trading strategy from dragged text, and finds the underlying behind the grid's
 * active row. A drop is split into lines of the form underlying§option. Each line is looked up
 * against the strategy's underlyings and their option chains, then passed to AddOptionToStrategy.
 * That method builds a Black-Scholes call or put, copies order settings from the underlying and
 * registers the option there. The static constructor sets the shared property list and colours,
 * and two handlers select the strategy before raising OpenFuturesAndOptionView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Security_Editors;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        #region Methods

        /// <summary>
        /// Handles the DragDrop event of the DataExplorerView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e"><see cref="DragEventArgs" /> instance containing the event data.</param>
        private void HandleDragDrop(object sender, DragEventArgs e)
        {
            // drop a symbol from the explorer
            if (isReady)
                return;

            // Set once any line yields a new option, so the strategy's Changed flag is raised once
            // per drop rather than once per option.
            var changes = false;
            var opts = e.Data.GetData(typeof(string)) as string;

            if (!string.IsNullOrEmpty(opts))
            {
                // Each non-empty line is one dropped option; blank lines are discarded, and a text
                // with no lines ends the handler without changes.
                var splitted = opts.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (splitted != null && splitted.Length >= 1)
                {
                    foreach (var se in splitted)
                    {
                        // Expected form is underlyingId§optionId: the first part goes to s1 and
                        // the second to s2, parts beyond the second are ignored, and lines with
                        // fewer than two parts are skipped.
                        var symbols = se.Split(new[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
                        if (symbols != null && symbols.Length >= 2)
                        {
                            var s1 = symbols[0];
                            var s2 = symbols[1];

                            // An unknown identifier, a non-Underlying result or an underlying
                            // without an option chain skips the line silently.
                            var underlying = ParsingUtilities.FindUnderlyingFromIdentifier(strategy, s1) as Underlying;
                            if (underlying != null && underlying.OptionChain != null)
                            {
                                var opt = underlying.OptionChain.GetElementFromIdentifier(s2) as OptionChainElement;
                                // Only options the strategy does not already hold are added, so
                                // dropping an existing option neither flags it ManuallyAdded nor
                                // marks the strategy changed.
                                if (opt != null && frmEditDividends.SetDividendForStrategy(strategy, s1, opt) == null)
                                {
                                    var io = AddOptionToStrategy(s1, opt);
                                    if (io != null)
                                    {
                                        io.ManuallyAdded = true;
                                        changes = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                    return;
            }
            else
                return;

            if (changes)
                strategy.Changed = true;
        }

        /// <summary>
        /// adds the given option to strategy
        /// </summary>
        /// <param name="underlyingIdentifier">The underlying identifier.</param>
        /// <param name="elem">The elem.</param>
        /// <returns></returns>
        public Option AddOptionToStrategy(string underlyingIdentifier, OptionChainElement elem)
        {
            // Each missing input returns null instead of throwing, which the drop handler treats
            // as nothing added.
            if (strategy == null)
                return null;
            if (string.IsNullOrEmpty(underlyingIdentifier))
                return null;
            if (elem == null)
                return null;
            if (elem.Symbol == null)
                return null;

            // the strategy may already hold the option
            var opt = frmEditDividends.SetDividendForStrategy(strategy, underlyingIdentifier, elem);
            if (opt != null)
                return opt;

            Security sec;
            // get underlying
            sec = ParsingUtilities.FindUnderlyingFromIdentifier(strategy, underlyingIdentifier);

            // Options can only be attached to an Underlying, so a failed lookup or any other kind
            // of security gives null.
            if (!(sec is Underlying)) return null;

            Option op;
            // Any series other than Call is built as a put.
            if (elem.Series == OptionSeries.Call)
                op = new OptionBlackScholesCall(elem.Symbol.DataFeed, elem.Symbol);
            else
                op = new OptionBlackScholesPut(elem.Symbol.DataFeed, elem.Symbol);

            // The new option's DMA extensions, deposit and order type index start equal to those
            // of its underlying's symbol.
            op.Symbol.BrokerOrderParameters.DmaOrderExtensions = ((Underlying)sec).Symbol.BrokerOrderParameters.DmaOrderExtensions;
            op.Symbol.BrokerOrderParameters.Deposit = ((Underlying)sec).Symbol.BrokerOrderParameters.Deposit;
            op.Symbol.BrokerOrderParameters.OrderTypeIndex = ((Underlying)sec).Symbol.BrokerOrderParameters.OrderTypeIndex;
            op.Strike = elem.Strike;
            op.ExpiryDate = elem.Expiry;
            // Every new option starts with volatility set to 20.
            op.Volatility = 20;
            // Real-time updates are started before the option is handed to the underlying.
            op.StartRealTime(true);
            ((Underlying)sec).AddOption(ref op);
            // AddOption takes op by ref, so the value returned is whatever AddOption leaves in it.
            return op;
        }

        /// <summary>
        /// Gets the selected underlying.
        /// </summary>
        /// <returns></returns>
        public Underlying GetSelectedUnderlying()
        {
            // Resolves the active row's Tag: an option yields its underlying asset, an underlying
            // future its underlying, and an Underlying itself. Any other tag, a missing link or no
            // active row gives null.
            var row = grid.PrimaryGrid.ActiveRow as GridRow;
            if (row == null)
                return null;
            var option = row.Tag as Option;
            if (option != null && option.UnderlyingAsset != null)
                return option.UnderlyingAsset;
            var unf = row.Tag as UnderlyingFuture;
            if (unf != null && unf.Underlying != null)
                return unf.Underlying;
            return row.Tag as Underlying;
        }

        /// <summary>
        /// Hides the legend panel.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ToggleLegendVisibility(object sender, EventArgs e)
        {
            // Every call sets Visible to false; this handler never shows the panel.
            pnlLegend.Visible = false;
        }

        #endregion

        #region constructor / destructor

        /// <summary>
        /// Initializes <see cref="CtlStrategyMixedLegs"/> class.
        /// </summary>
        [SecuritySafeCritical]
        static CtlStrategyMixedLegs()
        {
            // Runs once for the type, so this property list and both colours are shared by all
            // instances.
            securityPropertyList = new List<Security.Properties>{
           Security.Properties.Tradeable,
           Security.Properties.Symbol,
           Security.Properties.Name
             };

            //Color
            highlightColor = Color.FromArgb(255, 244, 204);
            baseColor = Color.IndianRed;
        }
        #endregion

        #region open futures and option view

        /// <summary>
        /// Selects the current strategy and raises the event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void RaiseStrategyChanged(object sender, EventArgs e)
        {
            // The strategy is selected before listeners are told, so handlers of
            // OpenFuturesAndOptionView see it selected; with no strategy the event is still
            // raised.
            if (strategy != null)
                SetStrategySelection(strategy, true);
            // Copying the delegate to a local keeps the null check and the call on the same
            // invocation list even if a subscriber detaches in between.
            var eCtlStratAction = OpenFuturesAndOptionView;
            if (eCtlStratAction != null)
                eCtlStratAction(this, EventArgs.Empty);
        }

        /// <summary>
        /// Does the same as RaiseStrategyChanged, step for step.
        /// </summary>
        private void RaiseStrategyChangedLegacy(object sender, EventArgs e)
        {
            if (strategy != null)
                SetStrategySelection(strategy, true);
            var eCtlStratAction = OpenFuturesAndOptionView;
            if (eCtlStratAction != null)
                eCtlStratAction(this, EventArgs.Empty);
        }

        #endregion
    }
}
