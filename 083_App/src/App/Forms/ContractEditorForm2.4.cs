using SymbolManager2.Database.DataStructures.ႽႠ.Ⴌ;
using SymbolManager2.Database.DataStructures.ႽႭ;
using SymbolManager2.Database.DataStructures.ႼႷ;
using SymbolManager2.Database.ႰႨ.Ⴓ.SymbolManager2.Database.Database_Access.Database_Access;
using SymbolManager2.Database.ႰႨ.Ⴓ.SymbolManager2.Database.Database_Access.Database_Access.Database_Objects;
using SymbolManager2.Database.ႰႨ.Ⴓ.SymbolManager2.Database.Database_Access.Database_Access.Database_Objects.Ⴍ;
using SymbolManager2.Database.ႰႨ.Ⴐ;
using SymbolManager2.Formats;
using SymbolManager2.Interfaces;
using SymbolManager2.Interop;
using SymbolManager2.Resources;
using SymbolManager2.Resources.Forms;
using SymbolManager_Connector.ႱႠ.Ⴂ.Ⴄ;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using static SymbolManager2.Formats.DisplayBoxText;

namespace App.Forms
{
    internal sealed partial class ContractEditorForm2 : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Deletes the downloaded data files of a symbol.
        /// Parameter1 = Id of the symbol.
        /// Parameter2 = When true only the symbol's own file is deleted, otherwise the files of its segments.
        /// </summary>
        /// <param name="symbolId"></param>
        /// <param name="skipSegments"></param>
        internal static void DeleteItemFiles(int symbolId, bool skipSegments = false)
        {
            // Ids below 1 are never stored symbols, so nothing is deleted.
            if (symbolId < 1)
                return;

            // Nothing is deleted without an open connection, even with skipSegments, where the
            // database is not queried.
            if (ConnectionHolder.Connection2 != null && ConnectionHolder.Connection2.State == System.Data.ConnectionState.Open)
            {
                string path = System.IO.Path.Combine(
                    SymbolManager2.Resources.Forms.FrmDataLogin.Ⴍ(60, 31),
                    SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224316776, null, 3));
                path = System.IO.Path.Combine(path, StringLookup.ႭႠ(961375801, null, 8, 5L));
                // Creates the folder if absent, so the existence checks below never fail on a
                // missing directory.
                System.IO.Directory.CreateDirectory(path);

                // A set, so a segment id returned twice is deleted once.
                System.Collections.Generic.HashSet<int> ids = new System.Collections.Generic.HashSet<int>();
                // With skipSegments only the symbol's own file goes; otherwise only its segments'
                // files go and the symbol's own file stays.
                if (skipSegments)
                {
                    ids.Add(symbolId);
                }
                else
                {
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand(StringDecoder.ႣႣ('e', symbolId, 1455497759, 1), ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 4L, '|'), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = symbolId });

                        using (MySql.Data.MySqlClient.MySqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int segmentId = reader.GetInt32(0);
                                // Ids of zero or below are skipped, so they never map to a file
                                // name.
                                if (segmentId > 0)
                                    ids.Add(segmentId);
                            }
                            reader.Close();
                        }
                    }
                }
                foreach (int item in ids)
                {
                    // Each file is named after the bare id, with no extension.
                    string filePath = System.IO.Path.Combine(path, item.ToString());

                    if (System.IO.File.Exists(filePath))
                        System.IO.File.Delete(filePath);
                }
            }
        }
        /// <summary>
        /// Deletes the downloaded data files of the segments of the current contract.
        /// </summary>
        private void OnReloadClicked()
        {
            DeleteItemFiles(contractState.Ⴗ, false);
        }
        /// <summary>
        /// Method to delete a particular symbol.
        /// Parameter1 = Id of the symbol.
        /// </summary>
        /// <param name="symbolId"></param>
        /// <returns></returns>
        public static bool SaveItemRecord(int symbolId)
        {
            // Ids below 1 return false at once, without opening a transaction.
            if (symbolId < 1)
                return false;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open)
                return false;

            string commandText = string.Empty;
            System.Data.IDataParameter ownerParameter = null;
            bool committed = false;
            int affectedRows = 0;

            // Unrestricted users get a statement without an owner filter; others also bind their
            // own id, so a symbol they do not own is left untouched and zero rows come back.
            if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('̟', 772))
            {
                commandText = DataFeedForm.LookupText(5L, 3, 851695587);
            }
            else
            {
                commandText = DataFeedForm2.DecodeText(17, 1071694069, 7);
                ownerParameter = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.ႭႠ(961373793, null, 8, 5L), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('ê', 135) };
            }

            using (SymbolManagerConnector.POTransaction POTransaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(
                        commandText,
                        ConnectionHolder.Connection2))
                    {
                        cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564191, 4, 5L, 'ð'), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = symbolId });
                        // Only the restricted statement takes the owner parameter.
                        if (ownerParameter != null)
                            cmd.Parameters.Add((MySql.Data.MySqlClient.MySqlParameter)ownerParameter);

                        affectedRows = cmd.ExecuteNonQuery();
                    }
                    POTransaction.Commit(); committed = true;
                }
                catch (Exception Exx)
                {
                    // Any failure, in building or running the command or in the commit, rolls back
                    // and is logged instead of being thrown, and the method then returns false.
                    POTransaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(Exx);
                }
            }
            // Success needs both a commit and at least one affected row, so an id that matched
            // nothing, or a row owned by someone else, reports false even though the transaction
            // committed.
            return committed && affectedRows > 0;
        }
        /// <summary>
        /// Method to check whether a symbol belongs to the current user.
        /// Parameter1 = Id of the symbol.
        /// </summary>
        /// <param name="symbolId"></param>
        /// <returns></returns>
        public static bool IsOwnedByCurrentUser(int symbolId)
        {
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open)
                return false;

            // Ids below 1 are treated as owned, so callers never block on an unsaved or empty
            // symbol.
            if (symbolId < 1)
                return true;

            // Unrestricted users own every symbol, so the lookup is skipped for them.
            if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('ʻ', 672))
                return true;

            // Stays -1 when no row is found, which cannot match a user id and so yields false.
            int BrokerID = -1;
            using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(DataFeedForm2.DecodeText(31, 1071694012, 6), ConnectionHolder.Connection2))
            {
                cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 15L, 'ª'), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = symbolId });

                using (MySql.Data.MySqlClient.MySqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        BrokerID = reader.GetInt32(0);

                    reader.Close();
                }
            }
            return BrokerID == calneVo.UserInfo.SymbolManagerID;
        }
    }
}
