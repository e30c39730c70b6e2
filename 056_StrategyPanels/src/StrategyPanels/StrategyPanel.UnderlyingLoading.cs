/*
 * Lets the user pick futures for a strategy's underlying. LoadUnderlyings first asks the data
 * panel for an underlying. If there is none, and the strategy has no underlyings yet, it asks the
 * strategy view to add one and then takes the strategy's first underlying. If no underlying is
 * found, it shows a message form and stops. Otherwise ShowFuturesSelector opens a futures
 * selection form and sends its submit event to a per-call state object.
 */
using galdaLio;
using galdaLio.Underlyings;
using System;
using System.Windows.Forms;

namespace StrategyPanels
{
    internal sealed partial class StrategyPanel : IxroLio.UI.AbstractPartControl
    {

        public void LoadUnderlyings()
        {
            // Without a panel or a strategy there is nothing to load, so nothing is shown.
            if (DataPanel == null || strategy == null)
            {
                return;
            }

            Underlying underlying = IxroLio.Strategy.Resources.ctlBasket.GetUnderlying<IxroLio.Strategy.UI.CtlStrategyDataCompound>(DataPanel, 'Χ', 944);
            bool showMessage = false;

            if (underlying == null)
            {
                // The strategy already has underlyings but the panel gave none, so the user gets
                // the message and nothing is picked for them.
                if (strategy.Underlyings != null && strategy.Underlyings.Count >= 1)
                {
                    showMessage = true;
                }
                else if (StrategyView == null || !StrategyView.AddUnderlying())
                {
                    showMessage = true;
                }
                else if (strategy.Underlyings != null && strategy.Underlyings.Count >= 1)
                {
                    // The view added an underlying, so the first one in the list is used.
                    underlying = strategy.Underlyings[0];
                }
                else
                {
                    showMessage = true;
                }
            }

            if (underlying == null || showMessage)
            {
                IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText15(), IxroLio.Strategy.Resources.ctlGeneral.GetLocalizedText14(), true, null, 159, 'ù');
                return;
            }

            ShowFuturesSelector(this, underlying);
        }

        private void ShowFuturesSelector(object sender, Underlying underlying)
        {
            // The state keeps the underlying, the owning panel and the form together for the
            // OnFuturesSelected handler.
            StrategyPanel.FutureSelectionState state = new StrategyPanel.FutureSelectionState();
            state.underlying = underlying;
            state.owner = this;

            // A null underlying returns before any form is made.
            if (state.underlying == null)
            {
                return;
            }

            state.selectionForm = new IxroLio.UI.Forms.Securities.frmSelectFutures(IxroLio.Strategy.Classes.ImportPosition.ResolveSymbol<Security>(state.underlying, 898, 989), null, true, true);
            StrategySettingsForm.ShowAndFocus<Control>(state.selectionForm, 333, 341);
            state.selectionForm.OnSubmit += new EventHandler<EventArgs>(state.OnFuturesSelected);
        }
    }
}
