using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace App.GridEditing
{
    internal sealed partial class SecuritiesGridControl : UserControl
    {
        #region Event Handlers

        private void UpdateVirtualRowCount(object sender, GridEventArgs e)
        {
            ApplyColumnSorting();
            SymbolManager2.Resources.Forms.FormTicks.ApplyRowLayout<GridPanel>(grid.SuperGrid.PrimaryGrid, 0, 510, 396);
            grid.SuperGrid.PrimaryGrid.VirtualRowCount = visibleRows?.Count ?? 0;
        }

        private void OnGridScrolled(object sender, GridScrollEventArgs e)
        {
            if (e == null)
                return;
            if (e.ScrollEventArgs == null)
                return;
            if (e.ScrollEventArgs.ScrollOrientation != ScrollOrientation.VerticalScroll)
                return;
            grid.RefreshTimer?.Change(500, -1);
        }

        private void ResetGridLayout(object state)
        {
            grid.RefreshTimer?.Change(-1, -1);
            // The callback runs on a timer thread, so the resize is posted to the UI thread.
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(grid.SuperGrid.PrimaryGrid, Font)));
        }

        #endregion Event Handlers

        #region Methods

        private int GetSelectedRowIndex()
        {
            try
            {
                GridRow row = selectedCell?.GridRow;
                RecordCopier.SecurityRecord record = row?.Tag as RecordCopier.SecurityRecord;
                if (record != null)
                    return record.Order;
                return -1;
            }
            catch (Exception ex)
            {
                BrokerEditForm.GetSymbolManagerLogger(966, 'ή').Error(ex);
            }
            return -1;
        }

        private bool ValidateSelection()
        {
            if (BrokerAssignmentForm.IsAccessAllowed(518, 519))
                return true;
            GridRow row = selectedCell?.GridRow;
            RecordCopier.SecurityRecord record = row?.Tag as RecordCopier.SecurityRecord;
            if (record == null)
                return false;
            if (record.Depth != ComboBoxHelpers.ComputeChecksum(194, 226))
            {
                beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText04(), SymbolManager2.Resources.Forms.Common.ResourceText03(), true, null);
                return false;
            }
            return true;
        }

        private void LoadSecurityRows(int ownerId)
        {
            if (AppSettings.ConnectionPrimary == null)
                return;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            if (BrokerAssignmentForm.IsAccessAllowed(497, 496) && grid.SuperGrid.PrimaryGrid.MultiSelect)
            {
                if (grid.SuperGrid.PrimaryGrid.GetSelectedCells() == null)
                    return;
                bool anySaved = false;
                try
                {
                    Cursor = Cursors.WaitCursor;
                    Enabled = false;
                    Application.DoEvents();
                    HashSet<GridRow> rows = new HashSet<GridRow>();
                    foreach (object item in grid.SuperGrid.PrimaryGrid.GetSelectedCells())
                    {
                        GridCell cell = item as GridCell;
                        if (cell == null)
                            continue;
                        if (cell.GridRow == null)
                            continue;
                        if (cell.GridPanel == null)
                            continue;
                        if (rows.Contains(cell.GridRow))
                            continue;
                        rows.Add(cell.GridRow);
                    }
                    using (ProgressDialog progress = new ProgressDialog(rows.Count))
                    {
                        progress.Show();
                        int done = 0;
                        foreach (GridRow row in rows)
                        {
                            RecordCopier.SecurityRecord record = row.Tag as RecordCopier.SecurityRecord;
                            if (record != null && RecordCopier.SaveRecord(record, ownerId))
                                anySaved = true;
                            done++;
                            progress.UpdateProgress(done);
                        }
                        progress.Close();
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                    Enabled = true;
                    Application.DoEvents();
                }
                if (anySaved)
                    RequestRedraw();
                return;
            }

            GridRow selectedRow = selectedCell?.GridRow;
            RecordCopier.SecurityRecord selected = selectedRow?.Tag as RecordCopier.SecurityRecord;
            if (selected == null)
                return;
            if (!RecordCopier.SaveRecord(selected, ownerId))
                return;
            GridCell ownerCell = SymbolManager2.Resources.Forms.FormBrokerCosts.GetGridCell<beeUI.beeSuperGrid, GridRow, object>(grid.SuperGrid, selectedCell?.GridRow, RecordCopier.SecuritiesColumns.OWNER, '˳', 699);
            if (ownerCell != null)
                FuturesSymbolDialog.SetCellValue<GridCell, object>(ownerCell, selected.Depth, 482, 406);
            GridRow changedRow = selectedCell?.GridRow;
            if (changedRow != null)
            {
                SymbolManager2.Resources.Forms.FormLegend.RefreshGridElement<GridElement>(changedRow, ']', '{');
                BrokerTransactionDialog.InvalidateRowStyle<GridRow>(changedRow, 58, 51);
            }
        }

        public void AddSecurityRow()
        {
            using (PurchaseOrderForm form = new PurchaseOrderForm())
            {
                if (SymbolManager2.Resources.Forms.FormCategories.ShowFormDialog<Form>(form, 952, 965) != DialogResult.OK)
                    return;
                if (form.CurrentIndex() > 0)
                {
                    RecordCopier.SecurityRecord record = RecordCopier.LoadRecord(form.CurrentIndex());
                    if (record != null)
                    {
                        DataItems.Add(record);
                        OnRefreshFilter(this, null);
                    }
                }
                SymbolManager2.Properties.Resources.ShowNotification<Image, string>(SymbolManager2.Resources.Forms.Common.ResourceText39(), null, 528, 631);
            }
        }

        private void ApplyRowChange()
        {
            int index = GetSelectedRowIndex();
            if (index <= 0)
                return;
            if (!ValidateSelection())
                return;
            using (PurchaseOrderForm2 form = new PurchaseOrderForm2(index, RecordCopier.FindRowValue(grid.SuperGrid.PrimaryGrid, index)))
            {
                if (SymbolManager2.Resources.Forms.FormCategories.ShowFormDialog<Form>(form, 934, 987) != DialogResult.OK)
                    return;
                SymbolManager2.Properties.Resources.ShowNotification<Image, string>(SymbolManager2.Resources.Forms.Common.ResourceText37(), null, 270, 361);
            }
        }

        #endregion Methods
    }
}
