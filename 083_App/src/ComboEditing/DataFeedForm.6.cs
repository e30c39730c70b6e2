/*
 * Deletes cached per-data-feed files for an account, runs an id-keyed statement inside a
 * transaction, and checks whether an account belongs to the current user. All three static methods
 * read the shared ConnectionHolder.Connection and do nothing useful unless it is open. Admin
 * status changes behaviour in each of the two database methods: it selects a different statement
 * in SaveWithTransaction and grants ownership outright in IsCurrentUserRecord.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using zalneBex;

namespace ComboEditing
{
    internal sealed partial class DataFeedForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Returns without doing anything for ids below 1 or when no open connection exists. When
        /// fromAdmin is true, accId is treated directly as a data feed id and no query runs.
        /// </summary>
        internal static  void CleanupFiles(int accId, bool fromAdmin = false)
        {
            if (accId < 1)
                return;

            if (ConnectionHolder.Connection?.State == ConnectionState.Open)
            {
                // The target directory is built from two segments under the user folder and passed
                // to PreparePath before any file in it is checked.
                string path = System.IO.Path.Combine(SymbolSettingsForm2.GetUserFolder('ǖ', 482), ComboItemLookup.GetString(3, 1083014508, 2));
                path = System.IO.Path.Combine(path, BrokerCostForm.DecodeString(3, 4L, 1351609479));
                SymbolManager2.Resources.Forms.Common.PreparePath(path, 'Ă', 265);

                // A set is used, so a feed id returned by several rows leads to only one delete
                // attempt.
                HashSet<int> dfIds = new HashSet<int>(); // data feed ID's
                if (fromAdmin)
                    dfIds.Add(accId);
                else
                {
                    using (DbCommand c = new MySqlCommand("SELECT data_feed_id FROM account_data WHERE account_id = ?account_id AND active = 1", ConnectionHolder.Connection))
                    {
                        const string accIdParam = "?account_id";
                        MySqlParameter p = new MySqlParameter(accIdParam, MySqlDbType.Int32);
                        p.Value = accId;
                        c.Parameters.Add(p);
                        using (DbDataReader r = c.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                int val = r.GetInt32(0);
                                // Ids of zero or below are skipped, so no file named "0" or a
                                // negative number is ever touched.
                                if (val > 0)
                                    dfIds.Add(val);
                            }
                            r.Close();
                        }
                    }
                }

                foreach (int id in dfIds)
                {
                    // Each file is named only by its feed id. Files that are missing are skipped
                    // rather than deleted.
                    string file = System.IO.Path.Combine(path, id.ToString());
                    if (System.IO.File.Exists(file))
                        System.IO.File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Always takes the account-query path, because fromAdmin keeps its default of false.
        /// </summary>
        private void RunCleanup()
        { CleanupFiles(dataManager.AccountId); }

        public static bool SaveWithTransaction(int id)
        {
            if (id < 1)
                return false;

            if (ConnectionHolder.Connection?.State != ConnectionState.Open)
                return false;

            string sql = string.Empty;
            MySqlParameter userParam = null;
            bool committed = false;
            int affected = 0;
            // Admins get one statement with only the id parameter. Other users get a different
            // statement plus an extra parameter whose value comes from ComputeKey.
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdmin(622, 591))
                sql = SymbolManager2.Resources.Forms.FormLegend.GetString(4, 0L, null, 539263469);
            else
            {
                sql = SymbolManager2.Resources.Forms.FormLegend.GetString(3, 12L, null, 539266611);
                userParam = new MySqlParameter(ParameterNames.GetString(6, 376851575, null), MySqlDbType.Int32);
                userParam.Value = BrokerEditForm.ComputeKey(545, 610);
            }

            using (POTransaction tx = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (DbCommand c = new MySqlCommand(sql, ConnectionHolder.Connection))
                    {
                        MySqlParameter idParam = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.GetString(1857193025, 4, typeof(RecordLoader.CachedKeySetHolder), 0), MySqlDbType.Int32);
                        idParam.Value = id;
                        c.Parameters.Add(idParam);
                        if (userParam != null)
                            c.Parameters.Add(userParam);
                        affected = c.ExecuteNonQuery();
                    }
                    tx.Commit();
                    committed = true;
                }
                catch (Exception ex)
                {
                    tx.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            if (!committed)
                return false;

            // Even a committed transaction returns false when no row was affected, e.g. 0 affected
            // gives false and 1 gives true.
            return affected > 0;
        }

        /// <summary>
        /// The checks run in a fixed order: a closed connection gives false even for ids below 1,
        /// and ids below 1 give true before the admin check is made.
        /// </summary>
        public static  bool IsCurrentUserRecord(int accId)
        {
            if (ConnectionHolder.Connection?.State != ConnectionState.Open)
                return false;

            if (accId < 1)
                return true;

            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdmin(555, 522))
                return true;

            // Stays -1 when no account row with deleted = 0 matches, and is compared as it stands.
            int count = -1;

            using (DbCommand c = new MySqlCommand("SELECT user_id FROM account WHERE id = ?id AND deleted = 0;", ConnectionHolder.Connection))
            {
                MySqlParameter p1 = new MySqlParameter("?id", MySqlDbType.Int32);
                p1.Value = accId;
                c.Parameters.Add(p1);
                using (DbDataReader r = c.ExecuteReader())
                {
                    if (r.Read())
                        count = r.GetInt32(0);
                    r.Close();
                }
            }

            // True only when the account's user_id equals the current user's SymbolManagerID.
            return count == calneVo.UserInfo.SymbolManagerID;
        }
    }
}
