/*
 * Three grid helpers for security records, none sharing any state. A left double-click on a NAME
 * cell opens that row's details form. A row lookup returns the NAME text of the row whose Tag is a
 * given integer id. A command runs against the primary MySQL connection inside a transaction,
 * after optional dialogs, and only on commit are that record's grid entries removed by its Order
 * value.
 */
using SymbolManager2.Resources.Forms;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using SymbolManagerConnector;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        /// <summary>
        /// Opens the detail form only for a left double-click on the NAME column of a row
        /// whose Tag is a SecurityRecord; any other click returns without effect.
        /// </summary>
        internal static void HandleCellDoubleClick(GridCellDoubleClickEventArgs m)
        {
            // A null argument cannot be cancelled, so it is rejected before the try block, whose
            // catch writes to m.Cancel.
            if (m == null)
            {
                return;
            }
            try
            {
                if (m.GridCell is null)
                {
                    return;
                }

                if (m.GridCell.GridRow is null)
                {
                    return;
                }

                if (m.GridCell.GridColumn is null)
                {
                    return;
                }

                if (m.MouseEventArgs is null)
                {
                    return;
                }

                if (m.MouseEventArgs.Button != MouseButtons.Left)
                {
                    return;
                }

                SecurityRecord record = m.GridCell.GridRow.Tag as SecurityRecord;
                if (record is null)
                {
                    return;
                }

                beeUI.GenericColumnTag columnTag = m.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
                if (columnTag == null)
                {
                    return;
                }

                // The column tag stores a raw id, which is cast to the enum so it can be compared
                // with NAME.
                if ((SecuritiesColumns)columnTag.columnID!=SecuritiesColumns.NAME)
                {
                    return;
                }

                SecurityDetailsForm.ShowForm(record);
            }
            catch (Exception ex)
            {
                // Any failure while resolving or opening the form cancels the event and is logged
                // rather than thrown to the grid.
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            return;
        }

        /// <summary>
        /// Returns the NAME cell of the first row whose Tag is the integer id; empty string for a
        /// null panel, a non-positive id, a grid that is not a beeSuperGrid, or no match.
        /// </summary>
        internal static string FindRowValue(GridPanel m, int id)
        {
            if (m == null)
            {
                return string.Empty;
            }

            if (id <= 0)
            {
                return string.Empty;
            }

            beeUI.beeSuperGrid superGrid = m.SuperGrid as beeUI.beeSuperGrid;
            if (superGrid == null)
            {
                return string.Empty;
            }

            foreach (GridElement element in m.Rows)
            {
                GridRow item = element as GridRow;
                if (item == null)
                {
                    continue;
                }

                if (item.Tag == null)
                {
                    continue;
                }

                int index;
                // Tags that are not boxed ints, such as the string "5", make the cast throw; index
                // becomes -1, which never equals the id because ids of 0 or less were already
                // rejected.
                try
                {
                    index = (int)item.Tag;
                }
                catch
                {
                    index = -1;
                }
                if (index != id)
                {
                    continue;
                }

                // Because of the `as string` cast, a NAME cell value that is not a string yields
                // null rather than an empty string.
                return superGrid.GetStringCell(item, SecuritiesColumns.NAME) as string;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns true only when the command commits; with askConfirm false, both dialogs are
        /// skipped and the same checks and command still run.
        /// </summary>
        internal static bool SaveRecord(SecurityRecord m, bool askConfirm = true)
        {
            // Every early exit below returns false before any transaction is opened, so a closed
            // connection or a null record causes no database work.
            if (AppSettings.ConnectionPrimary == null)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }

            if (m == null)
            {
                return false;
            }

            // A record whose Depth differs from this computed value is refused; a message is shown
            // only when askConfirm is set.
            if (m.Depth != ComboBoxHelpers.ComputeChecksum(859, 891))
            {
                if (askConfirm)
                {
                    FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(
                        Common.ResourceText43(),
                        Common.ResourceText42(),
                        true,
                        null,
                        'ύ',
                        935);
                }
                return false;
            }

            if (askConfirm)
            {
                // The command runs only when the dialog returns 100; any other result, including
                // closing the dialog, aborts with false.
                if (DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                    Common.ResourceText31(),
                    QueryBuilder.FormatText<string, object>(Common.ResourceText13(), m.Label, 319, 347),
                    new string[] { Common.ResourceText18(), Common.ResourceText16() },
                    null,
                    SymbolManager2.DataManagerExt.ResolveText(6, 3, null, 62028509),
                    SymbolManager2.DataManagerExt.ResolveText(4, 11, null, 62028511),
                    false,
                    SymbolManager2.DataManagerExt.ResolveText(8, 5, null, 62028499),
                    'ͬ',
                    889) != 100)
                {
                    return false;
                }
            }

            object filterParameter = null;
            string commandText = BrokerCostsWizardForm.DecodeString(1329791869, 'Ú', 8);
            commandText = BrokerCostsWizardForm.JoinText<string, string>(
                commandText,
                BrokerCostsWizardForm.DecodeString(1329791833, 'p', 2),
                '̫',
                838);

            MySqlParameter idParameter = new MySqlParameter(
                FormWizardCommissioni.DecodeString(235219373, '\\', 8),
                MySqlDbType.Int32);

            ItemGridForm.SetParameterValue<DbParameter, object>(idParameter, ComboBoxHelpers.ComputeChecksum(25, 57), 108, 31);
            filterParameter = idParameter;

            bool saved = false;
            // The transaction is created before the command so that both the commit and the
            // rollback cover the ExecuteNonQuery call.
            POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary);
            try
            {
                using (var cmd = new MySqlCommand(commandText, AppSettings.ConnectionPrimary))
                {
                    // The id parameter is added before the Order parameter, which carries the
                    // record's Order as an Int32.
                    if (filterParameter is MySqlParameter)
                    {
                        cmd.Parameters.Add(filterParameter as MySqlParameter);
                    }
                    cmd.Parameters.Add(
                        new MySqlParameter(
                            DataFeedForm.DecodeString(1, 8L, 1083098741),
                            MySqlDbType.Int32) { Value = m.Order });
                    cmd.ExecuteNonQuery();
                }

                // If ExecuteNonQuery or Commit throws, the catch rolls back and logs, and saved
                // stays false.
                transaction.Commit();
                saved = true;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                // Disposal runs on both the success and the failure path, after Commit or
                // Rollback.
                transaction.Dispose();
            }

            if (saved)
            {
                // The grid entries for this Order are removed only after a successful commit, so a
                // failed command leaves them in place.
                BrokerGridPanel.RemoveSecurityEntries(m.Order);

                return true;
            }

            return false;
        }
    }
}
