/*
 * Runs history and implied-volatility requests on background tasks and manages a shared SQLite
 * connection. Each public request method fills a request object, starts its Run method with
 * Task.Run and returns a Guid at once, so results come only through the supplied callback.
 * GetPeriodicityMinutes turns a periodicity and interval into a bar-size value. InitializeDatabase
 * opens the connection held in ConnectionHolder, purges old data and then calls
 * ExecuteInTransaction to create the order tables. CloseConnection synchronizes the store before
 * closing and clears the holder so a later InitializeDatabase can open it again.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using zalneBex;
using DataFeed;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    /// <inheritdoc />
    public partial class SaxoBank : IDataFeed
    {
        /// <inheritdoc />
        public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, OnGetHistoryAsyncCompletedDelegate onCompleted)
        {
            // Every field is set before Task.Run, so the background task never sees a half-filled
            // request.
            HistoryRequest request = new HistoryRequest();
            request.Feed = this;
            request.Chart = Selection;
            request.RequestId = HistoryContextID;
            request.CompletedHandler = onCompleted;
            // The returned key is a fresh Guid, separate from the caller's HistoryContextID that
            // is carried in RequestId.
            request.RequestKey = Guid.NewGuid();
            // The task is not awaited; completion is reported only through CompletedHandler.
            Task.Run(new Action(request.RunHistoryRequest));
            return request.RequestKey;
        }

        /// <inheritdoc />
        public void StopHistory(Guid id)
        {
        }

        /// <inheritdoc />
        public CtlHistoryParameters GetHistoryParametersControl()
        {
            return null;
        }

        /// <inheritdoc />
        public string GetHistoricalDataFilteredWarningMessage()
        {
            return string.Empty;
        }

        /// <inheritdoc />
        public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol, OnGetImpliedVolatilityHistoryDelegate onComplete)
        {
            ImpliedVolatilityRequest request = new ImpliedVolatilityRequest();
            request.ImpliedVolatilityHandler = onComplete;
            request.Feed = this;
            // Here the returned id is the same Guid stored as RequestId.
            request.RequestId = Guid.NewGuid();
            Task.Run(new Action(request.RunImpliedVolatilityRequest));
            return request.RequestId;
        }
        #region Helper methods
        /// <summary>
        /// For Minutely it returns the largest of 1, 5, 10, 15 and 30 that divides the interval: 45
        /// gives 15, 7 gives 1. For Hourly it returns the largest of 1 to 4 that divides the
        /// interval: 6 gives 3. Daily, Weekly and Monthly return fixed values of 24*60, 7*1440 and
        /// 30*1440, and any other periodicity falls back to 1440.
        /// </summary>
        private static int GetPeriodicityMinutes(Periodicity periodicity, int interval)
        {
            int result = 1;
            switch (periodicity)
            {
                case Periodicity.Minutely:
                    foreach (int minutes in new int[] { 1, 5, 10, 15, 30 })
                    {
                        if (interval % minutes == 0)
                            result = Math.Max(result, minutes);
                    }
                    return result;
                case Periodicity.Hourly:
                    foreach (int hours in new int[] { 1, 2, 3, 4 })
                    {
                        if (interval % hours == 0)
                            result = Math.Max(result, hours);
                    }
                    return result;
                case Periodicity.Daily: return 1440;
                case Periodicity.Weekly: return 10080;
                case Periodicity.Monthly: return 43200;
                default: return 1440;
            }
        }
        #endregion

        #region SQLITE
        private void InitializeDatabase()
        {
            // The connection is shared through ConnectionHolder, so a second call returns without
            // reopening it.
            if (ConnectionHolder.Connection != null)
            {
                return;
            }
            string location = Path.Combine(System.Windows.Forms.Application.StartupPath, "Database");
            Directory.CreateDirectory(location);
            location = Path.Combine(location, nameof(SaxoBank).LowerFirstChar() + "_db.sqlite");
            // FailIfMissing=false lets SQLite create the database file when it does not exist yet.
            string connString = "Data Source = " + location +
                ";Pooling=true;FailIfMissing=false";
            ConnectionHolder.Connection = new SQLiteConnection(connString);
            ConnectionHolder.Connection.Open();
            // If the connection did not open, the purge and the table creation are skipped.
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }
            using (SQLiteCommand cmd = new SQLiteCommand(Constants.DB_SQL_DELETE_OLD_DATA, ConnectionHolder.Connection))
            {
                cmd.ExecuteNonQuery();
            }

            ExecuteInTransaction();
        }

        private void CloseConnection()
        {
            if (ConnectionHolder.Connection != null)
            {
                // SynchronizeStore runs only while the connection is still open, before it is
                // closed.
                if (ConnectionHolder.Connection.State == ConnectionState.Open)
                {
                    SynchronizeStore();
                    ConnectionHolder.Connection.Close();
                }
                ConnectionHolder.Connection.Dispose();
                // Setting the holder to null is what lets InitializeDatabase open a new connection
                // later.
                ConnectionHolder.Connection = null;
            }
        }

        private void ExecuteInTransaction()
        {
            if (ConnectionHolder.Connection == null)
            {
                return;
            }
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }
            // Both tables are created in one transaction. On any exception the transaction is
            // rolled back and the error is logged, not rethrown.
            using (SQLiteTransaction transaction = ConnectionHolder.Connection.BeginTransaction())
            {
                try
                {
                    using (SQLiteCommand orders = new SQLiteCommand(Constants.DB_SQL_ORDERDATA_CREATE_TABLE, ConnectionHolder.Connection))
                    {
                        orders.ExecuteNonQuery();
                    }
                    using (SQLiteCommand order2 = new SQLiteCommand(Constants.DB_SQL_ORDER2DATA_CREATE_TABLE, ConnectionHolder.Connection))
                    {
                        order2.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.DFSaxo.Error(ex);
                }
            }
        }
        #endregion

    }
}
