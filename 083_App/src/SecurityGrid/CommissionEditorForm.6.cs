/*
 * Handles the lock and the pending import files of a contract, using the shared MySQL connection
 * in ConnectionHolder.Connection2. DeleteSymbolFiles gets movement IDs from tbibmovements and
 * deletes the file named after each ID in the Movements/Importing app data folder. SaveRecord
 * writes a manager ID into tbibcontracts.iLockedBy inside a transaction, and IsSymbolManagerOwner
 * reads that column back and compares it with UserInfo.SymbolManagerID. All three methods do
 * nothing, or return false, when the connection is null or not open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using MySql.Data.MySqlClient;
using calneVo;
using SymbolManagerConnector;
using zalneBex;

namespace SecurityGrid
{
    internal sealed partial class CommissionEditorForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal static void DeleteSymbolFiles(int iIBContractID, bool bIncludeImported=false)
        {
            if (iIBContractID <= 0)
                return;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            string sImportingPath = Path.Combine(Path.Combine(PurchaseOrderPanel.GetAppDataFolder(711, '\u0293'), "Movements"), "Importing");
            // The Importing folder is created before anything else, so the path exists even when
            // no file is deleted; CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(sImportingPath);

            // The set drops duplicate movement IDs, so each file path is checked only once.
            HashSet<int> colMovements = new HashSet<int>();

            // When bIncludeImported is true, the database is not queried and the contract ID
            // itself is the only file name tried; for contract 42 that is Importing/42.
            if (bIncludeImported)
            {
                colMovements.Add(iIBContractID);
            }
            else
            {
                using (MySqlCommand command = new MySqlCommand("SELECT iIBMovementID FROM tbibmovements WHERE iIBContractID = @iIBContractID", ConnectionHolder.Connection2))
                {
                    command.Parameters.Add("@iIBContractID", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = iIBContractID;
                    using (MySqlDataReader reader = command.ExecuteReader() as MySqlDataReader)
                    {
                        while (reader.Read())
                        {
                            int iIBMovementID = reader.GetInt32(0);

                            // Movement IDs of zero or below are skipped, so no file with such a
                            // name is targeted.
                            if (iIBMovementID > 0)
                            {
                                colMovements.Add(iIBMovementID);
                            }
                        }
                        reader.Close();
                    }
                }
            }

            foreach (int iIBMovementID in colMovements)
            {
                string sAccountsImporting = Path.Combine(sImportingPath, iIBMovementID.ToString());
                // Missing files are skipped, so a movement without a pending import file raises no
                // error.
                if (File.Exists(sAccountsImporting as string))
                {
                    File.Delete(sAccountsImporting as string);
                }
            }
        }

        private void DeleteSelectedFiles()
        {
            // Uses the form's Code as the contract ID and always reads the movement IDs from the
            // database.
            DeleteSymbolFiles(Code, false);
        }

        /// <summary>
        /// Returns true only when the update changed at least one row; an ID that matches no
        /// contract still commits and returns false.
        /// </summary>
        public static bool SaveRecord(int iIBContractID)
        {
            if (iIBContractID <= 0) return false;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            string query = "UPDATE tbibcontracts SET iLockedBy = @iLockedBy WHERE iIBContractID = @iIBContractID";

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        MySql.Data.MySqlClient.MySqlParameter paramIBContractID = new MySql.Data.MySqlClient.MySqlParameter("@iIBContractID", MySql.Data.MySqlClient.MySqlDbType.Int32);
                        paramIBContractID.Value = iIBContractID;
                        command.Parameters.Add(paramIBContractID);
                        command.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@iLockedBy", MySqlDbType.Int32)).Value = CommissionEditor.GetManagerId(522, 608);

                        int iDeleted = command.ExecuteNonQuery();

                        // The commit runs before the return inside the using block, so the
                        // transaction is disposed only after it has been committed.
                        transaction.Commit();

                        return iDeleted > 0;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the command or the commit is rolled back and logged, then
                    // execution falls through to return false.
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            return false;
        }

        public static bool IsSymbolManagerOwner(int iIBContractID)
        {
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            // The order of checks matters: a closed connection gives false even for IDs of zero or
            // below, and the flag check grants ownership without querying.
            if (iIBContractID <= 0)
                return true;

            if (FlagHelper.IsEnabled(401, 425))
                return true;

            // The -1 stays when no row exists or the column is NULL, so such contracts match only
            // if UserInfo.SymbolManagerID is also -1.
            int iLockedBy = -1;

            using (MySqlCommand command = new MySqlCommand("SELECT iLockedBy FROM tbibcontracts WHERE iIBContractID=@iIBContractID", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@iIBContractID", MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = iIBContractID;

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        iLockedBy = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }

            return iLockedBy == UserInfo.SymbolManagerID;
        }
    }
}
