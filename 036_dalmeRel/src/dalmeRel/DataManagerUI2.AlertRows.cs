/*
 * Lets a watchlist grid take alerts as extra columns, with each row holding its own copy of the
 * alert. The parameterless AddAlert asks for the alert through a properties dialog and then passes
 * it to AddAlert(DataManagerAlert). That method adds the column, attaches copies to every row's
 * RowTag and records the alert in dataManagerState.AlertsById. If any step throws, RemoveAlert
 * undoes the work. CreateRow builds a single row whose cells are set up from each column's
 * GenericColumnTag.
 */
using lorreRia;
using jallaLix;
using beeUI;
using dalmeRel.Resources;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using Support;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        public override void AddAlert()
        {
            if (symbolGrid.PrimaryGrid.Rows.Count < 1)
            {
                // With no rows there is nowhere to put an alert, so an error dialog is shown
                // instead.
                ProgressForm.ShowErrorDialog<string, string, IWin32Window>(Resources.CommonWatchlistScanner.GetResourceString24(), Resources.CommonWatchlistScanner.GetResourceString23(), true, null, '˵', 'ʳ');
                return;
            }

            using (frmAlertProperties form = new frmAlertProperties(null, true))
            {
                form.ShowDialog();
                // A null result means the dialog closed without producing an alert, so nothing is
                // added.
                if (form.result == null)
                    return;

                DataManagerAlert alert = new DataManagerAlert();
                frmDataManagerIndicatorParameters2.SetAlertScript(alert, form.result, 838, '͋');
                alert.ShowParametersInTitle = form.chkShowParameters.Checked;
                AddAlert(alert);
            }
        }

        public override void AddAlert(DataManagerAlert srcAlert)
        {
            if (srcAlert == null)
                return;
            // An alert whose ID is already registered is ignored, so adding the same alert twice
            // does nothing.
            if (dataManagerState.AlertsById.ContainsKey(srcAlert.ID))
                return;
            if (Resources.ctlChart.GetAlert(srcAlert, 872, 881) == null)
                return;

            symbolGrid.BeginUpdate();
            try
            {
                // The new column takes the next ID above the highest in use; for example, highest
                // 12 gives 13.
                int columnId = GetHighestColumnId() + 1;
                GridColumn column = CreateAlertColumn(frmDataManagerIndicatorParameters2.GetAlertName(Resources.ctlChart.GetAlert(srcAlert, 448, 473), 916, 'ϼ'), symbolGrid.PrimaryGrid, srcAlert, columnId++) as GridColumn;
                frmDataManagerIndicatorParameters2.SetGridPanelFont(symbolGrid.PrimaryGrid, Font, '̊', 886);

                List<GridRow> rows = null;
                CollectGridRows(null, ref rows);
                foreach (GridRow row in rows)
                {
                    if (row != null)
                        AddAlertToRow(row, srcAlert, column);
                }

                // The alert is registered only after every row has received its copy.
                dataManagerState.AlertsById.TryAdd(srcAlert.ID, srcAlert);
            }
            catch
            {
                // The exception is swallowed here. The per-row copies and the column are rolled
                // back, and the ID is not registered.
                RemoveAlert(srcAlert);
            }
            finally
            {
                // Runs even when the block above threw, because the grid must leave update mode.
                symbolGrid.EndUpdate();
            }

            // The next refresh is pushed 5 seconds ahead.
            lastRefresh = DateTime.Now.AddSeconds(5d);
        }

        private void AddAlertToRow(GridRow row, DataManagerAlert alert, GridColumn column)
        {
            if (row == null || alert == null || column == null)
                return;

            // Each row gets its own copy with Cell2 cleared, so no copy carries the source alert's
            // cell.
            DataManagerAlert rowAlert = new DataManagerAlert(alert) { Cell2 = null };
            try
            {
                rowAlert.Cell2 = ChartSelectionForm.GetCellAtColumn(row.Cells, column, 'L', 89);
            }
            catch
            {
                rowAlert.Cell2 = null;
            }

            // A row with no cell at this column gets no alert.
            if (rowAlert.Cell2 == null)
                return;

            RowTag tag = row.Tag as RowTag;
            if (tag == null)
                return;

            tag.AddAlert(rowAlert);
        }

        private void RemoveAlert(DataManagerAlert alert)
        {
            if (alert == null)
                return;

            List<RowTag> tags = null;
            // Copies are removed from nested row tags as well as top-level ones.
            CollectNestedRowTags(null, ref tags);
            foreach (RowTag tag in tags)
            {
                if (tag != null)
                    ChartSelectionForm.RemoveAlertFromRow(tag, alert, '͕', 786);
            }

            symbolGrid.BeginUpdate();
            try
            {
                // Errors while resetting the columns are ignored so that the dictionary entry
                // below is still removed.
                ResetAlertColumns(symbolGrid.PrimaryGrid, alert);
            }
            catch
            {
            }
            symbolGrid.EndUpdate();

            DataManagerAlert removed;
            // TryRemove does nothing if the ID was never added, as in the rollback from AddAlert.
            dataManagerState.AlertsById.TryRemove(alert.ID, out removed);
        }

        private GridRow CreateRow(RowTag tag, GridPanel panel)
        {
            if (panel == null)
                return null;

            GridRow row = new GridRow();
            row.Tag = tag;
            Resources.DataManager.CreateGridRowCells(row, panel, 578, 537);

            foreach (GridColumn column in panel.Columns)
            {
                GenericColumnTag columnTag = column.Tag as GenericColumnTag;
                if (columnTag == null)
                    continue;

                ColumnId columnId = (ColumnId)columnTag.columnID;
                GridCell cell = FindCell(row, columnId) as GridCell;
                if (cell == null)
                    continue;

                cell.AllowEdit = !columnTag.ReadOnly;
                // The unsigned cast matches IDs 43 to 45 in one test. For 42, 42-43 = -1 wraps to
                // 4294967295, which is above 2. Alert cells and these cells start at 0.
                if (columnId == ColumnId.Alert || (uint)((int)columnId - 43) <= 2u)
                    cell.Value = 0d;
                else if (columnId == ColumnId.Column1)
                    cell.AllowEdit = false;

                // Micro-chart cells get an empty string list as their tag.
                if (columnTag.EditorType == typeof(GridMicroChartEditControl))
                    cell.Tag = new List<string>();
            }

            // Price highlighting is turned on unless the watchlist settings disable it.
            SetPriceCellHighlight(row, !beeSettings.Watchlist.DisableHighlight);
            // The row joins the panel only after all its cells are configured.
            panel.Rows.Add(row);
            return row;
        }
    }
}
