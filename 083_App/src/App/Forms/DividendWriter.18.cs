/*
 * Deletes the stored data for one market, or for one asset within that market, after the user
 * confirms. The market id comes from the Tag of the grid row that holds the clicked cell. It runs
 * a fixed sequence of SQL commands on the shared ConnectionHolder.Connection2 inside one
 * POTransaction. The transaction commits only if every command succeeds; otherwise it rolls back
 * and logs the exception. The method returns true only after a commit, so it never reports partial
 * work as done.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using SymbolManager2.Classes;
using System.Data.Common;
using SymbolManAPI;
using OblaRel;
using SymbolManager2.Forms;
using SymbolManager2.Features;
using System.Net.Configuration;
using System.Data.SqlClient;
using System.Data.SQLite;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Forms
{
    internal static partial class DividendWriter
    {


        /// <summary>
        /// Returns false without touching the database when the connection is missing or not open,
        /// the cell is detached from a row or panel, the row has no valid market id, or the user
        /// declines. Pass assetId below 1 to cover every asset in the market.
        /// </summary>
        public static bool SaveGridCell(GridCell cell, int assetId = -1)
        {
            DbParameter p1;
            DbParameter p2;
            // The connection is never opened here; callers must hand over an already open shared
            // connection.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open) return false;
            if (cell == null || cell.GridRow == null || cell.GridPanel == null) return false;
            int marketId;
            try
            {
                // The unboxing cast throws when Tag is null or is not a boxed int. The catch turns
                // that into -1, which the next check rejects.
                marketId = (int)cell.GridRow.Tag;
            }
            catch
            {
                marketId = -1;
            }
            // Market ids start at 1, so zero, negatives and the catch fallback all stop here.
            if (marketId < 1) return false;
            // A refusal exits before the transaction is created, so nothing is locked or changed.
            if (!FormUtils.ConfirmOperation()) return false;

            bool bretd = false;
            using (SymbolManagerConnector.POTransaction ts = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    // With no asset id, p1 gets a null Value. The filters below test "@AssetId is
                    // null" to widen to the whole market. For example, market 3 with assetId -1
                    // matches every bargraph row with market 3, while assetId 42 matches only row
                    // 42, and only if its market is 3.
                    if (assetId < 1)
                        p1 = new MySqlParameter("AssetId", MySqlDbType.Int32) { Value = null };
                    else
                        p1 = new MySqlParameter("AssetId", MySqlDbType.Int32) { Value = assetId };
                    // The same p1 and p2 objects are attached to each command that follows, so
                    // both values stay fixed for the whole sequence.
                    p2 = new MySqlParameter("MarketId", MySqlDbType.Int32) { Value = marketId };

                    // MySQL's safe-update mode rejects UPDATE and DELETE statements that do not
                    // filter on a key column. Turning it off lets the subquery-filtered deletes
                    // below run. The setting stays in effect for the session on this shared
                    // connection after the method returns.
                    using (DbCommand cmd = new MySqlCommand("SET SQL_SAFE_UPDATES = 0;", ConnectionHolder.Connection2))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    // This text has no parameters attached, so it runs the same way for every
                    // market and asset.
                    using (DbCommand cmd = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224318704, null, 1), ConnectionHolder.Connection2))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    // Only p2 is bound here, so this command is scoped by market alone even when
                    // an asset id was given.
                    using (DbCommand cmd = new MySqlCommand(DataFeedForm.LookupText(9L, 2, 851697305), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(DataFeedForm.LookupText(2L, 2, 851697349), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    // Quote rows are selected through their asset's market. The outcome matches
                    // the example at the p1 assignment.
                    using (DbCommand cmd = new MySqlCommand("delete from bargraph_quote where asset_id in (select asset.id from bargraph as asset where asset.market = @MarketId and (@AssetId is null or asset.id=@AssetId));", ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }

                    using (DbCommand cmd = new MySqlCommand("delete from  bargraph_greeks where asset_id in (select asset.id from bargraph as asset where asset.market = @MarketId and (@AssetId is null or asset.id=@AssetId));", ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
  
                    // Links are removed in both directions. This pass drops entries whose parent
                    // chain is in the selected set, and the next pass drops entries whose child is
                    // in it.
                    using (DbCommand cmd = new MySqlCommand("delete from option_children where (child_id is not null) and (option_chain_id in (select asset.id from bargraph as asset where asset.market = @MarketId and (@AssetId is null or asset.id=@AssetId)));", ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand("delete from option_children where (option_chain_id is not null) and (child_id in (select asset.id from bargraph as asset where asset.market = @MarketId and (@AssetId is null or asset.id=@AssetId)));", ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(DataFeedForm2.DecodeText(7, 1071700801, 5), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(StringLookup.GetText(961374302, null, 2, 12L), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    // From here on, several commands bind only p1, so their scope depends on the
                    // asset id alone, not on the market.
                    using (DbCommand cmd = new MySqlCommand(DataFeedForm.LookupText(5L, 0, 851689914), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(StringDecoder.Decode('`', 15, 1455502793, 7), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(StringLookup.GetText(961374369, null, 1, 14L), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(DataFeedForm.LookupText(7L, 4, 851689959), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(StringDecoder.Decode('*', 8, 1455502694, 1), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(StringLookup.GetText(961374460, null, 8, 10L), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(DataFeedForm.LookupText(11L, 2, 851689546), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(StringDecoder.Decode('Ù', assetId, 1455502527, 3), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(StringLookup.GetText(961374524, null, 1, 2L), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1); cmd.Parameters.Add(p2);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(DataFeedForm.LookupText(7L, 8, 851689636), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1);
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(StringDecoder.Decode('N', 10, 1455502552, 8), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(p1);
                        cmd.ExecuteNonQuery();
                    }
                    // The last two commands carry no parameters and run after all the scoped
                    // deletes.
                    using (DbCommand cmd = new MySqlCommand(StringLookup.GetText(961374473, null, 8, 10L), ConnectionHolder.Connection2))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    using (DbCommand cmd = new MySqlCommand(SymbolComboHelper.DecryptString(1814568871, 7, 1L, '\u00A0'), ConnectionHolder.Connection2))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    // Commit happens only after every command above has returned. An exception
                    // from any of them skips it.
                    ts.Commit();
                    bretd = true;
                }
                catch (Exception e)
                {
                    // Any failure undoes every earlier step of this call, and the error is logged
                    // rather than rethrown. The caller sees only the false result.
                    ts.Rollback(); zalneBex.Logger.SymbolManager.Error(e);
                }

            }

            // True only when the commit above was reached.
            return bretd;
        }

    }
}
