/*
 * Downloads the futures list for every market and futures type from a host reached through the
 * login control's IP, and keeps only contracts whose expiry is not before a cut-off time. It then
 * rewrites a local SQLite database with the results. PrecaricaFutures drives everything: an outer
 * loop over mercati, an inner loop over tipiFutures, and one HTTP request per pair. Parsed rows
 * gather in one list and reach the database only after every market is done. A LoadingForm shows
 * progress and lets the user stop between markets, in which case nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using DataFeed;
using zalneBex;
using LannoVia.Resources;
using LannoVia.Properties;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        public void PrecaricaFutures()
        {
            // The request URL is built from the login control's IP, so without it the method does
            // nothing and no form is shown.
            if (m_LoginControl == null) return;
            
            // The form is sized by the number of markets, and iMercato reports the index of the
            // market being processed.
            LoadingForm frmp = new LoadingForm(mercati.Count);
            frmp.Show();

            // Cut-off for expiry filtering: records whose parsed expiry is earlier than this are
            // dropped below.
            DateTime dt = FeedHelpers.GetTimestamp(681, '˼');
            List<FutureSearchElem> l = new List<FutureSearchElem>();
            int iMercato = 0;
            foreach (KeyValuePair<string, string> pMercato in mercati)
            {
                frmp.OnProgressBarStep(pMercato.Value, iMercato);
                foreach (KeyValuePair<string, string> pTipo in tipiFutures)
                {
                    string url = string.Format(OrderEntryPanel.DecodeString('\u009B', 4, 1955417580), m_LoginControl.GetIP(), pMercato.Key, pTipo.Key);

                    // Prelievo dati da FUTIT
                    string datastr = string.Empty;
                    Exception e = null;
                    // On failure the method logs only when an exception came back, then moves on
                    // to the next type; one failed request never ends the whole preload.
                    if (!SymbolEditForm.TryHttpGet<string, string, string>(url, ref datastr, ref e, 2d, 0d, QuoteRecord.DecodeString(3, 1849357036, 'ê'), QuoteRecord.DecodeString(5, 1849357034, 'É'), 14, '\u0019'))
                    {
                        if (e != null)
                        {
                            zalneBex.Logger.DFIWBank.Error(Properties.Resources.DecryptString(864819029, 15L, null, 8), e);
                        }
                        continue;
                    }

                    // Analisi dati
                    if (datastr.StartsWith(SymbolDetailsPanel.DecodeString(1063058712, 8, PROCESS_MESSAGES_DELAY)))
                    {
                        // A response with this prefix is skipped without logging, while the
                        // prefixes checked next are logged with the response text and the URL.
                        continue;
                    }
                    
                    if (datastr.StartsWith(OrderEntryPanel.DecodeString(']', 2, 1955417171)) || datastr.StartsWith(QuoteRecord.DecodeString(3, 1849358122, 'Ã')))
                    {
                        ErrCodes.LogErrorFormat<object, string, object, zalneBex.Logger>(zalneBex.Logger.DFIWBank, SymbolDetailsPanel.DecodeString(1063058799, 4, 17), datastr, url, 'ɝ', 'ɛ');
                        continue;
                    }

                    // The response is first split into records, then each record is split into
                    // fields on DATA_SEPARATOR.
                    string[] data = datastr.Split(new string[] { SymbolDetailsPanel.DecodeString(1063057905, 1, 26) }, StringSplitOptions.None);
                    if (data == null || data.Length < 1) continue;

                    foreach (string dataelem in data)
                    {
                        string[] szf = dataelem.Split(DATA_SEPARATOR);
                        // Index 10 is the highest field read, so records with fewer than 11 fields
                        // are ignored.
                        if (szf == null || szf.Length < 11) continue;

                        DateTime dtScad = DateTime.MinValue;
                        string sDataScadenza = szf[9];
                        // An expiry that fails to parse becomes DateTime.MinValue, so the cut-off
                        // check drops it unless the cut-off is itself MinValue.
                        if (!DateTime.TryParseExact(sDataScadenza, ErrCodes.DecodeString(268001167, 27, 7, 3), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtScad)) dtScad = DateTime.MinValue;
                        if (dtScad < dt) continue;

                        // Field mapping: 0 is the symbol (upper-cased), 1 the market, 2 the name,
                        // 7 the underlying, 9 the expiry and 10 the type. Fields 3 to 6 and 8 are
                        // not used.
                        FutureSearchElem r = new FutureSearchElem
                        {
                            mercato = szf[1],
                            nome = szf[2],
                            scadenza = dtScad,
                            simbolo = szf[0].ToUpper(),
                            sottostante = szf[7],
                            tipo = szf[10],
                        };

                        l.Add(r);
                    }
                }

                // Stop is checked only after all types of a market are fetched, so a stop request
                // waits for the current market to finish.
                if (frmp.Stop) break;
                iMercato++;
            }

            // When stopped, the collected rows are thrown away and the database is left untouched.
            if (frmp.Stop)
            {
                frmp.Close();
                ctlLogin.ShowMessageBox<System.Windows.Forms.IWin32Window, string, string>(Resources.LannoVia.ResourceText21(), Resources.LannoVia.ResourceText20(), false, null, 933, 'ϐ');
                return;
            }

            // After a full run iMercato equals mercati.Count, so this last step fills the bar. For
            // example, with 3 markets the steps go 0, 1, 2 and then 3.
            frmp.OnProgressBarStep(OrderEntryPanel.DecodeString('¬', 0, 1955417176), iMercato);
            string dbPath = System.IO.Path.Combine(OrderParametersControl.GetAppDataFolder(183, 138), Properties.Resources.DecryptString(864818256, 6L, null, 5));

            using (SQLiteConnection conn = new SQLiteConnection(string.Format(QuoteRecord.DecodeString(6, 1849356546, 'Ô'), dbPath)))
            {
                conn.Open();

                // These three statements run before the transaction starts, so SQLite commits each
                // on its own, and a later rollback of the inserts does not undo them.
                SQLiteCommand cmdCleanFUTURES = new SQLiteCommand(OrderEntryPanel.DecodeString('Û', 4, 1955416700), conn);
                try
                {
                    cmdCleanFUTURES.ExecuteNonQuery();
                }
                finally
                {
                    if (cmdCleanFUTURES != null) cmdCleanFUTURES.Dispose();
                }

                SQLiteCommand cmdCleanFUTURES2 = new SQLiteCommand(SymbolDetailsPanel.DecodeString(1063058210, 0, 8), conn);
                try
                {
                    cmdCleanFUTURES2.ExecuteNonQuery();
                }
                finally
                {
                    if (cmdCleanFUTURES2 != null) cmdCleanFUTURES2.Dispose();
                }

                SQLiteCommand cmdCleanDERIVATI = new SQLiteCommand(Properties.Resources.DecryptString(864818243, 8L, null, 2), conn);
                try
                {
                    cmdCleanDERIVATI.ExecuteNonQuery();
                }
                finally
                {
                    if (cmdCleanDERIVATI != null) cmdCleanDERIVATI.Dispose();
                }

                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // This statement runs inside the transaction, so it is rolled back
                        // together with the inserts if any insert fails.
                        SQLiteCommand cmdPrepare = new SQLiteCommand(SymbolDetailsPanel.DecodeString(1063058755, 4, 20), conn);
                        try
                        {
                            cmdPrepare.ExecuteNonQuery();
                        }
                        finally
                        {
                            if (cmdPrepare != null) cmdPrepare.Dispose();
                        }

                        // One command is reused for every row, and its parameters are cleared
                        // before each row so that values from the last row are not kept.
                        using (SQLiteCommand cmd = new SQLiteCommand(Properties.Resources.DecryptString(864819010, 5L, null, 8), conn))
                        {
                            foreach (FutureSearchElem x in l)
                            {
                                if (x == null) continue;

                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(new SQLiteParameter(QuoteRecord.DecodeString(6, 1849358134, '\u0015'), System.Data.DbType.String) { Value = x.simbolo });
                                cmd.Parameters.Add(new SQLiteParameter(Properties.Resources.DecryptString(864819387, 14L, null, 7), System.Data.DbType.String) { Value = x.nome });
                                cmd.Parameters.Add(new SQLiteParameter(OrderEntryPanel.DecodeString('ï', 3, 1955417214), System.Data.DbType.String) { Value = x.sottostante });
                                // Only the date part of the expiry is stored, and the time of day
                                // is dropped.
                                cmd.Parameters.Add(new SQLiteParameter(ErrCodes.DecodeString(268000919, 22, 7, 8), System.Data.DbType.Date) { Value = x.scadenza.Date });
                                cmd.Parameters.Add(new SQLiteParameter(Properties.Resources.DecryptString(864818508, 14L, null, 8), System.Data.DbType.String) { Value = x.mercato });
                                cmd.Parameters.Add(new SQLiteParameter(SymbolDetailsPanel.DecodeString(1063058606, 8, 0), System.Data.DbType.String) { Value = x.tipo });

                                cmd.ExecuteNonQuery();
                            }
                        }

                        // Committing once at the end means either all rows are saved or, on any
                        // exception, none are.
                        tran.Commit();
                    }
                    catch (Exception e)
                    {
                        // A failed insert batch is only logged, and the user gets no message. The
                        // progress form is still closed after the connection block.
                        tran.Rollback();
                        zalneBex.Logger.DFIWBank.Error(e);
                    }
                }
                conn.Close();
            }

            frmp.Close();
        }
    }
}
