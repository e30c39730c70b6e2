/*
 * Resolves numeric contract IDs for symbol selections and contracts, checking an in-memory cache
 * first and otherwise queuing a contract-details request that is retried once. Found IDs are
 * cached with an expiry date taken from the contract's last trade date or month, under the
 * contract's string form and, from the public entry point, also under the selection's
 * identification hash. It also rebuilds a Contract from a '#'-separated cache record and opens the
 * SQLite database file that holds contract data. The ID lookups catch and log exceptions and
 * return -1 instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;

using DataFeed;

using MySql.Data;

using zalneBex;

using IB.Resources;

using SQLite = System.Data.SQLite;

using renlaVel;

using beeNetwork;
using IBApi;

namespace IB
{
    //---------------------------------------------------------------------------
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        //-----------------------------------------------------------------------
        internal int GetContractIdFromSymbolAndContract(SymbolSelection selection, Contract c)
        {
            // Also the out target of the cache lookup, so a positive cached ID is returned from
            // here unchanged.
            int res;
            try
            {
                if (c == null || selection == null)
                    return -1;

                // An ID already set on the selection wins over both the contract and the cache.
                if (selection.ContractID > 0)
                    return selection.ContractID;

                // Computed before branching because both branches use this key.
                var cItemHash = GetSymbolIdentificationGeneric(selection, true, null);
                var expDt = GetContractExpiryDate(c);
                // A contract that already carries its ID is cached under both key forms, so later
                // lookups by either key find it without a request.
                if (c.ConId > 0)
                {
                    var contractNoId = ContractToString(c, false, false);
                    SaveToContractIdCache(contractNoId, c.ConId, expDt);
                    SaveToContractIdCache(cItemHash, c.ConId, expDt);
                    res = c.ConId;
                }
                else if (!m_cacheContractsIDs.TryGetValue(cItemHash, out res) || res <= 0)
                {
                    // Reached on a hash-key miss or a non-positive cached value; only positive
                    // results are cached, so a failed lookup is retried on the next call.
                    res = GetContractIdFromContract(c);
                    if (res > 0)
                        SaveToContractIdCache(cItemHash, res, expDt);
                }
            }
            catch (Exception err)
            {
                Logger.DFIB.Error(err);
                res = -1;
            }
            return res;
        }

        //-----------------------------------------------------------------------
        private int GetContractIdFromContract(Contract c)
        {
            if (c == null)
                return -1;

            try
            {
                if (c.ConId > 0)
                    return c.ConId;

                int res = -1;
                var contractKey = ContractToString(c, false, false);
                // TryGetValue leaves 0 on a miss; resetting to -1 keeps the method's failure value
                // consistent.
                if (!m_cacheContractsIDs.TryGetValue(contractKey, out res))
                    res = -1;

                if (res > 0)
                    return res;

                var request = new ContractDetailsRequest()
                {
                    Contract = c, RequestType = ContractDetailsRequestType.CONTRACT_ID
                };

                // Registered under its RequestId before it is queued, so the entry already exists
                // in m_detailsRequests when the queue is processed.
                m_detailsRequests.TryAdd(request.RequestId, request);

                m_contractIDChainRequests.Enqueue(request);

                // no answer in time: ask once more for the full contract details
                if (!(request.Wait(null)))
                {
                    // The retry is a new request built from the first one with
                    // ForceReqContractDetails set, registered and queued the same way; a second
                    // timeout gives -1.
                    request = new ContractDetailsRequest(request) { ForceReqContractDetails = true };

                    m_detailsRequests.TryAdd(request.RequestId, request);

                    m_contractIDChainRequests.Enqueue(request);

                    if (!(request.Wait(null)))
                        return -1;
                }

                // After a successful wait the details are in request.Contracts; only the first
                // entry is used.
                if (request.Contracts == null || request.Contracts.Count < 1)
                {
                    if (request.Contract != null)
                        Logger.DFIB.ErrorFormat("~{0}~Err : No response Details for {1}", request.RequestId, ContractToString(request.Contract, false, true));
                    else
                        Logger.DFIB.ErrorFormat("~{0}~Err : No response Details", request.RequestId);
                    return -1;
                }

                ContractDetails returnC = request.Contracts[0];
                if (returnC == null || returnC.Contract == null)
                {
                    if (request.Contract != null)
                        Logger.DFIB.ErrorFormat("~{0}~ContractDetails response for {1} was blank, which is unexpected.", request.RequestId, ContractToString(request.Contract, false, true));
                    else
                        Logger.DFIB.ErrorFormat("~{0}~ContractDetails response was blank, which is unexpected.", request.RequestId);
                    return -1;
                }

                res = returnC.Contract.ConId;
                if (res <= 0)
                {
                    if (request.Contract != null)
                        Logger.DFIB.ErrorFormat("~{0}~Received no response for ContractId {1}.", request.RequestId, ContractToString(request.Contract, false, true));
                    else
                        zalneBex.Logger.DFIB.ErrorFormat("~{0}~Received no response for Request.", request.RequestId);
                    return -1;
                }

                // Cached under the contract key only; GetContractIdFromSymbolAndContract adds the
                // hash-key entry itself.
                SaveToContractIdCache(contractKey, res, GetContractExpiryDate(c));
                return res;
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
                return -1;
            }
        }

        //-----------------------------------------------------------------------
        static Contract GetContractFromContractsCacheData(string data)
        {
            if (string.IsNullOrEmpty(data))
                return null;

            // Field order is symbol, security type, exchange, primary exchange, currency,
            // multiplier, last trade date or month, right, strike, trading class, local symbol;
            // fewer than 11 fields gives null and extra fields are ignored.
            string[] content = data.Split(new char[] { '#' }, StringSplitOptions.None);
            if (content.Length < 11)
                return null;

            Func<string, string> field = BarFunctions.ExpiryUpdaters.NormalizeCacheField;
            var res = new Contract();
            res.Symbol = field(content[0]);
            res.SecType = field(content[1]);
            res.Exchange = field(content[2]);
            res.PrimaryExch = field(content[3]);
            res.Currency = field(content[4]);
            res.Multiplier = field(content[5]);
            res.LastTradeDateOrContractMonth = field(content[6]);
            res.Right = field(content[7]);
            res.TradingClass = field(content[9]);
            res.LocalSymbol = field(content[10]);

            double strike;
            // Parsed with the invariant culture so a '.' decimal point works under any locale; an
            // unparsable strike becomes 0.
            if (!double.TryParse(field(content[8]), NumberStyles.Any, CultureInfo.InvariantCulture, out strike))
                strike = 0d;
            res.Strike = strike;

            return res;
        }

        //-----------------------------------------------------------------------
        static DateTime GetContractExpiryDate(Contract c)
        {
            // MaxValue stands for an unknown expiry and is returned for a null contract, an empty
            // value, any length other than 8 or 6, or a parse failure.
            DateTime res = DateTime.MaxValue;

            if (c == null)
                return res;

            if (string.IsNullOrEmpty(c.LastTradeDateOrContractMonth))
                return res;

            if (c.LastTradeDateOrContractMonth.Length == 8)
            {
                if (!DateTime.TryParseExact(c.LastTradeDateOrContractMonth, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out res))
                    res = DateTime.MaxValue;

                return res;
            }

            if (c.LastTradeDateOrContractMonth.Length == 6)
            {
                if (!DateTime.TryParseExact(c.LastTradeDateOrContractMonth + "01", "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out res))
                    return DateTime.MaxValue;

                // A six-digit year-and-month value is read as day 01 of that month, then one month
                // is added and one day removed, giving the month's last day, so a leap-year
                // February ends on the 29th.
                return res.AddMonths(1).AddDays(-1);
            }

            return res;
        }

        //-----------------------------------------------------------------------
        static SQLite.SQLiteConnection InitializeContractsDb(string dbNameSuffix)
        {
            var connString = string.Concat("Data Source=", GetContractsDbFileName(dbNameSuffix), ";Version=3;");
            var conn = new SQLite.SQLiteConnection(connString);

            conn.Open();

						if (conn.State != ConnectionState.Open)
							return null;

            // Write-ahead journaling is switched on for every opened connection, before the
            // structure is created.
            using ( var dbCmd = new SQLite.SQLiteCommand("PRAGMA journal_mode = WAL;", conn) )
            dbCmd.ExecuteNonQuery();

            CreateContractsDbStructure(conn);
            
            return conn;
        }

        //-----------------------------------------------------------------------
        static string GetContractsDbFileName(string dbNameSuffix)
        {
            // The database lives in a Contracts subfolder of the application data folder;
            // CreateDirectory does nothing if the folder exists, and the file is named Contracts_
            // plus the suffix plus .db.
            string workdir = System.IO.Path.Combine(ctlBookSettings.GetAppDataFolder(), "Contracts");
            Directory.CreateDirectory(workdir);
            return System.IO.Path.Combine(workdir, "Contracts_" + dbNameSuffix + ".db");
        }
    }
}
