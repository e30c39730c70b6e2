/*
 * Loads one security record from the open MySQL connection into a grid panel and hangs its child
 * rows beneath it. LoadSecurityRow clears the panel, turns each record into a GridRowExt, and
 * decides per row whether cell 10 is editable. It then hands the last row read to LoadSecurityRows
 * and FillRowFromDatabase, which add nested rows. ApplyToRows walks containers recursively and
 * creates row panels with a symbol type picked from the container's class.
 */
using System.Data;
using System.Data.Common;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;
using calneVo;
using beeUI;

namespace ComboEditing
{
    static partial class RecordLoader
    {
        /// <summary>
        /// Returns the last row read, or null when the inputs are invalid, the connection is not
        /// open, or the query yields nothing.
        /// </summary>
        public static GridRowExt LoadSecurityRow(int securityId, GridPanel panel)
        {
            string query;
            GridRowExt row;
            int rowSecurityId;
            int ownerId;
            object[] values;

            // Invalid input returns before the panel is touched, so its existing rows survive.
            if (securityId < 1 || panel == null)
                return null;
            // The connection is checked before the panel is cleared, so a closed connection also
            // leaves the panel unchanged.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
                return null;

            if (FormWizardCommissioni.Ⴃ(182, 151))
                query = ComboItemLookup.ႠႭ(5, 1083012789, 18) as string;
            else
                query = PurchaseOrderControl.FormatMessage<object, string>(SymbolManager2.Properties.Resources.Ⴍ(2042845597, null, 2), BrokerEditForm.ComputeKey(934, 997), 'ˢ', '˲') as string;

            // Paired with EndDataUpdate further down, so the clearing and refilling happen inside
            // one data update.
            panel.BeginDataUpdate();
            BrokerCostsWizardForm.ClearContainerRows<GridContainer>(panel, 'j', '5');
            panel.Rows.Clear();
            row = null;

            MySqlParameter idParam = new MySqlParameter(FrmDataLogin.Ⴅ(1857193030, securityId, typeof(global::App.GridEditing.AppSettings.SymbolTypeEnum), 7), MySqlDbType.Int32);
            idParam.Value = securityId;

            DbDataReader reader = SymbolEditForm.ExecuteReaderQuery<string, string>(ComboItemLookup.ႠႥ(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 481, 'ư'), query, new MySqlParameter[] { idParam }, 25, 100);
            try
            {
                // Each record overwrites row. All records are added to the panel, but only the
                // last one is returned and passed to the child loaders.
                while (reader.Read())
                {
                    rowSecurityId = reader.GetInt32(0);
                    ownerId = reader.GetInt32(12);
                    // values[i] holds column i+1. Slots 1 and 2 start null for the nullable
                    // columns 2 and 3. Column 11 becomes a bool, for example 0 gives false and 3
                    // gives true, and ownerId lands at index 11.
                    values = new object[]
                    {
                        reader.GetString(1),
                        null,
                        null,
                        FormCategories.Ⴗ<DbDataReader>(reader, 4, 295, 369),
                        FormCategories.Ⴗ<DbDataReader>(reader, 5, 841, 799),
                        reader.GetString(6),
                        reader.GetString(7),
                        reader.GetString(8),
                        reader.GetString(9),
                        reader.GetString(10),
                        reader.GetInt32(11) != 0,
                        ownerId,
                        reader.GetInt32(13),
                        reader.GetInt32(14),
                        reader.GetInt32(15),
                        reader.GetInt32(16),
                        reader.GetInt32(17)
                    };
                    // Checking IsDBNull keeps NULL columns as null instead of calling GetString or
                    // GetDateTime on them.
                    if (!reader.IsDBNull(2))
                        values[1] = reader.GetString(2);
                    if (!reader.IsDBNull(3))
                        values[2] = reader.GetDateTime(3);

                    row = new GridRowExt(values)
                    {
                        Tag = rowSecurityId,
                        RowID = rowSecurityId,
                        SecurityID = rowSecurityId,
                        SecurityName = values[0] as string,
                        OnwerID = ownerId
                    };

                    // Cell 10 shows the flag from column 11. A non-admin with SymbolManagerID 7
                    // can edit a row owned by 7 but not one owned by 8.
                    if (UserInfo.Admin || ownerId == UserInfo.SymbolManagerID)
                        row.Cells[10].ReadOnly = false;
                    else
                        row.Cells[10].ReadOnly = true;

                    panel.Rows.Add(row);
                }
                reader.Close();
            }
            finally
            {
                // The reader is disposed only when it is a MySqlDataReader.
                if (reader is MySqlDataReader)
                    reader.Dispose();
            }

            panel.EndDataUpdate();
            GridStyle.AutoSizeColumns(panel, (Font)null);
            // A recursive pass, so nested containers also receive row panels.
            ApplyToRows(panel, true);
            // Both loaders get null when nothing was read. FillRowFromDatabase returns at once in
            // that case.
            LoadSecurityRows(securityId, row);
            FillRowFromDatabase(securityId, row);
            if (row != null)
                row.ExpandAll(20);
            return row;
        }

