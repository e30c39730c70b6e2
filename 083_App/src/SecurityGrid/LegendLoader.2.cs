/*
 * Copies every row linked to one source id onto a target id. ImportLegends first reads all
 * matching ic_fulltick rows into ChartLayoutData objects. Then, for each row, it runs a command
 * bound to targetId and that row's values, and maps the old id from column 0 to the new
 * auto-increment id. After that it runs a second command keyed by the old id. All commands share
 * ConnectionHolder.Connection2, so the read finishes before any other command starts.
 */
using System.Collections.Generic;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        /// <summary>
        /// Returns a map from each source row's column-0 value to the LastInsertedId of the row
        /// created for it. For example, source rows 12 and 15 inserted as 40 and 41 give {12→40,
        /// 15→41}. An empty result set gives an empty map and runs no further commands.
        /// </summary>
        private static Dictionary<int, int> ImportLegends(int sourceId, int targetId)
        {
            Dictionary<int, int> idMap = new Dictionary<int, int>();
            List<ChartLayoutData> items = new List<ChartLayoutData>();
            using (MySqlCommand selectCommand = new MySqlCommand("select * from ic_fulltick where idic_fulldetail= @xxx", ConnectionHolder.Connection2))
            {
                selectCommand.Parameters.Add(new MySqlParameter("@xxx", MySqlDbType.Int32)).Value = sourceId;
                using (DbDataReader reader = selectCommand.ExecuteReader())
                {
                    // Rows are buffered in items because a MySqlConnection allows only one open
                    // data reader, so the later commands on Connection2 cannot run while this
                    // reader is open.
                    while (reader.Read())
                    {
                        // Columns are read by position 0 to 10, so this order must match the
                        // table's column order as returned by select *.
                        ChartLayoutData item = new ChartLayoutData
                        {
                            Left = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 0, 699, 754),
                            Top = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 1, 34, 107),
                            Right = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 2, 991, 918),
                            Bottom = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 3, 511, 438),
                            Zoom = BrokerEditForm.GetDoubleValue(reader, 4, 'Ϛ', 'υ'),
                            Angle = BrokerEditForm.GetDoubleValue(reader, 5, '͓', '͌'),
                            Depth = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 6, 515, 586),
                            Padding = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 7, 224, 169),
                            Margin = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 8, 975, 902),
                            Border = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 9, 522, 579),
                            Gap = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 10, 561, 632)
                        };
                        items.Add(item);
                    }
                    CommissionEditorForm.CloseReader(reader, 368, 'ğ');
                }
            }
            foreach (ChartLayoutData item in items)
            {
                using (MySqlCommand insertCommand = new MySqlCommand(PurchaseOrderPanel.ReadTableString(5, 3, typeof(FuturesSymbolEditForm.FuturesChainLoader), 1009693177), ConnectionHolder.Connection2))
                {
                    // The command text and parameter names come from helper calls, and each name
                    // must match a placeholder in that text for the bound values to be used.
                    insertCommand.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32)).Value = CommissionEditor.GetManagerId(787, 889);
                    insertCommand.Parameters.Add(new MySqlParameter(LegendForm.DecodeStringAlt(11L, 27, 3, 1476784379), MySqlDbType.Int32)).Value = targetId;
                    insertCommand.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(3, null, typeof(SymbolManager2.Resources.Forms.BrokersPanel), 1750127225), MySqlDbType.Int32)).Value = item.Bottom;
                    insertCommand.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(0, null, typeof(ConnectionSettingsPanel), 1750127179), MySqlDbType.Double)).Value = item.Zoom;
                    insertCommand.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(8, 509994187, null), MySqlDbType.Double)).Value = item.Angle;
                    insertCommand.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(targetId, 3, typeof(ProgressForm), 1009693249), MySqlDbType.Int32)).Value = item.Depth;
                    insertCommand.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(8, 509994047, null), MySqlDbType.Int32)).Value = item.Padding;
                    insertCommand.Parameters.Add(new MySqlParameter(CommissionForm.ႷႨ(26, '+', 659078441, 8), MySqlDbType.Int32)).Value = item.Margin;
                    insertCommand.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174628367, 7, null), MySqlDbType.Int32)).Value = item.Border;
                    insertCommand.Parameters.Add(new MySqlParameter(CommissionForm.ႷႨ(10, '³', 659078446, 0), MySqlDbType.Int32)).Value = item.Gap;
                    insertCommand.ExecuteNonQuery();
                    // Dictionary.Add throws ArgumentException when two rows share the same Left
                    // value, which ends the loop after that row's insert has already run.
                    idMap.Add(item.Left, (int)insertCommand.LastInsertedId);
                }
                // Runs only after the insert for the same item succeeded. If the insert throws,
                // this item's source row is left as it was, while items handled earlier stay
                // inserted and deleted.
                using (MySqlCommand deleteCommand = new MySqlCommand(LegendForm.DecodeStringAlt(13L, 13, 6, 1476784156), ConnectionHolder.Connection2))
                {
                    deleteCommand.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(5, null, typeof(SymbolManager2.Properties.Settings), 1750130645), MySqlDbType.Int32)).Value = item.Left;
                    deleteCommand.ExecuteNonQuery();
                }
            }
            return idMap;
        }
    }
}
