/*
 * Event handlers that close the symbol selection dialog with a result. OK fills multipleSelection
 * from the grid and closes only if at least one symbol was loaded. Cancel empties the list and
 * clears Selection. Accepting an item makes the orders control's selection the only entry.
 */
using System;
using System.Windows.Forms;
using DataFeed;

namespace AccountsDetails
{
    internal sealed partial class BrokerOrderForm : SymbolSelectionWindow
    {
        private BrokerOrderParameters GetOrderParameters()
        {
            return BuildOrderParameters();
        }

        private void OnOkClicked(object @as, EventArgs by)
        {
            selectionGrid.LoadSelectedSymbols(dataFeed, multipleSelection);
            // With nothing loaded, OK leaves the dialog open.
            if (multipleSelection.Count > 0)
            {
                if (!supportMultiple)
                {
                    // In single mode only the first symbol becomes Selection; the list keeps them
                    // all.
                    base.Selection = multipleSelection[0];
                }
                StrategyParametersForm.SetDialogResult(this, DialogResult.OK, 193, 'Ã');
                Close();
            }
        }

        private void OnCancelClicked(object @as, EventArgs by)
        {
            // A cancelled dialog exposes no symbol, neither in the list nor in Selection.
            multipleSelection.Clear();
            base.Selection = null;
            StrategyParametersForm.SetDialogResult(this, DialogResult.Cancel, 434, 'ư');
            Close();
        }

        private void OnItemAccepted(object @as, EventArgs by)
        {
            multipleSelection.Clear();
            object obj = resourceHolder.OrdersControl.Selection;
            // The list gets the item only when the check against null reports unequal, yet
            // Selection is always assigned, and it becomes null if obj is not a SymbolSelection.
            if (!BalanceGridControl.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(obj as SymbolSelection, null, 'Ȁ', 584))
            {
                multipleSelection.Add((SymbolSelection)obj);
            }
            base.Selection = (obj as SymbolSelection);
            StrategyParametersForm.SetDialogResult(this, DialogResult.OK, 256, 'Ă');
            Close();
        }

        private void OnHelpRequested(object @as, EventArgs by)
        {
            // The grid may be absent, and then only the help is shown.
            if (selectionGrid != null)
            {
                selectionGrid.LoadSymbols(false);
                ComponentHelpers.TryFocusControl(selectionGrid, 711, 644);
                selectionGrid.ActivateColumnFilter();
            }
            ShowFastSelectionHelp();
        }
    }
}
