/*
 * Saves and loads scanner workspaces and routes clicks on the scanner grid. Single clicks on the
 * alert, bars and second columns load row data or open a menu, and opening a menu stores the
 * clicked row in selectedRow. The menu handlers SetThresholdValue and ApplyPeriodicityChoice take
 * that row, clear the field, write the chosen value into the row's cell and call ClearRowCells, so
 * a menu must be shown before its choice is applied. A double-click turns a row into a chart
 * selection raised through ChartSelected.
 */
using System;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System.IO;
using DataFeed;
using DevComponents.DotNetBar;
using PrinoTec.EasyScript;
using DevComponents.Editors;
using jallaLix;
using calneVo;
using zalneBex;

namespace garraTra
{
    public partial class ctlScanner
    {
        public void SaveStockScanner()
        {
           // A null workspace means there is nothing to save, so the method returns before any
           // dialog is shown.
           var l = GetWorkspaceData();

            if (l == null)
                return;

            exportDialog.FileName = "";
            exportDialog.Filter = string.Format("", Resources.ctlScanner.LocalizedText17);
            exportDialog.DefaultExt = "";
            exportDialog.Title = Resources.ctlScanner.LocalizedText16;
            // CreateDirectory does nothing when the folder already exists, and it makes sure the
            // dialog can open in it.
            string folder = brameDorFolders.scannerFolder;
            Directory.CreateDirectory(folder);
            exportDialog.InitialDirectory = folder;
            // Cancelling leaves both the file and the scanner's name unchanged.
            if (exportDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // The scanner is renamed and the save is logged only when SaveToFile succeeds; for
            // example, saving to "C:\scans\gaps.scn" renames the scanner to "gaps".
            if (l.SaveToFile(exportDialog.FileName))
            {
                UpdateName(Path.GetFileNameWithoutExtension(exportDialog.FileName));

                Logger.Main.InfoFormat(Resources.ctlScanner.LocalizedText19, Path.GetFileName(exportDialog.FileName));
            }
        }

        /// <summary>
        /// Returns null when LoadStockScanner(true) fails, after clearing alerts and disposing the
        /// half-built control, so callers must check the result.
        /// </summary>
        public static ctlScanner LoadStockScannerFromFile()
        {
            ctlScanner rv = new ctlScanner();
            rv.Dock = DockStyle.Fill;

            if (!rv.LoadStockScanner(true))
            {
                rv.ClearAlerts();
                rv.Dispose();
                return null;
            }

            return rv;
        }

        private void OnGridCellClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs e)
        {
            // The column is checked as well because the routing below compares it; each branch
            // handles one grid column.
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            if (e.GridCell.GridColumn == alertColumn)
            {
                LoadRowData(e.GridCell.GridRow);
            }

            if (e.GridCell.GridColumn == barsColumn)
            {
                ShowTagMenu(e.GridCell.GridRow);
            }

            if (e.GridCell.GridColumn == Columns.ColumnSecond)
            {
                ShowPeriodicityMenu(e.GridCell.GridRow);
            }
        }

        private void OnGridCellDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
                return;

            DataFeed.ChartSelection sel = ReadSelectionFromRow(e.GridCell.GridRow);
            // A null selection means the row gives no chart, so no event is raised; with no
            // subscribers the invoke does nothing.
            if (sel == null)
                return;

            ChartSelected?.Invoke(this, sel);
        }

