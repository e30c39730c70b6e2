/*
 * Two event handlers for a book control. One forwards a new combo symbol only when a data feed
 * exists and the choice differs from the shared selection. The other syncs the order button's
 * inputs and colors with its checked state.
 */
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Trading {
    internal sealed partial class BookFeedControl : CtlBaseBook {
        protected void HandleSymbolComboChanged(object sender, EventArgs e) {
            object selectedItem = SymbolCombo.SelectedItem as beeUI.ComboItem;

            // Returns when nothing is selected or the item is not a ComboItem.
            if (!(selectedItem is beeUI.ComboItem)) return;

            object selection = (selectedItem as beeUI.ComboItem).Value as SymbolSelection;

            object current = SharedSelection.Value;

            if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 584, 545) == null) {
                return;
            }

            // A zero comparison result counts as unchanged, so no event is raised.
            if (EmbeddedAssemblyResolver.GetDatafeed<CtlBaseBook>(this, 999, 910).CompareRealtimeSymbols((SymbolSelection)current, selection as SymbolSelection) == 0) {
                return;
            }

            FireComboSelectionChanged((SymbolSelection)selection);
        }

        private void ApplyThemeColors(object sender, EventArgs e) {
            MetroColorGeneratorParameters colorParameters;

            // Both inputs take the button's checked state as their enabled flag.
            ControlEventBinder.SetEnabled<Control>(QuantityInput, PlaceOrderButton.Checked, 422, 424);
            ControlEventBinder.SetEnabled<Control>(CountInput, PlaceOrderButton.Checked, 292, 298);

            Fendetix.Resources.beeBook.SetColorTable<ButtonX>(PlaceOrderButton, eButtonColor.Flat, '\u0091', '\u009B');

            if (PlaceOrderButton.Checked) {
                colorParameters = ControlEventBinder.GetMetroColorParameters(888, 860);
                PlaceOrderButton.BackColor = colorParameters.BaseColor.Inverse();
            }
            else {
                colorParameters = ControlEventBinder.GetMetroColorParameters(111, 75);
                ControlEventBinder.SetBackColor<Control>(PlaceOrderButton, colorParameters.BaseColor, '̓', 837);
            }

            // Picks contrasting text from the back color's luminance: 200 gives black, 100 gives
            // white.
            PlaceOrderButton.ForeColor = PlaceOrderButton.BackColor.Luminance() > 127 ? Color.Black : Color.White;
            PlaceOrderButton.TextColor = PlaceOrderButton.ForeColor;

            // Update after Invalidate repaints at once rather than on a later paint message.
            PlaceOrderButton.Invalidate();
            PlaceOrderButton.Update();
        }
    }
}
