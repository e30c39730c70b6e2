/*
 * Static helpers on this form work against the shared primary MySQL connection in AppSettings, and
 * each returns early unless that connection is non-null and reported Open. DeleteFilesByIds
 * gathers positive integer keys, either the given id alone or the keys read back from a
 * parameterized query, and deletes files named by those keys from a directory built from decoded
 * path segments. TrySaveRecord runs one of two decoded command texts inside a POTransaction and
 * reports whether it committed and changed rows. HasSymbolManagerRecord compares a queried value
 * with the current user's SymbolManagerID, and ReloadData feeds the form's ownerId into the file
 * deletion.
 */
namespace App.GridEditing
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using calneVo;
    using zalneBex;
    using DevComponents.DotNetBar.Metro;
    using MySql.Data.MySqlClient;
    using SymbolManager2;
    using SymbolManager2.Editors;
    using SymbolManagerConnector;

    internal sealed partial class BrokerAssignmentForm : MetroForm
    {
        #region Methods

        /// <summary>
        /// With conf true, only the file named after id itself is removed; with conf false, the
        /// rows of the query decide which files go, and id is used only as the query parameter.
        /// Example: rows 5, 0, 5, 9 give the key set {5, 9}, so dir/5 and dir/9 are deleted if
        /// present and 0 is ignored.
        /// </summary>
        internal static void DeleteFilesByIds(int id, bool conf = false)
        {
            // A non-positive id ends the call before the connection or file system is touched.
            if (id < 1)
                return;

            if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState<System.Data.Common.DbConnection>(AppSettings.ConnectionPrimary, 563, 556) != ConnectionState.Open)
                return;

            // The directory is built in two steps from decoded segments and is the same for every
            // key.
            string dir = DataManagerExt.CombinePath<string, string>(FormIBContractID.DecodeString(465, 437), DataFeedForm.DecodeString(0, 13L, 1083097620), 519, 552);
            dir = DataManagerExt.CombinePath<string, string>(dir, ComboBoxHelpers.GetCachedString('\u009C', 3, 1185773595, null), 41, 6);

            ComboBoxHelpers.EnsureDirectory<string>(dir, 'k', 'y');

            // A set rather than a list, so a key returned by several rows is deleted only once.
            HashSet<int> pros = new HashSet<int>();

            if (conf)
            {
                pros.Add(id);
            }
            else
            {
                using (MySqlCommand cmd = new MySqlCommand(MainForm2.DecodeString(null, 28, 1025425118, 3), AppSettings.ConnectionPrimary))
                {
                    MySqlParameter idParam = new MySqlParameter(DataFeedForm.DecodeString(6, 2L, 1083098738), MySqlDbType.Int32);
                    ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(idParam, id, 671, 748);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 344, 368), idParam, 'ν', 963);

                    using (MySqlDataReader reader = ExecuteReaderSafely<MySqlCommand>(cmd, 'Ͳ', 776) as MySqlDataReader)
                    {
                        while (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<System.Data.Common.DbDataReader>(reader, 112, 96))
                        {
                            // Column 0 of each row is read as an integer; zero or negative values
                            // never become file names.
                            int pro = SymbolManager2.Resources.Forms.Common.ReadInt<System.Data.Common.DbDataReader>(reader, 0, 215, 207);
                            if (pro > 0)
                                pros.Add(pro);
                        }

                        // The reader is closed explicitly inside the using block, before the
                        // command is disposed.
                        DataFeedForm.CloseReader<System.Data.Common.DbDataReader>(reader, 941, 946);
                    }
                }
            }

            foreach (int pro in pros)
            {
                // The file name is the decimal key with no extension, so 42 maps to dir/42; a
                // missing file is skipped by the Exists check.
                string fileLoc = Path.Combine(dir, pro.ToString());

                if (File.Exists(fileLoc))
                    File.Delete(fileLoc);
            }
        }

        private void ReloadData()
        {
            // conf is false here, so the files removed are those whose keys the query returns for
            // ownerId, not ownerId itself.
            DeleteFilesByIds(this.ownerId, false);
        }

        /// <summary>
        /// Returns false for an id below 1, an unavailable connection, or any exception, which is
        /// logged after a rollback. Otherwise it returns true only when at least one row was
        /// affected: a commit with 0 rows gives false, and with 1 row gives true.
        /// </summary>
        public static bool TrySaveRecord(int id)
        {
            if (id < 1)
                return false;

            if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState<System.Data.Common.DbConnection>(AppSettings.ConnectionPrimary, 119, 104) != ConnectionState.Open)
                return false;

            string raw = string.Empty;
            MySqlParameter pmp = null;
            bool isSuccess = false;
            int affected = 0;

            // The access check chooses between the two command texts; only the second one gets an
            // extra Int32 parameter, whose value comes from ComputeChecksum.
            if (IsAccessAllowed(685, 684))
            {
                raw = MainForm2.DecodeString(null, 19, 1025425055, 4);
            }
            else
            {
                raw = MainForm2.DecodeString(null, 23, 1025425019, 7);
                MySqlParameter userParam = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219367, 'ñ', 2), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(userParam, ComboBoxHelpers.ComputeChecksum(451, 483), 446, 461);
                pmp = userParam;
            }

            // The transaction is created before the command and committed only after
            // ExecuteCommand returns, so a failure in the command is rolled back in the catch
            // block.
            POTransaction pot = new POTransaction(AppSettings.ConnectionPrimary);
            try
            {
                using (MySqlCommand cmd = new MySqlCommand(raw, AppSettings.ConnectionPrimary))
                {
                    MySqlParameter idParam = new MySqlParameter(DataFeedForm.DecodeString(8, 6L, 1083098748), MySqlDbType.Int32);
                    ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(idParam, id, 178, 193);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 236, 196), idParam, 'ʸ', 710);

                    // pmp is null whenever the access check passed, so the first command text
                    // receives the id parameter alone.
                    if (pmp != null)
                    {
                        DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 928, 904), pmp, 'Ȟ', 608);
                    }

                    affected = SecurityGridPanel.ExecuteCommand<System.Data.Common.DbCommand>(cmd, 232, 236);
                }

                pot.Commit();
                isSuccess = true;
            }
            catch (Exception ex)
            {
                pot.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                ((IDisposable)pot).Dispose();
            }

            if (!isSuccess)
                return false;

            return affected > 0;
        }

        /// <summary>
        /// The connection test runs before the id test, so an id of 0 yields false on a closed
        /// connection but true on an open one.
        /// </summary>
        public static bool HasSymbolManagerRecord(int id)
        {
            if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState<System.Data.Common.DbConnection>(AppSettings.ConnectionPrimary, 483, 508) != ConnectionState.Open)
                return false;

            if (id < 1)
                return true;

            // When access is allowed, the result is true without any query being run.
            if (IsAccessAllowed(837, 836))
                return true;

            // If the query returns no row, -1 is compared with UserInfo.SymbolManagerID.
            int recordOwner = -1;

            using (MySqlCommand cmd = new MySqlCommand(DataManagerExt.ResolveText(0, 0, null, 62028508), AppSettings.ConnectionPrimary))
            {
                MySqlParameter idParam = new MySqlParameter(DataFeedForm.DecodeString(3, 3L, 1083098743), MySqlDbType.Int32);
                ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(idParam, id, 748, 671);
                DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySqlCommand>(cmd, 898, 938), idParam, 'Ţ', 284);

                using (MySqlDataReader reader = ExecuteReaderSafely<MySqlCommand>(cmd, 'Í', 183) as MySqlDataReader)
                {
                    if (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<System.Data.Common.DbDataReader>(reader, 949, 933))
                    {
                        // Only the first column of the first row is read; any further rows are
                        // ignored.
                        recordOwner = reader.GetInt32(0);
                    }

                    reader.Close();
                }
            }

            return recordOwner == UserInfo.SymbolManagerID;
        }

        #endregion
    }
}
