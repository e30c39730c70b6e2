/*
 * Handles the symbol selection dialog's buttons. OK gathers the grid's selected symbols into the
 * shared multipleSelection list, Cancel empties it, and accepting the editor's symbol replaces it
 * with that one item. Each closing path sets DialogResult before Close, and BuildOrderRequest
 * packs the combo-box texts into an order context.
 */
using DataFeed;
using System;
using System.Windows.Forms;

namespace SymbolGrid
{
    internal sealed partial class SymbolSelectionDialog : SymbolSelectionWindow
    {
        private SymbolStore.SymbolContext BuildOrderRequest()
        {
            var @this = new SymbolStore.SymbolContext();

            @this.Parameters = new BrokerOrderParameters
            {
                Deposit = symbolComboBox.Text,
                Account = accountCombo.Text
            };

            @this.Index = marketComboBox.SelectedIndex;

            if (@this.Parameters != null)
                @this.Parameters.AccountString = presenter.bank.GetAccountString(@this.Parameters);

            return @this;
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            presenter.gridPanel.CollectSelectedSymbols(presenter.bank, multipleSelection);

            // If nothing was collected, the dialog stays open and no result is set.
            if (multipleSelection.Count <= 0)
                return;

            // In single-select mode only the first collected symbol becomes Selection; otherwise
            // Selection keeps its earlier value.
            if (!supportMultiple)
                Selection = multipleSelection[0];

            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            multipleSelection.Clear();
            Selection = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnSelectionAccepted(object sender, EventArgs e)
        {
            multipleSelection.Clear();
            // A null editor symbol still closes with OK, leaving the list empty and Selection
            // null.
            object selection = presenter.editor.SelectedSymbol;

            if (selection != null)
            {
                multipleSelection.Add((SymbolSelection)selection);
            }

            Selection = selection as SymbolSelection;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnHelpClicked(object sender, EventArgs e)
        {
            if (presenter.gridPanel != null)
            {
                // The grid is reloaded, refreshed and given its column filter before the help is
                // shown.
                presenter.gridPanel.LoadSymbols(false);
                presenter.gridPanel.Refresh();
                presenter.gridPanel.ActivateColumnFilter();
            }

            ShowFastSelectionHelp();
        }
    }
}
