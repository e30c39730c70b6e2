/*
 * Loads a report's records from MySQL into a SuperGrid panel as a two-level tree.
 * BuildSecurityGrid checks its inputs and the shared primary connection, then refills the panel
 * with one row per reader record. It locks a boolean cell on rows the user neither owns nor
 * administers. It then passes the last row read to LoadSecurities and FillRowFromDatabase, which
 * hangs a ColumnGridPanel of child rows under that row. ApplySymbolTypes walks a container's rows
 * and tags each one with a symbol type chosen from the container's class.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using calneVo;
using SymbolManagerConnector;
using static SymbolManagerConnector.Connection;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        /// <summary>
        /// Returns the last row added, or null when a guard fails or the query yields no records;
        /// only that row receives child records and is expanded.
        /// </summary>
        public static GridRowExt BuildSecurityGrid(int ReportID, GridPanel grid)
        {
            // Any failed guard returns null before the grid is touched, so existing rows stay when
            // ReportID is below 1 or the connection is missing or not open.
            if (ReportID < 1) return null;
            if (grid == null) return null;
            if (AppSettings.ConnectionPrimary == null) return null;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return null;

            string sQuery;
            // The query text depends on the access check; the loop reads columns 0 to 18 by
            // position, so both texts must return them in the same order.
            if (BrokerAssignmentForm.IsAccessAllowed(400, 401))
                sQuery = FormWizardCommissioni.DecodeString(235217996, '\u008E', 0);
            else
                sQuery = DataFeedForm.DecodeString(0, 2L, 1083100300) + ComboBoxHelpers.ComputeChecksum(992, 960);

            SymbolEditForm.BeginGridUpdate(grid, 389, 511);
            ComboEditHelper.ClearContainerRows(grid, 'ʃ', 'ˮ');
            grid.Rows.Clear();

            GridRowExt DrBr = null;

            // ReportID goes in as an Int32 parameter rather than being spliced into the query
            // text.
            object o6param = new MySqlParameter(DataFeedForm.DecodeString(5, 6L, 1083098737), MySqlDbType.Int32) { Value = ReportID };
            // This reader opens through a connection string rather than the shared primary
            // connection, and the finally block disposes it even if a read or cast throws.
            object objBrokers = MySqlHelper.ExecuteReader(BrokerSelectionForm.GetConnectionString(default(ForcedDBPermissions), 539, 531), sQuery, new MySqlParameter[] { o6param as MySqlParameter });
            try
            {
                while (((MySqlDataReader)objBrokers).Read())
                {
                    // Column 0 is used only as the row key; the other columns map into r shifted
                    // by one, so column 11 lands in r[10] and column 12 in r[11].
                    int iBrokerID = ((MySqlDataReader)objBrokers).GetInt32(0);
                    int iOwnerID = ((MySqlDataReader)objBrokers).GetInt32(12);
                    // Columns 2 and 3 may be NULL, so their slots start as null and are set below
                    // only when a value exists; the typed getters used elsewhere would throw on
                    // NULL.
                    object[] r = new object[] {
                        ((MySqlDataReader)objBrokers).GetString(1),
                        null,
                        null,
                        ((MySqlDataReader)objBrokers).GetDouble(4),
                        ((MySqlDataReader)objBrokers).GetDouble(5),
                        ((MySqlDataReader)objBrokers).GetString(6),
                        ((MySqlDataReader)objBrokers).GetString(7),
                        ((MySqlDataReader)objBrokers).GetString(8),
                        ((MySqlDataReader)objBrokers).GetString(9),
                        ((MySqlDataReader)objBrokers).GetString(10),
                        ((MySqlDataReader)objBrokers).GetInt32(11) != 0,
                        iOwnerID,
                        ((MySqlDataReader)objBrokers).GetInt32(13),
                        ((MySqlDataReader)objBrokers).GetInt32(14),
                        ((MySqlDataReader)objBrokers).GetInt32(15),
                        ((MySqlDataReader)objBrokers).GetInt32(16),
                        ((MySqlDataReader)objBrokers).GetInt32(17),
                        ((MySqlDataReader)objBrokers).GetInt32(18) != 0
                    };

                    if (!((MySqlDataReader)objBrokers).IsDBNull(2))
                        r[1] = ((MySqlDataReader)objBrokers).GetString(2);

                    if (!((MySqlDataReader)objBrokers).IsDBNull(3))
                        r[2] = ((MySqlDataReader)objBrokers).GetDateTime(3);

                    // The broker ID serves as Tag, RowID and SecurityID alike.
                    GridRowExt Row = new GridRowExt(r)
                    {
                        Tag = iBrokerID,
                        RowID = iBrokerID,
                        SecurityID = iBrokerID,
                        SecurityName = r[0] as string,
                        OnwerID = iOwnerID
                    };
                    // DrBr is overwritten on every pass, so with three records only the third is
                    // returned and given children.
                    DrBr = Row;

                    // Cell 10 holds the flag from column 11; for example, owner 7 with
                    // SymbolManagerID 5 and no admin rights leaves it read-only.
                    if (UserInfo.Admin || iOwnerID == UserInfo.SymbolManagerID)
                        Row.Cells[10].ReadOnly = false;
                    else
                        Row.Cells[10].ReadOnly = true;

                    grid.Rows.Add(Row);
                }
                ((MySqlDataReader)objBrokers).Close();
            }
            finally
            {
                if (objBrokers != null) ((MySqlDataReader)objBrokers).Dispose();
            }

            grid.EndDataUpdate();

            GridStyle.AutoSizeColumns(grid, null);

            ApplySymbolTypes(grid, true);
            LoadSecurities(ReportID, DrBr);
            FillRowFromDatabase(ReportID, DrBr);
            // FillRowFromDatabase returns at once when DrBr is null, and the expand has its own
            // null check.
            if (DrBr != null) DrBr.ExpandAll(20);
            return DrBr;
        }

        /// <summary>
        /// FUTURE is used for ColumnGridPanel, OPTION for SecurityGridPanel and SECURITY for any
        /// other container.
        /// </summary>
        internal static void ApplySymbolTypes(GridContainer brG, bool IsChecked)
        {
            if (brG == null) return;
            AppSettings.SymbolTypeEnum typeCell = AppSettings.SymbolTypeEnum.SECURITY;

            if (brG is ColumnGridPanel)
                typeCell = AppSettings.SymbolTypeEnum.FUTURE;
            else if (brG is SecurityGridPanel)
                typeCell = AppSettings.SymbolTypeEnum.OPTION;

            foreach (GridElement element in brG.Rows)
            {
                // A row that is not a container gives null here; the recursive call then returns
                // at the null guard, and FromGridRow receives null.
                GridContainer ChldGrrp = element as GridContainer;
                // BrokerGridPanel children are skipped entirely, so they are neither walked nor
                // typed.
                if (ChldGrrp is BrokerGridPanel) continue;

                if (IsChecked)
                {
                    // The recursion always passes true, so once IsChecked is true the whole
                    // subtree is walked, and each level picks its type from its own class.
                    ApplySymbolTypes(ChldGrrp, true);
                }
                BrokerGridPanel.FromGridRow(ChldGrrp as GridRowExt, typeCell);
            }
        }

        /// <summary>
        /// Adds one child row per reader record to a ColumnGridPanel under parentRow.
        /// </summary>
        public static void FillRowFromDatabase(int ReportID, GridRow parentRow)
        {
            if (ReportID < 1) return;
            if (parentRow == null) return;

            string sQuery;
            if (BrokerAssignmentForm.IsAccessAllowed(575, 574))
                sQuery = DataManagerExt.ResolveText(5, 5, null, 62027394);
            else
                sQuery = DataFeedForm.DecodeString(7, 1L, 1083099788) + ComboBoxHelpers.ComputeChecksum(430, 398);

            ColumnGridPanel childPanel = null;

            // This query runs on the shared primary connection and does not check its state first.
            using (MySqlCommand cmd = new MySqlCommand(sQuery, AppSettings.ConnectionPrimary))
            {
                MySqlParameter ReportIDparam = new MySqlParameter(MainForm2.DecodeString(null, 29, 1025423362, 0), MySqlDbType.Int32);
                ReportIDparam.Value = ReportID;
                cmd.Parameters.Add(ReportIDparam);

                using (MySqlDataReader fu = cmd.ExecuteReader())
                {
                    while (fu.Read())
                    {
                        int SecurityID = fu.GetInt32(0);
                        string ls_SecurityName = string.Empty;

                        // The name comes from the parent row's NAME cell, not from the query, and
                        // stays empty when the grid is not a beeSuperGrid.
                        beeSuperGrid superGrid = parentRow.SuperGrid as beeSuperGrid;
                        if (superGrid != null)
                            ls_SecurityName = FileBrowserForm.GetCellText(superGrid, parentRow, (object)SecuritiesColumns.NAME, 'Ϸ', 'Ε');

                        // The panel is looked up for each record; if the result is not a
                        // ColumnGridPanel, that record is skipped.
                        childPanel = ColumnGridPanel.GetOrAddChildPanel(parentRow) as ColumnGridPanel;
                        if (childPanel == null) continue;

                        int iRowID = fu.GetInt32(1);
                        object[] crow = new object[] {
                            fu.GetDouble(2),
                            fu.GetDouble(3),
                            fu.GetString(4),
                            fu.GetString(5),
                            fu.GetString(6),
                            fu.GetInt32(7),
                            fu.GetInt32(8),
                            fu.GetInt32(9),
                            fu.GetInt32(10)
                        };

                        // OnwerID comes from crow[8], which is reader column 10.
                        GridRowExt rwAcc = new GridRowExt(crow)
                        {
                            Tag = iRowID,
                            RowID = iRowID,
                            SecurityID = SecurityID,
                            SecurityName = ls_SecurityName,
                            OnwerID = (int)crow[8]
                        };

                        childPanel.Rows.Add(rwAcc);
                    }
                    fu.Close();
                }
            }

            // childPanel is still null when no record was read, and ApplySymbolTypes then returns
            // at its guard; otherwise the child rows are typed FUTURE.
            ApplySymbolTypes(childPanel, true);
        }
    }
}
