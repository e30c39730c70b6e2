/*
 * Moves every dividend row tied to one tax parcel to another parcel. Rows are read from
 * dtDividends, joined with DividendsStockList and CurrencyCodes, and buffered in memory. Each one
 * is then inserted into dividends under the target id, and its source row is deleted. The returned
 * dictionary maps each source DividendID to the id its insert produced. All commands share
 * ConnectionHolder.Connection2, so the read must finish before any insert or delete runs.
 */
using System.Resources;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using MySql.Data;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;
using System.Web;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Editors;

namespace App.Forms
{
    static partial class DividendWriter
    {
        
    

        
        /// <summary>
        /// Returns an empty dictionary when no stock list entry has TaxParcelID equal to
        /// sourceLoginId.
        /// </summary>
        static Dictionary<int,int> InsertDividends(int sourceLoginId, int targetLoginId) {
            Dictionary< int,int> insertedIds=new Dictionary<int,int>();
            // Rows are buffered here because the reader must be closed before other commands can
            // run on the same connection.
            List<DividendRecord> records = new List<DividendRecord>();


            DividendRecord record = null;
            // The INNER JOIN drops dividends that have no stock list entry. The LEFT JOIN keeps
            // dividends whose stock has no matching currency row.
            using (MySqlCommand selectCommand = new MySqlCommand("SELECT\r\n                dtDividends.DividendID, DividendsStockList.Symbol, dtDividends.RecordDate, dtDividends.ExDate, dtDividends.PayDate,\r\n                dtDividends.Amount, dtDividends.Franked, dtDividends.FrankingCredit, dtDividends.FXRate AS FX, CurrencyCodes.Currency\r\n            FROM\r\n                dtDividends\r\n                INNER JOIN\r\n                DividendsStockList\r\n               ON dtDividends.SymbolID = DividendsStockList.SymbolID\r\n              LEFT JOIN\r\n                CurrencyCodes\r\n               ON DividendsStockList.CurrencyCode = CurrencyCodes.CurrencyCode\r\nWHERE DividendsStockList.TaxParcelID = @LoginID", ConnectionHolder.Connection2)) {
                selectCommand.Parameters.Add(new MySqlParameter("LoginID", MySqlDbType.Int32) { Value = sourceLoginId });
                using (MySqlDataReader reader = selectCommand.ExecuteReader()) {
                    while (reader.Read()) {
                        // Column ordinals follow the SELECT list: Rank takes DividendID (0),
                        // Quantity takes Symbol (1), and so on through Order, which takes Currency
                        // (9). A NULL in any column makes its typed getter throw.
                        record =new DividendRecord {
                            Rank=reader.GetInt32(0),
                            Quantity=reader.GetInt32(1),
                            Period=reader.GetInt32(2),
                            Multiplier=reader.GetInt32(3),
                            Margin=reader.GetDouble(4),
                            Tolerance=reader.GetDouble(5),
                            Decimals=reader.GetInt32(6),
                            Group=reader.GetInt32(7),
                            Weight=reader.GetInt32(8),
                            Order=reader.GetInt32(9)};
                        records.Add(record);
                    }
                    reader.Close();
                }
            }

            // Each record is inserted and then deleted before the next one is handled. If a step
            // throws, records already handled stay moved and the rest remain in dtDividends.
            foreach(DividendRecord entry in records) {
                using (MySqlCommand insertCommand = new MySqlCommand("INSERT INTO dividends\r\n\r\n(DividendsSymbolID,DividendsStockListID,Symbol,RecordDate,ExDate,PayDate,Amount,Franked, FrankingCredit,FXRate,CurrencyCode)\r\nVALUES\r\n\r\n(@ID,@LoginID,@Symbol,@RecordDate,@ExDate,@PayDate,@Amount,@Franked, @FrankingCredit,@FXRate,@CurrencyCode)", ConnectionHolder.Connection2)) {
                    // DataGridForm.ComputeCode is called once per row, with the same fixed
                    // arguments each time.
                    insertCommand.Parameters.Add(new MySqlParameter("ID", MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('\u009A', 247) });
                    insertCommand.Parameters.Add(new MySqlParameter("LoginID", MySqlDbType.Int32) { Value = targetLoginId });
                    insertCommand.Parameters.Add(new MySqlParameter("Symbol", MySqlDbType.Int32) { Value = entry.Quantity });
                    insertCommand.Parameters.Add(new MySqlParameter("RecordDate", MySqlDbType.Int32) { Value = entry.Period });
                    insertCommand.Parameters.Add(new MySqlParameter("ExDate", MySqlDbType.Int32) { Value = entry.Multiplier });
                    insertCommand.Parameters.Add(new MySqlParameter("PayDate", MySqlDbType.Double) { Value = entry.Margin });
                    insertCommand.Parameters.Add(new MySqlParameter("Amount", MySqlDbType.Double) { Value = entry.Tolerance });
                    insertCommand.Parameters.Add(new MySqlParameter("Franked", MySqlDbType.Int32) { Value = entry.Decimals });
                    insertCommand.Parameters.Add(new MySqlParameter("FrankingCredit", MySqlDbType.Int32) { Value = entry.Group });
                    insertCommand.Parameters.Add(new MySqlParameter("FXRate", MySqlDbType.Int32) { Value = entry.Weight });
                    insertCommand.Parameters.Add(new MySqlParameter("CurrencyCode", MySqlDbType.Int32) { Value = entry.Order });
                    insertCommand.ExecuteNonQuery();
                    // LastInsertedId is read straight after this command's insert. Dictionary.Add
                    // throws if the same DividendID appears twice in the result set.
                    insertedIds.Add(entry.Rank, (int)insertCommand.LastInsertedId);
                }

                // The source row is removed only after its copy has been inserted and its new id
                // recorded.
                using (MySqlCommand deleteCommand = new MySqlCommand("DELETE FROM dtDividends WHERE DividendID=@ID", ConnectionHolder.Connection2)) {
                    deleteCommand.Parameters.Add(new MySqlParameter("ID", MySqlDbType.Int32) { Value = entry.Rank });
                    deleteCommand.ExecuteNonQuery();
                }
            }

            return insertedIds;
        }
    }
}
