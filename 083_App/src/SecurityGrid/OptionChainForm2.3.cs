/*
 * Writes an instrument's edited fields back to the instruments table, adds its related ids to
 * groupsym as group rows, and clears and re-downloads cached tick files. Every statement runs on
 * the shared ConnectionHolder.Connection2. Only ProcessTickFiles checks that this connection is
 * open first. LoadRelatedIds supplies the id sets that drive both the group insert and the
 * download loop.
 */
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
namespace SecurityGrid
{
    internal sealed partial class OptionChainForm2 : MetroForm
    {
        private void SaveSecurityDetails(object market, object symbol, object description)
        {
            // Both values are clamped the same way: anything above 100 becomes 1 rather than 100.
            // For example, 150 is stored as 1, while 100 and 40 are stored unchanged.
            double colorFrom = Convert.ToDouble(this.securityDetails.txtOpacityColorFrom.Value);
            double colorTo = Convert.ToDouble(this.priceInput.Value);
            if (colorFrom > 100)
            {
                colorFrom = 1;
            }
            if (colorTo > 100)
            {
                colorTo = 1;
            }
            using (var sqlCommand = new MySqlCommand(@"
                UPDATE instruments
                SET 
                    Name = @Name,
                    Market = @Market,
                    MySymbol = @MySymbol,
                    ColorFrom = @ColorFrom,
                    Description = @Description,
                    ColorTo = @ColorTo,
                    idIndustry = @idIndustry,
                    SxUp = @Continent,
                    IndependentCommission = @IndependentCommission
                WHERE idcontract = @idcontract", ConnectionHolder.Connection2))
            {
                // The row to update is chosen by ProgressValue, so its value must be set before
                // this is called. If no row matches, the UPDATE changes nothing and no error is
                // raised.
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@idcontract", MySqlDbType.Int32)
                    {
                        Value = ProgressValue
                    });
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@Name", MySqlDbType.String)
                    {
                        Value = nameTextBox.Text
                    });
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@Market", MySqlDbType.String)
                    {
                        Value = market
                    });
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@MySymbol", MySqlDbType.String)
                    {
                        Value = symbol
                    });
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@ColorFrom", MySqlDbType.Double)
                    {
                        Value = colorFrom
                    });
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@Description", MySqlDbType.String)
                    {
                        Value = description
                    });
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@ColorTo", MySqlDbType.Double)
                    {
                        Value = colorTo
                    });
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@idIndustry", MySqlDbType.Int32)
                    {
                        Value = ComboBoxHelper.GetSelectedValue(this.securityDetails.cmbIndustry)
                    });
                // The SxUp column receives the combo box's selected index, not its selected item
                // or value.
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@Continent", MySqlDbType.Int32)
                    {
                        Value = this.marketComboBox.SelectedIndex
                    });
                sqlCommand.Parameters.Add(
                    new MySqlParameter("@IndependentCommission", MySqlDbType.Int32)
                    {
                        Value = this.securityDetails.IndependentCommission.Checked ? 1 : 0
                    });
                // This is executed synchronously on the shared connection, and any database
                // failure is passed on to the caller.
                sqlCommand.ExecuteNonQuery();
            }
        }

        private void InsertSelectedIds()
        {
            object obj = DataGridPanel.LoadRelatedIds(brokerId);
            // The method returns without doing anything when LoadRelatedIds gives back something
            // other than a HashSet<int>, or an empty set.
            if (!(obj is HashSet<int>) || (obj as HashSet<int>).Count < 1)
            {
                return;
            }
            // One command is built once and run once per id. Only the @idcontract value changes
            // between runs.
            var sqlCommand = new MySqlCommand("INSERT INTO groupsym (idcontract, Grp, Market, Created) VALUES (@idcontract, @filterMarket, @Market, @Created)", ConnectionHolder.Connection2);
            try
            {
                IDataParameter idPar = new MySqlParameter("@idcontract", MySqlDbType.Int32);
                sqlCommand.Parameters.Add(new MySqlParameter("@filterMarket", MySqlDbType.String)
                {
                    Value = "IND"
                });
                sqlCommand.Parameters.Add(new MySqlParameter("@Market", MySqlDbType.String)
                {
                    Value = "STK"
                });
                // The timestamp is taken once before the loop, so every row inserted in one call
                // shares the same Created value.
                sqlCommand.Parameters.Add(new MySqlParameter("@Created", MySqlDbType.DateTime)
                {
                    Value = CommissionEditorForm.GetUtcDate()
                });
                sqlCommand.Parameters.Add((idPar as MySqlParameter));
                foreach (int i in (obj as HashSet<int>))
                {
                    // Each id gets its own INSERT. If one fails, the rows already written stay in
                    // place, and the finally block still disposes the command.
                    idPar.Value = i;
                    sqlCommand.ExecuteNonQuery();
                }
            }
            finally
            {
                if (sqlCommand is MySqlCommand)
                {
                    (sqlCommand as MySqlCommand).Dispose();
                }
            }
        }

        internal static void ProcessTickFiles(int IdIndustry, bool OnlyOneItem = false)
        {
            // Non-positive ids and a closed or missing connection make the method return silently,
            // before any directory or file is touched.
            if (IdIndustry < 1)
            {
                return;
            }
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            string symbolDir = PurchaseOrderPanel.GetAppDataFolder() + "/Instruments";
            string tickDir = symbolDir + "/Ticks";
            // The trailing slash is added so that plain concatenation below forms valid paths. The
            // tick path uses Path.Combine instead.
            symbolDir = symbolDir + "/";
            // Directory.CreateDirectory does nothing when the folder already exists, so repeated
            // calls are harmless.
            Directory.CreateDirectory(symbolDir);
            Directory.CreateDirectory(tickDir);
            object hashSet = new HashSet<int>();
            // With OnlyOneItem set, only IdIndustry itself is processed. Otherwise it is used as
            // the key for looking up its related ids.
            if (OnlyOneItem)
            {
                (hashSet as HashSet<int>).Add(IdIndustry);
            }
            else
            {
                hashSet = DataGridPanel.LoadRelatedIds(IdIndustry);
            }
            if (!(hashSet is HashSet<int>))
            {
                return;
            }
            foreach (int id in (hashSet as HashSet<int>))
            {
                var worker = new DownloadWorker();
                worker.retryIndex = id;
                // For id 42, this deletes GetAppDataFolder()/Instruments/42 and then
                // Instruments/Ticks/42, if they exist, before that id's download starts.
                string item = symbolDir + worker.retryIndex.ToString();
                if (File.Exists(item))
                {
                    File.Delete(item);
                }
                item = Path.Combine(tickDir, worker.retryIndex.ToString());
                if (File.Exists(item))
                {
                    File.Delete(item);
                }
                // The download tasks are started but never awaited, so the method returns while
                // the downloads may still be running.
                Task.Factory.StartNew(new Action(worker.DownloadPage));
            }
        }

        private void ProcessSelectedTickFiles()
        {
            // This expands brokerId into its related ids rather than processing brokerId alone.
            ProcessTickFiles(brokerId, false);
        }

    }
}
