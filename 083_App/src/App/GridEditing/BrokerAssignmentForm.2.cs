/*
 * Fills the SymbolList list view with names read from a SQLite database, and joins the names of
 * the checked entries into one string. SaveCurrentSettings reads the selected market and futures
 * and passes them to SaveSymbols, which queries all rows or only those matching both values.
 * SaveSymbols clears and refills SymbolList inside BeginUpdate/EndUpdate. JoinItemTexts reads the
 * resulting check states.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using SymbolManager2;
using SymbolManager2.Editors;

namespace App.GridEditing
{
    internal sealed partial class BrokerAssignmentForm : MetroForm
    {
        /// <summary>
        /// Collects the Text of every checked item in list order and joins them with a decoded
        /// separator. Unchecked items are skipped, as are null entries.
        /// </summary>
        private string JoinItemTexts()
        {
            var texts = new List<string>();
            foreach (ListViewItem item in SymbolList.Items)
            {
                if (item != null && item.Checked)
                {
                    texts.Add(item.Text);
                }
            }
            return calneVo.Extensions.StringListJoin(texts, DataFeedForm.DecodeString(3, 2L, 1083097269));
        }

        /// <summary>
        /// Rebuilds SymbolList from the database; any exception is passed to the SymbolManager
        /// logger instead of being rethrown.
        /// </summary>
        private void SaveSymbols(string market, string futures)
        {
            try
            {
                SymbolList.BeginUpdate();
                SymbolList.Items.Clear();

                var names = new List<string>();
                string query;
                bool filtered;
                // Parameters are bound only when both values are non-empty, so a single empty
                // argument falls back to the unfiltered query.
                if (string.IsNullOrEmpty(market) || string.IsNullOrEmpty(futures))
                {
                    query = MainForm2.DecodeString(null, 0, 1025424654, 4);
                    filtered = false;
                }
                else
                {
                    query = DataManagerExt.ResolveText(4, 1, null, 62027998);
                    filtered = true;
                }

                // The database file lives under the folder returned by GetDatabaseFolder; its path
                // is formatted into the connection string.
                string databasePath = Path.Combine(FormIBContractID.GetDatabaseFolder(922, 1022), CtlSecurityDetailsVirtual.DecodeString(2069682302, 6, 22, 4));
                using (var connection = new SQLiteConnection(string.Format(CtlSecurityDetailsVirtual.DecodeString(2069682282, 12, 30, 4), databasePath)))
                {
                    connection.Open();

                    // Three decoded statements run before the main query, in this order, on the
                    // same open connection.
                    using (var command = new SQLiteCommand(MainForm2.DecodeString(null, 11, 1025424807, 0), connection))
                    {
                        command.ExecuteNonQuery();
                    }

                    using (var command = new SQLiteCommand(CtlSecurityDetailsVirtual.DecodeString(2069682186, 19, 30, 1), connection))
                    {
                        command.ExecuteNonQuery();
                    }

                    using (var command = new SQLiteCommand(DataManagerExt.ResolveText(3, 11, null, 62028152), connection))
                    {
                        command.ExecuteNonQuery();
                    }

                    using (var command = new SQLiteCommand(query, connection))
                    {
                        if (filtered)
                        {
                            // The market and futures parameters are added only for the filtered
                            // query, which is the one expecting them.
                            var marketParameter = new SQLiteParameter(BrokerCostsWizardForm.DecodeString(1329798111, '\u0005', 5), DbType.String);
                            marketParameter.Value = market;
                            command.Parameters.Add(marketParameter);

                            var futuresParameter = new SQLiteParameter(DataFeedForm.DecodeString(0, 9L, 1083097266), DbType.String);
                            futuresParameter.Value = futures;
                            command.Parameters.Add(futuresParameter);
                        }

                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Only the first column is read. It is split on spaces with empty
                                // pieces dropped, so repeated spaces produce no empty words.
                                string[] parts = reader.GetString(0).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                if (parts == null || parts.Length < 1)
                                {
                                    continue;
                                }

                                var words = new List<string>();
                                words.AddRange(parts);
                                // The last word is removed and the rest is rejoined. For example,
                                // "AB CD X" gives the words AB and CD, joined with the separator
                                // from GetCachedString.
                                words.RemoveAt(words.Count - 1);
                                string name = calneVo.Extensions.StringListJoin(words, ComboBoxHelpers.GetCachedString('Û', 4, 1185774474, market));

                                // Rows that reduce to an already-seen name are skipped, so each
                                // name appears once, in first-seen order.
                                if (names.Contains(name))
                                {
                                    continue;
                                }

                                names.Add(name);
                                SymbolList.Items.Add(new ListViewItem { Text = name });
                            }
                            reader.Close();
                        }
                    }

                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                // EndUpdate sits in finally, so the list leaves update mode even when the query
                // throws.
                SymbolList.EndUpdate();
            }
        }

        private void SaveCurrentSettings()
        {
            string market = GetSelectedMarket();
            string futures = GetSelectedFutures();
            // If either selection is empty, both are replaced with empty strings, so SaveSymbols
            // runs its unfiltered query.
            if (string.IsNullOrEmpty(market) || string.IsNullOrEmpty(futures))
            {
                SaveSymbols(string.Empty, string.Empty);
                return;
            }
            SaveSymbols(market, futures);
        }
    }
}
