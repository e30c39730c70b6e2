/*
 * Two static database helpers and the form's disposal override. IsManagerUser reads one value for
 * an id over ConnectionHolder.Connection2 and compares it with UserInfo.SymbolManagerID.
 * SavePurchaseOrder runs a two-parameter command inside a POTransaction and reports success only
 * when it commits and changes at least one row. Both return false without querying when the
 * connection is null or not open, or when id is below 1.
 */
using System;
using System.Data;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using calneVo;

namespace App.Forms
{
    internal sealed partial class DataFeedForm2 : MetroForm
    {
        public static bool IsManagerUser(int id)
        {
            if (ConnectionHolder.Connection2 == null)
            {
                return false;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }
            if (id < 1)
            {
                return false;
            }

            // If no row comes back, -1 stays and the result is false, unless
            // UserInfo.SymbolManagerID is itself -1.
            int ownerId = -1;
            using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814563731, 4, 1L, '\u0081'), ConnectionHolder.Connection2))
            {
                MySqlParameter parameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 13L, 'Ý'), MySqlDbType.Int32);
                parameter.Value = id;
                command.Parameters.Add(parameter);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // Only the first column of the first row is read; any further rows are
                    // ignored.
                    if (reader.Read())
                    {
                        ownerId = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }
            return ownerId == UserInfo.SymbolManagerID;
        }

        public static bool SavePurchaseOrder(int id, int ownerId = -1)
        {
            if (id < 1)
            {
                return false;
            }
            if (ConnectionHolder.Connection2 == null)
            {
                return false;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }

            bool committed = false;
            int affected = 0;
            // An ownerId below 1, such as the default -1 or 0, is replaced by
            // DataGridForm.ComputeCode('ǆ', 427); a positive value such as 7 is passed unchanged.
            int owner = ownerId < 1 ? DataGridForm.ComputeCode('ǆ', 427) : ownerId;

            POTransaction transaction = new POTransaction(ConnectionHolder.Connection2);
            try
            {
                using (MySqlCommand command = new MySqlCommand(DecodeText(4, 1071694721, 2), ConnectionHolder.Connection2))
                {
                    MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 8L, '\u008B'), MySqlDbType.Int32);
                    idParameter.Value = id;
                    command.Parameters.Add(idParameter);

                    MySqlParameter ownerParameter = new MySqlParameter(StringLookup.ႭႠ(961373804, null, 5, 3L), MySqlDbType.Int32);
                    ownerParameter.Value = owner;
                    command.Parameters.Add(ownerParameter);

                    affected = command.ExecuteNonQuery();
                }
                // The commit comes only after the command has run, so a failing command never
                // reaches it.
                transaction.Commit();
                committed = true;
            }
            catch (Exception ex)
            {
                // Any exception from the command or the commit ends here; committed stays false,
                // so the method returns false even if affected was already set, for example to 1,
                // before Commit threw.
                transaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                }
            }

            if (!committed)
            {
                return false;
            }
            // A committed command that matched no rows still returns false.
            return affected > 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Only releases controls.Ⴓ when called from Dispose, not from the finalizer path.
            if (disposing && controls.Ⴓ != null)
            {
                controls.Ⴓ.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
