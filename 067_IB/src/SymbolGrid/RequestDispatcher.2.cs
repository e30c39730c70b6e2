/*
 * Runs calls against an IBApi.EClientSocket on one background worker thread. Each public Queue
 * method wraps its arguments in a small Request subclass and adds it to a ConcurrentQueue; the
 * loop in ProcessData takes items off one at a time and calls Execute, which passes the stored
 * fields to a single EClient method. The worker starts in the constructor and runs until isRunning
 * becomes true, and Stop sets that flag only after the queue has emptied. An IOException from any
 * Execute is passed to handlers added through AddConnectionLost, while other exceptions are logged
 * and the loop carries on. Callers may enqueue from any thread, and inside this class only the
 * worker uses the socket.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using calneVo;
using IB;

namespace SymbolGrid
{
    /// <summary>
    /// Producer and consumer are decoupled here: the Queue methods return as soon as the item is
    /// enqueued, and the socket call happens later on the worker thread.
    /// </summary>
    internal sealed class RequestDispatcher
    {
        /// <summary>
        /// Handed to every Execute call; when it is null, each Execute skips its EClient call, so
        /// queued items are consumed without effect.
        /// </summary>
        private readonly IBApi.EClientSocket _clientSocket;
        /// <summary>
        /// First in, first out, so requests are sent in the order they were enqueued; the Queue
        /// methods are the only producers and ProcessData is the only consumer.
        /// </summary>
        private readonly ConcurrentQueue<Request> _hanlerMessages;
        /// <summary>
        /// Stop flag despite its name: ProcessData loops while it is false, and Stop sets it to
        /// true; it is public, so other code can also read or set it.
        /// </summary>
        public readonly ThreadSafeBool isRunning;
        /// <summary>
        /// Backing delegate for the connection-lost notification; ProcessData copies it into a
        /// local before invoking, so a handler removed at the same moment cannot turn it null
        /// between the check and the call.
        /// </summary>
        private EventHandler NewErrorEvent;


        /// <summary>
        /// Lock-free subscribe: combine the handler with the delegate read earlier, and publish
        /// with CompareExchange only if the field still holds that delegate; if another thread
        /// changed it, retry with the value it wrote, so concurrent adds are never lost.
        /// </summary>
        public void AddConnectionLost(EventHandler b)
        {
            EventHandler eventHandler = NewErrorEvent;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, b);
                eventHandler = Interlocked.CompareExchange(ref NewErrorEvent, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
        /// <summary>
        /// Same compare-and-swap retry as AddConnectionLost but with Delegate.Remove; removing the
        /// last handler leaves the field null, which ProcessData checks before raising.
        /// </summary>
        public void RemoveConnectionLost(EventHandler b)
        {
            EventHandler eventHandler = NewErrorEvent;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, b);
                eventHandler = Interlocked.CompareExchange(ref NewErrorEvent, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }
        /// <summary>
        /// Holds the worker thread in m_Disclaimer so Stop can join it and then clear the
        /// reference.
        /// </summary>
        private FrmDisclaimer.PrivThread _threadProcessing;

        /// <summary>
        /// The worker starts before the constructor returns, and the flag starts false, so requests
        /// queued right after construction are processed without a separate start call.
        /// </summary>
        public RequestDispatcher(IBApi.EClientSocket clientSocket)
        {
            _threadProcessing = new FrmDisclaimer.PrivThread();
            _hanlerMessages = new ConcurrentQueue<Request>();
            isRunning = new ThreadSafeBool(false);
            _clientSocket = clientSocket;

            // A background thread does not keep the process alive at exit; its name comes from
            // BookSettingsPanel.DecodeText.
            Thread thread = new Thread(ThreadProcessing)
            {
                Name = BookSettingsPanel.DecodeText(8, 1855320915, null),
                IsBackground = true
            };

            _threadProcessing.m_Disclaimer = thread;
            _threadProcessing.m_Disclaimer.Start();
        }

        /// <summary>
        /// Order matters: drain first, then raise the flag, then join. The queue counts as empty
        /// once the worker dequeues the last item, before its Execute finishes; the Join is what
        /// waits for that final call. If producers keep enqueuing, the polling loop keeps waiting.
        /// </summary>
        public void Stop()
        {
            // Polls every 25 ms; with 40 queued items and the worker's one-item-per-25 ms pace,
            // this waits about one second.
            while (!_hanlerMessages.IsEmpty)
            {
                Thread.Sleep(25);
            }

            // Setting true ends the while loop in ProcessData at its next check, which comes after
            // at most one Execute and one 25 ms sleep.
            isRunning.Value = true;

            // Null after an earlier Stop, so a second call skips the join and abort.
            if (_threadProcessing.m_Disclaimer != null)
            {
                // Join waits up to 10000 ms; only a worker still stuck past that, for example
                // inside a blocking socket call, is aborted.
                if (!_threadProcessing.m_Disclaimer.Join(10000))
                {
                    _threadProcessing.m_Disclaimer.Abort();
                }

                // Clearing the reference marks the dispatcher as stopped for any later Stop call.
                _threadProcessing.m_Disclaimer = null;
            }
        }

        /// <summary>
        /// Each pass dequeues at most one item and then sleeps 25 ms, so sending is capped at about
        /// 40 requests per second; a burst of 100 queued requests takes roughly 2.5 seconds to go
        /// out.
        /// </summary>
        private void ProcessData()
        {
            Request handlerItem;

            while (!isRunning.Value)
            {
                try
                {
                    // TryDequeue returns false on an empty queue, and the loop then just sleeps
                    // and checks the flag again.
                    if (_hanlerMessages.TryDequeue(out handlerItem))
                    {
                        try
                        {
                            // A null item is skipped; the Queue methods always enqueue a new
                            // object, so this only matters if null reaches the queue some other
                            // way.
                            if (handlerItem != null)
                            {
                                handlerItem.Execute(_clientSocket);
                            }
                        }
                        catch (IOException)
                        {
                            // IOException from a socket write is taken as a lost connection; the
                            // handlers run on the worker thread, and an exception thrown by a
                            // handler reaches the outer catch and is logged.
                            EventHandler eventHandler = NewErrorEvent;
                            if (eventHandler != null)
                            {
                                eventHandler(this, EventArgs.Empty);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any other failure is logged and the item is dropped, with no retry,
                            // so one bad request does not block the ones behind it.
                            zalneBex.Logger.DFIB.Error(ex);
                        }
                    }

                    // The sleep also runs after a successful dequeue, which sets the per-item pace
                    // described above.
                    Thread.Sleep(25);
                }
                catch (Exception ex)
                {
                    // Keeps the loop alive if anything outside the per-item handling throws.
                    zalneBex.Logger.DFIB.Error(ex);
                }
            }
        }

        /// <summary>
        /// Thread entry point passed to the Thread constructor; it returns when ProcessData sees
        /// the stop flag.
        /// </summary>
        private void ThreadProcessing()
        {
            ProcessData();
        }

        /// <summary>
        /// Enqueues a FundamentalDataRequest, whose Execute calls reqSecDefOptParams with these
        /// five values in the same order.
        /// </summary>
        public void QueueFundamentalDataRequest(int reqId, string underlyingSymbol, string futFopExchange, string underlyingSecType, int underlyingConId)
        {
            _hanlerMessages.Enqueue(new FundamentalDataRequest() { ReqId = reqId, UnderlyingSymbol = underlyingSymbol, FutFopExchange = futFopExchange, UnderlyingSecType = underlyingSecType, UnderlyingConId = underlyingConId });
        }

        /// <summary>
        /// Enqueues a ContractDetailsRequest that calls reqContractDetails; the contract is stored
        /// by reference, so changes the caller makes before the worker runs are what gets sent.
        /// </summary>
        public void QueueContractDetailsRequest(int reqId, IBApi.Contract contract)
        {
            _hanlerMessages.Enqueue(new ContractDetailsRequest() { ReqId = reqId, Contract = contract });
        }

        /// <summary>
        /// Enqueues an AccountUpdateRequest, whose Execute calls reqMatchingSymbols with reqId and
        /// pattern.
        /// </summary>
        public void QueueAccountUpdateRequest(int reqId, string pattern)
        {
            _hanlerMessages.Enqueue(new AccountUpdateRequest() { ReqId = reqId, Pattern = pattern });
        }

        /// <summary>
        /// Enqueues a ManagedAccountsRequest with no fields; its Execute calls reqManagedAccts.
        /// </summary>
        public void QueueManagedAccountsRequest()
        {
            _hanlerMessages.Enqueue(new ManagedAccountsRequest());
        }

        /// <summary>
        /// Enqueues a ServerLogLevelRequest, whose Execute passes marketDataType to
        /// reqMarketDataType.
        /// </summary>
        public void QueueServerLogLevelRequest(int marketDataType)
        {
            _hanlerMessages.Enqueue(new ServerLogLevelRequest() { MarketDataType = marketDataType });
        }

        /// <summary>
        /// Enqueues a ScannerRequest, whose Execute calls reqAccountSummary with reqId, group and
        /// tags.
        /// </summary>
        public void QueueScannerRequest(int reqId, string group, string tags)
        {
            _hanlerMessages.Enqueue(new ScannerRequest() { ReqId = reqId, Group = group, Tags = tags });
        }

        /// <summary>
        /// Enqueues a CurrentTimeRequest, whose Execute calls reqPositions.
        /// </summary>
        public void QueueCurrentTimeRequest()
        {
            _hanlerMessages.Enqueue(new CurrentTimeRequest());
        }

        /// <summary>
        /// Enqueues a ServerVersionRequest, whose Execute calls cancelMktData with tickerId.
        /// </summary>
        public void QueueCancelMarketDataRequest(int tickerId)
        {
            _hanlerMessages.Enqueue(new ServerVersionRequest() { TickerId = tickerId });
        }

        /// <summary>
        /// Enqueues a CancelScanRequest, whose Execute calls reqAccountUpdates with subscribe and
        /// accountCode.
        /// </summary>
        public void QueueOpenOrdersRequest(bool subscribe, string accountCode)
        {
            _hanlerMessages.Enqueue(new CancelScanRequest() { Subscribe = subscribe, AccountCode = accountCode });
        }

        /// <summary>
        /// Enqueues a CancelMarketDepthRequest, whose Execute calls cancelAccountSummary with
        /// reqId.
        /// </summary>
        public void QueueCancelScannerRequest(int reqId)
        {
            _hanlerMessages.Enqueue(new CancelMarketDepthRequest() { ReqId = reqId });
        }

        /// <summary>
        /// Enqueues a CancelHistoricalDataRequest, whose Execute calls cancelMktData with tickerId.
        /// </summary>
        public void QueueCancelHistoricalDataRequest(int tickerId)
        {
            _hanlerMessages.Enqueue(new CancelHistoricalDataRequest() { TickerId = tickerId });
        }

        /// <summary>
        /// Enqueues an AccountUpdatesRequest, whose Execute calls cancelMktDepth with tickerId and
        /// isSmartDepth.
        /// </summary>
        public void QueueAccountUpdatesRequest(int tickerId, bool isSmartDepth)
        {
            _hanlerMessages.Enqueue(new AccountUpdatesRequest() { TickerId = tickerId, IsSmartDepth = isSmartDepth });
        }

        /// <summary>
        /// Enqueues a MarketDataRequest for reqMktData; contract and options are held by reference
        /// until the worker sends them.
        /// </summary>
        public void QueueMarketDataRequest(int tickerId, IBApi.Contract contract, string genericTickList, bool snapshot, bool regulatorySnapshot, List<IBApi.TagValue> options)
        {
            _hanlerMessages.Enqueue(new MarketDataRequest() { TickerId = tickerId, Contract = contract, GenericTickList = genericTickList, Snapshot = snapshot, RegulatorySnapshot = regulatorySnapshot, Options = options });
        }

        /// <summary>
        /// Enqueues a MarketDepthRequest for reqMarketDepth; numRows and isSmartDepth pass through
        /// unchanged.
        /// </summary>
        public void QueueMarketDepthRequest(int tickerId, IBApi.Contract contract, int numRows, bool isSmartDepth, List<IBApi.TagValue> options)
        {
            _hanlerMessages.Enqueue(new MarketDepthRequest() { TickerId = tickerId, Contract = contract, NumRows = numRows, IsSmartDepth = isSmartDepth, Options = options });
        }

        /// <summary>
        /// Enqueues a ContractDetailsCancelRequest, whose Execute calls cancelOrder with orderId.
        /// </summary>
        public void QueueCancelMarketDepthRequest(int orderId)
        {
            _hanlerMessages.Enqueue(new ContractDetailsCancelRequest() { OrderId = orderId });
        }

        /// <summary>
        /// Enqueues a PlaceOrderRequest for placeOrder; the contract and order objects are sent as
        /// they stand when the worker reaches this item.
        /// </summary>
        public void QueuePlaceOrderRequest(int id, IBApi.Contract contract, IBApi.Order order)
        {
            _hanlerMessages.Enqueue(new PlaceOrderRequest() { Id = id, Contract = contract, Order = order });
        }

        /// <summary>
        /// Enqueues an OpenOrdersRequest, whose Execute calls reqCurrentTime.
        /// </summary>
        public void QueueExecutionsRequest()
        {
            _hanlerMessages.Enqueue(new OpenOrdersRequest());
        }

        /// <summary>
        /// Enqueues a SecurityDefinitionRequest, whose Execute calls reqPositionsMulti with reqId,
        /// account and modelCode.
        /// </summary>
        public void QueueSecurityDefinitionRequest(int reqId, string account, string modelCode)
        {
            _hanlerMessages.Enqueue(new SecurityDefinitionRequest() { ReqId = reqId, Account = account, ModelCode = modelCode });
        }

        /// <summary>
        /// Enqueues a CancelScannerRequest, whose Execute calls cancelPositionsMulti with reqId.
        /// </summary>
        public void QueueCancelPositionRequest(int reqId)
        {
            _hanlerMessages.Enqueue(new CancelScannerRequest() { ReqId = reqId });
        }

        /// <summary>
        /// Enqueues a CancelPositionRequest, whose Execute calls cancelPnLSingle with reqId.
        /// </summary>
        public void QueueCancelAccountRequest(int reqId)
        {
            _hanlerMessages.Enqueue(new CancelPositionRequest() { ReqId = reqId });
        }

        /// <summary>
        /// Enqueues a HistoricalDataRequest that passes all ten values to reqHistoricalData in the
        /// same order.
        /// </summary>
        public void QueueHistoricalDataRequest(int tickerId, IBApi.Contract contract, string endDateTime, string durationString, string barSizeSetting, string whatToShow, int useRth, int formatDate, bool keepUpToDate, List<IBApi.TagValue> chartOptions)
        {
            _hanlerMessages.Enqueue(new HistoricalDataRequest() { TickerId = tickerId, Contract = contract, EndDateTime = endDateTime, DurationString = durationString, BarSizeSetting = barSizeSetting, WhatToShow = whatToShow, UseRth = useRth, FormatDate = formatDate, KeepUpToDate = keepUpToDate, ChartOptions = chartOptions });
        }

        /// <summary>
        /// Enqueues a FinancialAdvisorRequest, whose Execute calls reqPnLSingle with reqId,
        /// account, modelCode and conId.
        /// </summary>
        public void QueueFinancialAdvisorRequest(int reqId, string account, string modelCode, int conId)
        {
            _hanlerMessages.Enqueue(new FinancialAdvisorRequest() { ReqId = reqId, Account = account, ModelCode = modelCode, ConId = conId });
        }

        /// <summary>
        /// Enqueues a CancelRealTimeBarsRequest, whose Execute calls cancelTickByTickData with
        /// reqId.
        /// </summary>
        public void QueueCancelContractRequest(int reqId)
        {
            _hanlerMessages.Enqueue(new CancelRealTimeBarsRequest() { ReqId = reqId });
        }

        /// <summary>
        /// Enqueues an ExerciseOptionRequest, whose Execute calls reqHeadTimestamp with these five
        /// values.
        /// </summary>
        public void QueueExerciseOptionRequest(int tickerId, IBApi.Contract contract, string whatToShow, int useRth, int formatDate)
        {
            _hanlerMessages.Enqueue(new ExerciseOptionRequest() { TickerId = tickerId, Contract = contract, WhatToShow = whatToShow, UseRth = useRth, FormatDate = formatDate });
        }

        /// <summary>
        /// Enqueues an ExecutionsRequest, whose Execute calls reqExecutions with reqId and filter.
        /// </summary>
        public void QueueExecutionFilterRequest(int reqId, IBApi.ExecutionFilter filter)
        {
            _hanlerMessages.Enqueue(new ExecutionsRequest() { ReqId = reqId, Filter = filter });
        }

        /// <summary>
        /// Enqueues a HistoricalTicksRequest that passes all nine values to reqHistoricalTicks.
        /// </summary>
        public void QueueHistoricalTicksRequest(int reqId, IBApi.Contract contract, string startDateTime, string endDateTime, int numberOfTicks, string whatToShow, int useRth, bool ignoreSize, List<IBApi.TagValue> miscOptions)
        {
            _hanlerMessages.Enqueue(new HistoricalTicksRequest() { ReqId = reqId, Contract = contract, StartDateTime = startDateTime, EndDateTime = endDateTime, NumberOfTicks = numberOfTicks, WhatToShow = whatToShow, UseRth = useRth, IgnoreSize = ignoreSize, MiscOptions = miscOptions });
        }

        /// <summary>
        /// Enqueues a TickByTickCancelRequest, whose Execute calls cancelTickByTickData with reqId.
        /// </summary>
        public void QueueCancelTickRequest(int reqId)
        {
            _hanlerMessages.Enqueue(new TickByTickCancelRequest() { ReqId = reqId });
        }

        /// <summary>
        /// Enqueues a ContractSamplesRequest, whose Execute calls reqTickByTickData with these five
        /// values.
        /// </summary>
        public void QueueContractSamplesRequest(int reqId, IBApi.Contract contract, string tickType, int numberOfTicks, bool ignoreSize)
        {
            _hanlerMessages.Enqueue(new ContractSamplesRequest() { ReqId = reqId, Contract = contract, TickType = tickType, NumberOfTicks = numberOfTicks, IgnoreSize = ignoreSize });
        }

        /// <summary>
        /// Enqueues a ServerLogRequest, whose Execute calls cancelPnLSingle with reqId.
        /// </summary>
        public void QueueServerLogRequest(int reqId)
        {
            _hanlerMessages.Enqueue(new ServerLogRequest() { ReqId = reqId });
        }

        /// <summary>
        /// Base of every queued item: a subclass holds the arguments captured at enqueue time and
        /// makes one EClient call with them in Execute.
        /// </summary>
        private abstract class Request
        {
            /// <summary>
            /// Runs on the worker thread; it may receive a null socket, and every subclass checks
            /// for that before calling.
            /// </summary>
            public abstract void Execute(IBApi.EClientSocket clientSocket);
        }

        /// <summary>
        /// Fields are filled by QueueFundamentalDataRequest and read only in Execute.
        /// </summary>
        private sealed class FundamentalDataRequest : Request
        {
            public int ReqId;
            public string UnderlyingSymbol;
            public string FutFopExchange;
            public string UnderlyingSecType;
            public int UnderlyingConId;

            /// <summary>
            /// The cast to EClient selects the request method that the socket inherits; the
            /// argument order matches the Queue method.
            /// </summary>
            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqSecDefOptParams(ReqId, UnderlyingSymbol, FutFopExchange, UnderlyingSecType, UnderlyingConId);
                }
            }
        }

        /// <summary>
        /// Holds the id and contract for reqContractDetails.
        /// </summary>
        private sealed class ContractDetailsRequest : Request
        {
            public int ReqId;
            public IBApi.Contract Contract;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqContractDetails(ReqId, Contract);
                }
            }
        }

        /// <summary>
        /// Holds the id and pattern for reqMatchingSymbols.
        /// </summary>
        private sealed class AccountUpdateRequest : Request
        {
            public int ReqId;
            public string Pattern;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqMatchingSymbols(ReqId, Pattern);
                }
            }
        }

        /// <summary>
        /// Carries no data; Execute always makes the same call.
        /// </summary>
        private sealed class ManagedAccountsRequest : Request
        {
            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqManagedAccts();
                }
            }
        }

        /// <summary>
        /// Holds the single integer passed to reqMarketDataType.
        /// </summary>
        private sealed class ServerLogLevelRequest : Request
        {
            public int MarketDataType;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqMarketDataType(MarketDataType);
                }
            }
        }

        /// <summary>
        /// Holds id, group and tags for reqAccountSummary.
        /// </summary>
        private sealed class ScannerRequest : Request
        {
            public int ReqId;
            public string Group;
            public string Tags;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqAccountSummary(ReqId, Group, Tags);
                }
            }
        }

        /// <summary>
        /// Carries no data; Execute calls reqPositions.
        /// </summary>
        private sealed class CurrentTimeRequest : Request
        {
            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqPositions();
                }
            }
        }

        /// <summary>
        /// Holds the ticker id passed to cancelMktData.
        /// </summary>
        private sealed class ServerVersionRequest : Request
        {
            public int TickerId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelMktData(TickerId);
                }
            }
        }

        /// <summary>
        /// Holds the subscribe flag and account code for reqAccountUpdates.
        /// </summary>
        private sealed class CancelScanRequest : Request
        {
            public bool Subscribe;
            public string AccountCode;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqAccountUpdates(Subscribe, AccountCode);
                }
            }
        }

        /// <summary>
        /// Holds the six arguments of reqMktData, including the option list by reference.
        /// </summary>
        private sealed class MarketDataRequest : Request
        {
            public int TickerId;
            public IBApi.Contract Contract;
            public string GenericTickList;
            public bool Snapshot;
            public bool RegulatorySnapshot;
            public List<IBApi.TagValue> Options;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqMktData(TickerId, Contract, GenericTickList, Snapshot, RegulatorySnapshot, Options);
                }
            }
        }

        /// <summary>
        /// Holds the five arguments of reqMarketDepth.
        /// </summary>
        private sealed class MarketDepthRequest : Request
        {
            public int TickerId;
            public IBApi.Contract Contract;
            public int NumRows;
            public bool IsSmartDepth;
            public List<IBApi.TagValue> Options;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqMarketDepth(TickerId, Contract, NumRows, IsSmartDepth, Options);
                }
            }
        }

        /// <summary>
        /// Carries no data; Execute calls reqCurrentTime.
        /// </summary>
        private sealed class OpenOrdersRequest : Request
        {
            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqCurrentTime();
                }
            }
        }

        /// <summary>
        /// Holds id, account and model code for reqPositionsMulti.
        /// </summary>
        private sealed class SecurityDefinitionRequest : Request
        {
            public int ReqId;
            public string Account;
            public string ModelCode;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqPositionsMulti(ReqId, Account, ModelCode);
                }
            }
        }

        /// <summary>
        /// Holds the id passed to cancelPnLSingle.
        /// </summary>
        private sealed class CancelPositionRequest : Request
        {
            public int ReqId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelPnLSingle(ReqId);
                }
            }
        }

        /// <summary>
        /// Holds the ten arguments of reqHistoricalData; UseRth and FormatDate are plain ints
        /// passed through unchanged.
        /// </summary>
        private sealed class HistoricalDataRequest : Request
        {
            public int TickerId;
            public IBApi.Contract Contract;
            public string EndDateTime;
            public string DurationString;
            public string BarSizeSetting;
            public string WhatToShow;
            public int UseRth;
            public int FormatDate;
            public bool KeepUpToDate;
            public List<IBApi.TagValue> ChartOptions;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqHistoricalData(TickerId, Contract, EndDateTime, DurationString, BarSizeSetting, WhatToShow, UseRth, FormatDate, KeepUpToDate, ChartOptions);
                }
            }
        }

        /// <summary>
        /// Holds the four arguments of reqPnLSingle.
        /// </summary>
        private sealed class FinancialAdvisorRequest : Request
        {
            public int ReqId;
            public string Account;
            public string ModelCode;
            public int ConId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqPnLSingle(ReqId, Account, ModelCode, ConId);
                }
            }
        }

        /// <summary>
        /// Holds the five arguments of reqHeadTimestamp.
        /// </summary>
        private sealed class ExerciseOptionRequest : Request
        {
            public int TickerId;
            public IBApi.Contract Contract;
            public string WhatToShow;
            public int UseRth;
            public int FormatDate;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqHeadTimestamp(TickerId, Contract, WhatToShow, UseRth, FormatDate);
                }
            }
        }

        /// <summary>
        /// Holds id and execution filter for reqExecutions.
        /// </summary>
        private sealed class ExecutionsRequest : Request
        {
            public int ReqId;
            public IBApi.ExecutionFilter Filter;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqExecutions(ReqId, Filter);
                }
            }
        }

        /// <summary>
        /// Holds the id passed to cancelAccountSummary.
        /// </summary>
        private sealed class CancelMarketDepthRequest : Request
        {
            public int ReqId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelAccountSummary(ReqId);
                }
            }
        }

        /// <summary>
        /// Holds the ticker id passed to cancelMktData.
        /// </summary>
        private sealed class CancelHistoricalDataRequest : Request
        {
            public int TickerId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelMktData(TickerId);
                }
            }
        }

        /// <summary>
        /// Holds the ticker id and depth flag for cancelMktDepth.
        /// </summary>
        private sealed class AccountUpdatesRequest : Request
        {
            public int TickerId;
            public bool IsSmartDepth;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelMktDepth(TickerId, IsSmartDepth);
                }
            }
        }

        /// <summary>
        /// Holds the id passed to cancelPositionsMulti.
        /// </summary>
        private sealed class CancelScannerRequest : Request
        {
            public int ReqId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelPositionsMulti(ReqId);
                }
            }
        }

        /// <summary>
        /// Holds the id passed to cancelTickByTickData.
        /// </summary>
        private sealed class CancelRealTimeBarsRequest : Request
        {
            public int ReqId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelTickByTickData(ReqId);
                }
            }
        }

        /// <summary>
        /// Holds the order id, contract and order passed to placeOrder.
        /// </summary>
        private sealed class PlaceOrderRequest : Request
        {
            public int Id;
            public IBApi.Contract Contract;
            public IBApi.Order Order;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).placeOrder(Id, Contract, Order);
                }
            }
        }

        /// <summary>
        /// Holds the order id for cancelOrder.
        /// </summary>
        private sealed class ContractDetailsCancelRequest : Request
        {
            public int OrderId;

            /// <summary>
            /// The second cancelOrder argument comes from StringDecoder.DecryptString on each call
            /// rather than from a field.
            /// </summary>
            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelOrder(OrderId, StringDecoder.DecryptString('-', 399805345, null, 1));
                }
            }
        }

        /// <summary>
        /// Holds the nine arguments of reqHistoricalTicks.
        /// </summary>
        private sealed class HistoricalTicksRequest : Request
        {
            public int ReqId;
            public IBApi.Contract Contract;
            public string StartDateTime;
            public string EndDateTime;
            public int NumberOfTicks;
            public string WhatToShow;
            public int UseRth;
            public bool IgnoreSize;
            public List<IBApi.TagValue> MiscOptions;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqHistoricalTicks(ReqId, Contract, StartDateTime, EndDateTime, NumberOfTicks, WhatToShow, UseRth, IgnoreSize, MiscOptions);
                }
            }
        }

        /// <summary>
        /// Holds the id passed to cancelTickByTickData.
        /// </summary>
        private sealed class TickByTickCancelRequest : Request
        {
            public int ReqId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelTickByTickData(ReqId);
                }
            }
        }

        /// <summary>
        /// Holds the five arguments of reqTickByTickData.
        /// </summary>
        private sealed class ContractSamplesRequest : Request
        {
            public int ReqId;
            public IBApi.Contract Contract;
            public string TickType;
            public int NumberOfTicks;
            public bool IgnoreSize;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).reqTickByTickData(ReqId, Contract, TickType, NumberOfTicks, IgnoreSize);
                }
            }
        }

        /// <summary>
        /// Holds the id passed to cancelPnLSingle.
        /// </summary>
        private sealed class ServerLogRequest : Request
        {
            public int ReqId;

            public override void Execute(IBApi.EClientSocket clientSocket)
            {
                if (clientSocket != null)
                {
                    ((IBApi.EClient)clientSocket).cancelPnLSingle(ReqId);
                }
            }
        }
    }
}
