/*
 * Handles a chart order panel's events. When shown, it resets the quantity input. On validation,
 * it adjusts the typed quantity using the selected symbol's order block size. Eight handlers
 * recolor the submit button, each pairing a background from a helper with black or white text. The
 * validation handler uses selectedSymbol and controls.QuantityInput, both inherited from the base
 * class, so they must be assigned before validation runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.Editors;

namespace App.Trading
{
    internal sealed partial class ChartOrderPanel : ChartOrderParameters
    {
        private void OnShown(object sender, EventArgs e)
        {
            // Resets the quantity input through the helper, using fixed arguments, when the panel
            // is shown.
            HistoryParametersControl.ResetVisualInput<VisualControlBase>(controls.QuantityInput, '\u01A5', '\u019C');
        }

        private void OnValidating(object sender, CancelEventArgs e)
        {
            // Returns without touching the input if this check on selectedSymbol fails; the lines
            // below read selectedSymbol's block size, so they depend on this check passing.
            if (!ControlHelper.AreSelectionsEqual<SymbolSelection, SymbolSelection>(selectedSymbol, null, 409, '\u01F6'))
            {
                return;
            }

            // If the block size fails this check, validation ends and the typed quantity is left
            // unchanged.
            if (!PortfolioBook.IsValidPriceValue(selectedSymbol.OrdersQuantityBlockSize, 137, 213))
            {
                return;
            }

            // The typed value and the block size go through RoundToTick, and that result goes
            // through GetMaximumRate before being compared.
            double quantity = ScopeMarkerAttribute.RoundToTick(OptionChainForm.GetInputValue<DoubleInput>(controls.QuantityInput, '\u0097', 154), selectedSymbol.OrdersQuantityBlockSize, '\u0270', '\u0201');

            quantity = Fendetix.Resources.Fendetix.GetMaximumRate(quantity, selectedSymbol.OrdersQuantityBlockSize, 889, 863);
            // The value is written back only when the adjusted value differs; if both are 100, the
            // difference is 0, which is not above double.Epsilon, so Value stays as it is.
            // e.Cancel is never set, so validation never blocks focus.
            if (Math.Abs(quantity - ((DoubleInput)controls.QuantityInput).Value) > double.Epsilon)
            {
                ((DoubleInput)controls.QuantityInput).Value = quantity;
            }
        }

        private void ResetButtonTextColor(object sender, EventArgs e)
        {
            // The background is set first, then the text color; the default-color handlers use
            // black text.
            ScopeMarkerAttribute.SetControlColors<Control>(SubmitButton, OptionChainForm.GetDefaultColor(84, '\u0016'), 854, 885);
            SubmitButton.TextColor = Color.Black;
        }

        private void HighlightButtonText(object sender, EventArgs e)
        {
            // The handlers that use a green background set white text.
            ScopeMarkerAttribute.SetControlColors<Control>(SubmitButton, StringResolver.GetGreenColor('\u016A', '\u0150'), 474, 505);
            SubmitButton.TextColor = Color.White;
        }

        private void StyleButtonText(object sender, EventArgs e)
        {
            ScopeMarkerAttribute.SetControlColors<Control>(SubmitButton, StringResolver.GetGreenColor('\u0189', '\u01B3'), 907, 936);
            SubmitButton.TextColor = Color.White;
        }

        private void DimButtonText(object sender, EventArgs e)
        {
            ScopeMarkerAttribute.SetControlColors<Control>(SubmitButton, OptionChainForm.GetDefaultColor(810, '\u0368'), 391, 420);
            SubmitButton.TextColor = Color.Black;
        }

        private void ShadeButtonText(object sender, EventArgs e)
        {
            // The status-color handlers differ only in the arguments they pass to PickStatusColor
            // and in whether they choose black or white text.
            ScopeMarkerAttribute.SetControlColors<Control>(SubmitButton, PortfolioBook.PickStatusColor(337, 298), 226, 193);
            SubmitButton.TextColor = Color.Black;
        }

        private void TextHelper(object sender, EventArgs e)
        {
            ScopeMarkerAttribute.SetControlColors<Control>(SubmitButton, PortfolioBook.PickStatusColor(462, 434), 791, 820);
            SubmitButton.TextColor = Color.White;
        }

        private void ControlStyler(object sender, EventArgs e)
        {
            ScopeMarkerAttribute.SetControlColors<Control>(SubmitButton, PortfolioBook.PickStatusColor(283, 359), 571, 536);
            SubmitButton.TextColor = Color.White;
        }

        private void RestoreButtonText(object sender, EventArgs e)
        {
            ScopeMarkerAttribute.SetControlColors<Control>(SubmitButton, PortfolioBook.PickStatusColor(235, 144), 347, 376);
            SubmitButton.TextColor = Color.Black;
        }

        private void RefreshParentPanel()
        {
            // Refreshes controls.LayoutPanel with fixed arguments, so every call does the same
            // work.
            TradingSessionSelection.RefreshControl<Control>(controls.LayoutPanel, 342, '\u0133');
        }
    }
}