        /// <summary>
        /// The symbol type defaults to SECURITY. A SecurityGridPanel maps to FUTURE and a
        /// SecurityGridPanel2 maps to OPTION. Every child's subtree is handled before
        /// CreateRowPanel runs for that child.
        /// </summary>
        internal static void ApplyToRows(GridContainer container, bool recursive)
        {
            global::App.GridEditing.AppSettings.SymbolTypeEnum symbolType;

            if (container == null)
                return;

            symbolType = global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY;
            if (container is SecurityGridPanel)
                symbolType = global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE;
            else if (container is SecurityGridPanel2)
                symbolType = global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION;

            foreach (GridElement element in container.Rows)
            {
                // The cast assumes every element in Rows is a GridContainer. Any other element
                // type throws here.
                GridContainer child = (GridContainer)element;
                // BrokerGridPanel children are neither descended into nor given a panel.
                if (child is BrokerGridPanel)
                    continue;
                if (recursive)
                    ApplyToRows(child, recursive);
                BrokerGridPanel.CreateRowPanel(child as GridRowExt, symbolType);
            }
        }

        /// <summary>
        /// Unlike LoadSecurityRow, this method does not check that the connection is open before
        /// querying.
        /// </summary>
        public static void FillRowFromDatabase(int securityId, GridRow row)
        {
            string query;
            SecurityGridPanel panel;

            if (securityId < 1 || row == null)
                return;

            if (FormWizardCommissioni.Ⴃ(238, 207))
                query = FormLegend.Ⴃ(7, 13L, null, 539265369);
            else
                query = PurchaseOrderControl.FormatMessage<object, string>(SymbolManager2.Properties.Resources.Ⴍ(2042847108, null, 4), BrokerEditForm.ComputeKey(578, 513), 'Ύ', 'Ξ') as string;

            panel = null;
            using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection))
            {
                MySqlParameter idParam = new MySqlParameter(FormLegend.Ⴃ(7, 1L, null, 539264666), MySqlDbType.Int32);
                idParam.Value = securityId;
                command.Parameters.Add(idParam);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int rowSecurityId = reader.GetInt32(0);
                        string securityName = string.Empty;

                        // When the grid is not a beeSuperGrid, the parent's name stays an empty
                        // string.
                        beeSuperGrid grid = row.SuperGrid as beeSuperGrid;
                        if (grid != null)
                            securityName = (string)StyleApplier.GetCellText<beeSuperGrid, GridRow, object>(grid, row, SecuritiesColumns.NAME, 825, 825);

                        // The panel is fetched again for each record, and records without a panel
                        // are skipped.
                        panel = SecurityGridPanel.GetOrAddPanel(row) as SecurityGridPanel;
                        if (panel == null)
                            continue;

                        int rowId = reader.GetInt32(1);
                        // values[i] holds column i+2, so OnwerID below reads column 10 from
                        // values[8].
                        object[] values = new object[]
                        {
                            FormCategories.Ⴗ<DbDataReader>(reader, 2, 484, 434),
                            FormCategories.Ⴗ<DbDataReader>(reader, 3, 963, 917),
                            reader.GetString(4),
                            reader.GetString(5),
                            reader.GetString(6),
                            reader.GetInt32(7),
                            reader.GetInt32(8),
                            reader.GetInt32(9),
                            reader.GetInt32(10)
                        };

                        // Tag and RowID come from column 1, while SecurityID comes from column 0.
                        GridRowExt newRow = new GridRowExt(values)
                        {
                            Tag = rowId,
                            RowID = rowId,
                            SecurityID = rowSecurityId,
                            SecurityName = securityName,
                            OnwerID = (int)values[8]
                        };
                        panel.Rows.Add(newRow);
                    }
                    reader.Close();
                }
            }

            // panel is the one from the last record, or null when no record was read, in which
            // case ApplyToRows returns at once.
            ApplyToRows(panel, true);
        }
    }
}
