/*
 * Fills a grid panel under a parent investor row with one row per record from a parameterized
 * MySQL query, and formats expiry-column cells as date text. PopulateSecurityRows reads fifteen
 * columns per record: the first two become the security and row identifiers, and the rest become
 * cell values. The security name is read from the parent row through its grid. Both formatting
 * handlers serve cell-formatting events and ignore every column except EXPIRY; FormatDateCell
 * reads the cell's own value, while FormatExpiryCell reads the ExpiryDate of the SecurityRecord
 * held in the row's Tag.
 */
using System;
using System.Data.Common;
using System.Drawing;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace App.Forms
{
    internal static partial class DividendWriter
    {



        public static void PopulateSecurityRows(int investorId, GridRow parentRow)
        {
            // Ids below 1 or a missing parent row leave the grid unchanged, and nothing is
            // queried.
            if (investorId < 1 || parentRow == null)
            {
                return;
            }

            // This stays null when the query returns no records, and that null is what reaches
            // ApplyRowSelection.
            CommissionGridPanel panel = null;
            string query = BrokerSelectionForm.FormatText<object, string>(
                SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224316112, null, 1),
                (object)DataGridForm.ComputeCode('ǣ', 398), 104, 11) as string;

            using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection2))
            {
                // The id is typed Int32 and bound as a parameter value rather than placed into the
                // query text.
                MySqlParameter parameter = new MySqlParameter(DataFeedForm.LookupText(2L, 2, 851693983), MySqlDbType.Int32);
                parameter.Value = investorId;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int securityId = reader.GetInt32(0);
                        string securityName = string.Empty;
                        int rowId = reader.GetInt32(1);
                        // Cell values come from reader columns 2 through 14, so index n here holds
                        // column n+2; the two id columns are kept out of the cells.
                        object[] values = new object[]
                        {
                            reader.GetBoolean(2),
                            SymbolManager2.DataManagerExt.Ⴗ<DbDataReader>(reader, 3, 46, 54),
                            SymbolManager2.DataManagerExt.Ⴗ<DbDataReader>(reader, 4, 674, 698),
                            reader.GetInt32(5),
                            reader.GetInt32(6),
                            reader.GetBoolean(7),
                            reader.GetBoolean(8),
                            reader.GetBoolean(9),
                            reader.GetInt32(10),
                            reader.GetInt32(11),
                            reader.GetInt32(12),
                            reader.GetInt32(13),
                            reader.GetInt32(14)
                        };

                        // securityName stays empty when the row's grid is not a beeSuperGrid.
                        beeSuperGrid grid = parentRow.SuperGrid as beeSuperGrid;
                        if (grid != null)
                        {
                            securityName = (string)(object)SymbolManager2.Resources.Forms.FrmDataLogin.Ⴜ<beeSuperGrid, GridRow, object>(grid, parentRow, (object)SecuritiesColumns.NAME, 587, 560);
                        }

                        // This runs for every record, so each row goes to whatever panel the
                        // lookup yields for the same parent row; a null result drops that record
                        // without notice.
                        panel = CommissionGridPanel.FindOrCreatePanel(parentRow) as CommissionGridPanel;
                        if (panel != null)
                        {
                            GridRowExt row = new GridRowExt(values);
                            row.Tag = rowId;
                            row.RowID = rowId;
                            row.SecurityID = securityId;
                            row.SecurityName = securityName;
                            // values[12] is reader column 14, the last integer column read.
                            row.OnwerID = (int)values[12];
                            panel.Rows.Add(row);
                        }
                    }

                    reader.Close();
                }
            }

            ApplyRowSelection(panel, true);
        }

        public static void FormatDateCell(GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null)
            {
                return;
            }

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            if ((SecuritiesColumns)columnTag.columnID != SecuritiesColumns.EXPIRY)
            {
                return;
            }

            // MinValue serves as the "no date" marker for both null and unconvertible values.
            DateTime date = DateTime.MinValue;
            if (e.GridCell.Value != null)
            {
                // A value that is not a DateTime makes the cast throw; catching it blanks the cell
                // instead of failing the formatting event.
                try
                {
                    date = (DateTime)e.GridCell.Value;
                }
                catch
                {
                    date = DateTime.MinValue;
                }
            }

            // A stored date that really equals MinValue is also shown blank.
            e.FormattedValue = date == DateTime.MinValue ? string.Empty : date.ToString(SymbolComboHelper.DecryptString(1814563843, 8, 1L, '\u0014'));
        }

        public static void FormatExpiryCell(GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null)
            {
                return;
            }

            // The date comes from the row's SecurityRecord, so the cell's own Value is ignored;
            // rows without such a Tag keep their default formatting.
            SecurityRecord record = e.GridCell.GridRow.Tag as SecurityRecord;
            if (record == null)
            {
                return;
            }

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }

            if ((SecuritiesColumns)columnTag.columnID != SecuritiesColumns.EXPIRY)
            {
                return;
            }

            string text;
            // A null ExpiryDate is shown as an empty cell.
            if (!record.ExpiryDate.HasValue)
            {
                text = string.Empty;
            }
            else
            {
                DateTime expiry = record.ExpiryDate.Value;
                text = expiry.ToString(SymbolComboHelper.DecryptString(1814563843, 8, 5L, 'Ô'));
            }
            e.FormattedValue = text;
        }
    }
}
