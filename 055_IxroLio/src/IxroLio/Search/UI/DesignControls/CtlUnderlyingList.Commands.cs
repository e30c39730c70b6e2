/*
 * Commands that edit the list of underlying symbols and the grid that shows it. Adding asks a data
 * feed for a multi-select pick of underlyings, appends the new ones up to MaxNumUnderlying, then
 * redraws with DisplayData, raises OnUnderlyingsChanged and warns if the cap skipped any. Removing
 * reads the grid's selected rows, whose Tag holds the SymbolSelection, and drops that symbol from
 * Underlyings and SelectedSymbols. The select-all and deselect-all commands only set each row's
 * Selected cell, inside a BeginDataUpdate/EndDataUpdate pair. Both edit commands do nothing while
 * ReadOnly or when Underlyings is null.
 */
using IxroLio.Search.Engine;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Resources;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList : UserControl
    {
        /// <summary>
        /// Example with MaxNumUnderlying 5 and four symbols held: picking three new distinct
        /// symbols adds the first (count 5), skips the other two, sets limitReached and shows the
        /// message after the redraw.
        /// </summary>
        public void AddUnderlying()
        {
            if (ReadOnly)
                return;
            if (Underlyings == null)
                return;
            // If GetDataFeed returns null, the null-conditional makes list null and the method
            // returns with nothing changed.
            var list = CtlAutoBriefRunning.GetDataFeed(CtlCollectionEditor.ResolveText(typeof(CtlPayoffPreview), 2121843711, null, 2), 513, 598)?.SelectSymbols(SymbolSelectionFlags.MultiSelect | SymbolSelectionFlags.UnderlyingsOnly, null, null);
            if (list == null)
                return;
            if (list.Count < 1)
                return;
            bool limitReached = false;
            foreach (SymbolSelection symbol in list)
            {
                if (symbol == null)
                    continue;
                bool found = false;
                // Duplicates are found with Equals, not reference equality, so a symbol picked
                // again as a new object is still skipped.
                foreach (SymbolSelection obj in Underlyings)
                {
                    if (symbol.Equals(obj))
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                    continue;
                // The cap is tested only after the duplicate check, so an already-held symbol
                // never sets limitReached.
                if (Underlyings.Count >= MaxNumUnderlying)
                {
                    limitReached = true;
                    continue;
                }
                Underlyings.Add(symbol);
            }
            // The redraw and the event run even when every picked symbol was a duplicate and
            // nothing was added.
            DisplayData();
            // The handler is copied to a local first, so an unsubscribe between the null test and
            // the call cannot leave it null.
            EventHandler updateHandler = OnUnderlyingsChanged;
            if (updateHandler != null)
                updateHandler(this, new EventArgs());

            if (limitReached)
                beeUI.beeDialogs.ShowTaskMessage(
                    SearchUI.LoadSimpleDesignText(),
                    string.Format(SearchUI.LoadPromptText(), MaxNumUnderlying),
                    true,
                    null
                );
        }
        public void RemoveSelectedUnderlying()
        {
            // This check comes before Invoke because Invoke on a disposed control throws.
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                // The method runs again on the UI thread and returns, so its body runs only once,
                // on that thread.
                Invoke(new System.Windows.Forms.MethodInvoker(RemoveSelectedUnderlying));
                return;
            }
            if (ReadOnly)
                return;
            if (Underlyings == null)
                return;
            // Rows come from the grid's own row selection, not from the Selected checkbox column
            // that SelectAllUnderlying sets.
            var selectedRows = designControls.grid.PrimaryGrid.GetSelectedRows();
            if (selectedRows == null)
                return;
            bool removed = false;
            foreach (GridElement element in selectedRows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;
                SymbolSelection symbolSelection = row.Tag as SymbolSelection;
                if (symbolSelection == null)
                    continue;
                // Underlyings.Remove matches by Equals, while the SelectedSymbols filter below
                // matches with the == operator.
                Underlyings.Remove(symbolSelection);
                if (SelectedSymbols != null)
                    SelectedSymbols.RemoveAll(delegate (SymbolSelection data)
                    {
                        return data == symbolSelection;
                    });
                removed = true;
            }
            // Unlike AddUnderlying, the redraw and the event run only when at least one row
            // carried a SymbolSelection.
            if (removed)
            {
                DisplayData();
                EventHandler updateHandler = OnUnderlyingsChanged;
                if (updateHandler != null)
                    updateHandler(this, new EventArgs());
            }
        }

        /// <summary>
        /// This ticks the Selected cell of each row and leaves Underlyings unchanged.
        /// </summary>
        public void SelectAllUnderlying()
        {
            // EndDataUpdate sits in finally, so the grid resumes updating even if setting a cell
            // throws.
            designControls.grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridElement element in designControls.grid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;
                    GridCell cell = designControls.grid.GetCell(row, ColumnId.Selected) as GridCell;
                    if (cell == null)
                        continue;
                    cell.Value = true;
                    cell.InvalidateRender();
                }
            }
            finally
            {
                designControls.grid.PrimaryGrid.EndDataUpdate();
            }
        }
        /// <summary>
        /// Clears the Selected cell of each row, the reverse of SelectAllUnderlying, and leaves
        /// Underlyings unchanged.
        /// </summary>
        public void DeselectAllUnderlying()
        {
            designControls.grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridElement element in designControls.grid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;
                    GridCell cell = designControls.grid.GetCell(row, ColumnId.Selected) as GridCell;
                    if (cell == null)
                        continue;
                    cell.Value = false;
                    cell.InvalidateRender();
                }
            }
            finally
            {
                designControls.grid.PrimaryGrid.EndDataUpdate();
            }
        }
        /// <summary>
        /// The components container is disposed only on an explicit Dispose, while base.Dispose
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
