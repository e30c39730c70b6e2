/*
 * Fills a check list of symbol entries from a local SQLite database and turns the user's ticked
 * entries back into one joined string. ReloadItems reads the selected market and futures and
 * passes them to RefreshFromDatabase only when both are set, otherwise it passes two empty
 * strings. RefreshFromDatabase opens the database, runs three setup commands in a fixed order,
 * then runs one of two queries and adds each distinct derived row value to symbolCheckList.
 * BuildItemSummary reads that same list control afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using calneVo;
using zalneBex;

namespace ComboEditing
{
    internal sealed partial class DataFeedForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Gathers the Text of each checked item in symbolCheckList and joins them with the
        /// separator from FormText.ႠႭ.
        /// </summary>
        private string BuildItemSummary()
        {
            var listView = symbolCheckList;
            var list = new List<string>();
            // Items are read in display order, so the joined string follows the list order, not
            // the order in which items were ticked.
            foreach (var item in from ListViewItem item in listView.Items
                                 where item != null && item.Checked
                                 select item)
            {
                list.Add(item.Text);
            }
            var checkedItems = list;
            return checkedItems.StringListJoin(FormText.ႠႭ(7, 1083014379, 18));
        }
        /// <summary>
        /// Rebuilds symbolCheckList from scratch, so any ticks the user made earlier are lost.
        /// </summary>
        private void RefreshFromDatabase(string market, string futures)
        {
            try
            {
                // BeginUpdate holds off repainting while rows are added; the matching EndUpdate is
                // in the finally block so the control is released even if the database work
                // throws.
                symbolCheckList.BeginUpdate();
                symbolCheckList.Items.Clear();

                var list = new List<string>();
                var text = string.Empty;
                var isNewSymbolPool = false;

                // Only when both values are present is the query that takes two parameters chosen;
                // isNewSymbolPool records this so that the parameters are bound further down only
                // for that query.
                if (!string.IsNullOrEmpty(market) && !string.IsNullOrEmpty(futures))
                {
                    text = EditEventGetter.Ⴗ(7, 376850809, null);
                    isNewSymbolPool = true;
                }
                else
                {
                    text = SymbolManager2.Resources.Forms.FormLegend.Ⴃ(7, 2L, null, 539263226);
                    isNewSymbolPool = false;
                }

                // The database file lives in the user folder, and its full path is inserted into
                // the connection string format.
                var databasePath = Path.Combine(SymbolSettingsForm2.GetUserFolder('ƫ', 415), ColumnMappingWizard.DecodeString(4, null, 1188770393));
                var connectionString = string.Format(ColumnMappingWizard.DecodeString(1, futures, 1188770344), databasePath);

                // The three commands below run before the select, in this order, on the same open
                // connection.
                using (var sqlConnection = new SQLiteConnection(connectionString))
                {
                    sqlConnection.Open();
                    using (var sqliteCommand = new SQLiteCommand(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(3, 7L, null, 539263152), sqlConnection))
                    {
                        sqliteCommand.ExecuteNonQuery();
                    }
                    using (var sqliteCommand2 = new SQLiteCommand(ColumnMappingWizard.DecodeString(8, market, 1188770308), sqlConnection))
                    {
                        sqliteCommand2.ExecuteNonQuery();
                    }
                    using (var sqliteCommand3 = new SQLiteCommand(EditEventGetter.Ⴗ(5, 376850908, null), sqlConnection))
                    {
                        sqliteCommand3.ExecuteNonQuery();
                    }
                    using (var sqliteCommand4 = new SQLiteCommand(text, sqlConnection))
                    {
                        if (isNewSymbolPool)
                        {
                            sqliteCommand4.Parameters.Add(
                                new SQLiteParameter(SymbolManager2.Properties.Resources.Ⴍ(2042844948, null, 6), DbType.String)
                                {
                                    Value = market
                                }
                            );

                            sqliteCommand4.Parameters.Add(
                                new SQLiteParameter(FormText.ႠႭ(0, 1083014376, 20), DbType.String)
                                {
                                    Value = futures
                                }
                            );
                        }

                        using (var sqliteDataReader = sqliteCommand4.ExecuteReader())
                        {
                            while (sqliteDataReader.Read())
                            {
                                // Each row's first column is split on spaces with empty entries
                                // dropped, and the last token is removed; for example "A B C"
                                // becomes ["A","B"], which is then joined with the separator. A
                                // value with a single token leaves an empty list to join.
                                var array = sqliteDataReader.GetString(0)
                                             .Split(new char[]
                                             {
                                             ' '
                                             }, StringSplitOptions.RemoveEmptyEntries);
                                if (array != null)
                                {
                                    if (array.Length >= 1)
                                    {
                                        var list2 = new List<string>();
                                        list2.AddRange(array);
                                        list2.RemoveAt(list2.Count - 1);
                                        var array3 = list2.StringListJoin(BrokerCostForm.DecodeString(4, 7L, 1351609484));
                                        // The plain list tracks values already added, so rows that
                                        // give the same joined value appear only once in the
                                        // control.
                                        if (!list.Contains(array3))
                                        {
                                            list.Add(array3);
                                            symbolCheckList.Items.Add(new ListViewItem
                                            {
                                                Text = array3
                                            });
                                        }
                                    }
                                }
                            }
                            sqliteDataReader.Close();
                        }
                    }
                    sqlConnection.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed; the control keeps whatever rows were added
                // before the error.
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                symbolCheckList.EndUpdate();
            }

        }
        /// <summary>
        /// Loads the list for the current market and futures selection.
        /// </summary>
        private void ReloadItems()
        {
            string market = GetSelectedMarket();
            string futures = GetSelectedFutures();
            // If either value is missing, both are passed as empty, so RefreshFromDatabase takes
            // its unparameterized query and never sees just one of the two values.
            if (string.IsNullOrEmpty(market) || string.IsNullOrEmpty(futures))
            {
                RefreshFromDatabase(string.Empty, string.Empty);
                return;
            }
            RefreshFromDatabase(market, futures);
        }
    }
}
