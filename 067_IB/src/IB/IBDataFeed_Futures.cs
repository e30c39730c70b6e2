/*
 * Builds the list of futures contracts for a selection. It first tries a chain file fetched over
 * HTTP, then a local chain file, and returns either one only while its earliest unexpired contract
 * is still current. Otherwise it sends one futures-chain request per FuturesData entry, then turns
 * each returned contract into a SymbolSelection whose expiry comes from the market's trading
 * hours. A freshly built chain is saved locally and its upload is scheduled, unless the caller set
 * ignoreCache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using calneVo;
using zalneBex;
using DataFeed;
using IBApi;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed : IDataFeed
    {
        public IList<SymbolSelection> GetFuturesChain(SymbolSelection selection, bool ignoreCache = false)
        {
            var chainFile = new ContractLabelKeys();

            // Returns null without a selection or futures data, so callers must handle null as
            // well as a list.
            if (selection == null || selection.FuturesData == null)
                return null;

            // The same adjustment is applied to every cached and newly built entry below.
            AdjustFTMIBFutures(selection);

            chainFile.FilePath = Path.Combine(ctlBookSettings.GetAppDataFolder(), "symbology");
            chainFile.FilePath = Path.Combine(chainFile.FilePath, "futures_chains");
            // CreateDirectory does nothing if the folder exists; it ensures the folder exists
            // before the file is read or saved.
            Directory.CreateDirectory(chainFile.FilePath);
            chainFile.FilePath = Path.Combine(chainFile.FilePath, string.Format("futures_chain_{0}", selection.SecurityID.ToString()));

            if (!ignoreCache)
            {
                List<SymbolSelection> symbolSelectionList = null;

                try
                {
                    // Only the escaped file name is sent, so the remote copy is keyed by
                    // SecurityID just like the local file.
                    var url = string.Format("https://data.example/list_futures_chains.asp?file={0}", Uri.EscapeDataString(Path.GetFileName(chainFile.FilePath)));
                    byte[] data = null;

                    using (var client = new WebClient())
                    {
                        data = client.DownloadData(url);
                    }

                    if (data != null && data.Length != 0)
                    {
                        // GetTempFileName creates an empty file, which is removed and rewritten
                        // with the downloaded bytes.
                        var tempFile = Path.GetTempFileName();
                        try
                        {
                            try
                            {
                                if (File.Exists(tempFile))
                                    File.Delete(tempFile);

                                File.WriteAllBytes(tempFile, data);
                                symbolSelectionList = SymbolSelectionFile.LoadSymbolSelections(tempFile);
                            }
                            catch
                            {
                                // A file that cannot be parsed leaves the list null, so the local
                                // file is tried next.
                                symbolSelectionList = null;
                            }
                        }
                        finally
                        {
                            if (File.Exists(tempFile))
                                File.Delete(tempFile);
                        }
                    }
                }
                catch
                {
                    // Network errors are swallowed the same way.
                    symbolSelectionList = null;
                }

                if (symbolSelectionList == null && File.Exists(chainFile.FilePath))
                {
                    try
                    {
                        // The local file is used only if it was written after this security's
                        // settlement date, so a chain saved before that date is ignored.
                        if (File.GetLastWriteTime(chainFile.FilePath) > ContractCache.GetSettlementDate(selection.SecurityID))
                            symbolSelectionList = SymbolSelectionFile.LoadSymbolSelections(chainFile.FilePath);
                    }
                    catch
                    {
                        symbolSelectionList = null;
                    }
                }

                if (symbolSelectionList != null)
                {
                    var minExpiry = DateTime.MinValue; 
                    try
                    {
                        // Min throws on an empty sequence, so an empty or fully expired list lands
                        // in the catch and leaves MinValue, which forces a rebuild.
                        minExpiry = symbolSelectionList.Where(x => x.IsExpired == false).Min(x => x.Expiry);
                    }
                    catch
                    {
                        minExpiry = DateTime.MinValue;
                    }
                    
                    if (minExpiry != DateTime.MinValue)
                    {
                        // The earliest live expiry is given one more day minus a second. If it is
                        // midnight and now is 10:00 the same day, the result is about 0.58 days
                        // and the cache is used; at 00:00:01 the next day it turns negative and
                        // the chain is rebuilt.
                        var fitsInADay = (minExpiry.AddSeconds(86399) - DateTime.Now).TotalDays;
                        if (fitsInADay > 0)
                        {
                            foreach (var s in symbolSelectionList)
                            {
                                var matcher = new SymbolMatcher();
                                matcher.TargetSelection = s;
                                if (s == null) continue;

                                AdjustFTMIBFutures(s);

                                // The matcher targets the cached entry and picks the first
                                // FuturesData entry it matches.
                                var ffd = selection.FuturesData.Where(matcher.Matches).FirstOrDefault();

                                // Broker costs from the cache are kept when positive; otherwise
                                // the selection's value fills the gap. A matched entry with
                                // positive SymbolManagerID and BrokerCostsID overrides both.
                                if (s.BrokerCostsID <= 0 && selection.BrokerCostsID > 0)
                                    s.BrokerCostsID = selection.BrokerCostsID;

                                if (ffd != null && ffd.SymbolManagerID > 0 && ffd.BrokerCostsID > 0)
                                    s.BrokerCostsID = ffd.BrokerCostsID;

                                // Order parameters always come from the current selection, never
                                // from the cached file.
                                s.BrokerOrderParameters = DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(selection.BrokerOrderParameters);
                            }

                            return symbolSelectionList;
                        }
                    }
                }
            }

            var markedMarketIDs = selection.MarketIDs;
            // Keyed by last trade date, so trading hours are looked up once per distinct date
            // across all FuturesData entries.
            var expiriesCache = new ConcurrentDictionary<DateTime, DateTime>();
            var now = DateTime.Now;

            var contracts = new List<SymbolSelection>();

            foreach (var fd in selection.FuturesData)
            {
                if (fd == null) continue;

                var c = new Contract
                {
                    Currency = fd.IB_Currency,
                    Exchange = fd.IB_Exchange,
                    IncludeExpired = false,
                    Multiplier = fd.IB_Multiplier,
                    PrimaryExch = fd.IB_PrimaryExchange,
                    SecType = "FUT",
                    Symbol = fd.IB_Symbol,
                    TradingClass = fd.IB_TradingClass
                };

                var r = new ContractDetailsRequest
                {
                    Contract = c,
                    RequestType = ContractDetailsRequestType.FUTURES_CHAIN
                };

                // The request is registered by RequestId and queued; if Wait returns false, the
                // whole method returns null and discards contracts gathered for earlier entries.
                m_detailsRequests.TryAdd(r.RequestId, r);
                m_futuresChainRequests.Enqueue(r);

                if (r.Wait(null) == false)
                    return null;

                // Contracts is read under the request's lock.
                lock (r.Locker)
                {
                    foreach (var details in r.Contracts)
                    {
                        if (details == null) continue;

                        var contract = details.Contract;
                        var ss = GetSymbolSelectionFromContract(contract, null, true);

                        var lastTradeDate = DateFromString(contract.LastTradeDateOrContractMonth, 1);
                        // Contracts whose last trade date cannot be parsed are skipped.
                        if (lastTradeDate == DateTime.MinValue) continue;

                        DateTime expiry;
                        if (!expiriesCache.TryGetValue(lastTradeDate.Date, out expiry))
                        {
                            TimeSpan sessionStart;
                            TimeSpan sessionEnd;
                            bool sessionFlag;
                            // Only sessionEnd is used. With a session end of 16:00, the expiry is
                            // 16:00 on the last trade date.
                            SymbolManagerConnector.Connection.GetTradingHours(markedMarketIDs, lastTradeDate, out sessionStart, out sessionEnd, out sessionFlag, true);
                            var expiryDay = lastTradeDate.Date;
                            expiry = expiryDay.Add(sessionEnd);
                            // The add function keeps any value already stored for the date.
                            expiriesCache.AddOrUpdate(lastTradeDate.Date, expiry, (key, existing) => existing);
                        }

                        ss.Expiry = expiry;
                        // Contracts whose computed expiry has already passed are dropped.
                        if (ss.Expiry < now) continue;

                        ss.PriceMagnifier = details.PriceMagnifier;
                        if (ss.PriceMagnifier == 0)
                            ss.PriceMagnifier = 1;

                        // The name is the symbol, the expiry as abbreviated month and two-digit
                        // year, and the multiplier.
                        ss.Name = string.Format("{0} {1} {2}", ss.Symbol, ss.Expiry.ToString("MMM yy"), ss.Multiplier);
                        ss.PointValue = fd.PointValue;
                        ss.LotSize = fd.LotSize;
                        ss.BrokerCostsID = fd.BrokerCostsID;
                        ss.TickID = fd.TickID;
                        ss.BrokerOrderParameters = DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(selection.BrokerOrderParameters);
                        ss.CategoryID = 2;
                        ss.DataFeed = "InteractiveBrokers";
                        ss.MarketIDs = new List<int>(selection.MarketIDs);
                        ss.CurrencyID = selection.CurrencyID;
                        ss.TradingClass = contract.TradingClass;
                        ss.ContractID = contract.ConId;
                        ss.Tag = contract;

                        AdjustFTMIBFutures(ss);
                        contracts.Add(ss);
                    }
                }
            }

            // The list is passed by ref and may be replaced, which is why it is checked for null
            // afterwards.
            SetFuturesChainTicks(ref contracts);

            // A forced refresh with ignoreCache neither saves nor uploads, so the stored chain
            // stays untouched; an empty result is not saved either.
            if (contracts != null && contracts.Count > 0 && !ignoreCache)
            {
                try
                {
                    SymbolSelectionFile.SaveSymbolSelections(contracts, chainFile.FilePath);
                    DelayedActions.AddAction(10, chainFile.UploadFile);
                }
                catch (Exception ex)
                {
                    // A failed save is logged, and the fetched chain is still returned.
                    Logger.DFIB.Error(ex);
                }
            }

            // The caller gets a read-only wrapper over the list.
            return contracts == null ? null : contracts.AsReadOnly();
        }
    }
}
