/*
 * Builds the list of futures contracts for a selection, either from a per-security cache file or
 * by rebuilding it from a local SQLite futures database. A cache file is reused while it is newer
 * than what SymbolCache.GetFuturesExpiry gives for the security and still holds a contract whose
 * expiry has not passed. Reused entries get uppercased symbols and refreshed broker cost IDs.
 * Otherwise the distinct market/type pairs of the selection's futures drive ReloadFutures against
 * emptied tables. Matching rows become new selections, expiring at the market close of their
 * closing day; they are recorded in m_createdSymbolsCache and written back to the cache file.
 */
using calneVo;
using zalneBex;
using DataFeed;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
	{
        /// <summary>
        /// Returns null when the selection or its futures data is missing, or when any non-null
        /// futures entry lacks a market, type or search codes; null entries are skipped. The cached
        /// path returns the loaded list itself, the rebuilt path a read-only wrapper that may be
        /// empty.
        /// </summary>
        public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
        {
            if (selection == null) return null;
            if (selection.FuturesData == null) return null;

            string sLocation = System.IO.Path.Combine(UserFolders.AppData, Resources.LannoVia.CacheLocation);
            sLocation = System.IO.Path.Combine(sLocation, "LannoVia.FUTCHAIN.");
            Directory.CreateDirectory(sLocation);
            // A SecurityID of zero or less gives an empty path, which turns off the cache read
            // below, though the directory above is still created.
            sLocation = selection.SecurityID > 0 ? System.IO.Path.Combine(sLocation, selection.SecurityID.ToString()) : string.Empty;

            if (!ignoreCache && !string.IsNullOrEmpty(sLocation))
            {
                // For a missing file, File.GetLastWriteTime reports its well-known minimum file
                // time, so this check will normally fail and the chain is rebuilt.
                if (System.IO.File.GetLastWriteTime(sLocation) > SymbolCache.GetFuturesExpiry(selection.SecurityID))
                {
                    var sl = SymbolSelectionList.LoadFromFile(sLocation);
                    if (sl != null)
                    {
                        // closest stays at MinValue if no cached entry expires after now or the
                        // query throws, and the cache is then ignored.
                        DateTime closest = DateTime.MinValue;
                        try
                        {
                            var expiries = sl.Where(ss => ss.Expiry > DateTime.Now);
                            if (expiries != null && expiries.Any())
                                closest = expiries.Min(ss => ss.Expiry);
                        }
                        catch { closest = DateTime.MinValue; }

                        if (closest != DateTime.MinValue)
                        {
                            // Adding 86399 seconds, one second short of a day, pushes the nearest
                            // expiry forward before the remaining days are measured.
                            var daysToClosest = (closest.AddSeconds(86399) - DateTime.Now).TotalDays;
                            if (daysToClosest > 0)
                            {
                                foreach (SymbolSelection cachedSelection in sl)
                                {
                                    // Each cached entry gets its own matcher; FirstOrDefault takes
                                    // the first futures entry it matches, or null.
                                    FuturesSymbolMatcher matcher = new FuturesSymbolMatcher();
                                    matcher.TargetSelection = cachedSelection;
                                    if (matcher.TargetSelection == null) continue;

                                    FuturesSymbol future = selection.FuturesData.Where(matcher.Matches).FirstOrDefault();
                                    cachedSelection.Symbol = cachedSelection.Symbol.ToUpper();
                                    // Broker cost ID precedence: a matched future with both a
                                    // positive SymbolManagerID and BrokerCostsID wins, else an
                                    // existing positive cached value is kept, else the selection's
                                    // positive value fills it in.
                                    if (cachedSelection.BrokerCostsID <= 0 && selection.BrokerCostsID > 0)
                                        cachedSelection.BrokerCostsID = selection.BrokerCostsID;
                                    if (future != null && future.SymbolManagerID > 0 && future.BrokerCostsID > 0)
                                        cachedSelection.BrokerCostsID = future.BrokerCostsID;
                                }
                                return sl;
                            }
                        }
                    }
                }
            }

            List<SymbolSelection> igtlNewChain = new List<SymbolSelection>();

            // Groups the futures entries by IW_Market into distinct IW_Type lists; for example
            // entries (M1,A), (M1,A), (M1,B) give M1 -> [A, B], so each pair is reloaded once.
            ConcurrentDictionary<string, List<string>> tipiCache = new ConcurrentDictionary<string, List<string>>();
            foreach (FuturesSymbol ss in selection.FuturesData)
            {
                if (ss is null)
                    continue;
                // One incomplete entry aborts the whole chain with null rather than being skipped.
                if (string.IsNullOrEmpty(ss.IW_Market) || string.IsNullOrEmpty(ss.IW_Type))
                    return null;
                if (ss.IW_Search == null || ss.IW_Search.Count < 1)
                    return null;
                if (tipiCache.TryGetValue(ss.IW_Market, out List<string> cached) == false)
                    cached = null;
                if (cached is null)
                {
                    cached = new List<string>();
                }

                if (cached.Contains(ss.IW_Type) == false)
                    cached.Add(ss.IW_Type);
                // cached is either the list already in the dictionary or a new one, so storing it
                // covers both cases.
                tipiCache.AddOrUpdate(ss.IW_Market, cached, (key, list) => cached);
            }
            List<int> marketEntries = selection.MarketIDs;
            // Keyed by calendar day so GetTradingHours runs once per distinct closing date across
            // all instruments and rows.
            ConcurrentDictionary<DateTime, DateTime> closingCache = new ConcurrentDictionary<DateTime, DateTime>();
            string sDatabase = System.IO.Path.Combine(UserFolders.AppData, @"Data\DV\IW_FUTURES.db");
            string sCS = string.Format("Data Source={0};Version=3;", sDatabase);

            using (SQLiteConnection cn = new SQLiteConnection(sCS))
            {
                cn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("", cn)) { cmd.ExecuteNonQuery(); }
                // The tables are emptied before the reload loop, so the query below only sees rows
                // present after ReloadFutures has run for every pair.
                using (SQLiteCommand cmd = new SQLiteCommand("delete from futures", cn)) { cmd.ExecuteNonQuery(); }
                using (SQLiteCommand cmd = new SQLiteCommand("delete from metadata", cn)) { cmd.ExecuteNonQuery(); }
                foreach (var item in tipiCache)
                {
                    if (item.Value is null) continue;
                    foreach (var tipi in item.Value)
                    {
                        ReloadFutures(item.Key, tipi);
                    }
                }

                // These checks repeat those above; a return here leaves through the using block,
                // which closes the connection.
                foreach (var instrument in selection.FuturesData)
                {
                    if (instrument == null) continue;
                    if (string.IsNullOrEmpty(instrument.IW_Market) || string.IsNullOrEmpty(instrument.IW_Type)) return null;
                    if (instrument.IW_Search == null || instrument.IW_Search.Count < 1) return null;

                    // A failure while reading one instrument is logged and the loop moves on to
                    // the next, keeping rows already added.
                    try
                    {
                        using (SQLiteCommand readInstr = new SQLiteCommand("select * from futures where market=@market and type=@type", cn))
                        {
                            readInstr.Parameters.Add(new SQLiteParameter("market") { DbType = System.Data.DbType.String, Value = instrument.IW_Market });
                            readInstr.Parameters.Add(new SQLiteParameter("type") { DbType = System.Data.DbType.String, Value = instrument.IW_Type });

                            using (var reader = readInstr.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    string fullCode = reader.GetString(1);
                                    // Column 1 is split on spaces and its last token dropped to
                                    // get the code compared with IW_Search; for example "AB CD X1"
                                    // becomes "AB CD", while a single-token code leaves no tokens
                                    // to join.
                                    string[] codeParts = fullCode.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (codeParts == null || codeParts.Length < 1) continue;
                                    List<string> strCodes = new List<string>();
                                    strCodes.AddRange(codeParts);
                                    strCodes.RemoveAt(strCodes.Count - 1);
                                    string strCode = strCodes.StringListJoin(" ");
                                    if (instrument.IW_Search.Contains(strCode) == false) continue;
                                    // Rows with no closing time in column 3 are skipped.
                                    if (reader.IsDBNull(3)) continue;
                                    DateTime closingTime = reader.GetDateTime(3);
                                    // convert this closing time in a timelock
                                    DateTime timelock = closingTime.Date;
                                    DateTime close;
                                    // The close is that day's midnight plus the close time
                                    // GetTradingHours returns for the selection's markets, so a
                                    // row closing at 14:30 maps to the same day at 22:00 if that
                                    // is the market close.
                                    if (closingCache.TryGetValue(timelock.Date, out close) == false)
                                    {
                                        SymbolManagerConnector.Connection.GetTradingHours(marketEntries, timelock, out _, out TimeSpan closeTime, out _, true);
                                        closingTime = timelock.Date;
                                        close = closingTime.Add(closeTime);
                                        closingCache.AddOrUpdate(timelock.Date, close, (key, existing) => existing);
                                    }
                                    // The product is formatted with "#####", which rounds to a
                                    // whole number, so PointValue 12.5 and LotSize 2 give "25" and
                                    // a product of 0 gives an empty string.
                                    double speced = instrument.PointValue * instrument.LotSize;
                                    string td = string.Format(Resources.ErrCodes.UnableToDecodeLotsize, fullCode, speced.ToString("#####", CultureInfo.InvariantCulture));
                                    var sStorableInsert = new SymbolSelection()
                                    {
                                        BrokerCostsID = instrument.BrokerCostsID,
                                        BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty(selection.BrokerOrderParameters),
                                        CategoryID = 0x2,
                                        CurrencyID = selection.CurrencyID,
                                        DataFeed = Resources.LannoVia.DataFeed,
                                        Expiry = close,
                                        LotSize = instrument.LotSize,
                                        MarketIDs = new List<int>(selection.MarketIDs),
                                        Name = td,
                                        PointValue = instrument.PointValue,
                                        SectorID = selection.SectorID,
                                        SecurityType = selection.SecurityType,
                                        Symbol = reader.GetString(0).ToUpper(),
                                        TickID = instrument.TickID,
                                    };
                                    // Later rows with the same identification key replace earlier
                                    // ones in m_createdSymbolsCache, while igtlNewChain keeps
                                    // every row.
                                    m_createdSymbolsCache.AddOrUpdate(INT_GetSymbolIdentificationNoDatafeed(sStorableInsert), sStorableInsert, (key, existing) => sStorableInsert);
                                    igtlNewChain.Add(sStorableInsert);
                                }

                                reader.Close();
                            }
                        }
                    }
                    catch (Exception ex) { Logger.DFIWBank.Error(Resources.LannoVia.CloseTimeError, ex); }
                }

                cn.Close();
            }

            try
            {
                // Only a non-empty chain is written, and not when ignoreCache is set, so a forced
                // rebuild leaves the file untouched; any save failure is swallowed and the chain
                // is still returned.
                if (igtlNewChain != null && igtlNewChain.Any())
                {
                    SymbolSelectionList sslNeoChain = new SymbolSelectionList(igtlNewChain);
                    if (!ignoreCache)
                        sslNeoChain.SaveToFile(sLocation);
                }
            }
            catch { }
            return igtlNewChain.AsReadOnly();
        }
	}
}
