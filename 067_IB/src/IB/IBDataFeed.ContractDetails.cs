/*
 * Runs a background worker that first rebuilds the contracts cache, then repeatedly dispatches
 * contract-detail requests taken from four queues: options chain, futures chain, min-tick and
 * contract ID. Each kind has its own slot on a shared ContractsCacheUploader, so at most one
 * request of that kind is sent at a time. A dequeued request stays in its slot until the task
 * started for it through Task.Run resets the slot, which frees it for the next request. Pending
 * cache writes are flushed on every pass and once more before the database closes. A helper
 * resolves a contract ID for a symbol selection and caches any positive result.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using IB.Resources;
using IBApi;
using OrderEntry;
using TimeZoneConverter;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Worker loop for contract requests; it keeps running until EXIT_THREADS becomes true.
        /// </summary>
        private void ContractDetailsThread()
        {
            // The uploader holds the upload action and the four request slots that the per-request
            // context objects read and reset through their owner field.
            var uploader = new ContractsCacheUploader();
            // The ready flag stays false while the database is opened, the downloaded cache is
            // merged and the cache is read, and it is set only after all three steps finish in
            // that order.
            m_contractsCacheReady.Value = false;
            m_contractsDatabase = InitializeContractsDb(string.Empty);
            DownloadAndMergeContractsCache();
            ReadContractsCache();
            m_contractsCacheReady.Value = true;
            Logger.DFIB.Info(ctlBookSettings.DecryptString(7, 1650086172, null));
            uploader.actUpload = null;
            // The upload action is stored on the uploader before it is scheduled, so the scheduled
            // delegate and the uploader's field are the same instance.
            uploader.actUpload = new Action(uploader.UploadCachedContracts);
            DelayedActions.AddAction(600000, uploader.actUpload);

            // A null slot means the slot is free; the loop dequeues a new request of that kind
            // only while its slot is null.
            uploader.reqOptionsChain = new ThreadSafeObject<ContractDetailsRequest>(null);
            uploader.reqFuturesChain = new ThreadSafeObject<ContractDetailsRequest>(null);
            uploader.reqTicks = new ThreadSafeObject<ContractDetailsRequest>(null);
            uploader.reqContractId = new ThreadSafeObject<ContractDetailsRequest>(null);
            while (!EXIT_THREADS.Value)
            {
                try
                {
                    // Writes queued for the contracts database are applied at the start of every
                    // pass, before any new request is sent.
                    ExecWritesToContractsCache();
                    // Records whether any request was sent on this pass; the thread sleeps only
                    // when none was.
                    var set = false;
                    if (uploader.reqOptionsChain.Value == null)
                    {
                        var optionsChain = new OptionsChainCleaner();
                        optionsChain.owner = uploader;
                        if (!m_optionsChainRequests.TryDequeue(out optionsChain.req))
                        {
                            optionsChain.req = null;
                        }

                        // The slot takes whatever was dequeued; an empty queue leaves it null, so
                        // it is tried again on the next pass.
                        optionsChain.owner.reqOptionsChain.Value = optionsChain.req;
                        var req = optionsChain.req;
                        // A request is sent only if its type matches this queue and its Contract,
                        // Locker and Completed are all present.
                        if (req != null
                            && (req.RequestType == ContractDetailsRequestType.OPTIONS_CHAIN || req.RequestType == ContractDetailsRequestType.OPTIONS_CHAIN_SIMPLE)
                            && req.Contract != null
                            && req.Locker != null
                            && req.Completed != null)
                        {
                            set = true;
                            req.RestartStopwatch();
                            // A timeout of -1 means none was given, so the chain defaults are
                            // filled in; any other value is kept.
                            if (req.Timeout == -1)
                            {
                                req.Timeout = CHAIN_REQUEST_TIMEOUT;
                            }

                            if (req.TimeoutParallel == -1)
                            {
                                req.TimeoutParallel = CHAIN_REQUEST_PARALLEL_TIMEOUT;
                            }

                            req.Started.Value = true;
                            // The simple options-chain variant is sent through
                            // EnqueueAccountSummary with symbol, exchange, security type and
                            // underlying contract ID, and the full variant is sent as a normal
                            // contract-details request.
                            if (req.RequestType == ContractDetailsRequestType.OPTIONS_CHAIN_SIMPLE)
                            {
                                // The security type may be replaced before sending, and an
                                // exchange is passed only for one security type, where an empty
                                // Exchange falls back to PrimaryExch.
                                var secType = req.Contract.SecType;
                                if (secType == ContractQuote.DecodeCachedString(869979635, 2, 24))
                                {
                                    secType = ItemGridControl.ReadResourceString(79191277, 16, 4);
                                }

                                var exchange = string.Empty;
                                if (secType == ItemGridControl.ReadResourceString(79191274, 4, 3))
                                {
                                    exchange = req.Contract.Exchange;
                                    if (string.IsNullOrEmpty(exchange))
                                    {
                                        exchange = req.Contract.PrimaryExch;
                                    }
                                }

                                Logger.DFIB.Info(string.Concat(req.RequestId.ToString(), " -> reqSecDefOptParams: ", req.Contract.Symbol, " | ", secType, " | ", exchange, " | switching to UnderlyingContractId: ", req.UnderlyingContractId.ToString()));
                                m_clientSender?.EnqueueAccountSummary(req.RequestId, req.Contract.Symbol, exchange, secType, req.UnderlyingContractId);
                            }
                            else
                            {
                                m_clientSender?.EnqueueContractDetails(req.RequestId, req.Contract);
                            }

                            // Waiting and slot reset happen on a pool thread, so the loop can go
                            // on to the other three queues at once.
                            Task.Run(new Action(optionsChain.WaitAndResetOptionsChain));
                        }
                    }

                    if (uploader.reqFuturesChain.Value == null)
                    {
                        var futuresChain = new FuturesChainCleaner();
                        futuresChain.owner = uploader;
                        if (!m_futuresChainRequests.TryDequeue(out futuresChain.req))
                        {
                            futuresChain.req = null;
                        }

                        // Futures chains get no timeout defaults here; the request's own Timeout
                        // is used unchanged.
                        futuresChain.owner.reqFuturesChain.Value = futuresChain.req;
                        var req = futuresChain.req;
                        if (req != null
                            && req.RequestType == ContractDetailsRequestType.FUTURES_CHAIN
                            && req.Contract != null
                            && req.Locker != null
                            && req.Completed != null)
                        {
                            set = true;
                            req.RestartStopwatch();
                            req.Started.Value = true;
                            m_clientSender?.EnqueueContractDetails(req.RequestId, req.Contract);
                            Task.Run(new Action(futuresChain.WaitAndResetFuturesChain));
                        }
                    }

                    if (uploader.reqTicks.Value == null)
                    {
                        var ticks = new TicksChainContext();
                        ticks.owner = uploader;
                        if (!m_ticksChainRequests.TryDequeue(out ticks.req))
                        {
                            ticks.req = null;
                        }

                        ticks.owner.reqTicks.Value = ticks.req;
                        var req = ticks.req;
                        if (req != null
                            && req.RequestType == ContractDetailsRequestType.TICKS
                            && req.Symbol != null
                            && req.Contract != null
                            && req.Locker != null
                            && req.Completed != null)
                        {
                            set = true;
                            // Transformations are applied to the symbol before the tick cache key
                            // is computed, so the key reflects the transformed symbol.
                            ApplySymbolTransformations(req.Symbol);
                            var sid = GetTickCacheKey(req.Symbol);
                            var exchange = req.Symbol.Exchange;
                            // The symbol's Exchange is replaced by PrimaryExchange when it is
                            // empty or matches either of two specific values.
                            if (string.IsNullOrEmpty(exchange)
                                || exchange == SerializationSupport.GetCachedString(0, null, 1076821416)
                                || exchange.ToUpper().Trim() == ProgressForm.DecodeString(15L, 5, 1883873009))
                            {
                                exchange = req.Symbol.PrimaryExchange;
                            }

                            // A min-tick entry is created only when the resolved exchange is
                            // non-empty and is not one of those same values.
                            if (!string.IsNullOrEmpty(exchange)
                                && exchange != SerializationSupport.GetCachedString(2, null, 1076821418)
                                && exchange.ToUpper().Trim() != ProgressForm.DecodeString(14L, 4, 1883873008))
                            {
                                var x = new MinTickData
                                {
                                    Exchange = exchange,
                                    SID = sid
                                };
                                // The update delegate returns the existing entry, so AddOrUpdate
                                // returns x only when this call inserted it. For example, if two
                                // requests share a key, only the first is mapped by request ID and
                                // the second reuses the cached entry.
                                if (m_ticksCache.AddOrUpdate(sid, x, (key, existing) => existing) == x)
                                {
                                    m_minTickRequests.AddOrUpdate(req.RequestId, x, (key, existing) => existing);
                                }
                            }

                            req.RestartStopwatch();
                            // Tick and contract ID requests that have no timeout fall back to
                            // ERROR_1100_AUTO_RECONNECT_INTERVAL.
                            if (req.Timeout == -1)
                            {
                                req.Timeout = ERROR_1100_AUTO_RECONNECT_INTERVAL;
                            }

                            req.Started.Value = true;
                            m_clientSender?.EnqueueContractDetails(req.RequestId, req.Contract);
                            Task.Run(new Action(ticks.WaitAndResetTicks));
                        }
                    }

                    if (uploader.reqContractId.Value == null)
                    {
                        var contractId = new ContractIdChainContext();
                        contractId.owner = uploader;
                        if (!m_contractIDChainRequests.TryDequeue(out contractId.req))
                        {
                            contractId.req = null;
                        }

                        contractId.owner.reqContractId.Value = contractId.req;
                        var req = contractId.req;
                        if (req != null
                            && req.RequestType == ContractDetailsRequestType.CONTRACT_ID
                            && req.Contract != null
                            && req.Locker != null
                            && req.Completed != null)
                        {
                            set = true;
                            req.RestartStopwatch();
                            if (req.Timeout == -1)
                            {
                                req.Timeout = ERROR_1100_AUTO_RECONNECT_INTERVAL;
                            }

                            req.Started.Value = true;
                            // The interval is stored on the context for its waiting task, with
                            // CONTRACT_DETAILS_INTERVAL as the default.
                            contractId.interval = CONTRACT_DETAILS_INTERVAL;
                            // For one security type, unless ForceReqContractDetails is set, a
                            // symbol-match request is sent instead, and it overrides the timeout
                            // above with 3000 and uses MATCH_SYMBOLS_INTERVAL.
                            if (req.Contract != null
                                && req.Contract.SecType == ContractQuote.DecodeCachedString(869979444, 5, 19)
                                && !req.ForceReqContractDetails)
                            {
                                req.Timeout = 3000;
                                contractId.interval = MATCH_SYMBOLS_INTERVAL;
                                m_clientSender?.EnqueueNamedRequest(req.RequestId, req.Contract.Symbol);
                            }
                            else
                            {
                                // When both exchange fields are empty for a specific security
                                // type, a default exchange is written into the request's own
                                // Contract before it is sent.
                                if (string.IsNullOrEmpty(req.Contract.Exchange)
                                    && string.IsNullOrEmpty(req.Contract.PrimaryExch)
                                    && req.Contract.SecType == SerializationSupport.GetCachedString(3, null, 1076821256))
                                {
                                    req.Contract.Exchange = ProgressForm.DecodeString(4L, 1, 1883872779);
                                }

                                m_clientSender?.EnqueueContractDetails(req.RequestId, req.Contract);
                            }

                            Task.Run(new Action(contractId.WaitAndResetContractId));
                        }
                    }

                    if (!set)
                    {
                        // The loop sleeps only when nothing was sent, so full queues are drained
                        // without a delay between passes.
                        Thread.Sleep(NO_ITEMS_INTERVAL);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and the loop continues, and any slot filled earlier in
                    // that pass keeps its value.
                    Logger.DFIB.Error(ex);
                }
            }

            // A final flush runs after the loop ends so queued writes reach the database before it
            // is closed.
            ExecWritesToContractsCache();
            CloseContractsDatabase(ref m_contractsDatabase);
        }

        /// <summary>
        /// Resolves a contract ID for a selection. It returns -1 for a null selection or on any
        /// exception, and returns ContractID directly when it is positive.
        /// </summary>
        private int GetContractIdFromSymbol(SymbolSelection selection)
        {
            try
            {
                string b;
                int contractId;
                if (selection == null)
                {
                    contractId = -1;
                }
                else
                {
                    if (selection.ContractID > 0)
                    {
                        contractId = selection.ContractID;
                    }
                    else
                    {
                        // This key is used to look up the in-memory ID cache and later to save
                        // into it.
                        b = GetSymbolIdentificationGeneric(selection, true, null);
                        if (!m_cacheContractsIDs.TryGetValue(b, out contractId))
                        {
                            // On a cache miss the ID is resolved from the selection and the
                            // contract built with true, and the contract built with false is used
                            // only for the expiry date that is saved.
                            contractId = GetContractIdFromSymbolAndContract(selection, GetContract(selection, true));
                            // Only positive IDs are cached, so a failed lookup is tried again on
                            // the next call.
                            if (contractId > 0)
                            {
                                var c = GetContract(selection, false);
                                SaveToContractIdCache(b, contractId, GetContractExpiryDate(c));
                            }
                        }
                    }
                }

                // A lookup result that is zero or negative is returned as is, without being
                // cached.
                return contractId;
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                return -1;
            }
        }
    }
}
