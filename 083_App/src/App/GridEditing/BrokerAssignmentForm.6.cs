/*
 * Runs one parameterized MySQL command for a batch inside a transaction on the primary connection,
 * and releases the form's components on disposal. The static ExecuteUpdate needs no form instance.
 * It checks the batch id, the connection state and the access check first, and it returns false
 * rather than throwing on failure.
 */
#region Using Directives

using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using SymbolManagerConnector;
using System;
using System.Data;

#endregion

namespace App.GridEditing
{
    internal sealed partial class BrokerAssignmentForm : MetroForm
    {


        #region Methods

        public static bool ExecuteUpdate(int batch, int processFlag = -1)
        {
            // Batch ids below 1, such as 0 or -5, are rejected before any database work.
            if (batch < 1)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary == null)
            {
                return false;
            }

            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return false;
            }

            if (!IsAccessAllowed(1008, 1009))
            {
                return false;
            }

            // Any flag below 1, including the default -1, is replaced by the value from
            // ComboBoxHelpers.ComputeChecksum; a flag of 3 passes through unchanged.
            int flag = processFlag < 1 ? ComboBoxHelpers.ComputeChecksum(684, 652) : processFlag;

            using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    int result = 0;
                    using (var command = new MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683032, 3, 27, 7), AppSettings.ConnectionPrimary))
                    {
                        command.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?IN_BATCH_ID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = batch });
                        command.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?IN_PROCESS_FLAG", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = flag });

                        result = command.ExecuteNonQuery();
                    }

                    // Commit runs only after ExecuteNonQuery has returned, and the method reports
                    // true only when that count is above zero.
                    transaction.Commit();

                    return result > 0;
                }
                catch (Exception ex)
                {
                    // On any exception the transaction is rolled back and the error is logged,
                    // then control falls through to return false.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            return false;
        }

        #endregion

        #region Disposing

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
