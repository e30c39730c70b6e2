/*
 * Handles the option chain grid's menu and button events: hiding or reconnecting single options,
 * setting the visible or detail level from a clicked menu item's tag, resetting state, redrawing
 * after load, and opening non-modal expiry and strike filter dialogs. Both filter handlers look up
 * the option chain of the strategy's main underlying and return without showing a dialog if the
 * strategy, underlying or chain is null. Each dialog's submit event is wired to a closure object
 * that holds the dialog and this control as its owner, so the closure's handler deals with the
 * result when the user submits.
 */
namespace OptionChainGrid
{
    using galdaLio;
    using galdaLio.Options;
    using galdaLio.Underlyings;
    using DataFeed;
    using IxroLio.Chain.Controls;
    using IxroLio.Chain.Properties;
    using IxroLio.Chain.Resources;
    using IxroLio.UI;
    using IxroLio.UI.Forms.Chain;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal sealed partial class OptionChainGridControl : AbstractPartControl
    {
        /// <summary>
        /// Does nothing for a null option or one that IsManuallyAdded reports as true; otherwise
        /// real-time data is stopped first and only then is the Hidden flag set.
        /// </summary>
        private static void HideOption(Option option)
        {
            if (option == null)
            {
                return;
            }
            if (IsManuallyAdded(option))
            {
                return;
            }
            FrmMissingUnderlyingPrice.StopSecurityRealTime<Security>(option, true);
            option.Hidden = true;
        }

        private static void ReconnectSecurity(Option option)
        {
            if (option == null)
            {
                return;
            }
            // Undoes hiding: the hidden flag is cleared only when the option is reported hidden,
            // and real-time is started only when the option is not already connected, so calling
            // this on a live option does not restart its feed.
            if (FrmMissingUnderlyingPrice.IsOptionHidden(option))
            {
                Resources.SetOptionHidden(option, false);
            }
            if (!option.Connected)
            {
                option.StartRealTime(true);
            }
        }

        private void OnVolatilityMenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }
            // A menu item without a tag carries no level, and returning here keeps the unboxing
            // cast below from throwing on null.
            if (CtlSimpleChain.GetToolStripItemTag<ToolStripItem>(menuItem) == null)
            {
                return;
            }
            this.VisibleLevel = (int)CtlSimpleChain.GetToolStripItemTag<ToolStripItem>(menuItem);
        }

        private void OnPriceMenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }
            // Same guard as the volatility handler, but the tag's value sets the detail level
            // instead.
            if (CtlSimpleChain.GetToolStripItemTag<ToolStripItem>(menuItem) == null)
            {
                return;
            }
            this.DetailLevel = (int)CtlSimpleChain.GetToolStripItemTag<ToolStripItem>(menuItem);
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            this.ResetState();
        }

        private void OnPartLoaded(object sender, EventArgs e)
        {
            RedrawControl<AbstractPartControl>(this);
        }

        private void OpenExpiryFilter(object sender, EventArgs e)
        {
            // The owner is set before the checks, so when any of them fails the closure is simply
            // dropped and no dialog appears.
            ExpiryDialogClosure closure = new ExpiryDialogClosure();
            closure.Owner = this;
            if (this.strategy == null || ctlQuickComparison.GetMainUnderlying(this.strategy) == null)
            {
                return;
            }
            DataFeed.OptionChain optionChain = ctlQuickComparison.GetOptionsChain<Underlying>(ctlQuickComparison.GetMainUnderlying(this.strategy));
            if (optionChain == null)
            {
                return;
            }
            // The dialog opens with the expirations that are currently selected.
            closure.Dialog = new FrmCustomFilterExpiries(optionChain, (List<OptionChainTradingClassExpirySelection>)this.GetSelectedExpirations());
            // The handler is attached before Show so that a submit is never missed.
            closure.Dialog.OnSubmit += new EventHandler<EventArgs>(closure.OnExpiryFilterClosed);
            closure.Dialog.Show();
        }

        private void OpenStrikeFilter(object sender, EventArgs e)
        {
            StrikeDialogClosure closure = new StrikeDialogClosure();
            closure.Owner = this;
            DataFeed.OptionChain optionChain = null;
            if (this.strategy != null)
            {
                Underlying underlying = ctlQuickComparison.GetMainUnderlying(this.strategy);
                if (underlying != null)
                {
                    optionChain = ctlQuickComparison.GetOptionsChain<Underlying>(underlying);
                }
            }
            if (optionChain == null)
            {
                return;
            }
            // Unlike the expiry dialog, this one also receives the strategy and the grid's
            // distinct prices.
            closure.Dialog = new frmCustomFilterStrikes(this.strategy, optionChain, this.GetDistinctPrices());
            closure.Dialog.OnSubmit += new EventHandler<EventArgs>(closure.OnStrikeFilterClosed);
            closure.Dialog.Show();
        }
    }
}
