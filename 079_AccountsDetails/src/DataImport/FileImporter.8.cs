/*
 * Builds a symbol's option chain and writes each element's greeks into the symbol's SQLite
 * database inside one transaction. The settlement price and a trade date go on a GreeksWriter,
 * along with an insert statement and a lock object. After the table drop and the ErrorLogOI delete
 * and update, Parallel.ForEach passes the elements to WriteGreeks concurrently. Any exception
 * rolls the whole transaction back and is logged, not rethrown.
 */
using calneVo;
using DataFeed;
using OpenInterest;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace DataImport
{
  internal sealed partial class FileImporter : IDisposable
  {
    public void SaveOptionChain(SymbolSelection symbol)
    {
      GreeksWriter writer = new GreeksWriter();
      List<OptionChainElement> elements = this.BuildOptionChain(symbol)?.GetElementsAsList();
      // A null chain or an empty list ends the method before any database work.
      if (elements == null || elements.Count < 1)
        return;
      writer.Underlying = this.GetSettlementPrice(symbol);
      // A NaN settlement price means no underlying value, so nothing is saved.
      if (double.IsNaN(writer.Underlying))
        return;
      writer.Date = DateTime.MinValue;
      // A failed parse leaves the date at MinValue, so the next check falls back to today's date
      // at midnight. The same fallback applies when no download is recorded.
      if (!string.IsNullOrEmpty(OrderEntryPanel.GetLastAnagraphyDownload())
          && !DateTime.TryParseExact(OrderEntryPanel.GetLastAnagraphyDownload(), "", CultureInfo.InvariantCulture, DateTimeStyles.None, out writer.Date))
        writer.Date = DateTime.MinValue;
      if (writer.Date == DateTime.MinValue)
        writer.Date = DateTime.Now.Date;
      string dbFilePath1 = OrderEntryPanel.GetSymbolStorageName(symbol);
      // Returns when there is no storage name, or when a file already exists at that path.
      if (string.IsNullOrEmpty(dbFilePath1) || File.Exists(dbFilePath1))
        return;
      using (SQLiteConnection sqlConnection1 = new SQLiteConnection(string.Concat("", dbFilePath1, "")))
      {
        sqlConnection1.Open();
        if (sqlConnection1.State != ConnectionState.Open)
          return;
        SymbolSelectionForm.CreateDatabaseStructure(sqlConnection1);
        // The drop, delete, update and inserts below all share this transaction, so one failure
        // undoes all of them.
        SQLiteTransaction sqlTransaction = sqlConnection1.BeginTransaction();
        try
        {
          string timestamp = DateTime.Now.ToString("");
          string tableName = string.Concat("", timestamp);
          // The table name comes from the current time, and dropping any table of that name first
          // means the inserts start from an empty table.
          using (SQLiteCommand sqlCommand1 = new SQLiteCommand(string.Format("DROP TABLE IF EXISTS [{0}]", tableName), sqlConnection1))
          {
            sqlCommand1.ExecuteNonQuery();
          }
          using (SQLiteCommand sqlCommand2 = new SQLiteCommand("          DELETE          FROM ErrorLogOI          WHERE tradedate = @Date            AND underlyingsymbol = @Ticker", sqlConnection1))
          {
            sqlCommand2.Parameters.Add("@Date", DbType.String).Value = (object) timestamp;
            sqlCommand2.Parameters.Add("@Ticker", DbType.String).Value = (object) tableName;
            sqlCommand2.ExecuteNonQuery();
          }
          using (SQLiteCommand sqlCommand3 = new SQLiteCommand("          UPDATE ErrorLogOI SET processed = 1          WHERE tradedate = @Date            AND underlyingsymbol = @Ticker", sqlConnection1))
          {
            SQLiteParameterCollection parameters = sqlCommand3.Parameters;
            SQLiteParameter sqLiteParameter = new SQLiteParameter("@Date", DbType.Int64);
            // The date is bound as Unix milliseconds of midnight on the trade date.
            sqLiteParameter.Value = (object) writer.Date.Date.GetUnixTimestampMillis();
            parameters.Add(sqLiteParameter);
            SQLiteParameterCollection parameterCollection = sqlCommand3.Parameters;
            SQLiteParameter sqLiteParameter1 = new SQLiteParameter("@Ticker", DbType.Double);
            sqLiteParameter1.Value = (object) writer.Underlying;
            parameterCollection.Add(sqLiteParameter1);
            sqlCommand3.ExecuteNonQuery();
          }
          writer.SyncRoot = new object();
          writer.Statement = new OpenInterestInsertStatement(sqlConnection1, tableName);
          try
          {
            // Elements may be written on several threads at once, all sharing the one statement
            // and the SyncRoot set above. Parallel.ForEach wraps any failures in an
            // AggregateException, which the catch below handles.
            Parallel.ForEach<OptionChainElement>((IEnumerable<OptionChainElement>) elements, new Action<OptionChainElement>(writer.WriteGreeks));
          }
          finally
          {
            // The statement is disposed even when a write throws, before the commit or rollback
            // runs.
            writer.Statement?.Dispose();
          }
          sqlTransaction.Commit();
        }
        catch (Exception ex)
        {
          // The error is logged and not rethrown, so the caller sees a normal return.
          sqlTransaction.Rollback();
          zalneBex.Logger.DFZenvirel.Error(ex);
        }
        finally
        {
          sqlTransaction?.Dispose();
        }
        sqlConnection1.Close();
      }
    }
  }
}
