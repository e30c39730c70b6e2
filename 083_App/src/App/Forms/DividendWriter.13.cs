using System;
using System.Windows.Forms;
using SymbolManagerConnector;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using beeGlobal;
using static SymbolManagerConnector.Connection;
using DevComponents.DotNetBar.SuperGrid;
using beeUI.Constants;
using beeEvents;
using beeUI;
using System.Drawing;
using DevComponents.DotNetBar;
using calneVo;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
    internal static partial class DividendWriter
    {

        /// <summary>
        /// Returns null without touching the panel when the id is below 1, the panel is missing, or
        /// the shared connection is absent or not open.
        /// </summary>
        public static SymbolManagerConnector.GridRowExt LoadSecurityRow(int securityId, GridPanel panel)
        {
            if (securityId < 1)
                return null;
            if (panel == null)
                return null;
            if (ConnectionHolder.Connection2 == null)
                return null;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return null;

            object sql;
            if (FormLegend.CanReadFutures('\u0196', 397))
                sql = StringLookup.GetText(961375742, null, 6, 7L);
            else
                sql = BrokerSelectionForm.FormatText<object, string>(SymbolComboHelper.DecryptString(1814561398, 5, 2L, '\0'), (object)DataGridForm.ComputeCode('\u00B8', 213), 701, 734);

            FuturesSymbolForm.RefreshGridLayout(panel, '\u0240', '\u0257');
            FormCurrencies.ClearPanel(panel, '\u0351', '\u037F');
            // Old rows are removed before the query runs, so a lookup that finds nothing leaves
            // the panel empty instead of showing the previous security.
            panel.Rows.Clear();

            GridRowExt row = null;
            MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 12L, '\u000F'), MySqlDbType.Int32);
            idParameter.Value = securityId;

            IDataReader reader = SymbolGridForm.RunReader<string, string>(SymbolSelectionForm.ResolveConnectionString(ForcedDBPermissions.None, 924, '\u0391'), sql as string, new MySqlParameter[] { idParameter }, '\u01A1', '\u01B0');
            try
            {
                while (reader.Read())
                {
                    int id = reader.GetInt32(0);
                    int ownerId = reader.GetInt32(12);
                    // Slot order follows the grid columns: nullable columns 2 and 3 start as null
                    // and are filled below only when the database value is present, and column 11
                    // becomes a bool.
                    object[] values = new object[] { reader.GetValue(1), null, null, reader.GetDouble(4), reader.GetDouble(5),
                        reader.GetValue(6), reader.GetValue(7), reader.GetValue(8), reader.GetValue(9), reader.GetValue(10),
                        reader.GetInt32(11) != 0, ownerId, reader.GetInt32(13), reader.GetInt32(14), reader.GetInt32(15),
                        reader.GetInt32(16), reader.GetInt32(17) };

                    if (!reader.IsDBNull(2))
                        values[1] = reader.GetValue(2);
                    if (!reader.IsDBNull(3))
                        values[2] = reader.GetDateTime(3);

                    row = new GridRowExt(values)
                    {
                        Tag = id,
                        RowID = id,
                        SecurityID = id,
                        SecurityName = values[0] as string,
                        OnwerID = ownerId
                    };

                    // Only administrators or the row's owner may edit the flag cell; everyone else
                    // gets it read-only, and the flag is set for every row as it is added.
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
                // Disposal is only done when the reader is a MySqlDataReader; other reader types
                // are left as they are.
                if (reader is MySqlDataReader)
                    ((MySqlDataReader)reader).Dispose();
            }

            panel.EndDataUpdate();
            GridStyle.AutoSizeColumns(panel, (Font)null);
            ApplyRowSelection(panel, true);
            // Both child loaders run with the last row read, so with several matches only the
            // final one gets children; with no match row is null and each returns at once.
            PopulateSecurityRows(securityId, row);
            LoadChildRows(securityId, row);
            if (row != null)
                row.ExpandAll(20);
            return row;
        }

        internal static void ApplyRowSelection(GridContainer container, bool recursive)
        {
            if (container == null)
                return;

            // The container type picks the symbol type for its rows: a column panel holds futures,
            // a commission panel holds options, and anything else holds securities.
            global::App.GridEditing.AppSettings.SymbolTypeEnum symbolType = global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY;
            if (container is ColumnGridPanel)
                symbolType = global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE;
            else if (container is CommissionGridPanel)
                symbolType = global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION;

            foreach (GridElement element in container.Rows)
            {
                // Every element in Rows is cast to GridContainer, so a non-container element would
                // throw here.
                GridContainer child = (GridContainer)element;
                // Broker panels are already the leaves this pass creates, so they are skipped to
                // avoid nesting a broker panel inside another.
                if (child is BrokerGridPanel)
                    continue;
                if (recursive)
                    ApplyRowSelection(child, recursive);
                BrokerGridPanel.CreateBrokerPanel(child as GridRowExt, symbolType);
            }
        }

        public static void LoadChildRows(int securityId, GridRow row)
        {
            if (securityId < 1)
                return;
            if (row == null)
                return;

            object sql;
            if (FormLegend.CanReadFutures('\u032E', 821))
                sql = DataFeedForm.LookupText(3L, 2, 851696888);
            else
                sql = BrokerSelectionForm.FormatText<object, string>(DataFeedForm2.DecodeText(22, 1071695571, 1), (object)DataGridForm.ComputeCode('\r', 96), 382, 285);

            GridPanel childPanel = null;
            using (MySqlCommand command = new MySqlCommand(sql as string, ConnectionHolder.Connection2))
            {
                MySqlParameter idParameter = new MySqlParameter(DataFeedForm.LookupText(12L, 0, 851693981), MySqlDbType.Int32);
                idParameter.Value = securityId;
                command.Parameters.Add(idParameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int securityID = reader.GetInt32(0);
                        string name = string.Empty;
                        // The parent's name is read from the grid for each child row and copied
                        // into it, so every child carries the security name.
                        beeSuperGrid grid = row.SuperGrid as beeSuperGrid;
                        if (grid != null)
                            name = grid.GetDataRowValue(row, SecuritiesColumns.NAME) as string;

                        // One child panel per parent row is fetched or created; when none is
                        // available the reader row is skipped.
                        childPanel = ColumnGridPanel.GetOrAddChildPanel(row);
                        if (childPanel == null)
                            continue;

                        int rowId = reader.GetInt32(1);
                        object[] values = { reader.GetDouble(2), reader.GetDouble(3), reader.GetValue(4), reader.GetValue(5),
                            reader.GetValue(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10) };
                        var rowxt = new GridRowExt(values)
                        {
                            Tag = rowId,
                            RowID = rowId,
                            SecurityID = securityID,
                            SecurityName = name,
                            OnwerID = (int)values[8]
                        };
                        childPanel.Rows.Add(rowxt);
                    }
                    reader.Close();
                }
            }
            // When no child rows were read, childPanel is null and the call returns at once.
            ApplyRowSelection(childPanel as ColumnGridPanel, true);
        }
    }
}
