/*
 * Handles mouse clicks on a securities grid, saving the bid/ask checkbox to MySQL and sending
 * clicks on the code column to BidAskToggler.Toggle. The two single-click handlers each check the
 * click with a rights test before saving. They then run a parameterized command on
 * ConnectionHolder.Connection2 that writes the flag as 1 or 0 with the security id. The event's
 * Cancel flag is cleared only after the write returns, so the grid accepts the edit only once it
 * is stored. Any exception is logged and leaves the click cancelled.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data.Common;

using DevComponents.DotNetBar.SuperGrid;

using beeUI;
using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;
using System.Windows.Forms;

namespace App.Forms
{
    internal static partial class DividendWriter
    {

        public static void ApplyBidAskOnCellClick(GridCellClickEventArgs m)
        {
            if (m == null)
                return;

            // Setting Cancel before any check means every early return below also leaves the click
            // cancelled, including clicks on other columns or with other buttons.
            m.Cancel = true;

            try
            {
                if (m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
                    return;

                if (m.MouseEventArgs == null || m.MouseEventArgs.Button != MouseButtons.Left)
                    return;

                GridRowExt dataRow = m.GridCell.GridRow as GridRowExt;
                if (dataRow == null)
                    return;

                GenericColumnTag columnTag = m.GridCell.GridColumn.Tag as GenericColumnTag;

                if (columnTag != null)
                {
                    if ((SecuritiesColumns)columnTag.columnID == SecuritiesColumns.USE_BIDASK)
                    {
                        beeSuperGrid superGrid = m.GridCell.SuperGrid as beeSuperGrid;
                        if (superGrid == null)
                            return;

                        // The owner is read from the OWNER column of the same row. If that cell is
                        // missing, nothing is saved and the click stays cancelled.
                        GridCell ownerCell = superGrid.GetColumn2(dataRow, SecuritiesColumns.OWNER) as GridCell;
                        if (ownerCell != null)
                        {
                            // This cast throws if the owner value is null or not a boxed int. The
                            // catch then logs it and keeps the click cancelled.
                            int id = (int)ownerCell.Value;

                            if (!FormLegend.CanEditAllSecurities('ȴ', 559) && id != DataGridForm.ComputeCode('\u001C', 113))
                                return;

                            // The cell value is written as-is: true is stored as 1 and false as 0.
                            bool v = (bool)m.GridCell.Value;

                            // The command text and both Int32 parameter names come from the
                            // DecodeText and DecryptString calls.
                            using (DbCommand cmd = new MySqlCommand(DataFeedForm2.DecodeText(20, 1071700208, 7), ConnectionHolder.Connection2))
                            {
                                cmd.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(12, 1071700153, 1), MySqlDbType.Int32)
                                {
                                    Value = (v ? 1 : 0)
                                });

                                cmd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 9L, '\u0015'), MySqlDbType.Int32)
                                {
                                    Value = dataRow.SecurityID
                                });

                                ((MySqlCommand)cmd).ExecuteNonQuery();
                            }

                            // This line runs only after ExecuteNonQuery returns without error.
                            m.Cancel = false;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(x);
            }
        }

        /// <summary>
        /// Unlike ApplyBidAskOnCellClick, this handler takes the security from the row's Tag and
        /// checks PointValue rather than the OWNER cell. It also updates the in-memory record after
        /// saving.
        /// </summary>
        public static void SaveRowFlagOnCellClick(GridCellClickEventArgs m)
        {
            SecurityRecord security;
            GenericColumnTag columnTag;

            SecuritiesColumns colID;
            bool use;

            if (m == null)
                return;

            try
            {
                if (m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
                    return;

                if (m.MouseEventArgs == null || m.MouseEventArgs.Button != MouseButtons.Left)
                    return;

                if ((security = m.GridCell.GridRow.Tag as SecurityRecord) == null)
                    return;

                if ((columnTag = m.GridCell.GridColumn.Tag as GenericColumnTag) == null)
                    return;

                colID = (SecuritiesColumns)columnTag.columnID;

                // A code-column click toggles and returns before Cancel is touched, so the grid
                // handles that click normally.
                if (colID == SecuritiesColumns._code_)
                {
                    BidAskToggler.Toggle(security);
                    return;
                }

                if (colID != SecuritiesColumns.USE_BIDASK)
                    return;

                // Cancel is set only here. Clicks filtered out above leave the event as it was,
                // while any return after this point keeps the edit cancelled.
                m.Cancel = true;

                // The save is refused when both hold: the user lacks rights over all securities,
                // and PointValue does not match the computed
                // code.
                if (!FormLegend.CanEditAllSecurities('U', 78) &&
                    security.PointValue != DataGridForm.ComputeCode('\u0015', 120))
                    return;

                use = (bool)m.GridCell.Value;

                // The parameters are the flag as 1 or 0 and the record's Id.
                using (DbCommand cmd = new MySqlCommand(DataFeedForm2.DecodeText(12, 1071700214, 1), ConnectionHolder.Connection2))
                {
                    cmd.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(30, 1071700157, 5), MySqlDbType.Int32)
                    {
                        Value = (use ? 1 : 0)
                    });

                    cmd.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 11L, ','), MySqlDbType.Int32)
                    {
                        Value = security.Id
                    });

                    ((MySqlCommand)cmd).ExecuteNonQuery();
                }

                // The record is changed only after the write succeeds, which keeps the in-memory
                // flag matching the stored one. If the command throws, the catch leaves both
                // unchanged.
                security.UseBidAsk = use;
                m.Cancel = false;
            }
            catch (Exception x)
            {
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(x);
            }
        }

        /// <summary>
        /// A left double-click on the code column toggles the row's security, just as a single
        /// click does in SaveRowFlagOnCellClick. Other double-clicks are ignored without touching
        /// Cancel.
        /// </summary>
        public static void HandleCellDoubleClick(GridCellDoubleClickEventArgs m)
        {
            SecurityRecord security;
            GenericColumnTag columnTag;

            if (m == null)
                return;

            try
            {
                if (m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
                    return;

                if (m.MouseEventArgs == null || m.MouseEventArgs.Button != MouseButtons.Left)
                    return;

                if ((security = m.GridCell.GridRow.Tag as SecurityRecord) == null)
                    return;

                if ((columnTag = m.GridCell.GridColumn.Tag as GenericColumnTag) == null)
                    return;

                if ((SecuritiesColumns)columnTag.columnID != SecuritiesColumns._code_)
                    return;

                BidAskToggler.Toggle(security);
            }
            catch (Exception x)
            {
                // Cancel is set here only when filtering or toggling throws.
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(x);
            }
        }
    }
}
