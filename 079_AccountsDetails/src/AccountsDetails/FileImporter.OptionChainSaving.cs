/*
 * Writes an option chain for the selected symbols into a SQLite database whose connection string
 * includes the symbol name. The method first gathers the chain elements, a price stored as Strike,
 * and a date; a missing chain, NaN price or empty symbol name ends it before any database work.
 * Inside one transaction it creates an options table, runs a command with the date and price, then
 * saves each chain element's greeks in parallel through a GreeksWriter. All of these rows are
 * committed together, or rolled back and logged on any exception.
 */
using OblaRel.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Threading.Tasks;
using zalneBex;
using DataFeed;
using OpenInterest;

namespace AccountsDetails
{
    internal sealed partial class FileImporter : IDisposable
    {
        #region Methods

        public void SaveOptionChain(SymbolSelection symbols)
        {
            GreeksWriter writer = new GreeksWriter();
            List<OptionChainElement> optionElements = GetOptionChain(symbols)?.GetElementsAsList();
            // A null chain and an empty list are treated alike: nothing is written.
            if (optionElements == null || optionElements.Count < 1) return;

            writer.Strike = GetPrice2(symbols);
            // A NaN price stops the save, so no row is ever written with a NaN strike.
            if (double.IsNaN(writer.Strike)) return;

            // Use the stored date when present, otherwise today's date
            writer.Timestamp = DateTime.MinValue;
            if (!string.IsNullOrEmpty(AccountTabsControl.ResolveSettingText('͔', 790)))
            {
                if (!DateTime.TryParseExact(AccountTabsControl.ResolveSettingText('Y', 27), ComponentHelpers.ResolveCachedString(1714043828, 0, null), ComponentHelpers.GetCulture('ɜ', 574), DateTimeStyles.None, out writer.Timestamp))
                { writer.Timestamp = DateTime.MinValue; }
            }
            // DateTime.MinValue marks "no date", so both an absent setting and a failed parse fall
            // back to today's local date.
            if (writer.Timestamp == DateTime.MinValue)
            { writer.Timestamp = DateTime.Now.Date; }

            string symbolName = ChartMarketOrderPanel.GetSymbolName(symbols, 'È', 213);
            if (string.IsNullOrEmpty(symbolName))
            { return; }

            using (SQLiteConnection oiConnection = new SQLiteConnection(string.Concat(AccountTabsControl.LookupString(null, 1, 1658865799, null), symbolName, BrokerOrderForm.DecodeString(1, typeof(OblaRel.OblaRel.OpenPositionBySymbolClosure), 1185403635, 29))))
            {
                oiConnection.Open();
                if (oiConnection.State != ConnectionState.Open) return;

                FeedHelpers.InitializeDatabase<SQLiteConnection>(oiConnection, 114, 107);
                using (SQLiteTransaction oiTransaction = oiConnection.BeginTransaction())
                {
                    try
                    {
                        string tableName = null;
                        // The table name comes back through the ref argument. Returning here skips
                        // Commit, so the transaction is disposed with nothing saved.
                        if (!ProgressForm.CreateOptionsTable(oiConnection, DateTime.UtcNow, ref tableName, 2, 124)) return;
                        if (string.IsNullOrEmpty(tableName)) return;

                        using (SQLiteCommand priceCommand = new SQLiteCommand(NamedEntry.DecodeString(1292037283, null, 2, 14), oiConnection))
                        {
                            SQLiteParameter dateParameter = new SQLiteParameter(BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.PriceClosure), 1185403588, 1), DbType.Int64);
                            // Only the date part of the timestamp is stored, so two saves on the
                            // same day give the same parameter value.
                            dateParameter.Value = Resources.ToDateValue(writer.Timestamp.Date, 96, 15);
                            priceCommand.Parameters.Add(dateParameter);

                            SQLiteParameter strikeParameter = new SQLiteParameter(BrokerOrderForm.DecodeString(2, typeof(OblaRel.OblaRel.PriceClosure), 1185403901, 3), DbType.Double);
                            strikeParameter.Value = writer.Strike;
                            priceCommand.Parameters.Add(strikeParameter);

                            priceCommand.ExecuteNonQuery();
                        }

                        // SyncRoot and InsertStatement are shared by every parallel SaveGreeks
                        // call, so both must be set before the loop starts.
                        writer.SyncRoot = new object();
                        writer.InsertStatement = new OpenInterestInsertStatement(oiConnection, tableName);
                        try
                        {
                            // Parallel.ForEach blocks until every element is processed. A failure
                            // in any worker surfaces as an AggregateException, which the outer
                            // catch turns into a rollback.
                            Parallel.ForEach(optionElements, new Action<OptionChainElement>(writer.SaveGreeks));
                        }
                        finally
                        {
                            // The shared insert statement is disposed even when a worker throws,
                            // and before the commit.
                            writer.InsertStatement?.Dispose();
                        }

                        oiTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and not rethrown, so the caller cannot tell a
                        // failed save from a successful one.
                        oiTransaction.Rollback();
                        Logger.DFZenvirel.Error(ex);
                    }
                }

                oiConnection.Close();
            }
        }
        #endregion Methods
    }
}
