/*
 * Handles the symbol grid in SpreadView for the ribbon form: it records a selected symbol whose
 * file exists in SymbolNames, asks the user about export and preview in task dialogs, attaches the
 * grid's context menu on right click, and disposes SpreadView's components. RefreshSymbols reruns
 * the collecting step, which reads row tags of type SymbolSelection and updates both SymbolNames
 * and SpreadView.SecondLabel. Dialog answers count as accepted only when the result is 100.
 */
using System;
using System.IO;
using System.Windows.Forms;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting {
    internal sealed partial class MainRibbonForm : RibbonForm {
        /// <summary>
        /// Walks the grid rows and stops at the first row that has a SymbolSelection tag and a
        /// non-empty path, whether or not that file exists, so at most one entry is added per call.
        /// A null row ends the loop, and untagged rows are skipped.
        /// </summary>
        private void PopulateSelectedSymbols(object sender, EventArgs e) {
            GridItemsCollection rows = SpreadView.SymbolGrid.PrimaryGrid.Rows;
            if (rows == null)
                return;
            foreach (GridRow row in rows) {
                if (row == null)
                    break;
                SymbolSelection selection = row.Tag as SymbolSelection;
                if (selection == null)
                    continue;
                // The path is a formatted prefix, then SettingsKey, then a fixed suffix.
                string path = string.Format(frmSpreadSymbols.DecodeSymbolKeyAlt(null, 4, null, 868755942), frmSpreadSymbols.GetSymbolText09())
                    + SettingsKey + Filters.DecodeCachedString(7, 11, null, 1323793333);
                if (string.IsNullOrEmpty(path))
                    continue;
                if (File.Exists(path)) {
                    SymbolNames.Add(selection, path);
                    // The label shows the running total of SymbolNames, not the number added by
                    // this call.
                    SpreadView.SecondLabel.Text = string.Format(frmSpreadSymbols.GetSymbolText08(), SymbolNames.Count);
                }
                break;
            }
        }

        private void RefreshSymbols(object sender, EventArgs e) {
            // The sender and event arguments are not used by PopulateSelectedSymbols, so passing
            // nulls is enough.
            PopulateSelectedSymbols(null, null);
        }

        private void PromptAutoSelect(object sender, EventArgs e) {
            // The export question is asked only when SpreadView.HasChanges is true, and export runs only on
            // the dialog result 100.
            if (SpreadView.HasChanges
                && beeDialogs.ShowTaskDialog(
                    frmSpreadSymbols.GetSymbolText15(),
                    frmSpreadSymbols.GetSymbolText12(),
                    new[] { frmSpreadSymbols.GetSymbolText14(), frmSpreadSymbols.GetSymbolText13() },
                    this,
                    string.Empty,
                    Filters.DecodeCachedString(8, 29, null, 1323793338),
                    false,
                    Filters.DecodeCachedString(4, 15, null, 1323793334)) == 100)
                ExportChartSelections(null, null);
            // This second question is shown every time, even when the export question was skipped
            // or declined.
            int result = beeDialogs.ShowTaskDialog(
                frmSpreadSymbols.GetSymbolText03(),
                frmSpreadSymbols.GetSymbolText01(),
                new[] { frmSpreadSymbols.GetSymbolText04(), frmSpreadSymbols.GetSymbolText02() },
                this,
                string.Empty,
                Path.Combine(
                    AppDomain.CurrentDomain.BaseDirectory,
                    frmSpreadSymbols.DecodeSymbolKeyAlt(null, 2, null, 868755596),
                    lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415788, 6)),
                false,
                Filters.DecodeCachedString(6, 4, null, 1323793332));
            // Any result other than 100, including a dismissed dialog, unchecks the preview item.
            PreviewItem.Checked = result == 100;
        }

        private void ShowGridContextMenu(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                // The menu is cleared first so that a grid with no rows, or only null rows, shows
                // no context menu.
                SpreadView.SymbolGrid.ContextMenuStrip = null;
                GridItemsCollection rows = SpreadView.SymbolGrid.PrimaryGrid.Rows;
                if (rows != null)
                    foreach (GridRow row in rows) {
                        if (row == null)
                            continue;
                        SpreadView.SymbolGrid.ContextMenuStrip = SpreadView.GridContextMenu;
                        return;
                    }
            }
        }

        protected override void Dispose(bool disposing) {
            // Components are released only on explicit disposal, not from a finalizer, and always
            // before base disposal.
            if (disposing) {
                if (SpreadView.Components != null) {
                    SpreadView.Components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
