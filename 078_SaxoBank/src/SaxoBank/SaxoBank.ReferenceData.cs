/*
 * Downloads country and exchange reference lists from the REST host, follows their NextURL paging
 * and waits out HTTP 429 responses, keeps only the countries used by some exchange, and writes
 * both lists to the local SQLite database while a progress form shows each phase. Control runs in
 * a fixed order: open the connection, run three setup statements, fetch countries into a local
 * list, fetch exchanges straight into the exchanges field, filter and sort the countries into the
 * countries field, then delete and reinsert the rows inside one transaction. Each phase has its
 * own catch that logs and carries on, so a failed download leaves that list empty or partial while
 * the later steps still run. If the exchange fetch fails, the filter leaves no countries, yet both
 * tables are still cleared. At the end the form is closed and SetInfoProvider("Saxo") is started
 * on a background task.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace SaxoBank
{
    public partial class SaxoBank: DataFeed.IDataFeed
    {
        /// <summary>
        /// Runs synchronously: the REST calls and the Task.Delay(...).Wait() pauses block the
        /// calling thread for the whole sync, and every failure is logged rather than thrown to the
        /// caller.
        /// </summary>
        private void SyncReferenceData()
        {


            // The form lives for the whole method and is closed at the end on every path, because
            // the outer catch swallows all exceptions.
            frmProgress frm = new frmProgress(string.Empty);
            try
            {
                frm.progressBar1.BackColor = System.Drawing.Color.FromArgb(0x61, 0xD0, 0xF5);
                frm.progressBar1.ProgressTextVisible = true;
                frm.Width = 400;
                frm.progressBar1.Visible = true;
                // The connection string is Others.ConnectionStringSQLite formatted with
                // GetDatabasePath(), and the using block disposes the connection even when an
                // exception escapes.
                SQLiteConnection conn = new SQLiteConnection(string.Format(Others.ConnectionStringSQLite, GetDatabasePath()));
                using (conn)
                {
                    // A newly constructed connection is closed, so this Open runs every time here.
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    // These three statements run outside the transaction and before any download.
                    // If one fails, control jumps to the outer catch, which skips all fetching and
                    // writing.
                    using (SQLiteCommand command = new SQLiteCommand(Others.PriceQualitySQL, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                    using (SQLiteCommand command = new SQLiteCommand(Others.AssetTypeCreateSql, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                    using (SQLiteCommand command = new SQLiteCommand(Others.RegionCreateSql, conn))
                    {

                        command.ExecuteNonQuery();
                    }
                    // Holds the raw countries from every page until they are filtered against the
                    // exchanges further down.
                    var lstCountry = new List<CountryDescription>();
                    try
                    {
                        

                        // The bar shows 100 during the country phase and is set back to 0 when the
                        // exchange phase starts.
                        frm.progressBar1?.SetPropertyThreadSafe(() => frm.progressBar1.Value, 100);
                        frm.progressBar1?.InvokeIfRequired(() => frm.progressBar1.Text = global::SaxoBank.Resources.SaxoBank.LocalizedText46());
                        // Cleared before the fetch and refilled only with the filtered list, so it
                        // stays empty if the download or the filter fails.
                        this.countries.Clear();
                        string url = hostUrl + Conts.COUNTRIES;//NOI18N

                        var request = new RestRequest(url, Method.GET);
                        var response = restClient.Execute(request);
                        // Retries the same URL as long as the status is 429, with no limit on
                        // attempts. The wait in seconds comes from the X-RateLimit-Reset header,
                        // and a missing, unparseable or zero value becomes 5. Example: header "12"
                        // gives Task.Delay(12000), then a new request.
                        while (response.StatusCode == (HttpStatusCode)429)
                        {
                            int reset = 0;
                            foreach (var p in response.Headers)
                            {
                                if (p.Name.Equals("X-RateLimit-Reset", StringComparison.OrdinalIgnoreCase))
                                {
                                    try
                                    {
                                        // `as string` yields null for a value that is not a
                                        // string, so TryParse fails and reset stays 0, which
                                        // becomes 5 below.
                                        if (!int.TryParse(p.Value as string, out reset)) reset = 0;
                                    }
                                    catch { reset = 0; }
                                }
                            }
                            if (reset == 0) reset = 5;
                            System.Threading.Tasks.Task.Delay(reset * 1000).Wait();
                            request = new RestRequest(url, Method.GET);
                            response = restClient.Execute(request);

                        }


                        // Paging starts only on 200. Any other final status leaves lstCountry
                        // empty without logging.
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            var rapi = JsonConvert.DeserializeObject<GetAllCountriesResponse>(response.Content);
                            if (rapi != null)
                            {
                                if (rapi.Countries != null)
                                    lstCountry.AddRange(rapi.Countries);
                                // Each further page goes through the same 429 handling. A non-OK
                                // status or a null deserialization stops the loop but keeps the
                                // pages already collected.
                                while (!string.IsNullOrEmpty(rapi.NextURL))
                                {
                                    // NextURL is used as given, without hostUrl in front.
                                    url = rapi.NextURL;
                                    request = new RestRequest(url, Method.GET);
                                    response = restClient.Execute(request);
                                    while (response.StatusCode == (HttpStatusCode)429)
                                    {
                                        int reset = 0;
                                        foreach (var p in response.Headers)
                                        {
                                            if (p.Name.Equals("X-RateLimit-Reset", StringComparison.OrdinalIgnoreCase))
                                            {
                                                try
                                                {
                                                    if (!int.TryParse(p.Value as string, out reset)) reset = 0;
                                                }
                                                catch { reset = 0; }
                                            }
                                        }
                                        if (reset == 0) reset = 5;
                                        System.Threading.Tasks.Task.Delay(reset * 1000).Wait();
                                        request = new RestRequest(url, Method.GET);
                                        response = restClient.Execute(request);

                                    }


                                    if (response.StatusCode != HttpStatusCode.OK) break;
                                    rapi = JsonConvert.DeserializeObject<GetAllCountriesResponse>(response.Content);
                                    if (rapi == null) break;
                                    if (rapi.Countries != null)
                                        lstCountry.AddRange(rapi.Countries);
                                }
                            }
                        }



                    }
                    catch (Exception ex)
                    {
                        // Logged and not rethrown, so the exchange fetch still runs.
                        Logger.DFSaxo.Error(ex);
                    }
                    try
                    {
                        frm.progressBar1?.InvokeIfRequired(() => frm.progressBar1.Value = 0);
                        frm.progressBar1?.InvokeIfRequired(() => frm.progressBar1.Text = global::SaxoBank.Resources.SaxoBank.LocalizedText47());
                        // Exchanges are appended directly to the field, not staged in a local list
                        // as the countries are.
                        this.exchanges.Clear();
                        string url = hostUrl + Conts.EXCHANGES;//NOI18N
                        var request = new RestRequest(url, Method.GET);
                        var response = restClient.Execute(request);
                        while (response.StatusCode == (HttpStatusCode)429)
                        {
                            int reset = 0;
                            foreach (var p in response.Headers)
                            {
                                if (p.Name.Equals("X-RateLimit-Reset", StringComparison.OrdinalIgnoreCase))
                                {
                                    // In this loop an unparseable header gives 5 at once, and a
                                    // missing header gives 0, which the next line turns into 5.
                                    if (!int.TryParse(p.Value as string, out reset)) reset=5;
                                }
                            }
                            if (reset == 0) reset = 5;
                            System.Threading.Tasks.Task.Delay(reset * 1000).Wait();
                            request = new RestRequest(url, Method.GET);
                            response = restClient.Execute(request);

                        }

                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            var rapi = JsonConvert.DeserializeObject<GetAllExchangesResponse>(response.Content);
                            if (rapi != null)
                            {

                                if (rapi.Exchanges != null)
                                    this.exchanges.AddRange(rapi.Exchanges);
                                while (!string.IsNullOrEmpty(rapi.NextURL))
                                {
                                    url = rapi.NextURL;
                                    request = new RestRequest(url, Method.GET);
                                    response = this.restClient.Execute(request);
                                    while (response.StatusCode == (HttpStatusCode)429)
                                    {
                                        int reset = 0;
                                        foreach (var p in response.Headers)
                                        {
                                            if (p.Name.Equals("X-RateLimit-Reset", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // The TryParse result is ignored. On failure, reset
                                                // is 0 and the next line raises it to 5, the same
                                                // outcome as the other loops.
                                                int.TryParse(p.Value as string, out reset);
                                            }
                                        }
                                        if (reset == 0) reset = 5;
                                        System.Threading.Tasks.Task.Delay(reset * 1000).Wait();
                                        request = new RestRequest(url, Method.GET);
                                        response = this.restClient.Execute(request);

                                    }

                                    if (response.StatusCode != HttpStatusCode.OK) break;
                                    rapi = JsonConvert.DeserializeObject<GetAllExchangesResponse>(response.Content);
                                    if (rapi == null) break;
                                    if (rapi.Exchanges != null)
                                        this.exchanges.AddRange(rapi.Exchanges);
                                }
                            }


                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.DFSaxo.Error(ex);
                    }

                    try
                    {
                        // Collects the distinct non-empty country codes of all exchanges, so only
                        // countries that have an exchange are kept.
                        HashSet<string> hs = new HashSet<string>();
                        foreach (var item in exchanges)
                        {
                            if (item is ExchangeDescription)
                            {
                                if (!string.IsNullOrEmpty(item.CountryCode))
                                    hs.Add(item.CountryCode);
                            }
                        }


                        // Example: exchanges with codes DK, US and DK give hs {DK, US}, so a
                        // country list of DK, SE and US becomes DK and US, sorted by
                        // GetCountryName().
                        lstCountry = (from x in lstCountry
                                      where hs.Contains(x.CountryCode)
                                      orderby x.GetCountryName()
                                      select x).ToList();
                        // If the filter throws, countries stays empty, and the country table is
                        // then cleared and left empty.
                        countries.AddRange(lstCountry);

                    }
                    catch (Exception ex)
                    {
                        Logger.DFSaxo.Error(ex);
                    }
                    // The deletes and inserts share one transaction, so a failure at any row rolls
                    // back and the tables keep their previous rows.
                    SQLiteTransaction transaction = conn.BeginTransaction();
                    try
                    {
                        using (SQLiteCommand command = new SQLiteCommand("Delete from CountryList;", conn))
                        {
                            command.ExecuteNonQuery();
                        }
                        using (SQLiteCommand command = new SQLiteCommand("Delete from ExchangeList;", conn))
                        {
                            command.ExecuteNonQuery();
                        }
                        // The two parameters have no names and are added in the order ISO code,
                        // then JSON, which the statement's placeholders must follow.
                        using (SQLiteCommand cmdCountry = new SQLiteCommand(Others.CountryInsertOrReplaceSql, conn))
                        {
                            DbParameter parameterISOCode = cmdCountry.CreateParameter();
                            parameterISOCode.DbType = DbType.String;
                            cmdCountry.Parameters.Add(parameterISOCode);
                            DbParameter parameterCountryDescription = cmdCountry.CreateParameter();
                            parameterCountryDescription.DbType = DbType.String;
                            cmdCountry.Parameters.Add(parameterCountryDescription);
                            // One prepared command is reused and only the values change per row.
                            // The row key is ISO3LettersCode, while filtering used CountryCode, so
                            // a kept country without an ISO3 code is skipped here. The whole
                            // object is stored as JSON.
                            foreach (var item in countries)
                            {
                                if (item is CountryDescription)
                                {
                                    if (String.IsNullOrEmpty(item.ISO3LettersCode)) continue;
                                    parameterISOCode.Value = item.ISO3LettersCode;
                                    parameterCountryDescription.Value = JsonConvert.SerializeObject(item);
                                    cmdCountry.ExecuteNonQuery();
                                }
                            }
                        }
                        using (SQLiteCommand cmdExchange = new SQLiteCommand(@Others.ExchangeInsertOrReplaceSql, conn))
                        {
                            DbParameter parameterExchangeId = cmdExchange.CreateParameter();
                            parameterExchangeId.DbType = DbType.String;
                            cmdExchange.Parameters.Add(parameterExchangeId);
                            DbParameter parameterExchangeDescription = cmdExchange.CreateParameter();
                            parameterExchangeDescription.DbType = DbType.String;
                            cmdExchange.Parameters.Add(parameterExchangeDescription);

                            // Every exchange with an ExchangeID is stored, including exchanges
                            // whose country is not in the filtered country list.
                            foreach (var item in exchanges)
                            {
                                if (item is ExchangeDescription)
                                {
                                    if (string.IsNullOrEmpty(item.ExchangeID)) continue;
                                    parameterExchangeId.Value = item.ExchangeID;
                                    parameterExchangeDescription.Value = JsonConvert.SerializeObject(item);
                                    cmdExchange.ExecuteNonQuery();
                                }
                            }
                        }
                        // Only a full run of both deletes and all inserts reaches the commit.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back and logs, then the connection is still closed below.
                        transaction.Rollback();
                        Logger.DFSaxo.Error(ex);
                    }
                    finally
                    {
                        // Disposes the transaction after either commit or rollback.
                        if (transaction is SQLiteTransaction)
                            transaction.Dispose();
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner blocks, such as opening the database, the
                // setup statements or BeginTransaction.
                Logger.DFSaxo.Error(ex);
            }

            // Reached on every path, since all exceptions above are caught.
            new Action(frm.Close).Invoke();
            // Runs on the thread pool and is not awaited, so this method returns before
            // SetInfoProvider finishes.
            System.Threading.Tasks.Task.Run(() => SetInfoProvider("Saxo"));


        }
    }
}
