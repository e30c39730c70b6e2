/*
 * Forwards chain, simple-chain, chart and underlying-selection actions from this strategy part
 * control to shared helper methods. Most methods return quietly when the control they need has not
 * been created, so any of them can be called before the panels exist. Underlying selection first
 * settles on an Underlying, either the one picked in the strategy data or one newly added to an
 * empty strategy. It then opens a futures selection form whose submit event is handled through a
 * closure that holds that underlying and this control.
 */
namespace StrategyPanels
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using galdaLio;
    using galdaLio.Underlyings;
    using IxroLio.Chain.Controls;
    using IxroLio.Payoff.Controls;
    using IxroLio.Strategy.UI;
    using IxroLio.UI;
    using IxroLio.UI.Forms.Securities;

    #endregion

    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        public void ApplyChainLayout()
        {
            if (ChainControl == null)
            {
                return;
            }

            IxroLio.Strategy.Properties.Resources.ApplyLayout<ctlChain>(ChainControl, 652, 759);
        }

        public void ApplyChainAndPendingFlags()
        {
            if (ChainControl == null)
            {
                return;
            }

            ApplyDefaultFilters<ctlChain>(ChainControl, 862, 808);
        }

        public void ApplyFutureOptionWarning()
        {
            if (ChainControl == null)
            {
                return;
            }

            IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.ApplyWarning<ctlChain>(ChainControl, '\u0329', '\u0325');
        }

        /// <summary>
        /// Each chain control is handled on its own: a missing ChainControl does not stop the
        /// SimpleChainControl update, and the same optional action goes to both.
        /// </summary>
        public void UpdateChains(Action action = null)
        {
            if (ChainControl != null)
            {
                IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.UpdateChain<ctlChain, Action>(ChainControl, action, 1013, 950);
            }

            if (SimpleChainControl == null)
            {
                return;
            }

            // new_chain_data is false, so this refreshes the simple chain rather than loading new
            // chain data.
            SimpleChainControl.ChainUpdate(new_chain_data: false, dock_showed_action: action);
        }

        /// <summary>
        /// Collapses the simple chain first, then the full chain, skipping whichever is null.
        /// </summary>
        public void CollapseExpiries()
        {
            if (SimpleChainControl != null)
            {
                IxroLio.Strategy.Resources.ctlTrades_it.CollapseSimpleChain<CtlSimpleChain>(SimpleChainControl, 866, 873);
            }

            if (ChainControl == null)
            {
                return;
            }

            ChainControl.CollapseAllExpiries();
        }

        public void ApplySimpleChainSettings()
        {
            if (SimpleChainControl == null)
            {
                return;
            }

            IxroLio.Strategy.Resources.ctlTrades.ApplySimpleChainSettings<CtlSimpleChain>(SimpleChainControl, '\u017B', '\u017B');
        }

        /// <summary>
        /// Unlike the chain methods, this one has no null check and passes ChartsCompound on as it
        /// is.
        /// </summary>
        public void ApplyChartsCompound()
        {
            ControlHelpers.ApplyChartsCompound<ctlChartsCompound>(ChartsCompound, 485, 411);
        }

        public void RefreshChartsCompound()
        {
            IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.RefreshChartsCompound<ctlChartsCompound>(ChartsCompound, 508, 427);
        }

        public void ProcessUnderlyingSelection()
        {
            if (StrategyData == null || strategy == null)
            {
                return;
            }

            Security objData = IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.GetSelectedSecurity<CtlStrategyDataCompound>(StrategyData, 594, 561);
            bool failed = false;

            // A selection that is not an Underlying is only replaced when the strategy has no
            // underlyings yet. In that case StrategyControl must add one, and the first entry is
            // then used. A strategy that already has one or more underlyings counts as a failure.
            if (!(objData is Underlying))
            {
                if (strategy.Underlyings != null && strategy.Underlyings.Count >= 1)
                {
                    failed = true;
                }
                else if (StrategyControl == null || !StrategyControl.AddUnderlying())
                {
                    failed = true;
                }
                else if (strategy.Underlyings != null && strategy.Underlyings.Count >= 1)
                {
                    objData = strategy.Underlyings[0];
                }
                else
                {
                    failed = true;
                }
            }

            // Checks the type again, so a first entry taken above that is null or not an
            // Underlying still fails.
            if (!(objData is Underlying))
            {
                failed = true;
            }

            // On failure a message is shown and no futures selector opens.
            if (failed)
            {
                IxroLio.Strategy.Properties.Resources.ShowMessage<IWin32Window, string, string>(IxroLio.Strategy.Resources.ctlGeneral.GetDialogOwner(), IxroLio.Strategy.Resources.ctlGeneral.GetMessageText(), true, null, 963, '\u039C');
                return;
            }

            ShowFuturesSelector(this, objData as Underlying);
        }

        /// <summary>
        /// The closure keeps the underlying and this owner together so its submit handler can still
        /// reach them after this method returns.
        /// </summary>
        private void ShowFuturesSelector(object sender, Underlying objUnderlying)
        {
            var closure = new FuturesSelectionClosure();
            closure.Underlying = objUnderlying;
            closure.Owner = this;

            if (closure.Underlying == null)
            {
                return;
            }

            // The form is built from the symbol selection for the closure's underlying. The
            // closure keeps the form so the handler can use it.
            closure.SelectionForm = new frmSelectFutures(StrategySettingsPanel2.GetSymbolSelection<Security>(closure.Underlying, 119, '\u001B'), (string)null, true, true);
            LegEditorForm.ShowControl<Control>(closure.SelectionForm, 857, '\u0327');
            // The submit handler is attached after ShowControl has been called on the form.
            closure.SelectionForm.OnSubmit += closure.OnFuturesSelected;
        }
    }
}
