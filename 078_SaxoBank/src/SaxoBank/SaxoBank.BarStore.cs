/*
 * Persists price bars for one symbol into a SQLite table, sets the database journal mode, and
 * builds a text label from a chart selection. Both database methods use the connection held in
 * ConnectionHolder and return silently unless it exists and is open. SaveBars replaces the stored
 * rows covering the batch's time span inside one transaction, then runs a further command with the
 * symbol and the current time. Any exception in SaveBars rolls back the whole batch and is logged,
 * not rethrown.
 */
using App.Streaming;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

#pragma warning disable CS1591
#pragma warning disable 67
namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        internal ClientDetailsResponse clientDetails;
        internal UserDetailsResponse UserDetails;
        /// <summary>
        /// Supplies the SQLite connection shared by ExecuteSchemaUpdate and SaveBars; neither
        /// method opens or closes it.
        /// </summary>
        private ClientDetailsPanel.HandlerSet ConnectionHolder;

        /// <summary>
        /// Returns an empty string when the chart or its symbol selection is null; otherwise joins
        /// the two formatted parts with an underscore, so parts A and B give A_B.
        /// </summary>
        private static string BuildChartLabel(ChartSelection chart)
        {
            if (chart == null)
                return string.Empty;
            if (chart.SymbolSelection == null)
                return string.Empty;

            string symbolText = FormatSymbolSelection(chart.SymbolSelection);
            string chartText = FormatChartSelection(chart);
            return string.Format("{0}_{1}", symbolText, chartText);
        }

        private void ExecuteSchemaUpdate(string journalMode)
        {
            if (this.ConnectionHolder.Connection == null)
                return;
            if (this.ConnectionHolder.Connection.State != ConnectionState.Open)
                return;
            if (string.IsNullOrEmpty(journalMode))
                return;

            // The pragma runs outside any transaction, since SQLite refuses to change the journal
            // mode inside one.
            try
            {
                using (var command = new SQLiteCommand($"PRAGMA journal_mode={journalMode};", this.ConnectionHolder.Connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exception)
            {
                Logger.DFSaxo.Error(exception);
            }
        }

        private void SaveBars(string symbol, List<Bar> bars)
        {
            if (this.ConnectionHolder.Connection == null)
                return;
            if (this.ConnectionHolder.Connection.State != ConnectionState.Open)
                return;
            if (string.IsNullOrEmpty(symbol))
                return;
            if (bars == null || bars.Count < 1)
                return;

            SQLiteTransaction transaction = this.ConnectionHolder.Connection.BeginTransaction();
            try
            {
                // Sorting reorders the caller's list in place; the first and last elements then
                // give the inclusive time span whose stored rows are replaced.
                bars.Sort();
                DateTime firstTime = bars[0].Date;
                DateTime lastTime = bars[bars.Count - 1].Date;

                // Times are stored as DateTime ticks, so a batch from 10:00 to 10:05 deletes every
                // row for this symbol with OpenTime in that range, both ends included, before the
                // new rows go in.
                using (var deleteCommand = new SQLiteCommand("DELETE FROM `BarSaxo` WHERE `Symbol`=?Symbol AND `OpenTime`>=?Open AND `OpenTime`<=?Close;", this.ConnectionHolder.Connection))
                {
                    deleteCommand.Parameters.Add(new SQLiteParameter("?Symbol", DbType.String) { Value = symbol });
                    deleteCommand.Parameters.Add(new SQLiteParameter("?Close", DbType.Int64) { Value = lastTime.Ticks });
                    deleteCommand.Parameters.Add(new SQLiteParameter("?Open", DbType.Int64) { Value = firstTime.Ticks });
                    deleteCommand.ExecuteNonQuery();
                }

                // Values bind by position, so the parameter order must match the column order of
                // the BarSaxo table.
                using (var insertCommand = new SQLiteCommand("INSERT INTO `BarSaxo` VALUES (?Symbol,?OpenTime,?Open,?High,?Low,?Close,?Volume,?TickCount);", this.ConnectionHolder.Connection))
                {
                    insertCommand.Prepare();
                    for (int index = 0; index < bars.Count; index++)
                    {
                        Bar bar = bars[index];
                        if (bar == null)
                            continue;

                        // Clearing and re-adding the parameters gives each row its own values
                        // while the same command is reused.
                        insertCommand.Parameters.Clear();
                        insertCommand.Parameters.Add(new SQLiteParameter("?Symbol", DbType.String) { Value = symbol });
                        insertCommand.Parameters.Add(new SQLiteParameter("?OpenTime", DbType.Int64) { Value = bar.Date.Ticks });
                        insertCommand.Parameters.Add(new SQLiteParameter("?Open", DbType.Double) { Value = bar.Open });
                        insertCommand.Parameters.Add(new SQLiteParameter("?High", DbType.Double) { Value = bar.High });
                        insertCommand.Parameters.Add(new SQLiteParameter("?Low", DbType.Double) { Value = bar.Low });
                        insertCommand.Parameters.Add(new SQLiteParameter("?Close", DbType.Double) { Value = bar.Close });
                        insertCommand.Parameters.Add(new SQLiteParameter("?Volume", DbType.Int64) { Value = bar.Volume });
                        insertCommand.Parameters.Add(new SQLiteParameter("?TickCount", DbType.Int64) { Value = bar.TickCount });
                        insertCommand.ExecuteNonQuery();
                    }
                }

                // Runs in the same transaction with the symbol and the current local time in
                // ticks, so it commits or rolls back together with the bars.
                using (var updateCommand = new SQLiteCommand(AppHelpers.ResolveLabel(199653411, null, 0), this.ConnectionHolder.Connection))
                {
                    updateCommand.Parameters.Add(new SQLiteParameter(JsonRestSerializer.LookupCachedName(1906112644, 4, null), DbType.String) { Value = symbol });
                    updateCommand.Parameters.Add(new SQLiteParameter(DocumentRecord.DecodeString(151596563, symbol, 0), DbType.Int64) { Value = DateTime.Now.Ticks });
                    updateCommand.ExecuteNonQuery();
                }

                transaction.Commit();
            }
            catch (Exception exception)
            {
                // Any failure undoes the delete and all inserts together; the caller gets no
                // signal beyond the log entry.
                transaction.Rollback();
                Logger.DFSaxo.Error(exception);
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
            }
        }
    }
}
