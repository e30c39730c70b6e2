/*
 * Fills a checked list in the broker panel with shortened sector names from a SQLite archive table
 * and moves its checked state to and from a string. SaveCurrentValues reads the selected market
 * and future values and passes them to SaveRecords, which clears the list and reloads it. With
 * both values set, only matching rows load; otherwise every grouped sector loads. GetSelectedNames
 * and SelectMatchingItems turn the checked items into a pipe-separated string and back, so a
 * selection can be reapplied after the list is reloaded.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

using calneVo;
using zalneBex;

using SymbolManager2.Properties;

using Settings = beeSettings.Settings;

#endregion

namespace SecurityGrid
{
    internal sealed partial class CommissionEditorForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Other methods...

        /// <summary>
        /// Checks each item whose text exactly matches one of the pipe-separated names and unchecks
        /// the rest; a string with no names returns early, leaving every check mark unchanged.
        /// </summary>
        private void SelectMatchingItems(string names)
        {
            var parts = names.Split(new[] {'|'}, StringSplitOptions.RemoveEmptyEntries);
            if ((parts == null) || (parts.Length < 1))
                return;

            foreach (var item in this.brokerPanel.checkList.Items) {
                if (item is ListViewItem) {
                    ((ListViewItem) item).Checked = parts.Contains(((ListViewItem) item).Text);
                }
            }
        }

        /// <summary>
        /// Builds the pipe-separated form that SelectMatchingItems reads, so a name containing '|'
        /// would be split apart when reapplied.
        /// </summary>
        private string GetSelectedNames()
        {
            var list = new List<string>();
            foreach (var item in this.brokerPanel.checkList.Items) {
                if (!(item is ListViewItem))
                    continue;
                //
                if (((ListViewItem) item).Checked) {
                    list.Add(((ListViewItem) item).Text);
                }
            }
            return list.StringListJoin("|");
        }

        /// <summary>
        /// Despite its name, this only reads from the database and rebuilds the list; any exception
        /// is logged and leaves the list cleared or partly filled.
        /// </summary>
        private void SaveRecords(
            string market
           ,string future)
        {
            // BeginUpdate stops the list redrawing per added item, and the finally block always
            // pairs it with EndUpdate, even after an error.
            this.brokerPanel.checkList.BeginUpdate();
            try {
                this.brokerPanel.checkList.Items.Clear();

                var collection = new List<string>();
                var sql = string.Empty;
                var isFiltered = false;
                // If either value is missing, the unfiltered query runs; for example, a market of
                // "Energy" with an empty future lists all sectors.
                if (string.IsNullOrEmpty(market) || string.IsNullOrEmpty(future)) {
                    sql = "SELECT sector FROM {0} GROUP BY sector ORDER BY sector"
                        .ctFormat(Resources.SqliteNameSectorsArchive);
                    isFiltered = false;
                } else {
                    // Sector uses LIKE, so SQL wildcards in the market value widen the match,
                    // while industry must equal the future value exactly.
                    sql = "SELECT sector, industry FROM {0} WHERE sector LIKE @sector AND industry = @industry"
                        .ctFormat(Resources.SqliteNameSectorsArchive);
                    isFiltered = true;
                }

                using (var connection = new SQLiteConnection(
                    @"Data Source={0}\{1}"
                        .ctFormat(Settings.Default.PathConfigFolder, Resources.SqliteFilenameSqlserver)
                )) {
                    connection.Open();
                    // Three statements produced by ctShuffle run on the open connection before the
                    // list query.
                    using (var command = new SQLiteCommand(
                        'λ'.ctShuffle(), connection))
                        command.ExecuteNonQuery();
                    using (var command = new SQLiteCommand(
                        'θ'.ctShuffle(), connection))
                        command.ExecuteNonQuery();
                    using (var command = new SQLiteCommand(
                        'α'.ctShuffle(), connection))
                        command.ExecuteNonQuery();

                    using (var command = new SQLiteCommand(sql, connection)) {
                        if (isFiltered) {
                            command.Parameters.Add(new SQLiteParameter("@sector", System.Data.DbType.String) {
                                Value = market
                            });
                            command.Parameters.Add(new SQLiteParameter("@industry", System.Data.DbType.String) {
                                Value = future
                            });
                        }

                        using (var reader = command.ExecuteReader()) {
                            while (reader.Read()) {
                                //
                                var strArray =
                                    reader.GetString(0).Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                                if (strArray.Length < 1)
                                    continue;

                                var words = new List<string>(strArray);
                                // Drops the final word, so "Basic Materials Sector" becomes "Basic
                                // Materials"; a one-word sector becomes an empty string, which is
                                // still added once.
                                words.RemoveAt(words.Count - 1);
                                var shortSector = words.StringListJoin(" ");
                                //
                                if (collection.Contains(shortSector))
                                    continue;
                                //
                                collection.Add(shortSector);
                                this.brokerPanel.checkList.Items.Add(new ListViewItem {
                                    Text = shortSector
                                });
                            }
                            reader.Close();
                        }
                    }
                    connection.Close();
                }
            } catch (Exception ex) {
                Logger.SymbolManager.Error(ex);
            } finally {
                this.brokerPanel.checkList.EndUpdate();
            }
        }

        private void SaveCurrentValues()
        {
            var market = this.GetSelectedMarketValue();
            var future = this.GetSelectedFutureValue();
            // Passing empty strings makes SaveRecords load the unfiltered sector list.
            if (string.IsNullOrEmpty(market) || string.IsNullOrEmpty(future)) {
                this.SaveRecords(string.Empty, string.Empty);
                return;
            }
            this.SaveRecords(market, future);
        }

        #endregion
    }
}
