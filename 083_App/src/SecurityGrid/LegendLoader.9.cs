/*
 * Loads rows of the SecurityFutureOption table for one symbol type into a SuperGrid panel, then
 * hangs child rows from the same table under the last row loaded. CreateSecurityRow clears and
 * refills the panel, ends the data update, sizes columns and tags the panel's rows by calling
 * ApplyRowTypes. It then passes its last row to FillSecurityRow and LoadChildRows. LoadChildRows
 * runs its query on the shared ConnectionHolder.Connection2 and relies on the open-connection
 * check that CreateSecurityRow makes first. For non-admin users both queries are limited to rows
 * whose fkSymbolManagerID equals UserInfo.SymbolManagerID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using beeUI;
using calneVo;
using MySql.Data.MySqlClient;
using zalneBex;

using DevComponents.DotNetBar.SuperGrid;

using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        /// <summary>
        /// Returns the last row added to Panel_, or null when the inputs or connection are unusable
        /// or the query yields no rows.
        /// </summary>
        public static GridRowExt CreateSecurityRow(Int32 type, GridPanel Panel_)
        {
            // Symbol types below 1 are rejected before the panel is touched, so a bad call leaves
            // the panel's existing rows in place.
            if (type < 1 || Panel_ == null)
                return null;

            // The main query below opens its own connection from a connection string, but
            // LoadChildRows at the end uses Connection2 directly, so it must already be open.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return null;

            string sqlstr = "select pkSecurityName, SecurityName, fkSymbolManagerID, CreateDate " +
                            "from SecurityFutureOption " +
                            "where fkDeletedUserID is NULL and fkSymbolType = @SymbolType";

            // The manager filter and its parameter are added under the same condition, so the
            // placeholder is never left without a value.
            if (!UserInfo.Admin)
                sqlstr += " and fkSymbolManagerID = @SymbolManagerID";

            // Each loop pass overwrites this, so after the loop it holds only the final row read,
            // and it stays null if nothing was read.
            GridRowExt NewRow = null;

            // Clearing between BeginDataUpdate and EndDataUpdate lets the grid take the whole
            // rebuild as one update.
            Panel_.BeginDataUpdate();
            BrokerSymbolForm.ClearContainerRows(Panel_, 334, 346);
            Panel_.Rows.Clear();

            MySqlParameter pTmpParam = 
                new MySqlParameter("@SymbolType", MySqlDbType.Int32);

            // Setting values of parameters
            pTmpParam.Value = type;
            List<MySqlParameter> pSQLParams = new List<MySqlParameter> { pTmpParam };

            if (!UserInfo.Admin)
            {
                MySqlParameter pManagerParam = new MySqlParameter("@SymbolManagerID", MySqlDbType.Int32);
                pManagerParam.Value = UserInfo.SymbolManagerID;
                pSQLParams.Add(pManagerParam);
            }

            using (MySqlDataReader pSQLReader = 
                   MySqlHelper.ExecuteReader(AccountSetupForm.GetConnectionString(default(Connection.ForcedDBPermissions), 718, 749), sqlstr, pSQLParams.ToArray()))
            {
                while (pSQLReader.Read())
                {
                    Int32 RowID = pSQLReader.GetInt32(0);
                    Int32 OwnerID = pSQLReader.GetInt32(12);
                    Int32 SecurityID = RowID;
                    object[] NewRowValues = new object[]
                                            {
                                                pSQLReader.GetString(1), // Name
                                                null,
                                                null,
                                                pSQLReader.GetDouble(4),
                                                pSQLReader.GetDouble(5),
                                                pSQLReader.GetString(6),
                                                pSQLReader.GetString(7),
                                                pSQLReader.GetString(8),
                                                pSQLReader.GetString(9),
                                                pSQLReader.GetString(10),
                                                pSQLReader.GetInt32(11) != 0,
                                                OwnerID,
                                                pSQLReader.GetInt32(13),
                                                pSQLReader.GetInt32(14),
                                                pSQLReader.GetInt32(15),
                                                pSQLReader.GetInt32(16),
                                                pSQLReader.GetInt32(17)
                                            };

                    // Columns 2 and 3 may be NULL in the database, so slots 1 and 2 start as null
                    // and are filled only when a value is present.
                    if (!pSQLReader.IsDBNull(2))
                        NewRowValues[1] = pSQLReader.GetString(2);

                    if (!pSQLReader.IsDBNull(3))
                        NewRowValues[2] = pSQLReader.GetDateTime(3);

                    NewRow = new GridRowExt(NewRowValues);
                    NewRow.Tag = RowID;

                    NewRow.RowID = RowID;
                    NewRow.SecurityID = SecurityID;
                    NewRow.SecurityName = NewRowValues[0] as String;
                    NewRow.OnwerID = OwnerID;

                    // Cell 10 ends read-only only when the user is not an admin and does not own
                    // the row; for example, with SymbolManagerID 5, a row owned by 5 is editable
                    // and one owned by 7 is locked.
                    if(!UserInfo.Admin)
                        NewRow.Cells[10].ReadOnly = true;

                    // This runs after the admin check, so ownership overrides the non-admin lock.
                    if (OwnerID == (int)UserInfo.SymbolManagerID)
                        NewRow.Cells[10].ReadOnly = false;

                    Panel_.Rows.Add(NewRow);
                }

                pSQLReader.Close();
            }

            // Columns are sized and row types applied only after the update ends, so they see the
            // full set of new rows.
            Panel_.EndDataUpdate();

            GridStyle.AutoSizeColumns(Panel_);
            ApplyRowTypes(Panel_, true);

            // Both calls get only the last row. With no rows they get null, and LoadChildRows
            // returns at once on null.
            FillSecurityRow(type, NewRow);
            LoadChildRows(type, NewRow);

            // NewRow is declared as GridRowExt, so this test fails only when it is null.
            if (NewRow is GridRowExt)
                (NewRow as GridRowExt).ExpandAll(20);

            return (NewRow as GridRowExt);
        }
        
        /// <summary>
        /// Pushes a symbol type down to each row of a container: SecuritiesPanel gives FUTURE,
        /// DataGridPanel gives OPTION and any other container keeps SECURITY.
        /// </summary>
        internal static void ApplyRowTypes(GridContainer gridContainerExt, bool recursion)
        {
            if (gridContainerExt == null)
                return;

            global::App.GridEditing.AppSettings.SymbolTypeEnum type = global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY;

            if (gridContainerExt is SecuritiesPanel)
            {
                type = global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE;
            }
            else if (gridContainerExt is DataGridPanel)
            {
                type = global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION;
            }

            // Every element is cast straight to GridContainer, so the loop expects rows and nested
            // panels only.
            foreach (GridElement element in gridContainerExt.Rows)
            {
                var gridContainer = (GridContainer)element;

                // BrokerGridPanel children are skipped entirely: they are neither recursed into
                // nor passed to FromGridContainer.
                if (gridContainer is BrokerGridPanel)
                {
                    continue;
                }

                // Nested containers are handled before their parent, so the type chosen for a
                // child depends on that child's own class and not on the parent's.
                if (recursion)
                {
                    ApplyRowTypes(gridContainer, recursion);
                }

                BrokerGridPanel.FromGridContainer(gridContainer as GridRowExt, type);
            }
        }

        /// <summary>
        /// For each matching record, adds a row to the panel that SecuritiesPanel.GetOrCreatePanel
        /// returns for Row_, then applies row types to the last such panel.
        /// </summary>
        public static void LoadChildRows(Int32 type, GridRow Row_)
        {
            if (type < 1 || Row_ == null)
                return;

            string sqlstr = "select * from SecurityFutureOption " +
                            "where fkDeletedUserID is NULL and fkSymbolType = @SymbolType";

            if (!UserInfo.Admin)
                sqlstr += " and fkSymbolManagerID = @SymbolManagerID";

            SecuritiesPanel Folder = null;

            // Uses the shared Connection2 and checks nothing itself, so a caller must make sure it
            // is open, as CreateSecurityRow does.
            using (MySqlCommand pSQLCmd = new MySqlCommand(sqlstr, ConnectionHolder.Connection2))
            {
                MySqlParameter pTmpParam = 
                    new MySqlParameter("@SymbolType", MySqlDbType.Int32);

                // Setting values of parameters
                pTmpParam.Value = type;
                pSQLCmd.Parameters.Add(pTmpParam);

                if (!UserInfo.Admin)
                {
                    MySqlParameter pManagerParam = new MySqlParameter("@SymbolManagerID", MySqlDbType.Int32);
                    pManagerParam.Value = UserInfo.SymbolManagerID;
                    pSQLCmd.Parameters.Add(pManagerParam);
                }

                using (MySqlDataReader pSQLReader = pSQLCmd.ExecuteReader())
                {
                    while (pSQLReader.Read())
                    {
                        Int32 SecurityID = pSQLReader.GetInt32(0);
                        String SecurityName = String.Empty;

                        // The name comes from the parent row's NAME cell and not from the record,
                        // so every child added in one call gets the same SecurityName, or empty
                        // when the row has no beeSuperGrid.
                        beeSuperGrid Grid = Row_.SuperGrid as beeSuperGrid;

                        if (Grid != null)
                            SecurityName = SymbolEditForm.GetCellText(Grid, Row_, SecuritiesColumns.NAME, 701, 'ʢ');

                        // This is looked up again for each record. A null result skips only that
                        // record and leaves Folder null for the final ApplyRowTypes call unless a
                        // later record resets it.
                        Folder = SecuritiesPanel.GetOrCreatePanel(Row_) as SecuritiesPanel;

                        if (Folder == null)
                            continue;

                        Int32 RowID = pSQLReader.GetInt32(1);
                        object[] NewRowValues = new object[]
                                                {
                                                    pSQLReader.GetDouble(2),
                                                    pSQLReader.GetDouble(3),
                                                    pSQLReader.GetString(4),
                                                    pSQLReader.GetString(5),
                                                    pSQLReader.GetString(6),
                                                    pSQLReader.GetInt32(7),
                                                    pSQLReader.GetInt32(8),
                                                    pSQLReader.GetInt32(9),
                                                    pSQLReader.GetInt32(10)
                                                };

                        GridRowExt NewRow = new GridRowExt(NewRowValues);
                        NewRow.Tag = RowID;

                        NewRow.RowID = RowID;
                        NewRow.SecurityID = SecurityID;
                        NewRow.SecurityName = SecurityName;
                        // Slot 8 holds database column 10, so the owner is taken from the values
                        // already read instead of reading the reader a second time.
                        NewRow.OnwerID = (int)NewRowValues[8];

                        Folder.Rows.Add(NewRow);
                    }

                    pSQLReader.Close();
                }
            }

            // With no records, Folder is still null here and ApplyRowTypes returns at once.
            ApplyRowTypes(Folder, true);
        }
    }
}
