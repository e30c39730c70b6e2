/*
 * Fetches a futures list for one market and type over HTTP from the server address held by the
 * login control, turns each returned record into a FutureSearchElem, and writes the results to a
 * local SQLite database. Records with fewer than eleven fields, or with an expiry earlier than a
 * cutoff timestamp, are dropped. The database step runs three setup commands, then one command
 * bound to the market and type and one command per kept record, all inside a single transaction
 * that commits or rolls back as a whole.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using zalneBex;
using DataFeed;
using Trading.Ui;

namespace LannoVia
{
	public partial class LannoVia : IDataFeed
	{
        public void ReloadFutures(string market, string type)
        {
            // Without the login control there is no server address for the URL, so nothing is
            // fetched or written.
            if (m_LoginControl == null)
                return;

            // Cutoff compared against each record's expiry below, so records that expire before it
            // are skipped.
            var data = FeedHelpers.GetTimestamp(364, 'Ĺ');
            var list = new List<FutureSearchElem>();
            var url = string.Format(OrderEntryPanel.DecodeString('\u0005', 4, 1955417580), m_LoginControl.GetIP(), market, type);

            string res = string.Empty;
            Exception ex = null;

            // On failure the exception is logged only if one came back, and the database is left
            // unchanged.
            if (!SymbolEditForm.TryHttpGet(url, ref res, ref ex, 2d, 0d, QuoteRecord.DecodeString(1, 1849357038, 'ä'), QuoteRecord.DecodeString(8, 1849357031, 'k'), 10, '\u001D'))
            {
                if (ex != null)
                    Logger.DFIWBank.Error(Resources.ErrCodes.DecodeString(268000942, 24, 8, 8), ex);
                return;
            }

            // A response starting with any of these three prefixes is treated as a server error
            // reply: it is logged with the URL and the method returns before touching the
            // database.
            if (res.StartsWith(SymbolDetailsPanel.DecodeString(1063058711, 7, 30))
                || res.StartsWith(OrderEntryPanel.DecodeString('\u001F', 4, 1955417173))
                || res.StartsWith(QuoteRecord.DecodeString(7, 1849358126, '\u0088')))
            {
                Logger.DFIWBank.ErrorFormat(OrderEntryPanel.DecodeString('×', 8, 1955417195), res, url);
                return;
            }

            // StringSplitOptions.None keeps empty entries; they yield too few fields and are
            // skipped by the count check.
            var results = res.Split(new string[] { SymbolDetailsPanel.DecodeString(1063057911, 7, 4) }, StringSplitOptions.None);
            if (results == null || results.Length < 1)
                return;

            foreach (var result in results)
            {
                var parts = result.Split(DATA_SEPARATOR);
                // Eleven fields are required because indexes up to 10 are read.
                if (parts == null || parts.Length < 11)
                    continue;

                var date = DateTime.MinValue;
                // An unparseable date becomes MinValue, so that record is dropped at the cutoff
                // check unless the cutoff is itself MinValue.
                if (!DateTime.TryParseExact(parts[9], Resources.ErrCodes.DecodeString(268001164, 7, 4, 6), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    date = DateTime.MinValue;

                if (date < data)
                    continue;

                var elem = new FutureSearchElem();
                elem.mercato = parts[1];
                elem.nome = parts[2];
                elem.scadenza = date;
                // Only the symbol is upper-cased; fields 3 to 6 and 8 are not used.
                elem.simbolo = parts[0].ToUpper();
                elem.sottostante = parts[7];
                elem.tipo = parts[10];

                list.Add(elem);
            }
            
            using (var conn = new SQLiteConnection(string.Format(QuoteRecord.DecodeString(8, 1849356556, 'Ô'), Path.Combine(OrderParametersControl.GetAppDataFolder(828, 769), Properties.Resources.DecryptString(864818259, 0L, null, 6)))))
            {
                conn.Open();

                // These three commands run before the transaction opens, so they are not undone by
                // the rollback below.
                using (var cmd = new SQLiteCommand(OrderEntryPanel.DecodeString('Ù', 1, 1955416697), conn))
                    cmd.ExecuteNonQuery();
                using (var cmd = new SQLiteCommand(SymbolDetailsPanel.DecodeString(1063058218, 8, 28), conn))
                    cmd.ExecuteNonQuery();
                using (var cmd = new SQLiteCommand(Properties.Resources.DecryptString(864818246, 14L, null, 7), conn))
                    cmd.ExecuteNonQuery();
                
                using (var trn = conn.BeginTransaction())
                {
                    try
                    {
                        // This command runs and commits even when the list is empty, for example
                        // when every record was filtered out.
                        using (var cmd = new SQLiteCommand(Resources.ErrCodes.DecodeString(268000946, 27, 4, 10), conn))
                        {
                            cmd.Parameters.Add(new SQLiteParameter(Properties.Resources.DecryptString(864818502, 1L, null, 2), System.Data.DbType.String) { Value = market });
                            cmd.Parameters.Add(new SQLiteParameter(SymbolDetailsPanel.DecodeString(1063058595, 5, 17), System.Data.DbType.String) { Value = type });

                            cmd.ExecuteNonQuery();
                        }

                        using (var cmd = new SQLiteCommand(Properties.Resources.DecryptString(864819019, 0L, null, 1), conn))
                        {
                            foreach (var value in list)
                            {
                                // One command is reused; clearing the parameters gives each record
                                // exactly its own six values.
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(new SQLiteParameter(QuoteRecord.DecodeString(4, 1849358132, '='), System.Data.DbType.String) { Value = value.simbolo });
                                cmd.Parameters.Add(new SQLiteParameter(Properties.Resources.DecryptString(864819390, 13L, null, 2), System.Data.DbType.String) { Value = value.nome });
                                cmd.Parameters.Add(new SQLiteParameter(OrderEntryPanel.DecodeString('=', 3, 1955417214), System.Data.DbType.String) { Value = value.sottostante });
                                // Only the date part of the expiry is stored, so the time of day
                                // is dropped.
                                cmd.Parameters.Add(new SQLiteParameter(Resources.ErrCodes.DecodeString(268000912, 9, 0, 11), System.Data.DbType.Date) { Value = value.scadenza.Date });
                                cmd.Parameters.Add(new SQLiteParameter(Properties.Resources.DecryptString(864818497, 0L, null, 5), System.Data.DbType.String) { Value = value.mercato });
                                cmd.Parameters.Add(new SQLiteParameter(SymbolDetailsPanel.DecodeString(1063058593, 7, 12), System.Data.DbType.String) { Value = value.tipo });

                                cmd.ExecuteNonQuery();
                            }
                        }

                        trn.Commit();
                    }
                    catch (Exception ex2)
                    {
                        // Rolling back undoes the market and type command and every record written
                        // in this call, so the stored data stays as it was before; the error is
                        // logged and not rethrown.
                        trn.Rollback();

                        Logger.DFIWBank.Error(ex2);
                    }
                }

                conn.Close();
            }
        }
	}
}
