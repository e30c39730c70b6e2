/*
 * Handles the form's cleanup and its symbol-grid actions: naming one selected symbol and adding it
 * to the shared CommonMainFormState, confirming the selection through task dialogs with an
 * optional chart export first, and showing the grid's context menu only over a selection. Each
 * handler reaches its controls through the dr field.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;

namespace SpreadGridViews
{
    partial class MainRibbonForm
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the container held in dr is released here; the base call runs whether or
                // not disposing is true.
                if (dr.components != null)
                {
                    dr.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void LoadSelectedSymbols(object c, EventArgs e)
        {
            var rows = dr.Grid.PrimaryGrid.GetSelectedRows();
            if (rows == null) return;

            // Only the first row whose Tag is a SymbolSelection is handled, because every path
            // after the prompt breaks the loop. A multi-row selection therefore stores at most one
            // named entry.
            foreach (GridRow row in rows)
            {
                if (row == null) continue;
                SymbolSelection tag = row.Tag as SymbolSelection;
                if (tag == null) continue;

                string result = beeDialogs.ShowInputDialog(string.Format(ctlSpreadViewStrategy_it.GetString(']', null, 427993476, 2), frmSpreadSymbols.NamePromptText()), InitialName, ctlSpreadViewStrategy_it.GetString('½', null, 427993393, 7));

                // A cancelled or whitespace-only name stores nothing and leaves the label
                // unchanged.
                if (result == null) break;
                if (string.IsNullOrWhiteSpace(result)) break;

                CommonMainFormState.Add(tag, result);
                // The label shows the count read after the add.
                dr.SelectionLabel.Text = string.Format(frmSpreadSymbols.SelectedSymbolsFormat(), CommonMainFormState.Count);
                break;
            }
        }

        private void OnLoadClick(object c, EventArgs e)
        {
            // Null sender and arguments are passed because LoadSelectedSymbols reads neither.
            LoadSelectedSymbols(null, null);
        }

        private void ConfirmSelection(object c, EventArgs e)
        {
            if (dr.HasChartSelections)
            {
                // A result of 100 runs the chart export before the confirm dialog appears.
                if (beeDialogs.ShowTaskDialog(frmSpreadSymbols.ExportDialogTitle(), frmSpreadSymbols.ExportDialogText(), new string[] { frmSpreadSymbols.ExportYesButton(), frmSpreadSymbols.ExportNoButton() }, this, string.Empty, ctlSpreadViewStrategy_it.GetString('-', null, 427993406, 8), false, ctlSpreadViewStrategy_it.GetString('Ã', null, 427993406, 8)) == 100)
                {
                    ExportChartSelections(null, null);
                }
            }
            var result = beeDialogs.ShowTaskDialog(frmSpreadSymbols.ConfirmDialogTitle(), frmSpreadSymbols.ConfirmDialogText(), new string[] { frmSpreadSymbols.ConfirmYesButton(), frmSpreadSymbols.ConfirmNoButton() }, this, string.Empty, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ctlSpreadViewStrategy_it.GetString('g', null, 427993453, 5), CointegrationPair_it.GetString(1842806952, null, 0)), false, ctlSpreadViewStrategy_it.GetString('\u0013', null, 427993397, 3));
            // Any result other than 100 leaves the check box cleared.
            dr.ConfirmCheck.Checked = result == 100;
        }

        private void ShowGridContextMenu(object c, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu is cleared first, so a right-click with no non-null selected row shows
                // no menu.
                dr.Grid.ContextMenuStrip = null;

                var rows = dr.Grid.PrimaryGrid.GetSelectedRows();
                if (rows == null) return;

                foreach (GridRow row in rows)
                {
                    if (row == null) continue;
                    dr.Grid.ContextMenuStrip = GridContextMenu;
                    return;
                }
            }
        }
    }
}
