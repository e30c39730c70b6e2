/*
 * Deletes one order's rows from the temporary exclusions table inside a transaction on the shared
 * connection, and reports whether any row was removed.
 */
namespace ComboEditing
{
    using System;
    using System.Data;
    using DevComponents.DotNetBar.Metro;
    using MySql.Data.MySqlClient;

    internal sealed partial class DataFeedForm : MetroForm
    {
        /// <summary>
        /// Returns false without touching the database when the order id is below 1 or the shared
        /// connection is missing or not open.
        /// </summary>
        public static bool TryExecuteUpdate(int idOrdine, int idCircolarita = -1)
        {
            if (idOrdine < 1)
                return false;
            if (ConnectionHolder.Connection == null)
                return false;
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;

            bool flag = false;
            int rows = 0;
            int num;
            // A value of 1 or more is used as given; anything lower, including the default -1,
            // falls back to BrokerEditForm.ComputeKey(10, 73).
            if (idCircolarita >= 1)
            {
                num = idCircolarita;
            }
            else
            {
                num = BrokerEditForm.ComputeKey(10, 73);
            }

            int num4 = num;
            SymbolManagerConnector.POTransaction pOTransaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection);
            try
            {
                using (var command = new MySqlCommand(
                    "DELETE FROM `esclusioni_temporanee` WHERE `idOrdine` = @IDORDINE",
                    ConnectionHolder.Connection))
                {
                    MySqlParameter parameter = new MySqlParameter("@IDORDINE", MySqlDbType.Int32);
                    parameter.Value = idOrdine;
                    command.Parameters.Add(parameter);

                    MySqlParameter parameter2 = new MySqlParameter("@IDLOG", MySqlDbType.Int32);
                    parameter2.Value = num4;
                    command.Parameters.Add(parameter2);

                    rows = command.ExecuteNonQuery();
                }

                // Commit runs only after the delete returns, so flag stays false if any earlier
                // step throws.
                pOTransaction.Commit();
                flag = true;
            }
            catch (Exception exception)
            {
                object obj = exception;
                // The exception is rolled back and logged, not rethrown, so callers only see
                // false.
                pOTransaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(obj as Exception);
            }
            finally
            {
                ((IDisposable)pOTransaction)?.Dispose();
            }

            if (!flag)
                return false;

            // A committed delete that matched no rows still returns false.
            return rows > 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true.
            if (disposing && this.components != null)
            this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}
