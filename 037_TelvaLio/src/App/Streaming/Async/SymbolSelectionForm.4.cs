/*
 * Lets a symbol selection dialog turn grid rows into symbol selections and close with OK. The OK
 * button and a cell double-click both read rows through GetSelectionFromRow, attach the broker
 * parameters chosen in brokerComboBox, and fill the shared multipleSelection list and Selection.
 * Rows rejected for lacking options are named in an error dialog instead. Other handlers colour
 * the names of instruments that have options, refresh the grid on search text changes or timer
 * ticks, and reset tree cell text before a node is selected.
 */
using DataFeed;
using TelvaLio;
using TelvaLio.Resources;
using DevComponents.AdvTree;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using InstrumentModel = TelvaLio.InstrumentModel;

namespace App.Streaming.Async
{
    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        private void OnOkClicked(object m, EventArgs n)
        {
            if (Theme.Bank == null) return;
            // Changes the refresh timer with -1 arguments before reading rows, so this happens
            // even when no broker item is selected and the method returns early.
            if (Theme.RefreshTimer != null)
                ListHelpers.ChangeTimer<System.Threading.Timer>(Theme.RefreshTimer, -1, -1, 103, 49);
            var comboItem = ControlFinder.GetSelectedItem<ComboBox>(brokerComboBox, 208, 168) as ComboItem;
            // With no broker item selected, the handler returns without closing the dialog.
            if (!(comboItem is ComboItem))
                return;
            var brokerParameters = comboItem.Value as BrokerOrderParameters;
            // multipleSelection is shared with OnCellDoubleClick, so it is rebuilt from scratch on
            // each press.
            multipleSelection.Clear();
            var anyFlagged = false;
            var flaggedNames = new HashSet<string>();
            foreach (GridRow row in ControlUtils.GetPanelRows<GridPanel>(ControlAccessors.GetPrimaryGridPanel<SuperGridControl>(Theme.Grid, 'ǈ', 'Ʀ'), 461, 439))
            {
                if ((object)row == null)
                    continue;
                var flagged = false;
                var selection = GetSelectionFromRow(row, ref flagged);
                anyFlagged |= flagged;
                // A null selection is either silently skipped or, when flagged, reported by its
                // name-column text.
                if (ControlUtils.AreEqual<SymbolSelection, SymbolSelection>(selection, null, 632, 595))
                {
                    if (!flagged)
                        continue;
                    string name;
                    // Any exception while reading the name is treated as an empty name, so that
                    // row adds nothing to the error list.
                    try { name = ControlAccessors.ConvertToText<object>(NewOrderRequest.GetCellValue<GridCell>(ListHelpers.GetCell<GridCellCollection, GridColumn>(ControlFinder.GetCells<GridRow>(row, 'Ρ', 930), Theme.NameColumn, 423, 446), 'Ȃ', 'Ȏ'), 'Ǽ', 'Ǩ') as string; }
                    catch { name = string.Empty; }
                    if (!CtlLogin.IsEmptyText<string>(name, 396, 389))
                        flaggedNames.Add(name);
                    continue;
                }
                // Each accepted selection gets the same broker parameters object when one is
                // present; otherwise it keeps its own.
                if (CollectionHelper.AreNotEqual<BrokerOrderParameters, BrokerOrderParameters>(brokerParameters, null, 483, 497))
                    selection.BrokerOrderParameters = brokerParameters;
                multipleSelection.Add(selection);
            }
            // One flagged row discards every collected selection, even when no flagged name could
            // be read.
            if (anyFlagged)
                multipleSelection.Clear();
            // With at least one name, an error dialog lists them and the dialog stays open so the
            // user can change the choice.
            if (flaggedNames.Count > 0)
            {
                var joinedNames = string.Join(ListHelpers.DecodeString(14L, 1, 1063094638), (IEnumerable<string>)flaggedNames);
                var message = string.Format(UiResources.SelectionErrorListFormat(), (object)joinedNames);
                beeDialogs.ShowTaskError(UiResources.SelectionErrorTitle(), message, true, null);
                return;
            }
            // Only the first collected selection becomes Selection; the rest remain in
            // multipleSelection.
            if (multipleSelection.Count > 0)
                Selection = multipleSelection[0];
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCellDoubleClick(object m, GridCellDoubleClickEventArgs n)
        {
            if (Theme.Bank == null) return;
            if ((object)n == null)
                return;
            if ((object)ListHelpers.GetGridCell<GridCellEventArgs>(n, 665, 731) == null)
                return;
            // Each guard stops the handler before GetSelectionFromRow, so a click with no cell or
            // row does nothing.
            if ((object)StringHelper.GetGridRow<GridCell>(ListHelpers.GetGridCell<GridCellEventArgs>(n, 725, 663), 1016, 927) == null)
                return;
            var flagged = false;
            var selection = GetSelectionFromRow(StringHelper.GetGridRow<GridCell>(ListHelpers.GetGridCell<GridCellEventArgs>(n, 417, 483), 662, 753), ref flagged);
            if (ControlUtils.AreEqual<SymbolSelection, SymbolSelection>(selection, null, 540, 567))
            {
                if (!flagged)
                    return;
                object name;
                try { name = ControlAccessors.ConvertToText<object>(NewOrderRequest.GetCellValue<GridCell>(ListHelpers.GetCell<GridCellCollection, GridColumn>(ControlFinder.GetCells<GridRow>(StringHelper.GetGridRow<GridCell>(ListHelpers.GetGridCell<GridCellEventArgs>(n, 642, 704), 948, 979), 'ˣ', 736), Theme.NameColumn, 550, 575), '\u001E', '\u0012'), 'ɇ', 'ɓ'); }
                catch { name = string.Empty; }
                // The name is only shown when it is non-empty; a flagged row with no readable name
                // returns without any message.
                if (!CtlLogin.IsEmptyText<string>(name as string, 39, 46))
                    beeDialogs.ShowTaskError(UiResources.SelectionErrorTitle(), string.Format(UiResources.SelectionErrorFormat(), (object)(string)name), true, null);
                return;
            }
            // Unlike the OK path, the broker combo is checked only after the row is known to be
            // selectable.
            var comboItem = ((ComboBox)brokerComboBox).SelectedItem as ComboItem;
            if ((object)comboItem == null)
                return;
            var brokerParameters = comboItem.Value as BrokerOrderParameters;
            if ((object)brokerParameters != null)
                selection.BrokerOrderParameters = brokerParameters;
            // The list is reduced to exactly this one selection, which also becomes Selection.
            multipleSelection.Clear();
            multipleSelection.Add(selection);
            Selection = selection;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnGetCellStyle(object m, GridGetCellStyleEventArgs n)
        {
            if ((object)n == null)
                return;
            if ((object)NewOrderRequest.GetCellStyle<GridGetCellStyleEventArgs>(n, 516, 596) == null)
                return;
            if ((object)ListHelpers.GetGridCell<GridCellEventArgs>(n, 149, 215) == null)
                return;
            if ((object)StringHelper.GetGridRow<GridCell>(ListHelpers.GetGridCell<GridCellEventArgs>(n, 270, 332), 72, 47) == null)
                return;
            if ((object)ListHelpers.GetGridColumn<GridCell>(ListHelpers.GetGridCell<GridCellEventArgs>(n, 304, 370), 568, 579) == null)
                return;
            // Selected styles are left untouched so that the selection highlight is not overridden
            // by the accent colour.
            switch (CtlLogin.GetStyleType<GridGetCellStyleEventArgs>(n, 362, 277))
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }
            var instrument = ControlUtils.GetDataItem<GridElement>(StringHelper.GetGridRow<GridCell>(ListHelpers.GetGridCell<GridCellEventArgs>(n, 896, 962), 219, 188), 'Č', 351) as InstrumentModel;
            if (!(instrument is InstrumentModel))
                return;
            // A null hasOptions counts as false here, so only instruments known to have options
            // are coloured.
            if (!instrument.hasOptions.GetValueOrDefault())
                return;
            // Only the name column gets the accent colour; other cells of the same row keep their
            // style.
            if ((object)((GridCellEventArgs)n).GridCell.GridColumn != (object)Theme.NameColumn)
                return;
            ((VisualStyle)n.Style).TextColor = Theme.AccentColor;
        }

        /// <summary>
        /// Maps a row to a selection and sets n to true only for an instrument rejected because it
        /// has no options. For example, with show-only-options on, hasOptions false gives null with
        /// n true, hasOptions null gives null with n false, and hasOptions true gives a new
        /// selection.
        /// </summary>
        private SymbolSelection GetSelectionFromRow(GridRow m, ref bool n)
        {
            n = false;
            if ((object)m == null)
                return null;
            // A row whose data item is already a SymbolSelection is returned as-is, before any
            // options check.
            var selection = ControlUtils.GetDataItem<GridElement>(m, 'Ǣ', 433) as SymbolSelection;
            if (selection is SymbolSelection)
                return selection;
            var instrument = ControlUtils.GetDataItem<GridElement>(m, 'Ǭ', 447) as InstrumentModel;
            if (instrument == null)
                return null;
            // With show-only-options off, every InstrumentModel row yields a selection regardless
            // of hasOptions.
            if (!NewOrderRequest.GetShowOnlyOptions<SymbolSelectionWindow>(this, 356, 344))
                return BririRio.CreateSelection(instrument, instrument.marketIdentificationCode);
            if (!instrument.hasOptions.HasValue)
                return null;
            if (!instrument.hasOptions.Value)
            {
                n = true;
                return null;
            }
            return BririRio.CreateSelection(instrument, instrument.marketIdentificationCode);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnSearchTextChanged(object m, EventArgs n)
        {
            // When the helpers report the trimmed search text as empty, the grid is not refreshed.
            if (CtlLogin.IsEmptyText<string>(NewOrderRequest.TrimText<string>(NewOrderRequest.GetControlText<System.Windows.Forms.Control>(searchBox, 'ʣ', 764), 'ĕ', 'ĸ'), 475, 466))
                return;
            RefreshInstrumentGrid(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnTimerElapsed(object m)
        {
            // The timer is changed with -1 arguments before the refresh, so a pending tick is not
            // started while the grid reloads.
            if (Theme.RefreshTimer != null)
                ListHelpers.ChangeTimer<System.Threading.Timer>(Theme.RefreshTimer, -1, -1, 565, 611);
            RefreshInstrumentGrid(this, EventArgs.Empty);
        }

        private void OnBeforeNodeSelect(object m, AdvTreeNodeCancelEventArgs n)
        {
            if ((object)n == null || (object)((AdvTreeNodeEventArgs)n).Node == null)
                return;
            if ((object)CtlLogin.GetNodeCells<Node>(((AdvTreeNodeEventArgs)n).Node, 17, 'd') == null)
                return;
            // The node needs at least one cell, because only cell zero is read below.
            if (CtlLogin.GetCount<System.Collections.CollectionBase>(CtlLogin.GetNodeCells<Node>(((AdvTreeNodeEventArgs)n).Node, 736, 'ʕ'), 107, 67) < 1)
                return;
            var cell = SelectionMapper.GetItem<CellCollection>(CtlLogin.GetNodeCells<Node>(((AdvTreeNodeEventArgs)n).Node, 531, 'ɦ'), 0, '\u0002', 2) as Cell;
            if (cell == null)
                return;
            var entry = cell.Tag as SymbolEntry;
            if (entry == null)
                return;
            // Only entries with options have their first cell text set back to the entry name
            // before the node becomes selected.
            if (!entry.HasOptions)
                return;
            cell.Text = entry.Name;
        }
    }
}