        void ShowPeriodicityMenu(DevComponents.DotNetBar.SuperGrid.GridRow gridRow)
        {
            // These layout resets run before the null check, so they happen even when no row is
            // given.
            ctlTwitterStatus.ResetControlLayout<System.Windows.Forms.Control>(this, '\u0183', '\u01F9');
            ctlTwitterStatus.ResetControlLayout<System.Windows.Forms.Control>(this, '\u03C8', '\u03B3');

            if (gridRow == null)
                return;

            // ApplyPeriodicityChoice reads this field and then clears it.
            selectedRow = gridRow;

            // A missing value or one of another type is treated as one minute, which is used only
            // to decide which menu item gets the check mark.
            PeriodicityPair currFilter = selectedRow.Cells[Columns.ColumnSecond].Value as PeriodicityPair;
            if (currFilter == null)
                currFilter = new PeriodicityPair(DataFeed.Periodicity.Minutely, 1);

            foreach(System.Windows.Forms.ToolStripMenuItem i in this.periodMenu.Items)
            {
               
                System.Windows.Forms.ToolStripMenuItem n = i;
                if (n == null)
                    continue;

                PeriodicityPair f = n.Tag as PeriodicityPair;
                // Items are matched by Seconds, so every item whose pair has the same seconds is
                // checked.
                n.Checked = f.Seconds == currFilter.Seconds;
            }

            periodMenu.Show(System.Windows.Forms.Cursor.Position);
        }

        void ApplyPeriodicityChoice(object sender, EventArgs e)
        {
            // The row is taken and the field cleared before any other check, so even an invalid
            // sender uses up the selection.
            DevComponents.DotNetBar.SuperGrid.GridRow row = selectedRow;
            selectedRow = null;

            if (row == null)
                return;

            System.Windows.Forms.ToolStripMenuItem i = sender as System.Windows.Forms.ToolStripMenuItem;

            if (i == null)
                return;

            PeriodicityPair n = i.Tag as PeriodicityPair;
            if (n == null)
                return;
            
            row.Cells[Columns.ColumnSecond].Value = n;
            ClearRowCells(row);
        }

        void ShowTagMenu(DevComponents.DotNetBar.SuperGrid.GridRow gridRow)
        {
            ctlTwitterStatus.ResetControlLayout<System.Windows.Forms.Control>(this, '\u0273', '\u0209');
            ctlTwitterStatus.ResetControlLayout<System.Windows.Forms.Control>(this, '\u0174', '\u010F');

            if (gridRow == null)
                return;

            selectedRow = gridRow;
                
            // This cast requires the bars cell to hold a boxed int.
            int repeatCount = (int) selectedRow.Cells[barsColumn].Value;

            foreach (System.Windows.Forms.ToolStripMenuItem i in Columns.ContextMenu.Items)
            {
                if (i == null)
                    continue;

                // Items without a Tag are unchecked and skipped, so they are never compared with
                // the count.
                if (i.Tag == null)
                {
                    i.Checked = false;
                    continue;
                }

                int iTag = (int)i.Tag;
                i.Checked = (iTag == repeatCount);
            }

            Columns.ContextMenu.Show(System.Windows.Forms.Cursor.Position);
        }

        void SetThresholdValue(object sender, EventArgs e)
        {
            // The sender and Tag checks run before selectedRow is taken, so a tagless item leaves
            // the stored row in place.
            System.Windows.Forms.ToolStripMenuItem m = sender as System.Windows.Forms.ToolStripMenuItem;
            if ( m == null)
                return;

            if (m.Tag == null)
                return;

            DevComponents.DotNetBar.SuperGrid.GridRow row = selectedRow;
            selectedRow = null;

            if (row == null)
                return;

            int iTag = (int) m.Tag;

            // The value is clamped to the range 3 to 5000: 8000 becomes 5000, 2 becomes 3, and 20
            // is kept.
            if (iTag > 5000)
            {
                iTag = 5000;
            }
            else
            {
                if (iTag < 3)
                    iTag = 3;
            }

            row.Cells[barsColumn].Value = iTag;

            ClearRowCells(row);
        }

        private void OnAddSymbolsClick(object sender, EventArgs e)
        {
            AddSymbols();
        }

        private void OnRemoveSymbolClick(object sender, EventArgs e)
        {
            RemoveSelectedSymbol();
        }

        private void OnChooseColumnsClick(object sender, EventArgs e)
        {
            ChooseColumns();
        }

        
        /// <summary>
        /// Columns.Components is disposed only on an explicit Dispose; a finalizer call goes
        /// straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Columns.Components != null)
                {
                    Columns.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


    }
}
