/*
 * Turns rows of a symbol grid into SymbolSelection results for the dialog, attaching the broker
 * order parameters chosen in the broker combo. The OK button and a cell double-click both resolve
 * rows through FindSelectionForRow. That method reuses a selection stored in the row tag, or
 * builds one from an instrument model, and rejects instruments without options when
 * ShowOnlyOptions is set. A rejection shows an error naming the symbols and keeps the dialog open;
 * otherwise the shared multipleSelection list and Selection are filled and the dialog closes with
 * OK. Other handlers color symbols that have options, reload instruments on filter edits or timer
 * ticks, and relabel chain nodes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.AdvTree;
using beeUI;

namespace OrderEntry
{
    internal sealed partial class BrokerSymbolWindow : SymbolSelectionWindow
    {
        /// <summary>
        /// Walks every row of the primary grid, not only highlighted ones, so the whole grid must
        /// be acceptable for OK to succeed.
        /// </summary>
        private void OnOkClicked(object sender, EventArgs e)
        {
            if (this.contextModel.Owner == null) return;
            // Calls Change with -1 for due time and period before rows are read; none of the paths
            // below call Change again.
            if (this.refreshTimer != null) this.refreshTimer.Change(-1, -1);
            ComboItem comboItem = this.brokerComboBox.SelectedItem as ComboItem;
            // With no broker item chosen the click does nothing further, and the timer has already
            // been changed above.
            if (comboItem == null)
            {
                return;
            }
            BrokerOrderParameters orderParameters = comboItem.Value as BrokerOrderParameters;
            // multipleSelection is shared with the double-click handler and is rebuilt from
            // scratch on each click.
            multipleSelection.Clear();
            bool anyRejected = false;
            HashSet<string> rejectedSymbols = new HashSet<string>();
            foreach (GridRow row in this.symbolGrid.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;
                bool rejected = false;
                // Each row reports its own rejection, which is OR-ed into anyRejected so one bad
                // row blocks the whole OK.
                SymbolSelection selection = this.FindSelectionForRow(row, ref rejected);
                anyRejected |= rejected;
                if (selection == null)
                {
                    if (!rejected)
                        continue;
                    string symbol;
                    // A null cell value or a failing lookup lands in the catch and gives an empty
                    // symbol, so that row still blocks OK but is not named in the message.
                    try
                    {
                        symbol = row.Cells[this.contextModel.SymbolColumn].Value.ToString();
                    }
                    catch
                    {
                        symbol = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(symbol))
                    {
                        rejectedSymbols.Add(symbol);
                    }
                    continue;
                }
                if (orderParameters != null)
                    selection.BrokerOrderParameters = orderParameters;
                multipleSelection.Add(selection);
            }
            // Example: one row resolves to a selection and another is rejected with symbol "XYZ";
            // the list is cleared, the error text is formatted with "XYZ", and the dialog stays
            // open. If no rejected symbol could be read, it stays open with no message.
            if (anyRejected)
            {
                multipleSelection.Clear();
                if (rejectedSymbols.Count > 0)
                {
                    var symbols = string.Join(",", rejectedSymbols);
                    beeDialogs.ShowTaskError(TelvaLio.Resources.DialogHelpers.GetResourceText19(), string.Format(TelvaLio.Resources.DialogHelpers.GetResourceText29(), symbols), true);
                }
                return;
            }
            // Only the first collected entry becomes Selection. If no row resolved, Selection is
            // left as it was and the dialog still closes with OK.
            if (multipleSelection.Count > 0)
            {
                base.Selection = multipleSelection[0];
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Accepts just the clicked row; unlike OK, it leaves the refresh timer alone and checks
        /// the broker combo only after the row resolved.
        /// </summary>
        private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (this.contextModel.Owner == null) return;
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
                return;
            bool rejected = false;
            SymbolSelection selection = this.FindSelectionForRow(e.GridCell.GridRow, ref rejected);
            if (selection == null)
            {
                if (!rejected)
                    return;
                string symbol;
                try
                {
                    symbol = e.GridCell.GridRow.Cells[this.contextModel.SymbolColumn].Value.ToString();
                }
                catch
                {
                    symbol = string.Empty;
                }
                if (!string.IsNullOrEmpty(symbol))
                {
                    // Uses the single-symbol message text rather than the list text used by OK.
                    beeDialogs.ShowTaskError(TelvaLio.Resources.DialogHelpers.GetResourceText19(), string.Format(TelvaLio.Resources.DialogHelpers.GetResourceText30(), symbol), true);
                }
                return;
            }
            ComboItem comboItem = this.brokerComboBox.SelectedItem as ComboItem;
            if (comboItem == null)
                return;
            BrokerOrderParameters orderParameters = comboItem.Value as BrokerOrderParameters;
            if (orderParameters != null)
                selection.BrokerOrderParameters = orderParameters;
            multipleSelection.Clear();
            multipleSelection.Add(selection);
            Selection = selection;
            this.DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Colors the symbol cell of instruments with options; selected style types return early
        /// and keep their default colors.
        /// </summary>
        private void OnGridGetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null || e.Style == null)
                return;
            if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;
            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }
            bool hasOptions = false;
            var instrument = e.GridCell.GridRow.Tag as TelvaLio.InstrumentModel;
            if (instrument != null)
                hasOptions = instrument.hasOptions.GetValueOrDefault();
            if (e.GridCell.GridColumn != this.contextModel.SymbolColumn)
                return;
            if (!hasOptions)
                return;
            e.Style.TextColor = this.contextModel.OptionsTextColor;
        }
        /// <summary>
        /// A SymbolSelection tag wins even under ShowOnlyOptions; then an InstrumentModel tag is
        /// tried; any other tag returns null without rejecting. A null hasOptions counts as no
        /// options.
        /// </summary>
        private SymbolSelection FindSelectionForRow(GridRow row, ref bool rejected)
        {
            rejected = false;
            if (row == null) return null;
            SymbolSelection existing = row.Tag as SymbolSelection;
            if (existing != null)
                return existing;
            TelvaLio.InstrumentModel instrument = row.Tag as TelvaLio.InstrumentModel;
            if (instrument == null)
                return null;
            if (ShowOnlyOptions)
            {
                if (!instrument.hasOptions.HasValue || !instrument.hasOptions.Value)
                {
                    rejected = true;
                    return null;
                }
            }
            return TelvaLio.BririRio.BuildSymbolSelection(instrument, instrument.marketIdentificationCode);
        }
        private void OnFilterChanged(object sender, EventArgs e)
        {
            // Empty or whitespace-only filter text skips the reload, so clearing the filter leaves
            // the current rows in place.
            if (string.IsNullOrEmpty(this.contextModel.FilterTextBox.Text.Trim()))
                return;
            LoadInstruments(this, EventArgs.Empty);
        }
        /// <summary>
        /// Changes the timer with -1 values before reloading.
        /// </summary>
        private void StopRefreshTimer(object state)
        {
            if (this.refreshTimer != null)
                this.refreshTimer.Change(-1, -1);
            LoadInstruments(this, EventArgs.Empty);
        }
        /// <summary>
        /// Never cancels the event; it only sets the first cell's text to the chain item's display
        /// name when the item has options.
        /// </summary>
        private void ValidateNodeSelection(object sender, AdvTreeNodeCancelEventArgs e)
        {
            if (e == null || e.Node == null)
                return;
            if (e.Node.Cells == null || e.Node.Cells.Count < 1)
                return;
            Cell cell = e.Node.Cells[0];
            if (cell == null)
                return;
            ChainItem item = cell.Tag as ChainItem;
            if (item == null)
                return;
            if (!item.HasOptions)
                return;
            cell.Text = item.DisplayName;
        }
    }
}
