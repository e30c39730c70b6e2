/*
 * Empties the session's SQLite tables over the open Connection and then runs three more statements
 * whose SQL text is fetched at run time from lookup calls. The two history tables are cleared
 * first, each in its own implicit commit. Every later statement runs inside one explicit
 * transaction, so those steps either all commit or are all rolled back together. Failures inside
 * the transaction are logged and not rethrown, so callers get no sign that it failed.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Data.SQLite;
using renlaVel;
using zalneBex;

namespace App.SymbolSelection
{
    internal sealed partial class FeedSession : IDisposable
    {
        #region PRIVATE METHODS

        /// <summary>
        /// Does nothing, and raises no error, unless a Connection exists and is already open;
        /// callers must open it first.
        /// </summary>
        private void CreateSchema()
        {
            // Both null and non-open states fall through silently, leaving all tables untouched.
            if (Connection == null) return;

            if (Connection.State != System.Data.ConnectionState.Open) return;

            // These two deletes run before the transaction begins, so their effect stands even if
            // a later step fails and is rolled back.
            using (DbCommand command = new SQLiteCommand("DELETE FROM `history_unavailable2`;", Connection))
            {
                command.ExecuteNonQuery();
            }

            using (DbCommand command = new SQLiteCommand("DELETE FROM `history_data2`;", Connection))
            {
                command.ExecuteNonQuery();
            }

            // From here on, a failure in any statement undoes every delete and command in this
            // block, not just the one that failed.
            var transaction = Connection.BeginTransaction();
            try
            {
                using (DbCommand command = new SQLiteCommand("DELETE FROM `bar_latest_status`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `bar_daily`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `bar_min`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `market_session`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `price_day_adjusted`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `price_day_unadjusted`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `price_min_adjusted`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `price_min_unadjusted`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `corporate_action`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand("DELETE FROM `symbol`;", Connection))
                {
                    command.ExecuteNonQuery();
                }

                // The command text for this and the next two statements comes from the lookup
                // calls rather than from a literal, and each one runs in the same transaction as
                // the deletes.
                using (DbCommand command = new SQLiteCommand(SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.CachedEntryResolver), 7, 1477614720), Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand(LoginPanel.LookupCachedString(null, 6, 559564957, null), Connection))
                {
                    command.ExecuteNonQuery();
                }

                using (DbCommand command = new SQLiteCommand(SelectionWindowHelpers.LookupString(typeof(SelectionWindowHelpers.MultiSelectApplier), 1, 1477614904), Connection))
                {
                    command.ExecuteNonQuery();
                }

                // Commit is reached only if all thirteen statements above succeeded.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // The exception is logged and then swallowed, so the method returns normally after
                // a rollback.
                transaction.Rollback();
                Logger.DFIQFeed.Error(ex);
            }
            finally
            {
                // Disposed in every path, whether the block committed or rolled back.
                transaction.Dispose();
            }
        }
        #endregion
    }
}
