/*
 * Static database helpers for the commission form, each of which first requires
 * ConnectionHolder.Connection2 to exist and be open. IsCurrentSymbolManager reads one integer for
 * record m and compares it with UserInfo.SymbolManagerID. TrySaveTransaction runs a non-query with
 * the record id and a manager id inside a POTransaction, then commits or rolls back. Dispose
 * releases the form's components before the base form.
 */
namespace SecurityGrid
{
    using System;
    using System.Data;
    using calneVo;
    using zalneBex;
    using MySql.Data.MySqlClient;
    using SymbolManager2.Resources.Forms;

    internal sealed partial class CommissionForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        public static bool IsCurrentSymbolManager(int m)
        {
            if (global::ConnectionHolder.Connection2 == null)
            {
                return false;
            }
            if (global::ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }
            // Ids below 1, such as 0 or -1, skip the query and count as a match.
            if (m < 1)
            {
                return true;
            }
            // When this feature flag is set, every positive id is treated as belonging to the
            // current manager.
            if (FeatureFlags.IsSet(968, 1008))
            {
                return true;
            }

            // This stays -1 when the query returns no row, so a missing record matches only if
            // UserInfo.SymbolManagerID is also -1.
            int symbolManagerId = -1;
            using (MySqlCommand command = new MySqlCommand(DecodeText(23, '[', 659075233, 0), global::ConnectionHolder.Connection2))
            {
                MySqlParameter parameter = new MySqlParameter(FormSectors.ReadResourceString(0, null, typeof(LegendLoader.CacheUpdater), 1750130640), MySqlDbType.Int32);
                parameter.Value = m;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // Only the first column of the first row is read, and any further rows are
                    // ignored.
                    if (reader.Read())
                    {
                        symbolManagerId = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }
            return symbolManagerId == UserInfo.SymbolManagerID;
        }

        public static bool TrySaveTransaction(int m, int @as = -1)
        {
            // Unlike IsCurrentSymbolManager, an id below 1 is refused here rather than accepted.
            if (m < 1)
            {
                return false;
            }
            if (global::ConnectionHolder.Connection2 == null)
            {
                return false;
            }
            if (global::ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }
            if (!FeatureFlags.IsSet(303, 279))
            {
                return false;
            }

            bool saved = false;
            int affected = 0;
            // An explicit @as of 1 or more wins, so @as = 5 stores 5, while the default -1 or 0
            // falls back to CommissionEditor.GetManagerId.
            int managerId = @as >= 1 ? @as : CommissionEditor.GetManagerId(850, 824);

            using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(global::ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(9, 3, typeof(OptionChainForm2.LoadContext), 1009690897), global::ConnectionHolder.Connection2))
                    {
                        MySqlParameter recordParameter = new MySqlParameter(FormSectors.ReadResourceString(3, null, typeof(LegendForm.InteropHeader), 1750130643), MySqlDbType.Int32);
                        recordParameter.Value = m;
                        command.Parameters.Add(recordParameter);

                        MySqlParameter managerParameter = new MySqlParameter(LegendForm.DecodeString(174625490, 6, null), MySqlDbType.Int32);
                        managerParameter.Value = managerId;
                        command.Parameters.Add(managerParameter);

                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    // Any exception from building or executing the command rolls the transaction
                    // back and is logged rather than rethrown, so the caller sees only false.
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            if (!saved)
            {
                return false;
            }
            // A committed command that changed no rows, for example when the record id matches
            // nothing, still reports false.
            return affected > 0;
        }

        protected override void Dispose(bool m)
        {
            // Owned components are released only on an explicit dispose call, as the standard
            // dispose pattern requires.
            if (m && components != null)
            {
                components.Dispose();
            }
            base.Dispose(m);
        }
    }
}
