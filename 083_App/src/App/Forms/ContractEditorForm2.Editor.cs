/*
 * Fills the contract list view with instrument names read from a SQLite database, and turns the
 * user's checked items back into one joined string. ReloadItems reads two selections from the form
 * and passes them to LoadItemsFromDatabase. That method filters by both values only when both are
 * non-empty, and otherwise loads every row. Each load clears and rebuilds the list, so earlier
 * check marks are lost, and BuildItemSummary reads the check states of whatever items the list
 * holds at the time. All three methods share contractState.listView and the SPLIT separator.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using OblaRel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using SymbolManager2.Editors;
using SymbolManager2.Forms;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector2.IPSocket;
using SymbolManagerConnector2.Tables;
using static System.Net.WebRequestMethods;
using static SymbolManager2.EaFunctions;
using static SymbolManager2.Function;
using static SymbolManager2.WebApis.ObbeNo;
using static SymbolManager2.Tables.TableClasses;
using static SymbolManager2.Resources.Forms.FormDividends;
using static SymbolManagerConnector2.Tables.SymbolManagerData;
using static SymbolManagerFunctions.Conversion.ExcelHelper;

namespace App.Forms
{
    internal sealed partial class ContractEditorForm2 : MetroForm
    {
        #region 自定义函数
        /// <summary>
        /// 获取listView的值
        /// </summary>
        private string BuildItemSummary()
        {
            var strlist = new List<string>();
            foreach (var item in contractState.listView.Items)
            {
                // Only checked ListViewItem entries count, and they keep the order they have in
                // the list.
                if (item is ListViewItem && (item as ListViewItem).Checked)
                {
                    strlist.Add((item as ListViewItem).Text);
                }
            }
            // Gives the checked texts joined with SPLIT, the same separator used to build each
            // item's text when loading.
            return strlist.StringListJoin(SPLIT);
        }

        /// <summary>
        /// 读取数据源
        /// </summary>
        private void LoadItemsFromDatabase(string uid, string name)
        {
            try
            {
                // BeginUpdate stops the list from redrawing during the rebuild, and the finally
                // block always pairs it with EndUpdate, even when the load fails.
                contractState.listView.BeginUpdate();
                contractState.listView.Items.Clear();
                var instruments = new List<string>();

                var sql = CommonHandling.DataFeedCommand("SymbolProviderDividendsCommand");
                var hasFilter = false;
                // The filtered command runs only when both uid and name are non-empty; if either
                // is missing, the unfiltered command loads all rows.
                if (!string.IsNullOrEmpty(uid) && !string.IsNullOrEmpty(name))
                {
                    sql = CommonHandling.DataFeedCommand("SymbolProviderDividendsByUidCommand");
                    hasFilter = true;
                }

                var connectionString = BaseConnectionString($"Data Source={SymbolManagerFileDatabasesPath}");

                using (var connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();
                    // These settings make the connection wait up to 5000 ms for a database lock
                    // and switch it to write-ahead logging before any command runs.
                    using (var command = new SQLiteCommand("PRAGMA busy_timeout = 5000; PRAGMA journal_mode = WAL;", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    // Both commands run as non-queries on every load, with or without a filter,
                    // before the select query is read.
                    using (var command2 = new SQLiteCommand(CommonHandling.DataFeedCommand("SymbolProviderDividendsCommand"), connection))
                    {
                        command2.ExecuteNonQuery();
                    }
                    using (var command4 = new SQLiteCommand(CommonHandling.DataFeedCommand("DividendsCommand"), connection))
                    {
                        command4.ExecuteNonQuery();
                    }

                    using (var command3 = new SQLiteCommand(sql, connection))
                    {
                        if (hasFilter)
                        {
                            // The parameter names come from UidName and ServerName, so the SQL
                            // text of the filtered command must use the same names.
                            command3.Parameters.Add(new SQLiteParameter($"@{UidName}", DbType.String) { Value = uid });
                            command3.Parameters.Add(new SQLiteParameter($"@{ServerName}", DbType.String) { Value = name });
                        }
                        using (var reader = command3.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Only the first column is used, split on spaces with empty parts
                                // dropped, so runs of spaces do not produce empty tokens.
                                var dd = reader[0].ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) as string[];
                                if (dd == null) continue;
                                if (dd.Length < 1) continue;
                                var list = new List<string>();
                                list.AddRange(dd);
                                // The last space-separated token is dropped, and the rest are
                                // joined with SPLIT; for example, "A B C" gives A and B joined by
                                // SPLIT.
                                list.RemoveAt(list.Count - 1);
                                var sn = list.StringListJoin(SPLIT);
                                // Rows that yield text already in the list are skipped, so each
                                // name appears once, in the order it was first read.
                                if (instruments.Contains(sn)) continue;

                                instruments.Add(sn);
                                contractState.listView.Items.Add(new ListViewItem() { Text = sn });
                            }
                            reader.Close();
                        }
                    }
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and not rethrown, so the list keeps whatever items were
                // added before the error.
                Logger.SymbolManager.Error((ex));

            }
            finally
            {
                contractState.listView.EndUpdate();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void ReloadItems()
        {
            var uid = GetSelectedValue();
            var dsn = GetFuturesValue();
            // Both the selected value and the futures value must be present for a filtered load;
            // otherwise the unfiltered load runs with empty arguments.
            if (!string.IsNullOrEmpty(uid) && !string.IsNullOrEmpty(dsn))
            {
                LoadItemsFromDatabase(uid, dsn);
            }
            else
            {
                LoadItemsFromDatabase(string.Empty, string.Empty);
            }
        }
        #endregion
    }
}
