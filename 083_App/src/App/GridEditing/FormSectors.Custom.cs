/*
 * Provides the actions of a securities grid: opening a settings dialog for a selected row, adding
 * a record returned by a transaction, saving and removing selected records, and reloading rows for
 * a symbol manager ID. Each action reads the selected cell or the selection of the SuperGrid's
 * primary grid and gets the record from the row's Tag. Saving and reloading run only while
 * AppSettings.ConnectionPrimary exists and is open, and some steps also need
 * BrokerAssignmentForm.IsAccessAllowed. After DataItems changes, OnRefreshFilter is called so the
 * grid shows the updated list.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

#endregion

namespace App.GridEditing
{
    internal sealed partial class SecuritiesGridControl : UserControl
    {
        private void ShowConnectDialog()
        {
            int index = GetSelectedRowIndex();
            // An index of zero or less, zero included, ends the method before validation or the
            // dialog.
            if (index <= 0)
            {
                return;
            }

            if (!ValidateSelection())
            {
                return;
            }

            // The dialog gets the row index and the value RecordCopier.FindRowValue reads from
            // that row, and it is disposed when the using block ends; the notification shows only
            // after OK.
            using (var frm = new OptionSettingsForm(index, RecordCopier.FindRowValue(grid.SupergridControl.PrimaryGrid, index)))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                SymbolManager2.Properties.Resources.ShowNotification(Common.ResourceText38(), (Image)null);
            }
        }

        public void AddSelectedItem()
        {
            var row = selectedCell?.GridRow;
            // A missing cell or row, or a Tag of another type, leaves the method without doing
            // anything.
            var record = row?.Tag as RecordCopier.SecurityRecord;
            if (record == null)
            {
                return;
            }

            var result = RecordCopier.RunTransaction(record, this);
            // The tuple must be non-null, report success in Item1 and carry a record in Item2;
            // only then is the record added and the filter refreshed.
            if (result == null || !result.Item1 || result.Item2 == null)
            {
                return;
            }

            DataItems.Add(result.Item2);
            OnRefreshFilter(this, null);
        }

        public void SynchronizeItems()
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            // Without multi-select, only the selected cell's row is saved. It passes true to
            // SaveRecord, where the batch path passes false, and it shows no confirmation or
            // progress form.
            if (!grid.SupergridControl.PrimaryGrid.MultiSelect)
            {
                if (selectedCell?.GridRow == null)
                {
                    return;
                }

                var single = selectedCell.GridRow.Tag as RecordCopier.SecurityRecord;
                if (single == null)
                {
                    return;
                }

                if (!RecordCopier.SaveRecord(single, true))
                {
                    return;
                }

                DataItems.Remove(single);
                OnRefreshFilter(this, null);
                return;
            }

            try
            {
                // The sets remove duplicates, so several selected cells in one row give one
                // record, and the count in the prompt counts records, not cells.
                var selected = new HashSet<RecordCopier.SecurityRecord>();
                var processed = new HashSet<RecordCopier.SecurityRecord>();
                foreach (GridCell cell in grid.SupergridControl.PrimaryGrid.GetSelectedCells())
                {
                    if (cell == null || cell.GridRow == null)
                    {
                        continue;
                    }

                    if (cell.GridRow.Tag is RecordCopier.SecurityRecord record)
                    {
                        selected.Add(record);
                    }
                }

                if (selected.Count < 1)
                {
                    return;
                }

                // Without access, the whole batch is refused after a task dialog if any record's
                // Depth equals the ComputeChecksum(661, 693) value.
                if (!BrokerAssignmentForm.IsAccessAllowed())
                {
                    foreach (var record in selected)
                    {
                        if (record != null && record.Depth == ComboBoxHelpers.ComputeChecksum(661, 693))
                        {
                            FormIBContractID.ShowTaskDialog(Common.ResourceText43(), Common.ResourceText42(), true, (IWin32Window)null);
                            return;
                        }
                    }
                }

                // Only a result of 100 from the task dialog goes on; any other choice leaves
                // DataItems unchanged.
                if (DataFeedWizardForm.ShowTaskDialogResult(
                        Common.ResourceText17(),
                        string.Format(Common.ResourceText14(), selected.Count),
                        new[] { Common.ResourceText15(), Common.ResourceText16() },
                        (IWin32Window)null,
                        DataManagerExt.ResolveText(1, 15, null, 62028506),
                        DataManagerExt.ResolveText(5, 9, null, 62028510),
                        false,
                        DataManagerExt.ResolveText(5, 13, null, 62028510)) != 100)
                {
                    return;
                }

                // The control is disabled and shows a wait cursor during the loop, and the finally
                // block restores both even if saving throws.
                Cursor = Cursors.WaitCursor;
                Enabled = false;
                Application.DoEvents();

                var progress = UiHelpers.ShowProgressForm(DataManagerExt.ResolveText(0, 3, null, 62026184), false, (Action)null) as frmProgress;
                if (progress != null)
                {
                    DataManagerExt.NotifyProgressSetup(progress, selected.Count);
                }

                // A failed save leaves its record in DataItems. Only records in processed are
                // removed, and only after the loop ends and the progress form closes.
                foreach (var record in selected)
                {
                    if (RecordCopier.SaveRecord(record, false))
                    {
                        processed.Add(record);
                    }

                    progress?.NotifyItemCompleted(record.Label);
                }

                progress?.Close();

                foreach (var record in processed)
                {
                    DataItems.Remove(record);
                }

                OnRefreshFilter(this, null);
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. Records saved before the failure stay saved
                // but remain in DataItems, because the removal loop is skipped.
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                Enabled = true;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public void ApplyUserSymbolManager()
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            if (!BrokerAssignmentForm.IsAccessAllowed())
            {
                return;
            }

            // The reload uses the current user's symbol manager ID and runs only after the
            // confirmation is accepted.
            if (!AppSettings.ConfirmDialogAccepted())
            {
                return;
            }

            LoadSecurityRows(UserInfo.SymbolManagerID);
        }

        public void ApplySymbolManagerIfChanged()
        {
            if (AppSettings.ConnectionPrimary == null)
            {
                return;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }

            if (!BrokerAssignmentForm.IsAccessAllowed())
            {
                return;
            }

            int symbolManagerId;
            using (var dialog = new BrokerCostsDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The ID is read before the dialog is disposed; cancelling returns without a
                // reload.
                symbolManagerId = dialog.ReadQuantity();
            }

            // For example, if UserInfo.SymbolManagerID is 5 and the dialog returns 5, nothing
            // reloads, while 7 reloads rows for 7.
            if (symbolManagerId != UserInfo.SymbolManagerID)
            {
                LoadSecurityRows(symbolManagerId);
            }
        }
    }
}
