using MySql.Data.MySqlClient;
using System;

namespace SymbolManagerConnector
{
    /// <summary>
    /// Provides a transaction method similar to common database transactions.
    /// </summary>
    public class POTransaction : IDisposable
    {
        internal static void SetID<T0>(T0 costs, int id, int keyA, int keyB) where T0 : calneVo.BrokerCosts
        {
            costs.ID = id;
        }

        /// <summary>
        /// (keyA XOR keyB) - 11: 0 sets PerUnit, else ValueBased.
        /// </summary>
        internal static void ႥႨ<T0>(T0 costs, bool value, int keyA, int keyB) where T0 : calneVo.BrokerCosts
        {
            if ((keyA ^ keyB) - 11 == 0)
                costs.PerUnit = value;
            else
                costs.ValueBased = value;
        }

        internal static void Warn<T0, T1>(T1 logger, T0 message, int keyA, int keyB) where T1 : zalneBex.Logger
        {
            logger.Warn(message);
        }

        internal static void WarnFormat<T0, T1, T2>(T0 logger, T1 format, T2 arg, int keyA, int keyB) where T0 : zalneBex.Logger
        {
            logger.WarnFormat((string)(object)format, arg);
        }

        internal static DateTime GetNow(int keyA, int keyB)
        {
            return DateTime.Now;
        }

        /// <summary>
        /// The database to use.
        /// </summary>
        private MySqlConnection database;

        /// <summary>
        /// Whether or not this transaction has been completed yet.
        /// </summary>
        private bool completed;

        /// <summary>
        /// Provides a synchronization for disposing.
        /// </summary>
        private readonly object disposeLock;

        /// <summary>
        /// Whether or not this transaction has been disposed yet.
        /// </summary>
        private bool disposed;
        
        /// <summary>
        /// Opens a new transaction, for MySQL
        /// </summary>
        /// <param name="db">Database to use for the transaction</param>
        public POTransaction(MySqlConnection db)
        {
            // The lock object is created before the null check, so Commit, Rollback and Dispose
            // can always lock on it, even when no connection was given.
            this.disposeLock = new object();

            // With a null connection no BEGIN is sent and database stays null, so every later
            // Commit, Rollback or Dispose does nothing.
            if (db == null)
                return;

            lock (this.disposeLock)
            {
                this.completed = false;
                this.database = db;

                // BEGIN is sent as plain SQL on the caller's connection, so the connection must
                // already be open and the statements to be grouped must use this same connection.
                using (MySqlCommand command = new MySqlCommand("BEGIN", this.database))
                    command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Disposes all unmanaged resources caused by the POTransaction.
        /// </summary>
        /// <param name="disposing">If true, it's disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Return if disposed already
            if (this.disposed)
                return;

            /*
                * We only rollback if the transaction was left uncommitted and
                * the database is provided to us
                */
            if (disposing)
            {
                lock (this.disposeLock)
                {
                    // A commit or rollback that already ran sets completed, so disposing after
                    // either of them sends no second statement.
                    if (!this.completed && this.database != null)
                    {
                        using (MySqlCommand command = new MySqlCommand("ROLLBACK", this.database))
                            command.ExecuteNonQuery();

                        // Marked completed only after ROLLBACK returns, so if it throws the
                        // transaction still counts as unfinished.
                        this.completed = true;
                    }
                }
            }

            // The connection is only dropped here, never closed or disposed; it stays owned by the
            // caller.
            this.database = null;
            this.disposed = true;
        }

        /// <summary>
        /// Wrapper for <see cref="Dispose(bool)">Dispose</see>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Commits the transaction.
        /// </summary>
        public void Commit()
        {
            lock (this.disposeLock)
            {
                /* Commit if the connection is open and the transaction is not yet completed */
                if (!this.completed && this.database != null)
                {
                    // If COMMIT throws, completed stays false, so a later Rollback or Dispose will
                    // still try ROLLBACK.
                    using (MySqlCommand command = new MySqlCommand("COMMIT", this.database))
                        command.ExecuteNonQuery();

                    // Set it committed
                    this.completed = true;
                }
            }
        }

        /// <summary>
        /// Reverts the current open transaction.
        /// </summary>
        public void Rollback()
        {
            lock (this.disposeLock)
            {
                /* Rollback if the connection is open and the transaction is not yet completed */
                if (!this.completed && this.database != null)
                {
                    using (MySqlCommand command = new MySqlCommand("ROLLBACK", this.database))
                        command.ExecuteNonQuery();

                    this.completed = true;
                }
            }
        }
    }
}
